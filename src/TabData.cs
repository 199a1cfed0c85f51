using System.Windows.Forms;

namespace MSDNKeys
{
    /// <summary>
    /// What each tab page keeps in its Tag: the file it shows, its keys and its list view.
    /// </summary>
    internal class TabData
    {
        public string FilePath { get; set; }
        public MySubscription Subscription { get; set; }
        public ListView ListView { get; set; }
        public bool IsPersonalStore { get; set; }
    }
}

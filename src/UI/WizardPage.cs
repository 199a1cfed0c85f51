using System.Windows.Forms;

namespace MSDNKeys.UI
{
    /// <summary>
    /// A page of the WizardFrame.
    /// </summary>
    public class WizardPage : UserControl
    {
        /// <summary>
        /// Checks the page's input before Next and stores its values in the frame. Returns the
        /// message that stops Next, or null when the input is accepted.
        /// </summary>
        public virtual string Commit(WizardFrame frame)
        {
            return null;
        }
    }
}

/*
 * One subscription; importing skips it when Guid, Name and Type all match.
 */
namespace MSDNKeys
{
    public class Subscription
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Guid { get; set; }
    }
}

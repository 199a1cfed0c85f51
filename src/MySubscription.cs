using System.Collections.Generic;

namespace MSDNKeys
{
    /// <summary>
    /// The subscriptions and product keys of one exported file, or of the personal store, which
    /// saves it with XmlSerializer.
    /// </summary>
    public class MySubscription
    {
        public List<Subscription> Subscriptions { get; set; } = new List<Subscription>();
        public List<Product> Products { get; set; } = new List<Product>();
    }
}

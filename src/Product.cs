using System;

namespace MSDNKeys
{
    /// <summary>
    /// One key of a product. CreatedOn is when it was imported into the personal store, and
    /// DateTime.MinValue for a product read from an exported file.
    /// </summary>
    public class Product
    {
        public string Name { get; set; }
        public string RetrievalNote { get; set; }
        public Key LicenseKey { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}

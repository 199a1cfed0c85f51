/*
 * One product key with its type, claim date and user notes.
 */
using System;

namespace MSDNKeys
{
    public class Key
    {
        public string LicenseKeyString { get; set; }
        public string Type { get; set; }
        public string Id { get; set; }
        public string ClaimedDate { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// SortInfo orders the Last Changed On column by this.
        /// </summary>
        public DateTime LastChangedOn { get; set; }
    }
}

namespace MSDNKeys.Logic
{
    public class ImportResult
    {
        /// <summary>
        /// The number of products added to the store.
        /// </summary>
        public int KeysAdded { get; set; }
    }
}

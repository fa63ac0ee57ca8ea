using System.Collections.Generic;

namespace ErliClient.Types
{
    /// <summary>
    /// The items of a paged search, the keys asked for and which of them were found or not, and the pages
    /// that failed.
    /// </summary>
    public class ErliPageResult<TItem, TKey>
    {
        public List<TItem> Items { get; set; } = new List<TItem>();
        public List<ErliPageError> PageErrors { get; set; } = new List<ErliPageError>();
        public HashSet<TKey> Requested { get; set; } = new HashSet<TKey>();
        public HashSet<TKey> Resolved { get; set; } = new HashSet<TKey>();
        public HashSet<TKey> Unresolved { get; set; } = new HashSet<TKey>();
    }

    /// <summary>A page that could not be fetched: the cursor it was asked from and why it failed.</summary>
    public class ErliPageError
    {
        public string Cursor { get; set; }
        public string Message { get; set; }
    }
}

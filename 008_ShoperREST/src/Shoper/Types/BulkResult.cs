namespace ShoperREST.Shoper.Types
{
    /// <summary>
    /// The reply of POST bulk: one item per sub-command, in the order sent, carrying the sub-command's id.
    /// </summary>
    public class BulkResult
    {
        public bool errors { get; set; }
        public Item[] items { get; set; }

        public class Item
        {
            public int code { get; set; }
            public object body { get; set; }
            public string id { get; set; }
        }
    }
}

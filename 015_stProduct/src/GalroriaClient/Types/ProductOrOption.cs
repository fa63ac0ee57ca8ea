namespace GalroriaClient.Types
{
    /// <summary>
    /// A shop product or option found by its symbol; an option carries its parent product's id.
    /// </summary>
    public class ProductOrOption
    {
        public long id { get; set; }
        public long? parent_id { get; set; }
        public string symbol { get; set; }
        public bool is_option => parent_id.HasValue;
    }
}

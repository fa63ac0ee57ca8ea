namespace ShoperREST.Shoper.Types
{
    /// <summary>
    /// The paged reply of GET order-products.
    /// </summary>
    public class OrderPositions
    {
        public int count { get; set; }
        public int pages { get; set; }
        public int page { get; set; }

        public List[] list { get; set; }

        public class List
        {
            public long order_id { get; set; }
        }
    }
}

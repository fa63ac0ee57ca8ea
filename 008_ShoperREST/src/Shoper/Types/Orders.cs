namespace ShoperREST.Shoper.Types
{
    public class Orders
    {
        public class OrdersList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        /// <summary>
        /// Orders are equal by order_id, so an order read on two pages is listed once.
        /// </summary>
        public class List
        {
            public long order_id { get; set; }
            public OrderPositions.List[] positions { get; set; }

            public override bool Equals(object obj)
            {
                return obj is List other && other.order_id == order_id;
            }

            public override int GetHashCode()
            {
                return order_id.GetHashCode();
            }
        }
    }
}

using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_orders.php (getOrders)

    public class Orders
    {
        public string status { get; set; }
        public Order[] orders { get; set; }

        public class Order
        {
            /// <summary>
            /// Written into the order's extra field (with the document number) once the order is imported.
            /// </summary>
            public const string ImportedMark = "IMPORTED";

            public long order_id { get; set; }
            public int order_status_id { get; set; }
            public string delivery_method { get; set; }
            public string extra_field_1 { get; set; }
            public string extra_field_2 { get; set; }
            public Dictionary<string, object> custom_extra_fields { get; set; }
            public Product[] products { get; set; }
        }

        public class Product
        {
            public long order_product_id { get; set; }
        }
    }
}

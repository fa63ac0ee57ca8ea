/*
 * Response to product creation; CreateProduct reads products.id and the id of the first element of
 * products.variants.
 */
namespace ShoploClient.ShoploRESTClient.Types
{
    public class CreateProductResult
    {
        public Products products { get; set; }

        public class Products
        {
            public long id { get; set; }
            public string uuid { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public Variant[] variants { get; set; }
        }

        public class Variant
        {
            public long id { get; set; }
            public string uuid { get; set; }
            /// <summary>
            /// product_id is a string here, unlike the long ids around it.
            /// </summary>
            public string product_id { get; set; }
            public string sku { get; set; }
        }

    }
}

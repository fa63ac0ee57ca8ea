/*
 * Describes the product-variant REST calls: a list path whose results carry id and product_id, and
 * an update path with one {0} format slot, whose result carries an id.
 */
namespace SellasistClient.REST.Types
{
    public class ProductsVariants
    {
        public class GetListRequest
        {
            public static string Endpoint = "/products_variants";
        }

        public class GetListResult
        {
            public long id { get; set; }

            public long product_id { get; set; }
        }

        public class UpdateRequest
        {
            public static string Endpoint = "/products_variants/{0}";
        }

        public class UpdateResult
        {
            public long id { get; set; }
        }
    }
}

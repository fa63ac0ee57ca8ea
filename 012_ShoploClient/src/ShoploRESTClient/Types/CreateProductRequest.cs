/*
 * Request body for ShoploRESTClient.CreateProduct, which sends it as JSON. The outer object
 * supplies the "product" key and the nested classes define the shape of the product, its metadata
 * and its categories. The constructor creates product, so callers can set its fields right away
 * without a null check. Nullable decimals let price, dimensions, weight and quantity stay unset
 * instead of defaulting to zero.
 */
using Newtonsoft.Json;

namespace ShoploClient.ShoploRESTClient.Types
{
    public class CreateProductRequest
    {
        public Product product { get; set; }

        public CreateProductRequest()
        {
            product = new Product();
        }

        public class Product
        {
            public int id { get; set; }
            public string name { get; set; }
            public string title { get; set; }
            public string sku { get; set; }
            public string url { get; set; }
            public string description { get; set; }
            public string short_description { get; set; }
            /// <summary>
            /// These flags are strings, so whatever text value the caller sets is sent as written.
            /// </summary>
            public string require_shipping { get; set; }
            public string availability { get; set; } 
            public string tax { get; set; }
            public string tax_type { get; set; }
            public decimal? price { get; set; }
            public decimal? price_regular { get; set; }
            public string buy_if_empty { get; set; }
            public string promotion_id { get; set; }
            public decimal? width { get; set; }
            public decimal? height { get; set; }
            public decimal? depth { get; set; }
            public decimal? weight { get; set; }
            public decimal? quantity { get; set; }
            public decimal? diameter { get; set; }
            public string thumbnail { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string vendor { get; set; }
            public Metadata metadata { get; set; }
            /// <summary>
            /// Each category carries id, parent, title and tree.
            /// </summary>
            public Category[] categories { get; set; }
            /// <summary>
            /// Reuses the variant shape from GetVariantByIdResult, the same response type that
            /// UpdateVariant deserializes.
            /// </summary>
            public GetVariantByIdResult.Variant[] variants { get; set; }
        }

        public class Metadata
        {
            public string meta_title { get; set; }
            public string meta_description { get; set; }
            public string meta_keywords { get; set; }
        }
        
        public class Image
        {
            public int id { get; set; }
            public int position { get; set; }
            public int product_id { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string ext { get; set; }
            public string src { get; set; }
        }

        public class Category
        {
            public int id { get; set; }
            public int parent { get; set; }
            public string title { get; set; }
            public string tree { get; set; }
        }
    }
}

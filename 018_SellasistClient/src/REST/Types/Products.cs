/*
 * Describes the product calls: listing, fetching one, updating and creating. List rows carry only
 * identifiers and their variants' codes, while GetResult carries the full record with prices,
 * meta, descriptions, images, variants and categories. Paths containing {0} take a product id. The
 * update and create types declare only their endpoints, so their request bodies are built from
 * other types.
 */
namespace SellasistClient.REST.Types {
    public class Products {
        public class GetListRequest {
            public static string Endpoint = "/products";
        }
        /// <summary>
        /// Holds only the name and codes for the product and each of its variants, with no prices
        /// or stock.
        /// </summary>
        public class GetListResult {
            public long id { get; set; }
            public string name { get; set; }
            public string catalog_number { get; set; }
            public string ean { get; set; }
            public string symbol { get; set; }
            public class Variant {
                public long id { get; set; }
                public string ean { get; set; }
                public string catalog_number { get; set; }
                public string symbol { get; set; }
            }
            public Variant[] variants { get; set; }
        }

        public class GetRequest {
            public static string Endpoint = "/products/{0}";
        }
        public class GetResult {
            public long id { get; set; }
            public string title { get; set; }
            public int? category_id { get; set; }
            /// <summary>
            /// price is a required decimal, while price_promo, price_buy, vat and quantity are
            /// nullable; of these, only price makes deserialization fail when it is null.
            /// </summary>
            public decimal price { get; set; }
            public decimal? price_promo { get; set; }
            public decimal? price_buy { get; set; }
            public int promotion { get; set; }
            public decimal? vat { get; set; }
            public decimal? quantity { get; set; }
            public string catalog_number { get; set; }
            public string ean { get; set; }
            public string symbol { get; set; }
            public int? variants_group_id { get; set; }
            public int? attributes_group_id { get; set; }
            public decimal? weight { get; set; }
            /// <summary>
            /// status is an int here but a string on Variant.
            /// </summary>
            public int status { get; set; }
            public int? manufacturer_id { get; set; }
            public Meta meta { get; set; }
            public Image[] images { get; set; }
            public Description[] description { get; set; }
            public Variant[] variants { get; set; }
            public Category[] categories { get; set; }

            public class Meta {
                public string title { get; set; }
                public string keywords { get; set; }
                public string description { get; set; }
            }
            public class Description {
                public string datacell_id { get; set; }
                public string datacell_name { get; set; }
                public string content { get; set; }
            }
            /// <summary>
            /// Several variant values are strings here: quantity, status and price_buy are text,
            /// whereas on the product they are numbers, so callers must parse them.
            /// </summary>
            public class Variant {
                public long id { get; set; }
                public string quantity { get; set; }
                public decimal price { get; set; }
                public decimal? price_promo { get; set; }
                public int promotion { get; set; }
                public string ean { get; set; }
                /// <summary>
                /// Named catalog, not catalog_number as on the product.
                /// </summary>
                public string catalog { get; set; }
                public string symbol { get; set; }
                public string status { get; set; }
                public string price_buy { get; set; }
                public VariantProperty[] properties { get; set; }
            }

            public class VariantProperty {
                public int property_id { get; set; }
                public string name { get; set; }
            }

            public class Image {
                public int key { get; set; }
                public string original { get; set; }
                public string thumb { get; set; }
            }

            /// <summary>
            /// The same shape as Categories.GetListResult, but a separate type.
            /// </summary>
            public class Category {
                public int id { get; set; }
                public string title { get; set; }
                public int? parent { get; set; }
            }
        }

        /// <summary>
        /// No body properties are declared here; the {0} takes the product id.
        /// </summary>
        public class UpdateRequest {
            public static string Endpoint = "/products/{0}";
        }

        public class UpdateResult {
            public long id { get; set; }
        }

        public class CreateRequest {
            public static string Endpoint = "/products";
        }

        /// <summary>
        /// The created id arrives as product_id, unlike the id in UpdateResult.
        /// </summary>
        public class CreateResult {
            public long product_id { get; set; }
        }
    }
}

/*
 * Data shapes for the products part of the PowerHub API: a product list, a single product read, a
 * create request and an image upload request. Get_Response derives from the list's Product type
 * and reuses Create_Request's Attribute and Prices, so a change to those nested types alters both
 * what is sent and what is read. Only Create_Request has constructor logic, which fills most of
 * its collection properties with empty arrays. Prices pins one JSON key through a Newtonsoft.Json
 * attribute.
 */
namespace PowerHub.Client.Types
{
    public class Products
    {
        public Products()
        {
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-Products-ApiProductsList
        /// </summary>
        public class GetList_Response
        {
            public int totalCount { get; set; }
            public Product[] products { get; set; }

            public GetList_Response()
            {
            }

            public class Product
            {
                public string id { get; set; }
                public string productId { get; set; }
                public decimal price { get; set; }
                public decimal VAT { get; set; }
                public string EAN { get; set; }
                public string SKU { get; set; }
                public string code { get; set; }
                public int count { get; set; }
                public int measureUnit { get; set; }
                public string imageId { get; set; }
                public int[] image { get; set; }
                /// <summary>
                /// info is an array, each entry with its own lang, while Create_Request and
                /// Get_Response hold a single Info.
                /// </summary>
                public Info[] info { get; set; }
                public int[] sources { get; set; }

                public Product()
                {
                }

                public class Info
                {
                    public string name { get; set; }
                    public string description { get; set; }
                    public string lang { get; set; }

                    public Info()
                    {
                    }
                }
            }
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-Products-ApiProductsNew
        /// </summary>
        public class Create_Request
        {
            /// <summary>
            /// Starts images, auction, attributes, options and MarketplaceParameters as empty
            /// arrays, so an untouched request sends those keys as empty arrays rather than null.
            /// inventory, info and prices are not set and stay null until assigned.
            /// </summary>
            public Create_Request()
            {
                images = new object[0];
                auction = new object[0];
                attributes = new Attribute[0];
                // options and MarketplaceParameters are object[] but receive Attribute[] instances
                // through an object[] local, which array covariance allows. A new array is made
                // for each, so the two properties never share one instance.
                object[] emptyAttributes = new Attribute[0];
                options = emptyAttributes;
                emptyAttributes = new Attribute[0];
                MarketplaceParameters = emptyAttributes;
            }

            public string id { get; set; }
            public string productId { get; set; }
            public string code { get; set; }
            public string EAN { get; set; }
            public string SKU { get; set; }
            public decimal height { get; set; }
            public decimal width { get; set; }
            public decimal length { get; set; }
            public decimal weight { get; set; }
            public string manufacturer { get; set; }
            public int measureUnit { get; set; }
            public Info info { get; set; }
            public Prices prices { get; set; }
            public Inventory[] inventory { get; set; }
            public Attribute[] attributes { get; set; }
            public object[] images { get; set; }
            public object[] auction { get; set; }
            public object[] options { get; set; }
            public object[] MarketplaceParameters { get; set; }
            public string categoryId { get; set; }

            public class Info
            {
                public string name { get; set; }
                public string description { get; set; }
                public string lang { get; set; }

                public Info()
                {
                }
            }

            public class Prices
            {
                [Newtonsoft.Json.JsonProperty("default")]
                public decimal @default { get; set; }
                public decimal standard { get; set; }
                public decimal wholesale { get; set; }
                public decimal discount { get; set; }
                public string currency { get; set; }
                public decimal vatType { get; set; }

                public Prices()
                {
                }
            }

            public class Inventory
            {
                public string stockId { get; set; }
                /// <summary>
                /// Stock counts are stored as sent. Nothing here relates inStock, reservation,
                /// limit and ordered to each other.
                /// </summary>
                public int inStock { get; set; }
                public int reservation { get; set; }
                public int limit { get; set; }
                public string location { get; set; }
                public string rack { get; set; }
                public string shelf { get; set; }
                public string place { get; set; }
                public int ordered { get; set; }

                public Inventory()
                {
                }
            }

            public class Attribute
            {
                public string name { get; set; }
                public string value { get; set; }

                public Attribute()
                {
                }
            }
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-Products-ApiProductsGet
        /// </summary>
        public class Get_Response : GetList_Response.Product
        {
            public decimal height { get; set; }
            public decimal width { get; set; }
            public decimal length { get; set; }
            public decimal weight { get; set; }
            public string manufacturer { get; set; }
            public string categoryId { get; set; }
            /// <summary>
            /// Reuses Create_Request's Attribute and Prices, so read and create share one shape for
            /// these parts.
            /// </summary>
            public Create_Request.Attribute[] attributes { get; set; }
            public Create_Request.Prices prices { get; set; }
            /// <summary>
            /// A single Info that hides the base class's Info[] info. Code that holds this object
            /// through a GetList_Response.Product reference reads the base array instead.
            /// </summary>
            public GetList_Response.Product.Info info { get; set; }
            public Images[] images { get; set; }

            public Get_Response()
            {
            }

            public class Images
            {
                public string id { get; set; }
                public string url { get; set; }
                /// <summary>
                /// isThumbnail and order are stored as sent. Nothing here enforces one thumbnail
                /// per product or unique order values.
                /// </summary>
                public bool isThumbnail { get; set; }
                public int order { get; set; }

                public Images()
                {
                }
            }
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-Products-ApiProductsImageNew
        /// </summary>
        public class AddImage_Request
        {
            public string id { get; set; }
            public string data { get; set; }
            public bool isThumbnail { get; set; }

            public AddImage_Request()
            {
            }
        }
    }
}

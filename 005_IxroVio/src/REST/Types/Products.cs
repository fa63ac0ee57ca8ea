/*
 * JSON shapes for products and categories: the product list and single product, create and update
 * requests with their results, and the product media list. The list and single-product shapes type
 * the same fields differently: weight, priceWithoutTax and tax are strings in the list but
 * nullable decimals in GetResult. A missing or null number therefore has to be handled per shape.
 */
namespace IxroVio.REST.Types
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    internal class Products
    {
        public class GetListResult
        {
            /// <summary>
            /// Products on one page, with the total number on the server.
            /// </summary>
            public Product[] products { get; set; }
            public int totalCount { get; set; }

            public class Product
            {
                public string sku { get; set; }
                public string ean { get; set; }
                public string name { get; set; }
                public string groupName { get; set; }
                public string unit { get; set; }
                public string weight { get; set; }
                public string priceWithoutTax { get; set; }
                public long id { get; set; }
                public string originalCode { get; set; }
                public decimal quantity { get; set; }
                public decimal priceWithTax { get; set; }
                public string tax { get; set; }
                public int status { get; set; }
            }
        }

        /// <summary>
        /// Body for creating a product. Attributes map names to text values, and images and
        /// categories are sent as arrays.
        /// </summary>
        public class CreateRequest
        {
            public string sku { get; set; }
            public string groupName { get; set; }
            public int tax { get; set; }
            public int status { get; set; }
            public string originalCode { get; set; }
            public Dictionary<string, string> attributes { get; set; }
            public string[] images { get; set; }
            public int[] categories { get; set; }
            public string ean { get; set; }
            /// <summary>
            /// Integer quantity here, while the read shapes use decimal.
            /// </summary>
            public int quantity { get; set; }
            public decimal priceWithTax { get; set; }
            public decimal? weight { get; set; }
            public string unit { get; set; }
            public string description { get; set; }
            public string shortDescription { get; set; }
        }

        public class GetResult
        {
            /// <summary>
            /// Public field rather than a property; Json.NET still fills and writes it.
            /// </summary>
            public string name;
            public string sku { get; set; }
            public string ean { get; set; }
            public string groupName { get; set; }
            public string unit { get; set; }
            public decimal? weight { get; set; }
            public decimal? priceWithoutTax { get; set; }
            public long id { get; set; }
            public string originalCode { get; set; }
            public decimal? quantity { get; set; }
            public decimal? priceWithTax { get; set; }
            public decimal? tax { get; set; }
            public int status { get; set; }
            public int[] categories { get; set; }
        }

        /// <summary>
        /// Maps each key the server returns to the new product's id.
        /// </summary>
        public class CreateResult
        {
            public Dictionary<string, long> products { get; set; }
        }

        /// <summary>
        /// Number of products the update changed.
        /// </summary>
        public class UpdateResult
        {
            public int updates { get; set; }
        }

        /// <summary>
        /// Partial update body. Nullable fields are sent as JSON null by the default settings used
        /// in REST.Serialize.
        /// </summary>
        public class UpdateRequest_PATCH
        {
            public long id { get; set; }
            public string originalCode { get; set; }
            public string sku { get; set; }
            public int? quantity { get; set; }
            public decimal? priceWithTax { get; set; }
            public string tax { get; set; }
            public int? status { get; set; }
            /// <summary>
            /// Never written to or read from JSON; it only lets a request be tied to a local
            /// record.
            /// </summary>
            [JsonIgnore]
            public long local_id { get; set; }
            }

        /// <summary>
        /// Error-shaped reply to a PATCH; message, code, description and field describe the
        /// failure.
        /// </summary>
        public class UpdateResult_PATCH
        {
            public string message { get; set; }
            public int? code { get; set; }
            public string description { get; set; }
            public Error[] errors { get; set; }
            public string field { get; set; }

            /// <summary>
            /// Has no members, so each error entry deserializes to an empty object and its content
            /// is dropped.
            /// </summary>
            public class Error
            {
            }
        }

        /// <summary>
        /// One page of product media, with links and a main-image flag.
        /// </summary>
        public class GetMediaResult
        {
            public Medium[] media { get; set; }
            public int totalCount { get; set; }
            public int currentOffset { get; set; }
            public int pageResultCount { get; set; }

            public class Medium
            {
                public int id { get; set; }
                public bool isMain { get; set; }
                public int productId { get; set; }
                public string uuid { get; set; }
                public string extension { get; set; }
                public string link { get; set; }
            }
        }
    }

    /// <summary>
    /// Category list; parentIds holds a category's parent categories.
    /// </summary>
    internal class Categories
    {
        public class GetListResult
        {
            public Category[] categories { get; set; }
            public int totalCount { get; set; }

            public class Category
            {
                public int id { get; set; }

                public string name { get; set; }

                public int[] parentIds { get; set; }
            }
        }
    }
}

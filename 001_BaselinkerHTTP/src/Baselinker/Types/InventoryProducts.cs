/*
 * Groups the shapes for inventory product calls: a paged list request by inventory id, a data
 * request naming product ids, and two replies that both map product ids to Product. Product and
 * Variant share sku, ean, name, and price and stock maps keyed by string. Product adds optional
 * tax rate, weight, category and manufacturer, free-form text fields, images, and a map of
 * variants keyed by variant id.
 */
using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_inventory_products.php

    public class InventoryProducts
    {
        public class GetInventoryProductsList
        {
            public string inventory_id { get; set; }
            public int page { get; set; }
        }

        public class GetInventoryProductsListResult
        {
            public string status { get; set; }
            /// <summary>
            /// Keyed by product id; the JSON object's numeric keys deserialize into long keys.
            /// </summary>
            public Dictionary<long, Product> products { get; set; }
        }

        public class Product
        {
            public string ean { get; set; }

            public string sku { get; set; }

            public string name { get; set; }

            public Dictionary<string, decimal> prices { get; set; }

            public Dictionary<string, decimal> stock { get; set; }
            
            public Dictionary<string, object> text_fields { get; set; }

            public int? tax_rate { get; set; }

            public decimal? weight { get; set; }

            public int? category_id { get; set; }

            public int? manufacturer_id { get; set; }

            /// <summary>
            /// key is image number, value is url
            /// </summary>
            public Dictionary<string, string> images { get; set; }

            /// <summary>
            /// Variant ids are the keys, each mapping to that variant's own prices and stock.
            /// </summary>
            public Dictionary<long, Variant> variants { get; set; }

            public class Variant
            {
                public string name { get; set; }

                public string sku { get; set; }

                public string ean { get; set; }

                public Dictionary<string, decimal> prices { get; set; }
                
                public Dictionary<string, decimal> stock { get; set; }
            }

            
        }

        public class GetInventoryProductsData
        {
            public string inventory_id { get; set; }
            /// <summary>
            /// Serialized as a JSON array of product ids.
            /// </summary>
            public IEnumerable<long> products { get; set; }
        }

        public class GetInventoryProductsDataResult
        {
            public string status { get; set; }
            public Dictionary<long, Product> products { get; set; }
        }
    }
}

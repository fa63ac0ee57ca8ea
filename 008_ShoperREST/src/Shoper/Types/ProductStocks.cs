/*
 * Data shapes for product stock records: ProductStocksList holds one page of results with its
 * count and paging numbers, and List holds a single stock entry with prices, stock levels, codes
 * and options.
 */
using System.Collections.Generic;

namespace ShoperREST.Shoper.Types
{
    public class ProductStocks
    {
        public class ProductStocksList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            /// <summary>
            /// Entries are of the nested List type declared below.
            /// </summary>
            public List[] list { get; set; }
        }

        public class List
        {
            public int stock_id { get; set; }
            public int extended { get; set; }
            public decimal price { get; set; }
            public int price_type { get; set; }
            public string price_buying { get; set; }
            public decimal stock { get; set; }
            /// <summary>
            /// The nullable fields (package, weight, availability_id, comp_weight and
            /// calculation_unit_id) can hold null. The non-nullable numeric fields hold 0 unless a
            /// value is assigned.
            /// </summary>
            public decimal? package { get; set; }
            public string warn_level { get; set; }
            public decimal sold { get; set; }
            public decimal? weight { get; set; }
            public string weight_type { get; set; }
            public int active { get; set; }
            public string _default { get; set; }
            public int product_id { get; set; }
            public int? availability_id { get; set; }
            public string delivery_id { get; set; }
            /// <summary>
            /// Declared as object, so it accepts a value of any shape.
            /// </summary>
            public object gfx_id { get; set; }
            public string code { get; set; }
            public string ean { get; set; }
            public decimal? comp_weight { get; set; }
            public decimal comp_price { get; set; }
            public decimal comp_promo_price { get; set; }
            public decimal price_wholesale { get; set; }
            public decimal comp_price_wholesale { get; set; }
            public decimal comp_promo_price_wholesale { get; set; }
            public decimal price_special { get; set; }
            public decimal comp_price_special { get; set; }
            public decimal comp_promo_price_special { get; set; }
            public string price_type_wholesale { get; set; }
            public string price_type_special { get; set; }
            public int? calculation_unit_id { get; set; }
            public string calculation_unit_ratio { get; set; }
            /// <summary>
            /// Maps string keys to string values, with no typed structure for options.
            /// </summary>
            public Dictionary<string, string> options { get; set; }
        }

    }
}

/*
 * Request and response shapes for listing product variants, filtered by variant code or EAN, with
 * paging counters shared with the product list.
 */
namespace Brarivan.Client.Types
{
    class Variants
    {
        public class GetList_Request
        {
            /// <summary>
            /// Obecna strona wyświetlanych zasobów.
            /// </summary>
            public int page { get; set; }
            /// <summary>
            /// Ilość wyświetlanych na stronie zasobów.
            /// </summary>
            public int limit { get; set; }
            /// <summary>
            /// Kod wariantu.
            /// </summary>
            public string variant_code { get; set; }

            public string ean { get; set; }
        }

            /// <summary>
            /// Reuses Products.GetList_Response.__Metadata, so both lists report page, per_page,
            /// page_count and total_count in the same type.
            /// </summary>
            public class GetList_Response
        {
            public Products.GetList_Response.__Metadata __metadata { get; set; }
            /// <summary>
            /// Lista wyników
            /// </summary>
            public Variant[] data { get; set; }

            /// <summary>
            /// One variant. variant_id and product_id are long, like ProductOrVariant's ids, so a
            /// Variant maps directly onto a ProductOrVariant whose is_variant is true whenever
            /// variant_id is positive.
            /// </summary>
            public class Variant
            {
                public long variant_id { get; set; }
                public long product_id { get; set; }
                public string photo { get; set; }
                public Feature[] features { get; set; }
                public decimal? quantity { get; set; }
                public decimal price { get; set; }
                public decimal? price_discount_group_1 { get; set; }
                public decimal? price_discount_group_2 { get; set; }
                public decimal? price_discount_group_3 { get; set; }
                public decimal vat { get; set; }
                public string code { get; set; }
                public string imports_block { get; set; }
                public string delivery_time { get; set; }
                public decimal? price_auciton { get; set; }
                public string ean { get; set; }
                public string warehouse_localisation { get; set; }
            }

            /// <summary>
            /// A feature of a variant holding a single value, unlike Products.Feature, which holds
            /// several values under one name.
            /// </summary>
            public class Feature
            {
                public int feature_id { get; set; }
                public int group_id { get; set; }
                public string name { get; set; }
                public string value { get; set; }
                public int position { get; set; }
            }

        }

    }
}

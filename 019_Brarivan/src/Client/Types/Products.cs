/*
 * Shapes for product calls: listing products, updating stock quantities, creating a product and
 * reading photos, plus ProductOrVariant, a small key naming either a product or one of its
 * variants. The using static directive brings GetList_Response's nested types into scope for the
 * rest of the file. UpdateQuantity_Request carries a local_id on each line that Newtonsoft.Json
 * leaves out of the serialized body, so a caller can match each sent line back to its own record.
 * CreateProductForm and CreatedProduct mirror each other field for field but not always type for
 * type.
 */
using System.Collections.Generic;
using System;
using static Brarivan.Client.Types.Products.GetList_Response;
using Newtonsoft.Json;

namespace Brarivan.Client.Types
{
    class Products
    {
        /// <summary>
        /// Identifies a product or a variant. A variant is recognised only by a positive
        /// variant_id, so null, 0 and negative ids all mean the product itself.
        /// </summary>
        public class ProductOrVariant
        {
            public long product_id { get; set; }
            public long? variant_id { get; set; }
            public string symbol { get; set; }
            public bool has_variants { get; set; }

            /// <summary>
            /// Prints the product id, with the variant id in brackets when the variant id is
            /// positive. Product 12 with variant 5 gives "12 [5]"; with variant null or 0 it gives
            /// "12".
            /// </summary>
            public override string ToString()
            {
                if (variant_id > 0)
                {
                    return String.Format("{0} [{1}]", product_id, variant_id);
                } else
                {
                    return product_id.ToString();
                }
            }

            public bool is_variant
            {
                // Lifted comparison on the nullable id: null > 0 is false, so a missing variant id
                // is not a variant. ToString uses the same test.
                get { return variant_id > 0; }
            }
        }

        /// <summary>
        /// Paging plus optional filters by sku, ean or product_ids. product_ids is a single string,
        /// so several ids have to be packed into one string by the caller.
        /// </summary>
        internal class GetList_Request
        {
            /// <summary>
            /// Ilość wyświetlanych na stronie zasobów.
            /// </summary>
            public int limit { get; set; }
            /// <summary>
            /// Obecna strona wyświetlanych zasobów.
            /// </summary>
            public int page { get; set; }
            public string sku { get; set; }
            public string ean { get; set; }
            public string product_ids { get; set; }
        }

        /// <summary>
        /// One page of products with paging counters; its __Metadata type is also reused by
        /// Variants.GetList_Response.
        /// </summary>
        internal class GetList_Response
        {
            public __Metadata __metadata { get; set; }
            public Product[] data { get; set; }

            public class __Metadata
            {
                public int page { get; set; }
                public int per_page { get; set; }
                public int page_count { get; set; }
                public int total_count { get; set; }
            }

            /// <summary>
            /// A listed product. Nullable fields stay null when a value is absent rather than
            /// defaulting to 0, so check them before doing arithmetic.
            /// </summary>
            public class Product
            {
                public long product_id { get; set; }
                public string uri { get; set; }
                public string main_photo { get; set; }
                public bool has_variants { get; set; }
                public Multi_Cat[] multi_cat { get; set; }
                public Shop[] shops { get; set; }
                public string name { get; set; }
                public int? category_id { get; set; }
                public int? producer_id { get; set; }
                public string product_name_additional { get; set; }
                public decimal price { get; set; }
                public bool visible { get; set; }
                public bool kit { get; set; }
                public int? provider_id { get; set; }
                public string photo_dir { get; set; }
                public string unit_of_measure_name { get; set; }
                /// <summary>
                /// quantity is nullable here, while Orders line items and UpdateQuantity_Request
                /// lines use a plain decimal.
                /// </summary>
                public decimal? quantity { get; set; }
                public int? promotion_new { get; set; }
                public string product_code { get; set; }
                public string provider_code { get; set; }
                public decimal? previous_price { get; set; }
                public decimal vat_rate { get; set; }
                public string html_title { get; set; }
                public string html_description { get; set; }
                public string html_keywords { get; set; }
                public string promotion_text { get; set; }
                public string content_html { get; set; }
                public string content_html_short { get; set; }
                public int? photo_nr { get; set; }
                public string promotion { get; set; }
                public string promotion_category { get; set; }
                public string delivery { get; set; }
                public string product_rewrite { get; set; }
                /// <summary>
                /// warehouse_id is a plain int, the same kind of id that
                /// UpdateQuantity_Request.Products takes and that Warehouses lists.
                /// </summary>
                public int warehouse_id { get; set; }
                public decimal? weight { get; set; }
                public int? overall_dimensions { get; set; }
                public string video_description { get; set; }
                public string product_symbol { get; set; }
                public int? discount_group_id { get; set; }
                public decimal? discount_price_level_1 { get; set; }
                public decimal? discount_price_level_2 { get; set; }
                public decimal? discount_price_level_3 { get; set; }
                public decimal? price_purchase { get; set; }
                public int quantity_precision { get; set; }
                public decimal? quantity_minimum { get; set; }
                public decimal quantity_increase { get; set; }
                public string ean { get; set; }
                public int shop_main { get; set; }
                public string availability { get; set; }
                public int? availability_id { get; set; }
                public int? auction_photo_id { get; set; }
                public decimal? auction_price { get; set; }
                public string auction_description { get; set; }
                public string ads_compare { get; set; }
                public string warehouse_localisation { get; set; }
            }

            public class Meta
            {
                public int product_id { get; set; }
                public string type { get; set; }
                public string meta_key { get; set; }
                public string meta_value { get; set; }
                public string[] meta_json { get; set; }
            }

            /// <summary>
            /// One entry per category listed for the product in multi_cat.
            /// </summary>
            public class Multi_Cat
            {
                public int id { get; set; }
                public string name { get; set; }
                public string uri { get; set; }
            }

            /// <summary>
            /// One entry per shop listed for the product in shops.
            /// </summary>
            public class Shop
            {
                public int shop_id { get; set; }
                public string shop_name { get; set; }
            }
        }

        /// <summary>
        /// Body for a stock update. The constructor creates an empty list so lines can be added
        /// right away. Inside this class the name Products refers to the nested class below, not to
        /// the outer Products, so List&lt;Products&gt; is a list of quantity lines.
        /// </summary>
        public class UpdateQuantity_Request
        {
            public List<Products> products;

            public UpdateQuantity_Request()
            {
                products = new List<Products>();
            }

            /// <summary>
            /// One quantity line for a product in one warehouse.
            /// </summary>
            public class Products
            {
                /// <summary>
                /// Sets all four values. local_id is kept alongside the line for the caller and,
                /// because it is marked [JsonIgnore], Newtonsoft.Json drops it when the body is
                /// serialized.
                /// </summary>
                public Products(long product_id, int warehouse_id, decimal quantity, long local_id)
                {
                    this.product_id = product_id;
                    this.warehouse_id = warehouse_id;
                    this.quantity = quantity;
                    this.local_id = local_id;
                }
                public long product_id { get; set;  }
                public int warehouse_id { get; set; }
                public decimal quantity { get; set; }
                [JsonIgnore]
                public long local_id { get; set; }
            }
        }

        /// <summary>
        /// Fields for creating a product. Unlike the list Product, none of them are nullable, so
        /// every numeric field holds 0 when not set, and Newtonsoft.Json writes that 0 out unless
        /// its settings skip default values. Several amounts, such as previous_price,
        /// price_purchase and discount_price_level_1 to 3, are int here but decimal? in the list
        /// Product.
        /// </summary>
        public class CreateProductForm
        {
            public string name { get; set; }
            public int category_id { get; set; }
            public int producer_id { get; set; }
            public string product_name_additional { get; set; }
            public decimal price { get; set; }
            public bool visible { get; set; }
            public bool kit { get; set; }
            public int provider_id { get; set; }
            public int promotion_new { get; set; }
            public string product_code { get; set; }
            public string provider_code { get; set; }
            public int previous_price { get; set; }
            public int vat_rate { get; set; }
            public string html_title { get; set; }
            public string html_description { get; set; }
            public string html_keywords { get; set; }
            public string promotion_text { get; set; }
            public string content_html { get; set; }
            public string content_html_short { get; set; }
            public int photo_nr { get; set; }
            public string promotion { get; set; }
            public string promotion_category { get; set; }
            public string delivery { get; set; }
            public string product_rewrite { get; set; }
            public int warehouse_id { get; set; }
            public decimal weight { get; set; }
            public int overall_dimensions { get; set; }
            public string video_description { get; set; }
            public string product_symbol { get; set; }
            public int discount_group_id { get; set; }
            public int discount_price_level_1 { get; set; }
            public int discount_price_level_2 { get; set; }
            public int discount_price_level_3 { get; set; }
            public int price_purchase { get; set; }
            public int quantity_precision { get; set; }
            public int quantity_minimum { get; set; }
            public decimal quantity_increase { get; set; }
            public string ean { get; set; }
            public int shop_main { get; set; }
            public string availability { get; set; }
            /// <summary>
            /// availability_id is a string here but int? in the list Product.
            /// </summary>
            public string availability_id { get; set; }
            public int auction_photo_id { get; set; }
            public int auction_price { get; set; }
            public string auction_description { get; set; }
            public string ads_compare { get; set; }
            public string warehouse_localisation { get; set; }
            public int factor_illustrate_price_value { get; set; }
            public decimal factor_illustrate_unit { get; set; }
            public int unit_of_measure { get; set; }

        }

        /// <summary>
        /// Creation result carrying the created product in data next to message fields like those
        /// in Error; code is an int here but a string in Error.
        /// </summary>
        public class CreateProductResponse
        {
            public CreatedProduct data { get; set; }
            public string message { get; set; }
            public string message_detail { get; set; }
            public int code { get; set; }
        }

        /// <summary>
        /// The product as returned after creation. It follows CreateProductForm but differs in some
        /// types: weight and factor_illustrate_unit are int here and decimal there. Copying values
        /// across therefore needs explicit conversion.
        /// </summary>
        public class CreatedProduct
        {
            /// <summary>
            /// product_id is int here but long in the list Product and in ProductOrVariant, so ids
            /// convert implicitly only in the int-to-long direction.
            /// </summary>
            public int product_id { get; set; }
            public string uri { get; set; }
            public string main_photo { get; set; }
            public Feature[] features { get; set; }
            public string name { get; set; }
            public int category_id { get; set; }
            public int producer_id { get; set; }
            public string product_name_additional { get; set; }
            public decimal price { get; set; }
            public bool visible { get; set; }
            public bool kit { get; set; }
            public int provider_id { get; set; }
            public int promotion_new { get; set; }
            public string product_code { get; set; }
            public string provider_code { get; set; }
            public int previous_price { get; set; }
            public int vat_rate { get; set; }
            public string html_title { get; set; }
            public string html_description { get; set; }
            public string html_keywords { get; set; }
            public string promotion_text { get; set; }
            public string content_html { get; set; }
            public string content_html_short { get; set; }
            public int photo_nr { get; set; }
            public string promotion { get; set; }
            public string promotion_category { get; set; }
            public string delivery { get; set; }
            public string product_rewrite { get; set; }
            public int warehouse_id { get; set; }
            public int weight { get; set; }
            public int overall_dimensions { get; set; }
            public string video_description { get; set; }
            public string product_symbol { get; set; }
            public int discount_group_id { get; set; }
            public int discount_price_level_1 { get; set; }
            public int discount_price_level_2 { get; set; }
            public int discount_price_level_3 { get; set; }
            public int price_purchase { get; set; }
            public decimal quantity_precision { get; set; }
            public decimal quantity_minimum { get; set; }
            public decimal quantity_increase { get; set; }
            public string ean { get; set; }
            public int shop_main { get; set; }
            public string availability { get; set; }
            public string availability_id { get; set; }
            public int auction_photo_id { get; set; }
            public int auction_price { get; set; }
            public string auction_description { get; set; }
            public string ads_compare { get; set; }
            public string warehouse_localisation { get; set; }
            public int factor_illustrate_price_value { get; set; }
            public int factor_illustrate_unit { get; set; }
            public int unit_of_measure { get; set; }
        }

        /// <summary>
        /// A named feature with its list of values, as returned in CreatedProduct.features.
        /// </summary>
        public class Feature
        {
            public string name { get; set; }
            public string[] values { get; set; }
        }

        /// <summary>
        /// Wrapper for a photo list in data.
        /// </summary>
        public class PhotoRootobject
        {
            public Photo[] data { get; set; }
        }

        /// <summary>
        /// A product photo with its URL, optional import URLs, description and position.
        /// </summary>
        public class Photo
        {
            public int photo_id { get; set; }
            public string image_url { get; set; }
            public string import_url_xml { get; set; }
            public string import_url_csv { get; set; }
            public string description { get; set; }
            public int position { get; set; }
            public int action_gallery { get; set; }
        }
    }
}

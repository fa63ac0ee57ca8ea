/*
 * Plain property classes that mirror the JSON payloads of a shop's REST API: one wrapper class per
 * request result, each nesting the record types it carries, plus PutOrder for an outgoing order
 * update and RequestError for an error body. Property names are spelled as the lower-case,
 * underscored keys, so names match one to one with no mapping attributes. The list wrappers
 * implement IEnumerableJsonResult and return their arrays through GetEnumetingObject, so a caller
 * can walk any list result as object[]. Nested types that share a name (Order, Customer,
 * Fulfillments, Order_Items, Metadata, Variant) are separate classes in each wrapper, with
 * differing field types, so values do not move between them without conversion. The few methods
 * work only on their own object: IsEmpty tests an address, GetPropertiesFormatted joins item
 * properties, images_jobject converts images, and Variant's numbered accessors reach
 * property_name_N and property_value_N by reflection.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ShoploClient.ShoploRESTClient.Types
{
    /// <summary>
    /// Wrapper for a single order under the key order. Its nested Order, Address, Customer and
    /// Order_Items are distinct from the like-named classes in GetOrdersListResult.
    /// </summary>
    public class GetOrderByIdResult
    {

        /// <summary>
        /// Reference-typed members default to null, so a chain such as order.customer.email throws
        /// NullReferenceException if any link was never set.
        /// </summary>
        public Order order { get; set; }


        /// <summary>
        /// In this shape, money fields are decimal and order_status is a string. The list-result
        /// Order uses int for price and order_status, and a string for delivery_price, so copying
        /// between the two needs explicit conversion.
        /// </summary>
        public class Order
        {
            public string archived_at { get; set; }
            public string bank_type { get; set; }
            /// <summary>
            /// Typed object, so it accepts any JSON value. With Newtonsoft.Json, a scalar arrives
            /// as its CLR value and an object or array arrives as a JToken.
            /// </summary>
            public object billing_state { get; set; }
            public string cancel_reason { get; set; }
            public object cancelled_at { get; set; }
            public string created_at { get; set; }
            public string currency_code { get; set; }
            public string delivery_name { get; set; }
            /// <summary>
            /// Nullable, so a missing delivery price (null) stays distinguishable from a real price
            /// of 0.
            /// </summary>
            public decimal? delivery_price { get; set; }
            /// <summary>
            /// Non-nullable bool: it reads false both when the key is absent and when the value is
            /// false.
            /// </summary>
            public bool discount_apply_once { get; set; }
            public string discount_code { get; set; }
            public string discount_on_value { get; set; }
            public string discount_type { get; set; }
            public string discount_value { get; set; }
            public object fulfillment_tracking_url { get; set; }
            public int id { get; set; }
            public string ip { get; set; }
            public string landing_site { get; set; }
            public string main_state { get; set; }
            public string notes { get; set; }
            public string order_date { get; set; }
            public string order_number { get; set; }
            public string order_status { get; set; }
            public string order_status_url { get; set; }
            public string payment { get; set; }
            public string payment_date { get; set; }
            public string payment_name { get; set; }
            public string payment_status { get; set; }
            public string payment_url { get; set; }
            /// <summary>
            /// Non-nullable decimal: an unset price reads as 0, the same as a genuine zero.
            /// </summary>
            public decimal price { get; set; }
            public decimal price_after_discount { get; set; }
            public decimal price_tax { get; set; }
            public string referring_site { get; set; }
            public string require_shipping { get; set; }
            public string shipping_company { get; set; }
            public string shipping_id { get; set; }
            public string shipping_state { get; set; }
            public string source { get; set; }
            public string status { get; set; }
            public string tags { get; set; }
            /// <summary>
            /// Held as a string here, while Order_Items.total_discount is decimal?, so summing item
            /// discounts against this value needs parsing first.
            /// </summary>
            public string total_discount { get; set; }
            public string updated_at { get; set; }
            public string user_agent { get; set; }
            public string user_key { get; set; }
            public string weight { get; set; }
            /// <summary>
            /// Shipping and billing share the Address type, so IsEmpty can be applied to either.
            /// </summary>
            public Address shipping_address { get; set; }
            public Address billing_address { get; set; }
            /// <summary>
            /// A single Fulfillments object, not an array.
            /// </summary>
            public Fulfillments fulfillments { get; set; }
            /// <summary>
            /// Array of line items. It is null when never set, so loops over it need a null check.
            /// </summary>
            public Order_Items[] order_items { get; set; }
            public Customer customer { get; set; }
        }

        /// <summary>
        /// Address type shared by both shipping_address and billing_address of this Order.
        /// </summary>
        public class Address
        {
            public string name { get; set; }
            public string phone { get; set; }
            public string address1 { get; set; }
            public string address2 { get; set; }
            public string street { get; set; }
            public string number { get; set; }
            public string zip_code { get; set; }
            public string city { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string latitude { get; set; }
            public string longitude { get; set; }
            public string company { get; set; }
            public string region { get; set; }
            public string tax_id { get; set; }

            /// <summary>
            /// Returns true only when every field named in the expression is null or "". One
            /// non-empty field flips it: an address with just city = "Warsaw" gives false.
            /// Whitespace counts as content, so a name of " " also gives false.
            /// </summary>
            public bool IsEmpty()
            {
                return string.IsNullOrEmpty(this.name)
                    && string.IsNullOrEmpty(this.phone)
                    && string.IsNullOrEmpty(this.address1)
                    && string.IsNullOrEmpty(this.address2)
                    && string.IsNullOrEmpty(this.street)
                    && string.IsNullOrEmpty(this.number)
                    && string.IsNullOrEmpty(this.zip_code)
                    && string.IsNullOrEmpty(this.city)
                    && string.IsNullOrEmpty(this.country)
                    && string.IsNullOrEmpty(this.country_code)
                    && string.IsNullOrEmpty(this.latitude)
                    && string.IsNullOrEmpty(this.company)
                    && string.IsNullOrEmpty(this.region)
                    && string.IsNullOrEmpty(this.tax_id);
            }
        }

        /// <summary>
        /// Every fulfillment field is a string here. The list-result Fulfillments types most of
        /// them as object.
        /// </summary>
        public class Fulfillments
        {
            public string id { get; set; }
            public string order_id { get; set; }
            public string status { get; set; }
            public string tracking_company { get; set; }
            public string tracking_number { get; set; }
            public string tracking_url { get; set; }
            public string inpost_machine { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string cac_point { get; set; }
        }

        /// <summary>
        /// address1 and number are object here but strings in the list-result Customer.
        /// </summary>
        public class Customer
        {
            public string id { get; set; }
            public string name { get; set; }
            public string last_name { get; set; }
            public string full_name { get; set; }
            public string email { get; set; }
            public string phone { get; set; }
            public string city { get; set; }
            public string orders_count { get; set; }
            public string orders_price_sum { get; set; }
            public string accept_newsletter { get; set; }
            public string note { get; set; }
            public string tags { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            /// <summary>
            /// Typed object, so it can hold a string, a number or a JToken, depending on what was
            /// assigned.
            /// </summary>
            public object address1 { get; set; }
            public object number { get; set; }
            public string zip_code { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
        }

        /// <summary>
        /// Order line with sixteen numbered name/value property pairs. id and product_id are int,
        /// while variant_id is nullable.
        /// </summary>
        public class Order_Items
        {
            public int id { get; set; }
            public int product_id { get; set; }
            /// <summary>
            /// Nullable, unlike product_id, so a line without a variant can carry null rather than
            /// 0.
            /// </summary>
            public int? variant_id { get; set; }
            public string sku { get; set; }
            public string barcode { get; set; }
            public string name { get; set; }
            public string title { get; set; }
            public string property_name_1 { get; set; }
            public string property_name_2 { get; set; }
            public string property_name_3 { get; set; }
            public string property_name_4 { get; set; }
            public string property_name_5 { get; set; }
            public string property_name_6 { get; set; }
            public string property_name_7 { get; set; }
            public string property_name_8 { get; set; }
            public string property_name_9 { get; set; }
            public string property_name_10 { get; set; }
            public string property_name_11 { get; set; }
            public string property_name_12 { get; set; }
            public string property_name_13 { get; set; }
            public string property_name_14 { get; set; }
            public string property_name_15 { get; set; }
            public string property_name_16 { get; set; }
            public string property_value_1 { get; set; }
            public string property_value_2 { get; set; }
            public string property_value_3 { get; set; }
            public string property_value_4 { get; set; }
            public string property_value_5 { get; set; }
            public string property_value_6 { get; set; }
            public string property_value_7 { get; set; }
            public string property_value_8 { get; set; }
            public string property_value_9 { get; set; }
            public string property_value_10 { get; set; }
            public string property_value_11 { get; set; }
            public string property_value_12 { get; set; }
            public string property_value_13 { get; set; }
            public string property_value_14 { get; set; }
            public string property_value_15 { get; set; }
            public string property_value_16 { get; set; }
            public decimal? weight { get; set; }
            /// <summary>
            /// Decimal rather than int, so fractional quantities such as 1.5 fit.
            /// </summary>
            public decimal quantity { get; set; }
            public decimal? tax { get; set; }
            public string tax_type { get; set; }
            public decimal? price_tax { get; set; }
            public decimal? total_discount { get; set; }
            public string require_shipping { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public decimal price { get; set; }
            public string item_discount { get; set; }

            /// <summary>
            /// Builds a one-line summary of this line's properties, in slot order 1 to 16. Only
            /// pairs where both the IdNamePair's id and name are non-empty are kept. Each kept pair
            /// is written as "id: name", and the pairs are joined with "; ". When no pair
            /// qualifies, the result is "". For example, if slots 1 and 3 hold pairs (Color, Red)
            /// and (Size, M) in id/name, and slot 2 has an empty value, the result is "Color: Red;
            /// Size: M".
            /// </summary>
            public string GetPropertiesFormatted()
            {
                // All sixteen slots are added in order, whether empty or not. The Where below
                // drops the incomplete ones, so output order always follows the slot number.
                var all = new List<IdNamePair>();
                all.Add(new IdNamePair(property_name_1, property_value_1));
                all.Add(new IdNamePair(property_name_2, property_value_2));
                all.Add(new IdNamePair(property_name_3, property_value_3));
                all.Add(new IdNamePair(property_name_4, property_value_4));
                all.Add(new IdNamePair(property_name_5, property_value_5));
                all.Add(new IdNamePair(property_name_6, property_value_6));
                all.Add(new IdNamePair(property_name_7, property_value_7));
                all.Add(new IdNamePair(property_name_8, property_value_8));
                all.Add(new IdNamePair(property_name_9, property_value_9));
                all.Add(new IdNamePair(property_name_10, property_value_10));
                all.Add(new IdNamePair(property_name_11, property_value_11));
                all.Add(new IdNamePair(property_name_12, property_value_12));
                all.Add(new IdNamePair(property_name_13, property_value_13));
                all.Add(new IdNamePair(property_name_14, property_value_14));
                all.Add(new IdNamePair(property_name_15, property_value_15));
                all.Add(new IdNamePair(property_name_16, property_value_16));

                // Both halves must be non-empty: a name with no value, or a value with no name, is
                // skipped rather than printed as "Color: ".
                List<string> names = all
                    .Where(p => !string.IsNullOrEmpty(p.id) && !string.IsNullOrEmpty(p.name))
                    .Select(p => string.Format("{0}: {1}", p.id, p.name))
                    .ToList();

                // string.Join on an empty list yields "", never null.
                return string.Join("; ", names);
            }
        }

    }

    /// <summary>
    /// Wrapper for a list of orders under the key orders, exposed to generic list handling through
    /// IEnumerableJsonResult.
    /// </summary>
    public class GetOrdersListResult : IEnumerableJsonResult
    {
        /// <summary>
        /// Null when never set. GetEnumetingObject then returns null too, not an empty array.
        /// </summary>
        public Order[] orders { get; set; }



        /// <summary>
        /// Returns the same orders array through C# array covariance, with no copy. Storing a
        /// non-Order into the returned object[] throws ArrayTypeMismatchException.
        /// </summary>
        public object[] GetEnumetingObject()
        {
            return this.orders;
        }

        /// <summary>
        /// List-shaped Order: order_status, price, price_after_discount and price_tax are int, and
        /// delivery_price is a string. It also carries main_full_name, which the single-order shape
        /// lacks.
        /// </summary>
        public class Order
        {
            public string archived_at { get; set; }
            public string main_full_name { get; set; }
            public string bank_type { get; set; }
            public string billing_state { get; set; }
            public string cancel_reason { get; set; }
            public object cancelled_at { get; set; }
            public string created_at { get; set; }
            public string currency_code { get; set; }
            public string delivery_name { get; set; }
            public string delivery_price { get; set; }
            public bool discount_apply_once { get; set; }
            public string discount_code { get; set; }
            public string discount_on_value { get; set; }
            public string discount_type { get; set; }
            public string discount_value { get; set; }
            public object fulfillment_tracking_url { get; set; }
            public int id { get; set; }
            public string ip { get; set; }
            public string landing_site { get; set; }
            public string main_state { get; set; }
            public string notes { get; set; }
            public string order_date { get; set; }
            public string order_number { get; set; }
            /// <summary>
            /// int here, but string in GetOrderByIdResult.Order.
            /// </summary>
            public int order_status { get; set; }
            public string order_status_url { get; set; }
            public string payment { get; set; }
            public string payment_date { get; set; }
            public string payment_name { get; set; }
            public string payment_status { get; set; }
            public string payment_url { get; set; }
            /// <summary>
            /// int, so there is no fractional part in this shape.
            /// </summary>
            public int price { get; set; }
            public int price_after_discount { get; set; }
            public int price_tax { get; set; }
            public string referring_site { get; set; }
            public string require_shipping { get; set; }
            public string shipping_company { get; set; }
            public string shipping_id { get; set; }
            public string shipping_state { get; set; }
            public string source { get; set; }
            public string status { get; set; }
            public string tags { get; set; }
            public string total_discount { get; set; }
            public string updated_at { get; set; }
            public string user_agent { get; set; }
            public string user_key { get; set; }
            public string weight { get; set; }
            /// <summary>
            /// Separate Shipping_Address and Billing_Address types, neither of which has IsEmpty,
            /// unlike the single-order Address.
            /// </summary>
            public Shipping_Address shipping_address { get; set; }
            public Billing_Address billing_address { get; set; }
            /// <summary>
            /// Almost every Fulfillments member is object, so reading a value means casting or
            /// calling ToString, with null checks.
            /// </summary>
            public Fulfillments fulfillments { get; set; }
            public Order_Items[] order_items { get; set; }
            public Customer customer { get; set; }
        }

        public class Shipping_Address
        {
            public string name { get; set; }
            public string phone { get; set; }
            public string address1 { get; set; }
            public string street { get; set; }
            public string number { get; set; }
            public string zip_code { get; set; }
            public string city { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string latitude { get; set; }
            public string longitude { get; set; }
            public string company { get; set; }
            public string region { get; set; }
        }

        public class Billing_Address
        {
            public string name { get; set; }
            public object phone { get; set; }
            public string address1 { get; set; }
            public string street { get; set; }
            public string number { get; set; }
            public string zip_code { get; set; }
            public string city { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string tax_id { get; set; }
            public object latitude { get; set; }
            public object longitude { get; set; }
        }

        /// <summary>
        /// Only order_id is typed as a string. The others are object and take whatever value was
        /// assigned.
        /// </summary>
        public class Fulfillments
        {
            public object id { get; set; }
            public string order_id { get; set; }
            public object status { get; set; }
            public object tracking_company { get; set; }
            public object tracking_number { get; set; }
            public object tracking_url { get; set; }
            public object inpost_machine { get; set; }
            public object created_at { get; set; }
            public object updated_at { get; set; }
            public object cac_point { get; set; }
        }

        /// <summary>
        /// List-shaped Customer. All members are strings, including address1 and number, which are
        /// object in the single-order Customer.
        /// </summary>
        public class Customer
        {
            public string id { get; set; }
            public string name { get; set; }
            public string last_name { get; set; }
            public string full_name { get; set; }
            public string email { get; set; }
            public string phone { get; set; }
            public string city { get; set; }
            public string orders_count { get; set; }
            public string orders_price_sum { get; set; }
            public string accept_newsletter { get; set; }
            public string note { get; set; }
            public string tags { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string address1 { get; set; }
            public string number { get; set; }
            public string zip_code { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
        }

        /// <summary>
        /// List-shaped line item. Every field is a string, including the ids, quantity and prices,
        /// and there are only three property pairs and no formatter. Numeric use needs parsing.
        /// </summary>
        public class Order_Items
        {
            public string id { get; set; }
            public string product_id { get; set; }
            public string variant_id { get; set; }
            public string sku { get; set; }
            public string barcode { get; set; }
            public string name { get; set; }
            public string title { get; set; }
            public string property_name_1 { get; set; }
            public string property_value_1 { get; set; }
            public string property_name_2 { get; set; }
            public string property_value_2 { get; set; }
            public string property_name_3 { get; set; }
            public string property_value_3 { get; set; }
            public string weight { get; set; }
            public string quantity { get; set; }
            public string tax { get; set; }
            public string tax_type { get; set; }
            public string price_tax { get; set; }
            public string total_discount { get; set; }
            public string require_shipping { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string price { get; set; }
            public string item_discount { get; set; }
        }
    }

    /// <summary>
    /// Wrapper for payment methods under the key payments, enumerable through
    /// IEnumerableJsonResult.
    /// </summary>
    public class GetPaymentsListResult : IEnumerableJsonResult
    {
        public Payment[] payments { get; set; }

        /// <summary>
        /// Returns the payments array itself as object[], with no copy. It is null if payments was
        /// never set.
        /// </summary>
        public object[] GetEnumetingObject()
        {
            return this.payments;
        }

        public class Payment
        {
            public int id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// Held as an int, not a bool, so comparisons use numbers.
            /// </summary>
            public int is_active { get; set; }
            public int position { get; set; }
            public int is_default { get; set; }
            public string channel { get; set; }
            public string msg_body { get; set; }
            /// <summary>
            /// Nullable int: null when no email template is set, as distinct from 0.
            /// </summary>
            public int? email_template { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string title { get; set; }
        }
    }

    /// <summary>
    /// Wrapper for one product, held under the key products.
    /// </summary>
    public class GetProductByIdResult
    {
        /// <summary>
        /// Holds a single Product, not an array, despite the plural key.
        /// </summary>
        public Product products { get; set; }

        public class Product
        {
            public int id { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public string description { get; set; }
            public string short_description { get; set; }
            public string require_shipping { get; set; }
            public string availability { get; set; }
            public decimal? tax { get; set; }
            public string tax_type { get; set; }
            public decimal? price_min { get; set; }
            public decimal? price_max { get; set; }
            public string buy_if_empty { get; set; }
            public string promotion_id { get; set; }
            public decimal? width { get; set; }
            public decimal? height { get; set; }
            public decimal? depth { get; set; }
            public decimal? diameter { get; set; }
            public string thumbnail { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            /// <summary>
            /// Typed object, so it takes any JSON shape. The Image classes are not used for it;
            /// images_jobject is the typed view of it.
            /// </summary>
            public object images { get; set; }

            /// <summary>
            /// Converts images to a JObject on each read, with no caching. It returns null when
            /// images is null, or when the conversion throws, for example when images holds an
            /// array, which JObject.FromObject rejects.
            /// </summary>
            public JObject images_jobject
            {
                get
                {
                    // The null check avoids calling JObject.FromObject on null and gives callers
                    // null for an absent images field.
                    if (images != null)
                    {
                        try
                        {
                            // Works on a JToken or a plain CLR object. The result is a JObject
                            // only when the value serialises to a JSON object.
                            return JObject.FromObject(images);
                        }
                        catch
                        {
                            // Every exception from the conversion is swallowed. A caller cannot
                            // tell "no images" apart from "images not an object"; both give null.
                            return null;
                        }
                    }
                    else
                        return null;
                }
            }
            public string vendor { get; set; }
            public Metadata metadata { get; set; }
            /// <summary>
            /// Reuses GetVariantByIdResult.Variant, so product variants get the twenty numbered
            /// property accessors. Changing that class changes this shape too.
            /// </summary>
            public GetVariantByIdResult.Variant[] variants { get; set; }
            public Category[] categories { get; set; }
            public Variant_Properties[] variant_properties { get; set; }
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

        /// <summary>
        /// parent is a non-nullable int, so a category without a parent reads as 0.
        /// </summary>
        public class Category
        {
            public int id { get; set; }
            public int parent { get; set; }
            public string title { get; set; }
            public string tree { get; set; }
        }

        /// <summary>
        /// Here id is a string while pos is an int.
        /// </summary>
        public class Variant_Properties
        {
            public string id { get; set; }
            public string name { get; set; }
            public int pos { get; set; }
        }
    }

    /// <summary>
    /// Result of a count request: a single integer that defaults to 0.
    /// </summary>
    public class GetProductsCountResult
    {
        public int count { get; set; }
    }


    /// <summary>
    /// Wrapper for a product list under the key products. Its nested Product and Variant differ
    /// from those in GetProductByIdResult.
    /// </summary>
    public class GetProductsListResult : IEnumerableJsonResult
    {
        public Product[] products { get; set; }

        /// <summary>
        /// Returns the products array as object[] through array covariance. It is the same array
        /// instance, or null when unset.
        /// </summary>
        public object[] GetEnumetingObject()
        {
            return this.products;
        }

        public class Metadata
        {
            public string meta_title { get; set; }
            public string meta_description { get; set; }
            public string meta_keywords { get; set; }
        }

        /// <summary>
        /// List-shaped variant: id is long, and there are three property_name fields and no
        /// property_value fields. It is not the GetVariantByIdResult.Variant used by single
        /// products.
        /// </summary>
        public class Variant
        {
            public long id { get; set; }
            public int product_id { get; set; }
            public string sku { get; set; }
            public string property_name_1 { get; set; }
            public string property_name_2 { get; set; }
            public string property_name_3 { get; set; }
            public decimal? price { get; set; }
            public decimal? price_regular { get; set; }
            public decimal? quantity { get; set; }
            public decimal? weight { get; set; }
            /// <summary>
            /// Held as a string, like the other flag-like fields of this variant.
            /// </summary>
            public string add_to_magazine { get; set; }
            public string magazine_group { get; set; }
            public string buy_if_empty { get; set; }
            public string thumbnail { get; set; }
            public string availability { get; set; }
            public string availability_description { get; set; }
            public string availability_type { get; set; }
            public string position { get; set; }
            public string barcode { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string title { get; set; }
        }

        public class VariantProperty
        {
            public string id { get; set; }
            public string name { get; set; }
            public int pos { get; set; }
        }

		/// <summary>
		/// List-shaped Product: availability is int and promotion_id is int?, where the
		/// single-product shape uses strings. It uses List&lt;&gt; instead of arrays, and has no
		/// images field.
		/// </summary>
		public class Product
		{
			public int id { get; set; }
			public string name { get; set; }
			public string url { get; set; }
			public string description { get; set; }
			public string short_description { get; set; }
			public string delivery_need { get; set; }
			/// <summary>
			/// Non-nullable int, so a missing availability reads as 0.
			/// </summary>
			public int availability { get; set; }
			public string visibility { get; set; }
			public decimal? tax { get; set; }
			public string tax_type { get; set; }
			public decimal? price_min { get; set; }
			public decimal? price_max { get; set; }
			public int? promotion_id { get; set; }
			public decimal? width { get; set; }
			public decimal? height { get; set; }
			public decimal? depth { get; set; }
			public decimal? diameter { get; set; }
			public string thumbnail { get; set; }
			public string created_at { get; set; }
			public string updated_at { get; set; }
			public string tags { get; set; }
			public object promotion_type { get; set; }
			public string buy_if_empty { get; set; }
			public string require_shipping { get; set; }
			public string vendor { get; set; }
			public Metadata metadata { get; set; }
			/// <summary>
			/// List of this wrapper's own Variant type, not GetVariantByIdResult.Variant, so the
			/// numbered property accessors are not available here.
			/// </summary>
			public List<Variant> variants { get; set; }
			public List<VariantProperty> variant_properties { get; set; }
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
	}


	/// <summary>
	/// Wrapper for order statuses under the key order_statuses, enumerable through
	/// IEnumerableJsonResult.
	/// </summary>
	public class GetStatusesResult : IEnumerableJsonResult
	{
		/// <summary>
		/// The array of statuses. Each Status id is an int, while the order types hold order_status
		/// as an int or a string depending on the shape.
		/// </summary>
		public Status[] order_statuses { get; set; }

		public object[] GetEnumetingObject()
		{
			// Returns the order_statuses array itself as object[], or null when unset.
			return this.order_statuses;
		}

		public class Status
		{
			public int id { get; set; }
			public string name { get; set; }
			public string url { get; set; }
			public string color { get; set; }
			public string send_mail { get; set; }
			public string mail_template { get; set; }
			public string change_type { get; set; }
			public string created_at { get; set; }
			public string updated_at { get; set; }
		}
	}


    /// <summary>
    /// Wrapper for one variant. Two properties, variants and variant, both hold the Variant type.
    /// </summary>
    public class GetVariantByIdResult
    {
        /// <summary>
        /// Nothing links this to variant: setting one leaves the other unchanged, so a reader has
        /// to check both.
        /// </summary>
        public Variant variants { get; set; }
        public Variant variant { get; set; }

        /// <summary>
        /// Variant with twenty numbered name/value property pairs, reachable by number through the
        /// four reflection accessors below. It is also the element type of
        /// GetProductByIdResult.Product.variants.
        /// </summary>
        public class Variant
        {
            public int id { get; set; }
            public int product_id { get; set; }
            public string sku { get; set; }
            public string property_name_1 { get; set; }
            public string property_name_2 { get; set; }
            public string property_name_3 { get; set; }
            public string property_name_4 { get; set; }
            public string property_name_5 { get; set; }
            public string property_name_6 { get; set; }
            public string property_name_7 { get; set; }
            public string property_name_8 { get; set; }
            public string property_name_9 { get; set; }
            public string property_name_10 { get; set; }
            public string property_name_11 { get; set; }
            public string property_name_12 { get; set; }
            public string property_name_13 { get; set; }
            public string property_name_14 { get; set; }
            public string property_name_15 { get; set; }
            public string property_name_16 { get; set; }
            public string property_name_17 { get; set; }
            public string property_name_18 { get; set; }
            public string property_name_19 { get; set; }
            public string property_name_20 { get; set; }
            public string property_value_1 { get; set; }
            public string property_value_2 { get; set; }
            public string property_value_3 { get; set; }
            public string property_value_4 { get; set; }
            public string property_value_5 { get; set; }
            public string property_value_6 { get; set; }
            public string property_value_7 { get; set; }
            public string property_value_8 { get; set; }
            public string property_value_9 { get; set; }
            public string property_value_10 { get; set; }
            public string property_value_11 { get; set; }
            public string property_value_12 { get; set; }
            public string property_value_13 { get; set; }
            public string property_value_14 { get; set; }
            public string property_value_15 { get; set; }
            public string property_value_16 { get; set; }
            public string property_value_17 { get; set; }
            public string property_value_18 { get; set; }
            public string property_value_19 { get; set; }
            public string property_value_20 { get; set; }
            public decimal? price { get; set; }
            public decimal? price_regular { get; set; }
            public decimal? quantity { get; set; }
            public decimal? weight { get; set; }
            public string add_to_magazine { get; set; }
            public string magazine_group { get; set; }
            public string buy_if_empty { get; set; }
            public string thumbnail { get; set; }
            public string availability { get; set; }
            public string availability_description { get; set; }
            public string availability_type { get; set; }
            public string barcode { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public string title { get; set; }
            /// <summary>
            /// tax is a string here, while the product's tax is decimal?.
            /// </summary>
            public string tax { get; set; }
            /// <summary>
            /// position is an int here but a string in the list-shaped Variant.
            /// </summary>
            public int position { get; set; }

            /// <summary>
            /// Reads property_name_N for N in 1 to 20. It returns null when that slot is unset. For
            /// example, N = 3 reads property_name_3.
            /// </summary>
            public string GetPropetyNameByNumber(int property_number)
            {
                // The 1 to 20 range must match the declared properties. If the range grew without
                // a matching property_name_N, GetProperty would return null and the next line
                // would throw NullReferenceException.
                if (property_number < 1 || property_number > 20)
                {
                    // The exception's ParamName is "property_number".
                    throw new ArgumentOutOfRangeException("property_number");
                }

                string propertyName = string.Format("property_name_{0}", property_number);
                // Looks up the public instance property by its exact name on the runtime type. The
                // ?. operator turns an unset slot into null instead of throwing.
                return this.GetType().GetProperty(propertyName).GetValue(this)?.ToString();
            }

            /// <summary>
            /// Writes name into property_name_N for N in 1 to 20. Null is allowed and clears the
            /// slot.
            /// </summary>
            public void SetPropetyNameByNumber(int property_number, string name)
            {
                if (property_number < 1 || property_number > 20)
                {
                    throw new ArgumentOutOfRangeException("property_number");
                }

                string propertyName = string.Format("property_name_{0}", property_number);
                // SetValue writes through the property setter, exactly as a direct assignment to
                // property_name_N would.
                this.GetType().GetProperty(propertyName).SetValue(this, name);
            }

            /// <summary>
            /// Reads property_value_N for N in 1 to 20, with the same range check and null handling
            /// as GetPropetyNameByNumber. For example, N = 20 reads property_value_20.
            /// </summary>
            public string GetPropetyValueByNumber(int property_number)
            {
                if (property_number < 1 || property_number > 20)
                {
                    throw new ArgumentOutOfRangeException("property_number");
                }

                string propertyName = string.Format("property_value_{0}", property_number);
                return this.GetType().GetProperty(propertyName).GetValue(this)?.ToString();
            }

            /// <summary>
            /// Writes value into property_value_N for N in 1 to 20. Together with
            /// SetPropetyNameByNumber, it lets code fill a pair by number, for example both slots
            /// of pair 5.
            /// </summary>
            public void SetPropetyValueByNumber(int property_number, string value)
            {
                if (property_number < 1 || property_number > 20)
                {
                    throw new ArgumentOutOfRangeException("property_number");
                }

                string propertyName = string.Format("property_value_{0}", property_number);
                this.GetType().GetProperty(propertyName).SetValue(this, value);
            }

            
        }

    }

    /// <summary>
    /// Outgoing body for an order update, wrapping the fields under the key order.
    /// </summary>
    public class PutOrder
    {
        public Order order { get; set; }

        public class Order
        {
            /// <summary>
            /// Nullable: left null when the status is not being changed, unlike 0, which is a
            /// concrete number.
            /// </summary>
            public int? order_status { get; set; }
            public string order_notes { get; set; }
        }
    }

    /// <summary>
    /// Error body shape, visible only inside this assembly.
    /// </summary>
    internal class RequestError
    {
        public string status { get; set; }
        /// <summary>
        /// A non-nullable int, so a body with no error code reads as 0.
        /// </summary>
        public int error { get; set; }
        public string error_msg { get; set; }
    }

}

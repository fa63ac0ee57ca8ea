/*
 * Describes the order-adding call of the API as Json.NET shapes. Request holds the order's header,
 * contact details, delivery and invoice addresses, extra fields and an array of Product lines.
 * Result reads back a status and the new order's id. No property carries a JsonProperty name, so
 * each C# name is itself the wire key, and renaming a property changes what is sent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_orders.php (addOrder, addOrderProduct); public properties, as they are copied by reflection

    class AddOrder
    {
        public class Request
        {
            public string order_status_id { get; set; }
            /// <summary>
            /// Sent as unix seconds, like the other dates of the API.
            /// </summary>
            [JsonConverter(typeof(UnixDateTimeConverter))]
            public DateTime date { get; set; }
            public string currency { get; set; }
            public string payment_method { get; set; }
            /// <summary>
            /// payment_method_cod, paid and want_invoice are ints, so they are written as JSON
            /// numbers, not as true or false.
            /// </summary>
            public int payment_method_cod { get; set; }
            public int paid { get; set; }
            public string admin_comments { get; set; }
            public string email { get; set; }
            public string phone { get; set; }
            public string delivery_method { get; set; }
            /// <summary>
            /// Money values are decimal, which keeps amounts such as 0.10 exact instead of passing
            /// them through binary floating point.
            /// </summary>
            public decimal delivery_price { get; set; }
            public string delivery_fullname { get; set; }
            public string delivery_company { get; set; }
            public string delivery_address { get; set; }
            public string delivery_postcode { get; set; }
            public string delivery_city { get; set; }
            public string delivery_country_code { get; set; }
            public string invoice_fullname { get; set; }
            public string invoice_company { get; set; }
            public string invoice_nip { get; set; }
            public string invoice_address { get; set; }
            public string invoice_postcode { get; set; }
            public string invoice_city { get; set; }
            public string invoice_country_code { get; set; }
            public int want_invoice { get; set; }
            public string extra_field_1 { get; set; }
            public string extra_field_2 { get; set; }
            /// <summary>
            /// Json.NET writes each value by its runtime type, so a string and a number stored
            /// under the same key are sent differently.
            /// </summary>
            public Dictionary<string, object> custom_extra_fields { get; set; }
            public Product[] products { get; set; }

            public class Product
            {
                public string storage { get; set; }
                public long storage_id { get; set; }
                /// <summary>
                /// Nullable, so "no id" can be told apart from an id of 0; weight below works the
                /// same way for "no weight" and zero.
                /// </summary>
                public long? product_id { get; set; }
                public string name { get; set; }
                public string sku { get; set; }
                public string ean { get; set; }
                public int warehouse_id { get; set; }
                public decimal price_brutto { get; set; }
                public decimal tax_rate { get; set; }
                public int quantity { get; set; }
                public decimal? weight { get; set; }
            }
        }

        public class Result
        {
            public string status { get; set; }
            public long order_id { get; set; }
        }
    }
}

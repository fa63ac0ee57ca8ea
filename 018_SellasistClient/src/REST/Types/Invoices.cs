/*
 * Describes the body of an invoice upload: header fields, the seller and buyer parties, and one
 * Line per invoiced item. Every member except Endpoint is an instance property, so the whole
 * object apart from the path becomes the JSON body. Fields that are not nullable, such as
 * issue_date, order_id, paid and total, are always sent and fall back to their defaults when
 * unset.
 */
using System;

namespace SellasistClient.REST.Types {
    public class Invoices {
        public class PostRequest {
            public static string Endpoint = "/invoices";
            public string number { get; set; }
            public DateTime issue_date { get; set; }
            public DateTime sale_date { get; set; }
            public Seller seller { get; set; }
            public Buyer buyer { get; set; }
            public string bdo_number { get; set; }
            public string payment_method { get; set; }
            public string payment_name { get; set; }
            /// <summary>
            /// Ties the invoice to an order; left unset, it is sent as 0.
            /// </summary>
            public long order_id { get; set; }
            public string package_number { get; set; }
            public decimal paid { get; set; }
            public decimal total { get; set; }
            public string currency { get; set; }
            /// <summary>
            /// Each Line carries net and gross unit prices as well as a VAT rate. Nothing here
            /// derives one from another, so the caller must keep them consistent.
            /// </summary>
            public Line[] lines { get; set; }

            public class Seller {
                public string name { get; set; }
                public string address { get; set; }
                public string city { get; set; }
                public string postcode { get; set; }
                public string country { get; set; }
                public string bank_name { get; set; }
                public string bank_number { get; set; }
                /// <summary>
                /// The tax number is a string, so leading zeros and separators are kept.
                /// </summary>
                public string nip { get; set; }
                public string iban { get; set; }
                public string bic { get; set; }
            }

            public class Buyer {
                public string name { get; set; }
                public string address { get; set; }
                public string city { get; set; }
                public string postcode { get; set; }
                public string country { get; set; }
                public string email { get; set; }
                public string phone { get; set; }
                public string nip { get; set; }
            }

            public class Line {
                public string name { get; set; }
                public decimal quantity { get; set; }
                public decimal price_net { get; set; }
                public decimal price_gross { get; set; }
                public decimal vat { get; set; }
                /// <summary>
                /// discount is a whole number, unlike the decimal prices and quantity.
                /// </summary>
                public int discount { get; set; }
                public int product_id { get; set; }
                public int cart_id { get; set; }
            }
        }
    }
}

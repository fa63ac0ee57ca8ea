/*
 * Models the order calls and the custom order fields: listing orders, fetching one, creating one,
 * and partial updates of status, document number and additional fields. Paths containing {0} are
 * format strings that take an order or field id. Static Endpoint fields are not serialized, so
 * only instance properties form request bodies. GetListResult and GetResult each declare their own
 * nested Status, Bill_Address and Payment, so the two shapes stay separate types even where fields
 * match. PostRequest reuses the GetResult shape for creation, and OrdersFields holds the field
 * type codes used when listing or adding fields.
 */
using System;

namespace SellasistClient.REST.Types {
    public class Orders {
        public class GetListRequest {
            public static string Endpoint = "/orders";
        }
        /// <summary>
        /// One row of the order list. It is slimmer than GetResult and has no carts, shipments,
        /// addresses for delivery or notes.
        /// </summary>
        public class GetListResult {
            public string creator { get; set; }
            public long id { get; set; }
            /// <summary>
            /// DateTime is not nullable: a missing date deserializes as DateTime.MinValue, while a
            /// JSON null makes Json.NET throw, and Unserialize then wraps that error.
            /// </summary>
            public DateTime date { get; set; }
            public Status status { get; set; }
            public Bill_Address bill_address { get; set; }
            public Payment payment { get; set; }
            public string email { get; set; }
            public decimal total { get; set; }
            public string source { get; set; }
            public string shop { get; set; }
            public string comment { get; set; }
            public class Status {
                public int id { get; set; }
                public string name { get; set; }
            }

            public class Bill_Address {
                public string name { get; set; }
                public string surname { get; set; }
                public string street { get; set; }
                public string home_number { get; set; }
                public string flat_number { get; set; }
                public string description { get; set; }
                public string postcode { get; set; }
                public string city { get; set; }
                public string phone { get; set; }
                public string company_name { get; set; }
                public string company_nip { get; set; }
            }

            public class Payment {
                /// <summary>
                /// The payment amounts and id are nullable, so a payment that is unpaid or unset
                /// still deserializes. paid_date stays a string, so no date format is enforced when
                /// reading.
                /// </summary>
                public System.Nullable<int> id { get; set; }
                public string name { get; set; }
                public System.Nullable<decimal> paid { get; set; }
                public string paid_date { get; set; }
                public System.Nullable<decimal> cod { get; set; }
                public string status { get; set; }
                public string currency { get; set; }
            }
        }

        /// <summary>
        /// The {0} is filled with an order id.
        /// </summary>
        public class GetRequest {
            public static string Endpoint = "/orders/{0}";
        }
        /// <summary>
        /// The full order detail. PostRequest inherits from it, so a property added here also
        /// appears in order creation bodies.
        /// </summary>
        public class GetResult {
            public string creator { get; set; }
            public long id { get; set; }
            public DateTime date { get; set; }
            public Status status { get; set; }
            public Shipment shipment { get; set; }
            /// <summary>
            /// shipment is a single object with a total, whereas shipments is an array of tracking
            /// entries; the two are separate types and are not merged.
            /// </summary>
            public Shipments[] shipments { get; set; }
            public Payment payment { get; set; }
            public string source { get; set; }
            public string shop { get; set; }
            public string tracking_number { get; set; }
            public string document_number { get; set; }
            public int invoice { get; set; }
            public string email { get; set; }
            public decimal total { get; set; }
            public string comment { get; set; }
            public Bill_Address bill_address { get; set; }
            public Shipment_Address shipment_address { get; set; }
            public PickupPoint pickup_point { get; set; }
            public Cart[] carts { get; set; }
            public External_Data external_data { get; set; }
            /// <summary>
            /// payment holds only currency, id and name, whereas payments is an array of entries,
            /// each with its own amount, currency and status.
            /// </summary>
            public Payments[] payments { get; set; }
            public AdditionalFields[] additional_fields { get; set; }
            public Notes[] notes { get; set; }

            /// <summary>
            /// Also used by Cart.additional_fields, so a field entry has the same shape at order
            /// level and at line level.
            /// </summary>
            public class AdditionalFields {
                public int field_id { get; set; }
                public string field_name { get; set; }
                public string field_value { get; set; }
            }

            public class Status {
                public int id { get; set; }
                public string name { get; set; }
            }

            public class PickupPoint {
                public string code { get; set; }
                public string type { get; set; }
                public string address { get; set; }
            }
            public class Notes {
                public string author { get; set; }
                public string text { get; set; }
                /// <summary>
                /// date and id are nullable, so notes without them still deserialize.
                /// </summary>
                public DateTime? date { get; set; }
                public int? id { get; set; }
            }

            public class Payments {
                public long? payment_id { get; set; }
                /// <summary>
                /// date is kept as a string, so no date parsing or format check happens on read.
                /// </summary>
                public string date { get; set; }
                public string payment_data { get; set; }
                public decimal amount { get; set; }
                public string currency { get; set; }
                public string status { get; set; }
                public string name { get; set; }
            }
            public class Shipment {
                public int? id { get; set; }
                public string name { get; set; }
                public decimal total { get; set; }
            }
            public class Shipments {
                /// <summary>
                /// All tracking and delivery status values are strings, so status values this code
                /// does not list never fail deserialization.
                /// </summary>
                public class TrackingNumber {
                    public string tracking_number { get; set; }
                    public string alternativeTrackingNumber { get; set; }
                    public string deliveryStatusInternal { get; set; }
                    public string deliveryStatusExternal { get; set; }
                    public string deliveryStatusExternalDescription { get; set; }
                    public string deliveryStatusUpdatedAt { get; set; }
                    public string trackingUrl { get; set; }
                }
                /// <summary>
                /// The tracking_number property sits beside the tracking_numbers array; both are
                /// read as given and are not reconciled.
                /// </summary>
                public int? ordershipment_id { get; set; }
                public string tracking_number { get; set; }
                public TrackingNumber[] tracking_numbers { get; set; }
            }
            /// <summary>
            /// Narrower than GetListResult.Payment: it has only currency, id and name, with no
            /// amounts or status.
            /// </summary>
            public class Payment {
                public string currency { get; set; }
                public int? id { get; set; }
                public string name { get; set; }
            }
            /// <summary>
            /// Every external data field is a string, ids included, so both numeric and text values
            /// deserialize.
            /// </summary>
            public class External_Data {
                public string external_payment_id { get; set; }
                public string external_payment_name { get; set; }
                public string external_id { get; set; }
                public string external_login { get; set; }
                public string external_user_id { get; set; }
                public string external_account { get; set; }
                public string external_type { get; set; }
                public string external_site { get; set; }
                public string external_paytype { get; set; }
                public string external_shipment_name { get; set; }
            }

            public class Bill_Address {
                public string name { get; set; }
                public string surname { get; set; }
                public string street { get; set; }
                public string home_number { get; set; }
                public string flat_number { get; set; }
                public string description { get; set; }
                public string postcode { get; set; }
                public string city { get; set; }
                public string phone { get; set; }
                public string company_name { get; set; }
                public string company_nip { get; set; }
                /// <summary>
                /// Here country is an object with id, name and code; GetListResult.Bill_Address has
                /// no country at all.
                /// </summary>
                public Country country { get; set; }
            }

            public class Shipment_Address {
                public string name { get; set; }
                public string surname { get; set; }
                public string street { get; set; }
                public string home_number { get; set; }
                public string flat_number { get; set; }
                public string description { get; set; }
                public string postcode { get; set; }
                public string city { get; set; }
                public string phone { get; set; }
                public string company_name { get; set; }
                public string company_nip { get; set; }
                public Country country { get; set; }
            }

            /// <summary>
            /// product_id and variant_id are nullable, so lines that have no catalog product still
            /// deserialize. weight and tax_rate are nullable too, while quantity and price must be
            /// present.
            /// </summary>
            public class Cart {
                public long id { get; set; }
                public long? product_id { get; set; }
                public string name { get; set; }
                public decimal quantity { get; set; }
                public decimal price { get; set; }
                public decimal? weight { get; set; }
                public string ean { get; set; }
                public string additional_information { get; set; }
                public decimal? tax_rate { get; set; }
                public long? variant_id { get; set; }
                public string selected_options { get; set; }
                public string symbol { get; set; }
                public string catalog_number { get; set; }
                public AdditionalFields[] additional_fields { get; set; }
            }

            /// <summary>
            /// Shared by both address types of GetResult.
            /// </summary>
            public class Country {
                public int? id { get; set; }
                public string name { get; set; }
                public string code { get; set; }
            }
        }

        /// <summary>
        /// The body for creating an order. It inherits every GetResult property, so under
        /// Json.NET's default settings the unused inherited fields are still sent as nulls or
        /// defaults.
        /// </summary>
        public class PostRequest : GetResult {
            public static string Endpoint = "/orders";
            /// <summary>
            /// Hides the inherited long id with a string of the same name; code that holds the
            /// object as a GetResult still sees the long.
            /// </summary>
            public new string id { get; set; }
            public string currency { get; set; }
            public decimal paid { get; set; }
            public int? payment_id { get; set; }
            public string payment_name { get; set; }
            public int? shipment_id { get; set; }
            public string shipment_name { get; set; }
            public decimal? shipment_price { get; set; }
            /// <summary>
            /// Hides the inherited Status object, so on this type status is a plain nullable int.
            /// </summary>
            public new int? status { get; set; }
            public string payment_status { get; set; }
        }
        public class PostResult {
            public long id { get; set; }
            public long order_id { get; set; }
            /// <summary>
            /// The new order's id may arrive as either order_id or id, and order_id wins when it is
            /// not zero. Example: {id: 5, order_id: 0} gives 5, and {id: 5, order_id: 9} gives 9.
            /// If both are 0, it returns 0.
            /// </summary>
            public long GetId() {
                return order_id == 0 ? id : order_id;
            }
        }

        /// <summary>
        /// This type, SetDocumentNumberRequest and SetAdditionalFieldsRequest all use the
        /// /orders/{0} path; which value the call changes depends only on which property the body
        /// carries.
        /// </summary>
        public class SetStatusRequest {
            public static string Endpoint = "/orders/{0}";
            // Id statusu zamówienia, wartość receive_orders zwróci w poszczególnych zamównieniach
            public int status { get; set; }
        }
        public class SetDocumentNumberRequest {
            public static string Endpoint = "/orders/{0}";
            // Numer dokumentu
            public string document_number { get; set; }
        }

        /// <summary>
        /// Holds only the order id sent back.
        /// </summary>
        public class SetStatusResult {
            // Id zamówienia
            public long id { get; set; }
        }

        public class SetAdditionalFieldsRequest {
            public static string Endpoint = "/orders/{0}";
            /// <summary>
            /// Each entry sets one field, chosen by field_id.
            /// </summary>
            public AdditionalField[] additional_fields { get; set; }
            public class AdditionalField {
                // Id pola
                public int field_id { get; set; }
                // Nowa wartosc pola
                public string field_value { get; set; }
            }

            /// <summary>
            /// Adds the field name. Because it derives from AdditionalField, it fits in the
            /// additional_fields array, and Json.NET serializes its name as well.
            /// </summary>
            public class AdditionalFieldWithName: AdditionalField {
                // Nazwa pola
                public string field_name { get; set; }
            }
        }

        /// <summary>
        /// id is an int here, while the other order ids in this file are long.
        /// </summary>
        public class UploadInvoiceResult {
            // Id zamówienia
            public int id { get; set; }
        }

        /// <summary>
        /// The {0} takes a field id; OrderAdditionalFieldResponse describes the field definition
        /// that comes back.
        /// </summary>
        public class GetOrderAdditionalField {
            public static string Endpoint = "/orders_fields/{0}";
            public class OrderAdditionalFieldResponse {
                public string file_type { get; set; }
                /// <summary>
                /// max is an int and min a float, so min can hold a fraction while max cannot.
                /// </summary>
                public int max { get; set; }
                public float min { get; set; }
                public string name { get; set; }
                // typ opcji: select | checkbox
                public string option_type { get; set; }
                // typ pola: text | number | date | text_date | document | select | attachment
                public string type { get; set; }
                /// <summary>
                /// The choice entries, each holding only a title.
                /// </summary>
                public Value[] values { get; set; }
            }

            public class Value {
                public string title { get; set; }
            }
        }
    }

    /// <summary>
    /// Type codes for order fields, held as mutable public statics.
    /// </summary>
    public class OrdersFields {
        public static string TYPE_FILE = "files";
        public static string TYPE_SALE_DOCUMENT_TYPE = "saledocument";
        public static string TYPE_TEXT = "text";
        public static string TYPE_FILE_TYPE = "document";

        public class GetListRequest {
            public static string Endpoint = "/orders_fields";
        }
        public class GetListResult {
            public int id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// Holds one of the type codes above as text.
            /// </summary>
            public string type { get; set; }
            public string file_type { get; set; }
        }

        /// <summary>
        /// The body for creating an order field; it is paired with AddNewResult.
        /// </summary>
        public class AddNewRequest {
            public static string Endpoint = "/orders_fields";
            // Nazwa pola
            public string name { get; set; }
            // Typ pola: text | files | document | saledocument
            public string type { get; set; }
            // Rozszerzenie pliku: doc | jpeg | jpg | pdf | png
            // wymagane tylko przy wartości "document" i "saledocument" atrybutu "type"
            public string file_type { get; set; }
        }
        /// <summary>
        /// The id of the created field.
        /// </summary>
        public class AddNewResult {
            public int id { get; set; }
        }
    }
}

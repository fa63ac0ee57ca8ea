/*
 * Request and response shapes for listing orders, fetching one order and changing an order's
 * status, plus helpers that total an order's amounts. The using static directive brings
 * GetList_Response's nested types into scope, so GetOrder_Response.data is the same Datum type
 * that the list returns. As a result, a single order and a listed order can be handled by the same
 * code. Totals are built from the line items and the order-level delivery, payment and discount
 * amounts.
 */
using System;
using System.Linq;
using static Brarivan.Client.Types.Orders.GetList_Response;

namespace Brarivan.Client.Types
{
    class Orders
    {
        /// <summary>
        /// Paging and filter values for an order list query. The nullable status_id and date_from
        /// can be left null, while page and limit always carry a number, 0 by default.
        /// </summary>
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
            /// Status zamówienia.
            /// </summary>
            public int? status_id { get; set; }
            /// <summary>
            /// Data złożenia zamówienia (zmiana statusu). Liczone od daty - do dzisiaj. Jeżeli & date_to jest pusty, to liczy do dzisiejszej daty. Format: D-M-Y
            /// </summary>
            public DateTime? date_from { get; set; }
            /// <summary>
            /// Numer zamówienia.
            /// </summary>
            public string order_number { get; set; }
        }

        /// <summary>
        /// Carries only the target status id; the order itself is not part of this body.
        /// </summary>
        public class UpdateStatus_Request
        {
            /// <summary>
            /// ID statusu, do którego ma zostać zmienione zamówienie.
            /// </summary>
            public int status_id { get; set; }
        }

        /// <summary>
        /// Wraps one order. Datum resolves to GetList_Response.Datum through the using static
        /// directive, so GetTotal and GetTotalWithoutDiscount are available on it too.
        /// </summary>
        public class GetOrder_Response
        {
            public Datum data { get; set; }
        }

        /// <summary>
        /// One page of orders together with paging counters in __metadata.
        /// </summary>
        public class GetList_Response
        {
            public Datum[] data { get; set; }
            public __Metadata __metadata { get; set; }

            /// <summary>
            /// A single order: customer, shipping and invoice details, line items in products, and
            /// the order-level money amounts that the total helpers combine.
            /// </summary>
            public class Datum
            {
                public long order_id { get; set; }
                public string order_number { get; set; }
                public int year_number { get; set; }
                public string ip { get; set; }
                public string payment_status_integration { get; set; }
                public int delivery_vat_id { get; set; }
                public string pickup_point { get; set; }
                public int payment_vat_id { get; set; }
                public string status_name { get; set; }
                public string delivery_name { get; set; }
                public string delivery_country { get; set; }
                public string payment_name { get; set; }
                public string id_group_notes { get; set; }
                public string state_name { get; set; }
                public int has_file { get; set; }
                public string receipt_number { get; set; }
                public string receipt_date { get; set; }
                public string autopay_payment { get; set; }
                public Orders.GetList_Response.Product[] products { get; set; }
                public int shop_id { get; set; }
                public int user_id { get; set; }
                /// <summary>
                /// Parsed as a DateTime, unlike receipt_date, which stays a string.
                /// </summary>
                public DateTime date { get; set; }
                public string currency { get; set; }
                public decimal exchange_rate { get; set; }
                public string language { get; set; }
                public int status_id { get; set; }
                public int employe_id { get; set; }
                public int payment_id { get; set; }
                public int delivery_id { get; set; }
                /// <summary>
                /// payment_price and discount_price are nullable and count as 0 in the totals when
                /// absent; delivery_price is not nullable and is always added.
                /// </summary>
                public decimal? payment_price { get; set; }
                public decimal delivery_price { get; set; }
                public decimal? discount_price { get; set; }
                public string discount_description { get; set; }
                public string email { get; set; }
                public string phone { get; set; }
                public decimal paid_price { get; set; }
                public string state { get; set; }
                public string ship_company { get; set; }
                public string ship_nip { get; set; }
                public string ship_first_name { get; set; }
                public string ship_last_name { get; set; }
                public string ship_postcode { get; set; }
                public string ship_city { get; set; }
                public string ship_address { get; set; }
                public int invoice_as_ship { get; set; }
                public string invoice_company { get; set; }
                public string invoice_nip { get; set; }
                public string invoice_first_name { get; set; }
                public string invoice_last_name { get; set; }
                public string invoice_postcode { get; set; }
                public string invoice_city { get; set; }
                public string invoice_address { get; set; }
                public string client_comment { get; set; }
                public string tracking_code { get; set; }
                public string inpost_parcel_locker { get; set; }
                public string poczta_polska_pickup_point { get; set; }
                public string delivery_time { get; set; }
                public string order_attention { get; set; }
                public string invoice_type { get; set; }
                public string referrer_domain { get; set; }
                public string referrer_url { get; set; }
                public string group_notes { get; set; }

                /// <summary>
                /// Sums price_total over products, then adds delivery_price and payment_price and
                /// subtracts discount_price, taking null amounts as 0. Example: items 100 and 50,
                /// delivery 15, payment null and discount 10 give 100 + 50 + 15 + 0 - 10 = 155. An
                /// empty products array sums to 0, and a null one makes Sum throw
                /// ArgumentNullException.
                /// </summary>
                internal decimal GetTotal()
                {
                    return products.Sum(p => p.price_total) + delivery_price + (payment_price ?? 0) - (discount_price ?? 0);
                }

                /// <summary>
                /// Same sum as GetTotal but without subtracting discount_price, so the example
                /// there gives 165. The difference between the two results equals discount_price,
                /// or 0 when it is null.
                /// </summary>
                internal decimal GetTotalWithoutDiscount()
                {
                    return products.Sum(p => p.price_total) + delivery_price + (payment_price ?? 0);
                }
            }

            /// <summary>
            /// Paging counters returned with the order list.
            /// </summary>
            public class __Metadata
            {
                public int page { get; set; }
                public int per_page { get; set; }
                public int page_count { get; set; }
                public int total_count { get; set; }
            }

            /// <summary>
            /// An order line. The total helpers sum price_total without multiplying by quantity, so
            /// it must already be the line's full amount.
            /// </summary>
            public class Product
            {
                public int product_order_id { get; set; }
                public string variant_features { get; set; }
                public string vat_rate_name { get; set; }
                public decimal price_total { get; set; }
                public string name { get; set; }
                public string symbol { get; set; }
                public string producer_code { get; set; }
                public string ean { get; set; }
                public string variant_ean { get; set; }
                public string variant_code { get; set; }
                public decimal price_with_tax { get; set; }
                public decimal pricetax_without_discount { get; set; }
                public int vat_rate_id { get; set; }
                public decimal quantity { get; set; }
                public int quantity_accuracy { get; set; }
                public int unit_of_measure { get; set; }
                public string personel_comment { get; set; }
            }
        }
    }
}

/*
 * Holds data shapes for returns in the REST API: the relative path for listing returns, a summary
 * row per return, a detailed return with its product lines, and an address record for sales
 * documents.
 */
using System;

namespace SellasistClient.REST.Types
{
    public static class OrderReturns
    {
        public static class GetOrderReturnListRequest
        {
            /// <summary>
            /// A public static field rather than a const, so it can be reassigned at run time.
            /// </summary>
            public static string Endpoint = "/returns";
        }

        public class SellAssistOrderReturnListItem
        {
            public int id { get; set; }
            public DateTime date { get; set; }
            public string status { get; set; }
            public string return_number { get; set; }
            public string order_number { get; set; }
        }

        public class SellAssistOrderReturnItem
        {
            public int id { get; set; }
            /// <summary>
            /// Unlike the list item's string order_number, this is a 64-bit integer, so a
            /// non-numeric order number cannot be held here.
            /// </summary>
            public Int64 order_number { get; set; }
            public Returned_Products[] returned_products { get; set; }

        }

        public class Sale_Doc_Data
        {
            public string name { get; set; }
            public string surname { get; set; }
            public string street { get; set; }
            public string home_number { get; set; }
            public string flat_number { get; set; }
            public string description { get; set; }
            public string post_code { get; set; }
            public string city { get; set; }
            public string phone { get; set; }
            public string country { get; set; }
            public string company_name { get; set; }
            public string company_nip { get; set; }
            public string state { get; set; }
        }

        public class Returned_Products
        {
            public long id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// Decimal allows fractional quantities.
            /// </summary>
            public decimal quantity { get; set; }
            /// <summary>
            /// Nullable, so an absent accepted quantity stays distinct from zero.
            /// </summary>
            public decimal? quantity_accepted { get; set; }
            public decimal unit_price { get; set; }
        }
    }
}

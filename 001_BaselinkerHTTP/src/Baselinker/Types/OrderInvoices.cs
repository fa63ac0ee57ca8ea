/*
 * Holds the invoice shapes: a get request by order id and its reply listing invoices with id,
 * order id, type and number. It also holds a request that attaches a file string and an external
 * number to an invoice. Further requests create an invoice from an order and series, or a
 * correction from a return order with a numeric reason. The final reply returns the new invoice
 * id.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_invoices.php

    class GetOrderInvoicesRequest
    {
        public long order_id { get; set; }
    }

    public class GetOrderInvoicesResult
    {
        public string status { get; set; }

        public Invoice[] invoices { get; set; }

        public class Invoice
        {
            public long invoice_id { get; set; }

            public long order_id { get; set; }

            public string type { get; set; }

            public string number { get; set; }
        }

        public class Item
        {
            public string name { get; set; }
            /// <summary>
            /// The brutto and netto prices are decimals, so both amounts keep their exact fractions.
            /// </summary>
            public decimal price_brutto { get; set; }
            public decimal price_netto { get; set; }
            public int tax_rate { get; set; }
            public int quantity { get; set; }
        }
    }

    /// <summary>
    /// The file is carried as a single string alongside the invoice's number in another system.
    /// </summary>
    public class AddOrderInvoiceFileRequest
    {
        public long invoice_id { get; set; }

        /// <summary>
        /// serialized file, see https://api.baselinker.com/index.php?method=addOrderInvoiceFile
        /// </summary>
        public string file { get; set; }

        public string external_invoice_number { get; set; }
    }

    public class AddInoviceRequest
    {
        public long order_id { get; set; }
        public long series_id { get; set; }
    }

    public class AddInoviceCorrectionRequest
    {
        public long return_order_id { get; set; }
        public int correcting_reason { get; set; }
    }
    
    public class AddInoviceResult
    {
        public string status { get; set; }
        public long invoice_id { get; set; }
    }
}

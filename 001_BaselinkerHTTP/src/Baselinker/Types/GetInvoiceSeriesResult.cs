/*
 * Reads the invoice-series reply into a status and a sequence of Series. Json.NET fills an
 * IEnumerable property with a list, so the sequence can be enumerated more than once.
 */
using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_invoices.php (getSeries)

    public class GetInvoiceSeriesResult
    {
        public string status { get; set; }
        public IEnumerable<Series> series { get; set; }

        public class Series
        {
            public long id { get; set; }
            /// <summary>
            /// "INVOICE" for invoice series.
            /// </summary>
            public string type { get; set; }
            public string name { get; set; }
        }
    }
}

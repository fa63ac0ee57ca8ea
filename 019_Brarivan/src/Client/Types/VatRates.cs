/*
 * Response listing VAT rates, each with an id, a decimal rate, a name and a position, plus a
 * statuscode read from the body.
 */
namespace Brarivan.Client.Types
{
    class VatRates
    {
        public class Get_Response
        {
            public int statuscode { get; set; }
            public Datum[] data { get; set; }

            public class Datum
            {
                public int id { get; set; }
                public decimal rate { get; set; }
                public string name { get; set; }
                public int position { get; set; }
            }
        }
    }
}

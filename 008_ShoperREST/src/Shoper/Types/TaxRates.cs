/*
 * Data shapes for tax rates: TaxRatesList holds one page of results, and each List entry carries
 * an id, a decimal value, a name and a _class string.
 */
using System.Collections.Generic;

namespace ShoperREST.Shoper.Types
{
    public class TaxRates
    {
        public class TaxRatesList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }
            public List[] list { get; set; }

        }

        public class List
        {
            public int tax_id { get; set; }
            public decimal value { get; set; }
            public string name { get; set; }
            public string _class { get; set; }


        }

    }
}

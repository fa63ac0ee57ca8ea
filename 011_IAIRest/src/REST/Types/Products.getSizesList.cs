/*
 * Response shape for a size list; no request type is declared for it. result holds paging
 * counters. results maps an int key to a Results entry, which pairs a productId with its
 * Sizesresult array, and each size lists per-site prices.
 */
using System;
using System.Collections.Generic;

namespace IAI_Rest.REST.Types
{
    partial class Products
    {
        public class GetSizesList
        {
            public class Response
            {
                public class Result
                {

                    public int page { get; set; }
                    public int pageNumber { get; set; }
                    public int pageNumberAll { get; set; }
                    public int pageAll { get; set; }
                }

                public class Results
                {
                    public int productId { get; set; }
                    public Sizesresult[] sizesResult { get; set; }
                }


                public class Sizesresult
                {

                    public Site[] sites { get; set; }
                    public string sizeId { get; set; }
                    public string productProducerCode { get; set; }
                    public string productSizeCodeExternal { get; set; }
                    public Nullable<decimal> productWeight { get; set; }
                    public string sizePanelName { get; set; }
                }

                public class Site
                {

                    public int siteId { get; set; }
                    /// <summary>
                    /// Retail price is a plain decimal and reads 0 when absent, while the
                    /// wholesale, minimal and suggested prices are nullable and read null.
                    /// </summary>
                    public decimal productRetailPrice { get; set; }
                    public Nullable<decimal> productWholesalePrice { get; set; }
                    public Nullable<decimal> productMinimalPrice { get; set; }
                    public Nullable<decimal> productSuggestedPrice { get; set; }
                    public string siteName { get; set; }
                }

                public Result result { get; set; }
                /// <summary>
                /// A dictionary rather than an array, so entries are looked up by the int key; each
                /// value also carries its own productId.
                /// </summary>
                public Dictionary<int, Results> results { get; set; }
            }
        }
    }
}

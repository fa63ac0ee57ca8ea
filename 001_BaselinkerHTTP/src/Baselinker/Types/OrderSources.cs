/*
 * Maps an order sources reply: a status plus a two-level map from a string key to an inner map of
 * integer keys to name strings.
 */
using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_sources.php

    public class OrderSources
    {
        public class GetOrderSourcesResult
        {
            public string status { get; set; }
            // key - source id, value - source name
            public Dictionary<string, Dictionary<int, string>> sources { get; set; }
        }
    }
}

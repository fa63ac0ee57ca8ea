/*
 * Holds a list of store-to-stock mapping items and can rebuild that list from text in which items
 * are joined by "||". Each piece is parsed by StockMappingItem.DeserializeFromString.
 */
using BaselinkerHTTP.Baselinker.Types;
using System;
using System.Collections.Generic;
using BaselinkerHTTP.Baselinker.Types.ProductMapXml;
using static BaselinkerHTTP.Baselinker.Types.ProductMapXml.productsProduct;

namespace SOLVONIX
{
    public class StockMapping
    {
        private const string Separator = "||";

        public List<StockMappingItem> Items { get; set; }

        public StockMapping()
        {
            this.Items = new List<StockMappingItem>();
        }

        [Obsolete]
        public static StockMapping _DeserializeFromString(string text)
        {
            var result = new StockMapping();
            try
            {
                // RemoveEmptyEntries drops empty pieces, so a trailing or doubled separator adds
                // no item, and empty text gives an empty mapping.
                var split1 = text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in split1)
                {
                    result.Items.Add(StockMappingItem.DeserializeFromString(item));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including null text or a malformed item, is rethrown as
                // ArgumentOutOfRangeException, with the original kept as the inner exception.
                throw new ArgumentOutOfRangeException("Błąd deserializacji", ex);
            }
            return result;
        }
    }
}

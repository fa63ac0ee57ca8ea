/*
 * Parses a store-to-stocks mapping from flat text. Items are separated by "||"; each item holds a
 * store id, a store name and a stock list separated by ";;", and the stocks are comma-separated
 * "id>name" pairs. Any parsing failure is rethrown as ArgumentOutOfRangeException wrapping the
 * original exception, so callers need to catch only one type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BrariVio
{
    public class StockMapping
    {
        /// <summary>
        /// Item list
        /// </summary>
        public List<StockMappingItem> Items { get; set; }

        public StockMapping()
        {
            Items = new List<StockMappingItem>();
        }

        private const string Separator = "||";

        public static StockMapping DeserializeFromString(string text)
        {
            var mapping = new StockMapping();

            try
            {
                // Empty segments are dropped, so "a||||b" yields two items and an empty text
                // yields an empty mapping; null text throws, wrapped below.
                var items = text.Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in items)
                {
                    mapping.Items.Add(StockMappingItem.DeserializeFromString(item));
                }
            }
            catch(Exception ex)
            {
                throw new ArgumentOutOfRangeException("Błąd deserializacji", ex);
            }

            return mapping;
        }
    }

    public class StockMappingItem
    { 

        public StockMappingItem()
        {
            store = new IdNamePair();
            stocks = new List<IdNamePair>();
        }
        
        public IdNamePair store { get; set; }

        public List<IdNamePair> stocks { get; set; }

        /// <summary>
        /// A separator, which should never appear in the text
        /// </summary>
        private const string Separator = ";;";

        public override string ToString()
        {
            // Each pair is printed by IdNamePair.ToString, which shows only the id when the name
            // is empty or equal to it.
            return String.Format("Sklep #{0} - {1}", store, String.Join<IdNamePair>(", ", stocks));
        }

        public static StockMappingItem DeserializeFromString(string text)
        {
            var result = new StockMappingItem();

            try
            {
                // Example: "1;;Shop;;10>Main,11>Back" gives store 1/Shop with stocks 10/Main and
                // 11/Back; fewer than three parts throws IndexOutOfRangeException, which is
                // wrapped below.
                var parameters = text.Split(new string[] { Separator }, StringSplitOptions.None);
                result.store.id = parameters[0];
                result.store.name = parameters[1];

                result.stocks = parameters[2].Split(',').Select(i =>
                {
                    IdNamePair stock = new IdNamePair();
                    // A stock without '>' gets its whole text as both id and name; with several
                    // '>' only the first and last pieces are kept.
                    stock.id = i.Split('>').First();
                    stock.name = i.Split('>').Last();
                    return stock;
                }).ToList();
            }
            catch(Exception ex)
            {
                throw new ArgumentOutOfRangeException("Błąd deserializacji", ex);
            }

            return result;
        }
    }
}

/*
 * Parses one store mapping of the form "storeId;;storeName;;id>name,id>name" into a store pair and
 * a list of stock pairs, and formats it as a display string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLVONIX
{
    public class StockMappingItem
    {
        private const string Separator = ";;";

        public IdNamePair store { get; set; }

        public List<IdNamePair> stocks { get; set; }

        /// <summary>
        /// Both members start non-null, so the parser can assign store.id and store.name directly.
        /// </summary>
        public StockMappingItem()
        {
            store = new IdNamePair();
            stocks = new List<IdNamePair>();
        }

        public override string ToString()
        {
            return $"Sklep #{store} - {String.Join(", ", stocks)}";
        }

        public static StockMappingItem DeserializeFromString(string text)
        {
            StockMappingItem result = new StockMappingItem();
            try
            {
                // StringSplitOptions.None keeps empty parts, so the positions stay fixed. Fewer
                // than three parts makes the indexing throw, and parts after the third are
                // ignored.
                var split1 = text.Split(new[] { Separator }, StringSplitOptions.None);
                result.store.id = split1[0];
                result.store.name = split1[1];
                // Each comma piece is split on '>', giving the first part as id and the last part
                // as name, e.g. "5>Main" gives id "5" and name "Main", while "5" alone gives "5"
                // for both.
                result.stocks = split1[2].Split(',').Select(i => new IdNamePair()
                {
                    id = i.Split('>').First(),
                    name = i.Split('>').Last()
                }).ToList();
            }
            catch (Exception ex)
            {
                // Wrapping keeps the exception type the same as in StockMapping's parser, so
                // callers can catch one type.
                throw new ArgumentOutOfRangeException("Błąd deserializacji", ex);
            }
            return result;
        }
    }
}

/*
 * Describes a pack by store id, local id and symbol, and lists its components by symbol and
 * quantity. items starts as an empty list.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class ProductPack
    {
        public long? id { get; set; }

        public long? local_id { get; set; }

        public string symbol { get; set; }

        public List<ProductPackItem> items { get; set; }

        public ProductPack()
        {
            items = new List<ProductPackItem>();
        }
    }

    public class ProductPackItem
    {
        public long? id { get; set; }

        public long? local_id { get; set; }

        public string item_symbol { get; set; }

        public decimal? item_quantity { get; set; }
    }
}

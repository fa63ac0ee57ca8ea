/*
 * Lightweight product row for lists; FromProducts builds these rows from full Product objects.
 */
using System;
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class ProductListItem
    {
        public long id { get; set; }

        public string name { get; set; }

        public string symbol { get; set; }

        public long parent_id { get; set; }

        public bool is_variant { get; set; }

        public bool is_pack { get; set; }

        public string model { get; set; }

        public List<long> variant_ids { get; set; }

        public long changes_mask { get; set; }

        public bool is_checked { get; set; }

        public ProductListItem()
        {
            this.variant_ids = new List<long>();
            // New rows start checked.
            this.is_checked = true;
        }

        public override string ToString()
        {
            // Replace shortens the double space left by a null symbol.
            return String.Format("{0} {1} {2}", id, symbol, name).Replace("  ", " ");
        }

        public static List<ProductListItem> FromProducts(IEnumerable<Product> products)
        {
            var result = new List<ProductListItem>();
            foreach (Product p in products)
            {
                ProductListItem item = new ProductListItem();
                // Casting a null id throws InvalidOperationException, so every product needs an
                // id.
                item.id = (long)p.id;
                // Only id, name, symbol and is_pack are copied; parent_id stays 0, model stays
                // null and variant_ids stays empty.
                item.is_variant = false;
                item.name = p.name;
                item.symbol = p.symbol;
                item.is_pack = p.is_pack;

                result.Add(item);
            }

            return result;
        }

    }
}

/*
 * Describes one product variant with its own symbol, prices, images and per-store stock. The
 * constructor creates only attributes and ProductStock; prices, images, quantity and weight start
 * null.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class ProductVariant
    {
        public List<ProductStock> ProductStock;

        public long id { get; set; }

        public string symbol { get; set; }

        public string ean { get; set; }

        public List<IdNamePair> attributes { get; set; }

        public Price Price { get; set; }

        public Price PromoPrice { get; set; }

        public Price WholesalePrice { get; set; }
 
        public List<byte[]> images { get; set; }

        public decimal? quantity { get; set; }

        public decimal? weight { get; set; }

        public ProductVariant()
        {
            attributes = new List<IdNamePair>();
            ProductStock = new List<ProductStock>();
        }
    }
}

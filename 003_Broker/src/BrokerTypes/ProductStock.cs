/*
 * Quantity of a product held in the store with the given store_id.
 */
namespace Broker.BrokerTypes
{
    public class ProductStock
    {
        public int store_id { get; set; }

        public decimal quantity { get; set; }
    }
}

/*
 * Command pairing a 64-bit order id with shipping_number and provider strings, null until set.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class SetOrderShippingNumberCommand : Command
    {
        public long order_id { get; set; }
        public string shipping_number { get; set; }
        public string provider { get; set; }
    }
}

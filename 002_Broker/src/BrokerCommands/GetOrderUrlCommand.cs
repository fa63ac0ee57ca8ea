/*
 * Command holding a single order id as a 64-bit integer.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class GetOrderUrlCommand : Command
    {
        public long Id { get; set; }
    }
}

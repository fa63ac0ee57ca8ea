/*
 * Command with a 64-bit id and an is_variant flag, false by default.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class GetProductUrlCommand : Command
    {
        public long Id { get; set; }
        public bool is_variant { get; set; }
    }
}

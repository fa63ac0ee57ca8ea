/*
 * Command holding one language id, which is zero unless assigned.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class GetOrderStatusesCommand : Command
    {
        public int lang_id { get; set; }
    }
}

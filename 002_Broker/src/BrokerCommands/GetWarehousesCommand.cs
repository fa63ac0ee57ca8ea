/*
 * Command holding a language id, left at zero when not assigned.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class GetWarehousesCommand : Command
    {
        public int lang_id { get; set; }
    }
}

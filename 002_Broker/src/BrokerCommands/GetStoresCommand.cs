/*
 * Command holding one language id, zero until a caller sets it.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class GetStoresCommand : Command
    {
        public int lang_id { get; set; }
    }
}

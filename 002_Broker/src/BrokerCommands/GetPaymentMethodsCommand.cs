/*
 * Command holding one language id, which defaults to zero.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class GetPaymentMethodsCommand : Command
    {
        public int lang_id { get; set; }
    }
}

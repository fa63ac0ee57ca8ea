/*
 * Command with a language id and a store id, both zero unless set.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class GetCategoriesCommand : Command
    {
        public int lang_id { get; set; }
        public int store_id { get; set; }
    }
}

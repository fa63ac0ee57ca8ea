using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class GetOrderListCommand : Command
    {
        /// <summary>
        /// Both filter lists start empty, so an unset filter is an empty list, never null.
        /// </summary>
        public GetOrderListCommand()
        {
            order_statuses = new List<string>();
            store_ids = new List<int>();
        }

        //Statusy - status nie jest żadnym obiektem, a listą statusów
        //Limit
        //Lang id
        //Sklepy - id sklepów ze sklepami zawsze
        public List<string> order_statuses { get; set; }
        public int limit { get; set; }
        public int lang_id { get; set; }
        public List<int> store_ids { get; set; }
    }

}

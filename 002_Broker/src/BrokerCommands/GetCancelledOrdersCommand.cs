using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class GetCancelledOrdersCommand : Command
    {
        /// <summary>
        /// Starts with an empty list of status names.
        /// </summary>
        public GetCancelledOrdersCommand()
        {
            order_statuses = new List<string>();
        }

        //Statusy - status nie jest żadnym obiektem, a listą statusów
        //Limit
        public List<string> order_statuses { get; set; }
        public int limit { get; set; }
    }

}

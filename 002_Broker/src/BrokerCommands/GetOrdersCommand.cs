/*
 * Command carrying 64-bit order ids in a list that starts empty, plus a vat_id_field string left
 * null until set.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class GetOrdersCommand : Command
    {
        public GetOrdersCommand()
        {
            order_ids = new List<long>();
        }

        public List<long> order_ids { get; set; }
        public string vat_id_field { get; set; }
    }
}

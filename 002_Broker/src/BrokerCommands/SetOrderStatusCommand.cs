/*
 * Command carrying OrderStatusFlag entries; the constructor creates the list empty so items can be
 * added without a null check.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class SetOrderStatusCommand : Command
    {
        public SetOrderStatusCommand()
        {
            OrderStatusFlags = new List<OrderStatusFlag>();
        }

        public List<OrderStatusFlag> OrderStatusFlags { get; set; }
    }
}

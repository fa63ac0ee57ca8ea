/*
 * Command carrying OrderImportFlag entries; the constructor creates the list empty so items can be
 * added without a null check.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class SetOrdersAsImportedCommand : Command
    {
        public SetOrdersAsImportedCommand()
        {
            OrderImportFlags = new List<OrderImportFlag>();
        }

        public List<OrderImportFlag> OrderImportFlags { get; set; }
    }
}

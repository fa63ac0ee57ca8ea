/*
 * Command carrying VariableProduct entries in a list that starts empty; lang_id and store_id are
 * nullable, so they can stay null rather than zero.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class CreateVariableProductsCommand : Command
    {
        public CreateVariableProductsCommand()
        {
            Products = new List<VariableProduct>();  
        }

        public int? lang_id { get; set; }

        public int? store_id { get; set; }
        public List<VariableProduct> Products { get; set; }
    }
}

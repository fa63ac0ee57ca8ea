/*
 * Command carrying products and individual prices; the constructor creates both lists empty,
 * leaving ExtendedProperties, lang_id and store_id null, so unset ids stay distinct from zero.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class CreateProductsCommand : Command
    {
        public CreateProductsCommand()
        {
            Products = new List<Product>();
            IndividualPrices = new List<IndividualPrice>();
        }
        public int? lang_id { get; set; }

        public int? store_id { get; set; }
        public List<Product> Products { get; set; }
        public object ExtendedProperties { get; set; }

        public List<IndividualPrice> IndividualPrices { get; set; }
    }
}

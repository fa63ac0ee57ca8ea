/*
 * Command carrying ProductPack entries; the constructor creates an empty Packs list so callers can
 * add to it directly.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class CreateProductPacksCommand : Command
    {
        public CreateProductPacksCommand()
        {
            Packs = new List<ProductPack>();
      
        }

        public List<ProductPack> Packs { get; set; }
    }
}

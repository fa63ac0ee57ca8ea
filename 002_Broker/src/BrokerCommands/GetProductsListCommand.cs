/*
 * Command whose constructor sets store_id to 0, skip_variable_main_products to false and the
 * string lang_id to empty instead of null.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class GetProductsListCommand : Command
    {
        public int store_id { get; set; }
        public string lang_id { get; set; }
        public bool skip_variable_main_products { get; set; }
        public GetProductsListCommand()
        {
            store_id = 0;
            skip_variable_main_products = false;
            lang_id = string.Empty;
        }
    }
}

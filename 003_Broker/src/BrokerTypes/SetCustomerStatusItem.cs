/*
 * Names a customer by id, symbol and email, with the active state to set.
 */
namespace Broker.BrokerTypes
{
    public class SetCustomerStatusItem
    {
        public int id { get; set; }
        public string symbol { get; set; }
        public string email { get; set; }
        public bool is_active { get; set; }
    }
}

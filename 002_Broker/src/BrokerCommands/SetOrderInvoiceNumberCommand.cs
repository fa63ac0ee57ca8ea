/*
 * Command pairing a 64-bit order id with an invoice_number string.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class SetOrderInvoiceNumberCommand : Command
    {
        public long order_id { get; set; }
        public string invoice_number { get; set; }
    }
}

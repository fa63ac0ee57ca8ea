/*
 * Command carrying OrderInvoice entries in a list the constructor creates empty.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class UploadInvoicesCommand : Command
    {
        public UploadInvoicesCommand()
        {
            OrderInvoices = new List<OrderInvoice>();
        }
        public List<OrderInvoice> OrderInvoices { get; set; }
    }
}

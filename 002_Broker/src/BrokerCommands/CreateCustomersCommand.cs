/*
 * Command carrying Customer records and three settings; the constructor starts an empty list,
 * while meta_field_nip stays null and both flags false.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class CreateCustomersCommand : Command
    {
        public CreateCustomersCommand()
        {
            Customers = new List<Customer>();
        }
        public List<Customer> Customers { get; set; }
        public bool send_password_via_email { get; set; }
        public string meta_field_nip { get; set; }

        public bool overwrite { get; set; }
    }
}

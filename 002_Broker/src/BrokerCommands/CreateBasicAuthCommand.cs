/*
 * Command with no fields of its own that nests a result class holding four strings: confirm_key,
 * username, password and hta_url.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class CreateBasicAuthCommand : Command
    {
        public class CreateBasicAuthCommandResult
        {
            public string confirm_key { get; set; }

            public string username { get; set; }
            public string password { get; set; }

            public string hta_url { get; set; }
        }
    }
}

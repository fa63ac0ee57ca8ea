/*
 * Command holding two strings, json and method, both null until set.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class UploadJSONCommand : Command
    {
        public string json { get; set; }

        public string method { get; set; }
    }
}

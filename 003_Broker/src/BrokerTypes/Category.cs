/*
 * Category record pairing a remote id and parent_id with an optional local_id and a name.
 */
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
    public class Category
    {
        public int id { get; set; }

        public int parent_id { get; set; }

        public int? local_id { get; set; }

        public string name { get; set; }
    }
}

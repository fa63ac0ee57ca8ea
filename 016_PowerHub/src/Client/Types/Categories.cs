/*
 * Maps category list entries and derives an int key from each string id, so they can be matched
 * against the integer category ids of Broker products.
 */
using Newtonsoft.Json;

namespace PowerHub.Client.Types
{
    public class Categories
    {
        public class GetList_Response
        {
            public string id { get; set; }
            public string name { get; set; }

            [JsonIgnore]
            public int _id
            {
                get
                {
                    return MakeId(this.id);
                }
            }

            public static int MakeId(string id)
            {
                return (int)Broker.BrokerTypes.Order.ComputeSubIdHashCode(id, null);
            }
        }
    }
}

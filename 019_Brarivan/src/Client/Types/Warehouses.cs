/*
 * Response listing warehouses by id, name and description; warehouse_id is the same int id that
 * UpdateQuantity_Request lines and listed products carry.
 */
using Brarivan.Client.Types;

namespace Brarivan.Client.Types
{
    public class Warehouses
    {
        public class GetList_Response
        {
            public Datum[] data { get; set; }

            public class Datum
            {
                public int warehouse_id { get; set; }
                public string name { get; set; }
                public string description { get; set; }
            }
        }
    }
}

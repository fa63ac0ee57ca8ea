/*
 * Response holding a list of order statuses, each with its id, name and position.
 */
namespace Brarivan.Client.Types
{
    class OrderStatuses
    {
        public class Get_Response
        {
            public Datum[] data { get; set; }

            public class Datum
            {
                public int status_id { get; set; }
                public string name { get; set; }
                public int position { get; set; }
            }
        }
    }
}

/*
 * Holds the statuses list path and the id and name read from each returned status.
 */
namespace SellasistClient.REST.Types
{
    public class Statuses
    {
        public class GetListRequest
        {
            public static string Endpoint = "/statuses";
        }

        public class GetListResult
        {
            public int id { get; set; }

            public string name { get; set; }
        }
    }
}

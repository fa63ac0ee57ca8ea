/*
 * Holds the shipments list path and the id and title read from each returned shipment.
 */
namespace SellasistClient.REST.Types
{
    public class Shipments
    {
        public class GetListRequest
        {
            public static string Endpoint = "/shipments";
        }

        public class GetListResult
        {
            public int id { get; set; }

            public string title { get; set; }
        }
    }
}

/*
 * Describes the price field list call: its endpoint and the long id and name of each row.
 */
namespace SellasistClient.REST.Types {
    public class Pricesfields {
        public class GetListRequest {
            public static string Endpoint = "/pricesfields";
        }
        public class GetListResult {
            public long id { get; set; }
            public string name { get; set; }
        }
    }
}

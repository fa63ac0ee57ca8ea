/*
 * Describes the manufacturer list call: its endpoint and the id and title of each returned row.
 */
namespace SellasistClient.REST.Types {
    public class Manufacturers {
        public class GetListRequest {
            public static string Endpoint = "/manufacturers";
        }
        public class GetListResult {
            public int id { get; set; }
            public string title { get; set; }
        }
    }
}

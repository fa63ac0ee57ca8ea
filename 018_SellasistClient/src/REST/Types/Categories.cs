/*
 * Describes the category list call: its endpoint and each returned row, whose parent is nullable,
 * so a row may have none.
 */
namespace SellasistClient.REST.Types {
    public class Categories {
        public class GetListResult {
            public int id { get; set; }
            public string title { get; set; }
            public int? parent { get; set; }
        }

        public class GetListRequest {
            public static string Endpoint = "/categories";
        }
    }
}

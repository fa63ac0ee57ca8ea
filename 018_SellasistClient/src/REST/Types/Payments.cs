/*
 * Describes the payment method list call: its endpoint and the id and title of each row.
 */
namespace SellasistClient.REST.Types {
    public class Payments {
        public class GetListRequest {
            public static string Endpoint = "/payments";
        }
		public class GetListResult {
			public int id { get; set; }
			public string title { get; set; }
		}
	}
}

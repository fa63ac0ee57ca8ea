/*
 * Describes the external accounts list call: its endpoint and the id, login and registration type
 * of each row.
 */
namespace SellasistClient.REST.Types {
    internal class ExternalAccounts {
        public class GetListRequest {
            /// <summary>
            /// Unlike the other endpoints, this path has no leading slash.
            /// </summary>
            public static string Endpoint = "external_accounts";
        }

        public class GetListResult {
            public int id { get; set; }
            public string login { get; set; } // Login użytkownika zewnętrznego
            public string type { get; set; } // Typ rejestracji: FACEBOOK, GOOGLE, ALLEGRO
        }
    }
}

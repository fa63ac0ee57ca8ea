/*
 * Request and response shapes for obtaining an access token; Response.expires_in is the number of
 * seconds that AccessToken adds to the current time to compute its expiry.
 */
using Newtonsoft.Json;
using static Brarivan.Client.Types.Products;

namespace Brarivan.Client.Types
{
    class Auth
    {
        public class Request
        {
            public string grant_type { get; set; }
            public string scope { get; set; }
            public string client_id { get; set; }
            public string client_secret { get; set; }
        }
        public class Response
        {
            public string token_type { get; set; }
            public int expires_in { get; set; }
            public string access_token { get; set; }
        }
    }
}

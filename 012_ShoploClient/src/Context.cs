using Broker;
using System;
using System.Text;

namespace ShoploClient
{
    /// <summary>
    /// Holds the service address, the consumer key/secret and the OAuth token pair used by the REST client.
    /// The settings ShoploServiceUrl, ShoploClientId and ShoploApiKey replace the built-in values; empty ones keep them.
    /// </summary>
    public class Context
    {
        internal readonly string client_id = "<CLIENT_ID>";
        internal readonly string api_key = "<API_KEY>";
        internal readonly string service_url = "https://api.shoplo.com/services/";
        public string oauth_token;
        public string oauth_token_secret;

        /// <summary>
        /// Depends only on service_url; the token fields are not checked.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return (!string.IsNullOrEmpty(this.service_url));
            }
        }

        public StorePlatform storePlatform { get;  set; }

        public Context(StorePlatform storePlatform, bool fromSettings = false)
        {
            // Only the Shoplo platform is accepted; any other value throws.
            if (storePlatform != StorePlatform.Shoplo)
                throw new ArgumentException(String.Format("Próba użycia platformy '{0:F}' z platformą 'Shoplo'", storePlatform));

            this.storePlatform = storePlatform;

            string Setting(string key, string value) => string.IsNullOrEmpty(BrariVio.Settings.GetString(key)) ? value : BrariVio.Settings.GetString(key);
            client_id = Setting("ShoploClientId", client_id);
            api_key = Setting("ShoploApiKey", api_key);
            service_url = Setting("ShoploServiceUrl", service_url);

            if (fromSettings)
            {
                oauth_token = BrariVio.Settings.GetString("ShoploOauthToken");
                oauth_token_secret = BrariVio.Settings.GetString("ShoploOauthTokenSecret");
            }
        }
    }
}

/*
 * Wraps a token response together with the client credentials and URL it was obtained for, and
 * turns the response's relative expires_in into an absolute expiry time when it is constructed.
 */
using System;

namespace Brarivan.Client.Types
{
    class AccessToken
    {
        Auth.Response auth_respnose;
        DateTime ttl;
        public string client_id;
        public string client_secret;
        public string url;
        public bool expired
        {
            get
            {
                // True once the current local time reaches ttl, so an expires_in of 0 counts as
                // expired immediately.
                return ttl <= DateTime.Now;
            }
        }
        public string access_token
        {
            get {

                return auth_respnose.access_token;
            }
        }
        public string token_type
        {
            get
            {
                return auth_respnose.token_type;
            }
        }

        public AccessToken(Auth.Response auth_respnose, string client_id, string client_secret, string url)
        {
            this.client_id = client_id;
            this.client_secret = client_secret;
            this.url = url;
            this.auth_respnose = auth_respnose;

            // For expires_in 3600 this is one hour after construction; a null response throws
            // here.
            this.ttl = DateTime.Now.AddSeconds(auth_respnose.expires_in);
        }

        

    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace IAIHTTP2.IAI {
    /// <summary>
    /// The client of the IAI "HTTP Api": GET &lt;shop_url&gt;/api/&lt;name&gt; with the login and password as HTTP Basic
    /// authorization, answered with JSON; a refusal comes as an error status with {"error": "..."}.
    /// </summary>
    public class IAIHTTPClient2 : IDisposable {
        readonly ContextIAI context;
        readonly WebClient web = new WebClient { Encoding = Encoding.UTF8 };

        public IAIHTTPClient2(ContextIAI context) {
            this.context = context;
            web.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(context.user_name + ":" + context.password));
        }

        JToken Get(string name) {
            try {
                return JToken.Parse(web.DownloadString(context.shop_url.TrimEnd('/') + "/api/" + name));
            }
            catch (WebException e) when (e.Response != null) {
                string body;
                using (var reader = new StreamReader(e.Response.GetResponseStream()))
                    body = reader.ReadToEnd();
                string error = null;
                try { error = (string)JObject.Parse(body)["error"]; } catch { }
                throw new Exception(error ?? e.Message, e);
            }
        }

        /// <summary>Throws when the shop does not answer or refuses the login.</summary>
        public void Test() {
            Get("shop");
        }

        /// <summary>The shop's warehouses as id and name.</summary>
        public IEnumerable<IdNamePair> GetStocks() {
            return Get("stocks").Select(s => new IdNamePair((string)s["id"], (string)s["name"])).ToList();
        }

        public void Dispose() {
            web.Dispose();
        }
    }
}

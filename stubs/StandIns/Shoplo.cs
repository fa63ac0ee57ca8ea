// Stand-in for the Shoplo REST API (<host>/services/...), the endpoints 012_ShoploClient calls. Sign-in is OAuth 1.0
// with HMAC-SHA1 signatures in the Authorization header, checked on every call: a request token for the registered
// consumer, the user's approval at oauth/authorize (answered with the redirect to the callback carrying oauth_token,
// oauth_verifier and user_id), then an access token for the approved request token; the API endpoints take only
// access tokens. Orders, statuses, payment methods, categories and products (with variants) are kept in memory,
// listed by 1-based pages of PageSize. Seed: {consumerKey, consumerSecret, userId, pageSize, tokens{token: secret},
// orders[], order_statuses[], payments[], categories[], products[]}.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace StandIns
{
    public class Shoplo : Api
    {
        public override string Name => "shoplo";

        string consumerKey, consumerSecret;
        int userId, pageSize;
        /// <summary>Access tokens and their secrets.</summary>
        public readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();
        /// <summary>Request tokens: their secret and, once the user has approved it, the verifier.</summary>
        readonly Dictionary<string, (string secret, string verifier)> requestTokens = new Dictionary<string, (string, string)>();
        readonly HashSet<string> nonces = new HashSet<string>();
        public JArray Orders, Statuses, Payments, Categories, Products;

        public override void Seed(JObject seed)
        {
            consumerKey = (string)seed["consumerKey"];
            consumerSecret = (string)seed["consumerSecret"];
            userId = (int?)seed["userId"] ?? 1;
            pageSize = (int?)seed["pageSize"] ?? 25;
            foreach (var t in seed["tokens"] as JObject ?? new JObject())
                Tokens[t.Key] = (string)t.Value;
            Orders = seed["orders"] as JArray ?? new JArray();
            Statuses = seed["order_statuses"] as JArray ?? new JArray();
            Payments = seed["payments"] as JArray ?? new JArray();
            Categories = seed["categories"] as JArray ?? new JArray();
            Products = seed["products"] as JArray ?? new JArray();
        }

        static string Encode(string s) =>
            string.Concat(Encoding.UTF8.GetBytes(s ?? "").Select(b => (b >= 'A' && b <= 'Z') || (b >= 'a' && b <= 'z') || (b >= '0' && b <= '9') || "-._~".IndexOf((char)b) >= 0
                ? ((char)b).ToString() : "%" + b.ToString("X2")));

        static IEnumerable<(string name, string value)> Pairs(string text, char separator) =>
            text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
                .Select(p => (Uri.UnescapeDataString(p[0].Trim().Replace('+', ' ')), p.Length > 1 ? Uri.UnescapeDataString(p[1].Trim().Trim('"').Replace('+', ' ')) : ""));

        static string Token() => Guid.NewGuid().ToString("N");

        /// <summary>
        /// Checks the request's OAuth 1.0 signature (RFC 5849, HMAC-SHA1) over the method, the URL and the query, form
        /// and oauth_ parameters; returns the oauth_ parameters, or null (after a 401) when the consumer is unknown, the
        /// token is not one the step takes, the nonce is reused or the signature does not match.
        /// </summary>
        Dictionary<string, string> Verify(HttpListenerContext context, Func<string, string> tokenSecret, string body)
        {
            var header = context.Request.Headers["Authorization"] ?? "";
            var oauth = header.StartsWith("OAuth ") ? Pairs(header.Substring(6), ',').Where(p => p.name != "realm").ToList() : new List<(string name, string value)>();
            var o = oauth.GroupBy(p => p.name).ToDictionary(g => g.Key, g => g.First().value);
            string Get(string k) => o.TryGetValue(k, out var v) ? v : null;
            string problem = null, secret = Get("oauth_token") == null ? "" : tokenSecret(Get("oauth_token"));
            if (Get("oauth_consumer_key") != consumerKey || consumerKey == null)
                problem = "consumer_key_unknown";
            else if (Get("oauth_signature_method") != "HMAC-SHA1")
                problem = "signature_method_rejected";
            else if (secret == null)
                problem = "token_rejected";
            else if (Get("oauth_nonce") == null || !nonces.Add(Get("oauth_nonce") + Get("oauth_timestamp")))
                problem = "nonce_used";
            else
            {
                var url = context.Request.Url;
                var parameters = oauth.Where(p => p.name != "oauth_signature").Concat(Pairs(url.Query.TrimStart('?'), '&'));
                if ((context.Request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
                    parameters = parameters.Concat(Pairs(body, '&'));
                var normalized = string.Join("&", parameters.Select(p => (name: Encode(p.name), value: Encode(p.value)))
                    .OrderBy(p => p.name, StringComparer.Ordinal).ThenBy(p => p.value, StringComparer.Ordinal).Select(p => p.name + "=" + p.value));
                var baseUrl = url.Scheme.ToLowerInvariant() + "://" + url.Host.ToLowerInvariant() + (url.IsDefaultPort ? "" : ":" + url.Port) + url.AbsolutePath;
                var baseString = context.Request.HttpMethod.ToUpperInvariant() + "&" + Encode(baseUrl) + "&" + Encode(normalized);
                using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode(consumerSecret) + "&" + Encode(secret))))
                    if (Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString))) != Get("oauth_signature"))
                        problem = "signature_invalid";
            }
            if (problem == null)
                return o;
            // Every refusal is a 401 here. OAuth 1.0 asks for 400 when a parameter is missing or
            // duplicated, or the signature method is unsupported. A duplicated parameter is not
            // refused at all: its first value is used.
            Reply(context, 401, "oauth_problem=" + problem, "application/x-www-form-urlencoded");
            return null;
        }

        static void Form(HttpListenerContext context, string body) => Reply(context, 200, body, "application/x-www-form-urlencoded");

        static JObject Error(int code, string message) => new JObject { ["status"] = "err", ["error"] = code, ["error_msg"] = message };

        public override void Handle(HttpListenerContext context, string path)
        {
            var query = context.Request.QueryString;
            var method = context.Request.HttpMethod;
            var body = method == "GET" ? "" : ReadBody(context);
            path = path.StartsWith("services/") ? path.Substring("services/".Length).TrimEnd('/') : path;
            switch (method + " " + path)
            {
                case "POST oauth/request_token":
                    // OAuth 1.0 requires oauth_callback on this request. This stub neither checks
                    // nor keeps it, and takes the callback from the oauth/authorize query instead.
                    if (Verify(context, t => null, body) == null)
                        return;
                    var token = Token();
                    requestTokens[token] = (Token(), null);
                    Form(context, $"oauth_token={token}&oauth_token_secret={requestTokens[token].secret}&oauth_callback_confirmed=true");
                    return;
                case "GET oauth/authorize":
                    // The signed-in user approves the application at once.
                    token = query["oauth_token"] ?? "";
                    if (!requestTokens.ContainsKey(token) || string.IsNullOrEmpty(query["oauth_callback"]))
                    {
                        Reply(context, 400, "<html><body>Nieprawidłowy token</body></html>", "text/html");
                        return;
                    }
                    requestTokens[token] = (requestTokens[token].secret, Token());
                    var callback = query["oauth_callback"];
                    context.Response.Redirect(callback + (callback.Contains("?") ? "&" : "?") + $"oauth_token={token}&oauth_verifier={requestTokens[token].verifier}&user_id={userId}");
                    context.Response.Close();
                    return;
                case "POST oauth/access_token":
                    // Only an approved request token is exchanged, once; a verifier, when sent, must be the one given.
                    var o = Verify(context, t => requestTokens.TryGetValue(t, out var r) && r.verifier != null ? r.secret : null, body);
                    if (o == null)
                        return;
                    // OAuth 1.0 requires oauth_verifier on this request. This stub also exchanges
                    // an approved token sent without one.
                    if (o.TryGetValue("oauth_verifier", out var verifier) && verifier != requestTokens[o["oauth_token"]].verifier)
                    {
                        Reply(context, 401, "oauth_problem=verifier_invalid", "application/x-www-form-urlencoded");
                        return;
                    }
                    requestTokens.Remove(o["oauth_token"]);
                    token = Token();
                    Tokens[token] = Token();
                    Form(context, $"oauth_token={token}&oauth_token_secret={Tokens[token]}");
                    return;
            }

            if (Verify(context, t => Tokens.TryGetValue(t, out var s) ? s : null, body) == null)
                return;
            var input = method == "GET" ? null : JObject.Parse(body);
            var parts = path.Split('/');
            JObject reply;
            switch (method + " " + parts[0] + (parts.Length > 1 ? (parts[1] == "count" ? "/count" : "/id") : "") + (parts.Length > 2 ? "/variants/id" : ""))
            {
                case "GET orders":
                    var status = query["order_status"];
                    var orders = Orders.Where(x => status == null || (string)x["order_status"] == status);
                    reply = Page("orders", query["order_by"] == "desc" ? orders.OrderByDescending(x => (long)x["id"]) : orders.OrderBy(x => (long)x["id"]), query);
                    break;
                case "GET orders/id":
                    reply = new JObject { ["order"] = Find(Orders, parts[1]) };
                    break;
                case "PUT orders/id":
                    var order = Find(Orders, parts[1]);
                    if (order != null && input["order"]?["order_status"]?.Type == JTokenType.Integer)
                        order["order_status"] = input["order"]["order_status"];
                    if (order != null && input["order"]?["order_notes"]?.Type == JTokenType.String)
                        order["notes"] = input["order"]["order_notes"];
                    reply = new JObject { ["order"] = order };
                    break;
                case "GET statuses":
                    reply = Page("order_statuses", Statuses, query);
                    break;
                case "GET payment":
                    reply = Page("payments", Payments, query);
                    break;
                case "GET categories":
                    reply = Page("categories", Categories, query);
                    break;
                case "GET products/count":
                    reply = new JObject { ["count"] = Products.Count };
                    break;
                case "GET products":
                    var sku = query["sku"];
                    var fields = query["fields"]?.Split(',');
                    reply = Page("products", Products.Where(p => sku == null || p["variants"].Any(v => string.Equals((string)v["sku"], sku, StringComparison.OrdinalIgnoreCase)))
                        .Select(p => fields == null ? p : new JObject(((JObject)p).Properties().Where(f => fields.Contains(f.Name)))), query);
                    break;
                case "GET products/id":
                    reply = new JObject { ["products"] = Find(Products, parts[1]) };
                    break;
                case "POST products":
                    var product = Set(new JObject { ["id"] = Products.Select(p => (long)p["id"]).DefaultIfEmpty(0).Max() + 1, ["uuid"] = Guid.NewGuid().ToString() }, (JObject)input["product"]);
                    product["url"] = product["url"] ?? "/produkt/" + product["id"];
                    var variants = product["variants"] as JArray;
                    if (variants == null || variants.Count == 0)
                        product["variants"] = variants = new JArray(Set(new JObject(), new JObject { ["sku"] = product["sku"], ["price"] = product["price"], ["quantity"] = product["quantity"], ["weight"] = product["weight"] }));
                    var nextVariant = Products.SelectMany(p => p["variants"]).Select(v => (long)v["id"]).DefaultIfEmpty(0).Max();
                    foreach (JObject v in variants)
                    {
                        v["id"] = ++nextVariant;
                        v["uuid"] = Guid.NewGuid().ToString();
                        v["product_id"] = product["id"];
                    }
                    Products.Add(product);
                    reply = new JObject { ["products"] = product };
                    break;
                case "PUT products/id":
                    product = Find(Products, parts[1]);
                    reply = new JObject { ["products"] = product == null ? null : Set(product, (JObject)input["product"]) };
                    break;
                case "PUT products/id/variants/id":
                    var variant = (JObject)Find(Products, parts[1])?["variants"].FirstOrDefault(v => (string)v["id"] == parts[3]);
                    reply = new JObject { ["variant"] = variant == null ? null : Set(variant, (JObject)input["variant"]) };
                    break;
                default:
                    ReplyJson(context, 404, Error(404, "Nieznany adres " + path));
                    return;
            }
            if (reply.Properties().Single().Value.Type == JTokenType.Null)
                ReplyJson(context, 404, Error(404, "Nie znaleziono obiektu " + path));
            else
                ReplyJson(context, 200, reply);
        }

        JObject Page(string key, IEnumerable<JToken> all, System.Collections.Specialized.NameValueCollection query) =>
            new JObject { [key] = new JArray(all.Skip((int.Parse(query["page"] ?? "1") - 1) * pageSize).Take(pageSize)) };

        static JObject Find(JArray items, string id) => (JObject)items.FirstOrDefault(x => (string)x["id"] == id);

        /// <summary>Copies the fields sent into the object; null fields, and the id, leave it as it was.</summary>
        static JObject Set(JObject target, JObject values)
        {
            foreach (var field in values?.Properties().Where(f => f.Value.Type != JTokenType.Null && f.Name != "id") ?? Enumerable.Empty<JProperty>())
                target[field.Name] = field.Value.DeepClone();
            return target;
        }
    }
}

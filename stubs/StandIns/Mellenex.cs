// Stand-in for the Apilo REST API that 005_IxroVio calls "Mellenex": the token endpoint (Basic client
// credentials; an authorization code or a refresh token in, HS256 JWTs with exp signed with this stand-in's own
// key out), the Bearer check on every other call, and the warehouse and order endpoints the client uses, kept in
// memory from the seed section "mellenex" (clientId, clientSecret, authCode, categories, products, media,
// priceLists, attributes, locations, orders, orderTags {orderId: [tag]}, maps {status, payment, carrier-account,
// carrier, platform, documents}).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace StandIns
{
    public class Mellenex : Api
    {
        public override string Name => "mellenex";

        readonly byte[] key = Guid.NewGuid().ToByteArray();
        string clientId, clientSecret, authCode;
        public JArray Categories, Products, Media, PriceLists, PriceCalculated = new JArray(), Attributes, Locations, Orders, Shipments = new JArray(), Documents = new JArray();
        public readonly Dictionary<string, string> Uploads = new Dictionary<string, string>();
        JObject orderTags, maps;
        public int AccessSeconds = 21 * 86400, RefreshSeconds = 60 * 86400;

        public override void Seed(JObject seed)
        {
            clientId = (string)seed["clientId"];
            clientSecret = (string)seed["clientSecret"];
            authCode = (string)seed["authCode"];
            JArray Array(string name) => seed[name] as JArray ?? new JArray();
            Categories = Array("categories");
            Products = Array("products");
            Media = Array("media");
            PriceLists = Array("priceLists");
            Attributes = Array("attributes");
            Locations = Array("locations");
            Orders = Array("orders");
            orderTags = seed["orderTags"] as JObject ?? new JObject();
            maps = seed["maps"] as JObject ?? new JObject();
        }

        /// <summary>A token pair as the token endpoint gives it.</summary>
        public JObject Issue(int accessSeconds, int refreshSeconds)
        {
            DateTime access = DateTime.UtcNow.AddSeconds(accessSeconds), refresh = DateTime.UtcNow.AddSeconds(refreshSeconds);
            return new JObject { ["accessToken"] = Jwt("access", access), ["accessTokenExpireAt"] = access, ["refreshToken"] = Jwt("refresh", refresh), ["refreshTokenExpireAt"] = refresh };
        }

        static string Base64Url(byte[] bytes) => Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        string Sign(string text)
        {
            using (var hmac = new HMACSHA256(key))
                return Base64Url(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        string Jwt(string use, DateTime exp)
        {
            var head = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
            var payload = new JObject { ["exp"] = (long)(exp - new DateTime(1970, 1, 1)).TotalSeconds, ["jti"] = Guid.NewGuid().ToString("N"), ["use"] = use };
            var body = Base64Url(Encoding.UTF8.GetBytes(payload.ToString(Formatting.None)));
            return head + "." + body + "." + Sign(head + "." + body);
        }

        /// <summary>True for a token this stand-in signed, meant for the given use and not expired.</summary>
        bool Valid(string token, string use)
        {
            var parts = token?.Split('.');
            if (parts?.Length != 3 || Sign(parts[0] + "." + parts[1]) != parts[2])
                return false;
            var body = parts[1].Replace('-', '+').Replace('_', '/');
            var payload = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(body.PadRight(body.Length + (4 - body.Length % 4) % 4, '='))));
            return (string)payload["use"] == use && (long)payload["exp"] > (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        public override void Handle(HttpListenerContext http, string path)
        {
            var method = http.Request.HttpMethod;
            var query = http.Request.QueryString;
            var auth = http.Request.Headers["Authorization"] ?? "";
            if (path == "rest/auth/token/" && method == "POST")
            {
                var request = JObject.Parse(ReadBody(http));
                if (auth != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(clientId + ":" + clientSecret)))
                    ReplyJson(http, 401, new { message = "Invalid client credentials" });
                else if ((string)request["grantType"] == "authorization_code" ? authCode == null || (string)request["token"] != authCode
                    : (string)request["grantType"] != "refresh_token" || !Valid((string)request["token"], "refresh"))
                    ReplyJson(http, 401, new { message = "Invalid grant" });
                else
                {
                    if ((string)request["grantType"] == "authorization_code")
                        authCode = null; // a code is good for one exchange
                    ReplyJson(http, 201, Issue(AccessSeconds, RefreshSeconds));
                }
                return;
            }
            if (!auth.StartsWith("Bearer ") || !Valid(auth.Substring(7), "access"))
            {
                ReplyJson(http, 401, new { message = "Unauthorized" });
                return;
            }

            Match m = null;
            bool Is(string verb, string pattern) => verb == method && (m = Regex.Match(path, "^rest/api/" + pattern + "$")).Success;
            JToken Body() => JToken.Parse(ReadBody(http));
            JObject Page(string name, IEnumerable<JToken> items)
            {
                int offset = int.TryParse(query["offset"], out var o) ? o : 0, limit = int.TryParse(query["limit"], out var l) ? l : 100;
                return new JObject { [name] = new JArray(items.Skip(offset).Take(limit)), ["totalCount"] = items.Count() };
            }
            JObject Find(JArray list, string id) => list.OfType<JObject>().FirstOrDefault(x => (string)x["id"] == id);
            int NextId(JArray list) => list.Select(x => (int?)x["id"] ?? 0).DefaultIfEmpty(0).Max() + 1;
            void NotFound() => ReplyJson(http, 404, new { message = "Not found" });
            JObject order = null;

            if (Is("GET", "whoami/"))
                ReplyJson(http, 200, new JObject { ["content"] = new JObject { ["clientId"] = int.TryParse(clientId, out var id) ? id : 0, ["name"] = "stand-in", ["validTo"] = DateTime.UtcNow.AddYears(1) }, ["totalCount"] = 1 });
            else if (Is("GET", "warehouse/category/"))
                ReplyJson(http, 200, Page("categories", Categories));
            else if (Is("GET", "warehouse/product/"))
                ReplyJson(http, 200, Page("products", Products.Where(p => (query["sku"] == null || string.Equals((string)p["sku"], query["sku"], StringComparison.OrdinalIgnoreCase))
                    && (query["ean"] == null || string.Equals((string)p["ean"], query["ean"], StringComparison.OrdinalIgnoreCase)))));
            else if (Is("GET", "warehouse/product/media/"))
                ReplyJson(http, 200, Page("media", Media.Where(x => (string)x["productId"] == query["productIds"])));
            else if (Is("GET", @"warehouse/product/(\d+)/"))
            {
                var product = Find(Products, m.Groups[1].Value);
                if (product == null) NotFound(); else ReplyJson(http, 200, product);
            }
            else if (Is("POST", "warehouse/product/"))
            {
                var created = new JObject();
                foreach (JObject product in Body())
                {
                    if (Products.Any(p => string.Equals((string)p["sku"], (string)product["sku"], StringComparison.OrdinalIgnoreCase)))
                    {
                        ReplyJson(http, 400, new { message = "Validation error", errors = new[] { new { field = "sku", description = "already used", message = "" } } });
                        return;
                    }
                    product["id"] = NextId(Products);
                    SetImages(http, product);
                    Products.Add(product);
                    created[created.Count.ToString()] = product["id"];
                }
                ReplyJson(http, 200, new JObject { ["products"] = created });
            }
            else if ((Is("PUT", "warehouse/product/") || Is("PATCH", "warehouse/product/")))
            {
                var changes = Body().OfType<JObject>().ToList();
                if (changes.Any(c => c["location"] != null && !Locations.Any(l => (string)l["code"] == (string)c["location"])))
                {
                    ReplyJson(http, 400, new { message = "Unknown location" });
                    return;
                }
                var updates = 0;
                foreach (var change in changes)
                {
                    var product = Find(Products, (string)change["id"]);
                    if (product == null)
                        continue;
                    foreach (var field in change.Properties().Where(f => f.Value.Type != JTokenType.Null && f.Name != "id"))
                        product[field.Name] = field.Value;
                    SetImages(http, product);
                    updates++;
                }
                ReplyJson(http, 200, new { updates });
            }
            else if (Is("POST", "warehouse/price-calculated/"))
            {
                var price = (JObject)Body();
                if (Find(Products, (string)price["product"]) == null || Find(PriceLists, (string)price["price"]) == null) NotFound();
                else { PriceCalculated.Add(price); ReplyJson(http, 200, price); }
            }
            else if (Is("GET", "warehouse/price/"))
                ReplyJson(http, 200, Page("list", PriceLists));
            else if (Is("GET", "warehouse/attribute/"))
                ReplyJson(http, 200, Page("attributes", Attributes));
            else if (Is("POST", "warehouse/attribute/") || Is("PATCH", "warehouse/attribute/"))
            {
                var result = new JArray();
                foreach (JObject attribute in Body()["attributes"])
                {
                    var stored = method == "POST" ? new JObject { ["id"] = NextId(Attributes) } : Find(Attributes, (string)attribute["id"]);
                    if (stored == null) { NotFound(); return; }
                    if (method == "POST") Attributes.Add(stored);
                    stored["name"] = attribute["name"];
                    stored["type"] = attribute["type"];
                    var features = (JArray)attribute["attributeFeatures"] ?? new JArray();
                    foreach (var feature in features.Where(f => f["id"].Type == JTokenType.Null))
                        feature["id"] = Attributes.SelectMany(a => a["attributeFeatures"] ?? new JArray()).Concat(features).Select(f => (int?)f["id"] ?? 0).Max() + 1;
                    stored["attributeFeatures"] = features;
                    result.Add(stored);
                }
                ReplyJson(http, 200, new JObject { ["attributes"] = result });
            }
            else if (Is("PATCH", "warehouse/product/attributes/"))
            {
                foreach (JObject value in Body()["attributes"])
                {
                    var product = Find(Products, (string)value["productId"]);
                    if (product == null || Find(Attributes, (string)value["id"]) == null) { NotFound(); return; }
                    var values = (JObject)(product["attributes"] ?? (product["attributes"] = new JObject()));
                    values[(string)value["id"]] = value["values"];
                }
                ReplyJson(http, 200, new { });
            }
            else if (Is("GET", "warehouse/location/"))
                ReplyJson(http, 200, new JObject { ["locations"] = Locations, ["totalCount"] = Locations.Count.ToString() });
            else if (Is("POST", "warehouse/location/"))
            {
                var ids = new JArray();
                foreach (JObject location in Body())
                {
                    location["id"] = NextId(Locations);
                    Locations.Add(location);
                    ids.Add(location["id"]);
                }
                ReplyJson(http, 200, new JObject { ["locations"] = ids });
            }
            else if (Is("POST", "media/"))
            {
                // The file must be what its Content-Type says.
                var type = http.Request.ContentType?.Split(';')[0];
                var data = new System.IO.BinaryReader(http.Request.InputStream).ReadBytes((int)http.Request.ContentLength64);
                var signatures = new Dictionary<string, byte[]> { ["image/png"] = new byte[] { 0x89, 0x50, 0x4E, 0x47 }, ["image/jpeg"] = new byte[] { 0xFF, 0xD8 }, ["application/pdf"] = Encoding.ASCII.GetBytes("%PDF") };
                if (type == null || !signatures.ContainsKey(type) || !data.Take(signatures[type].Length).SequenceEqual(signatures[type]))
                    ReplyJson(http, 400, new { message = "Validation error", errors = new[] { new { field = "file", description = "not a " + type, message = "" } } });
                else
                {
                    var uuid = Guid.NewGuid().ToString();
                    Uploads[uuid] = type;
                    ReplyJson(http, 201, new { uuid, name = uuid, type });
                }
            }
            else if (Is("GET", "orders/"))
                ReplyJson(http, 200, Page("orders", Orders.Where(o => query["orderStatus"] == null || (string)o["status"] == query["orderStatus"])
                    .OrderByDescending(o => (DateTime)o["createdAt"])));
            else if (Is("GET", @"orders/([\w-]+)/map/") && maps[m.Groups[1].Value] != null)
                ReplyJson(http, 200, maps[m.Groups[1].Value]);
            else if (!Is(method, @"orders/([^/]+)/(.*)") || (order = Find(Orders, Uri.UnescapeDataString(m.Groups[1].Value))) == null)
                NotFound();
            else
                HandleOrder(http, order, m.Groups[2].Value, http.Request.ContentLength64 > 0 ? Body() : null);
        }

        /// <summary>Calls under rest/api/orders/{id}/.</summary>
        void HandleOrder(HttpListenerContext http, JObject order, string rest, JToken body)
        {
            var id = (string)order["id"];
            var method = http.Request.HttpMethod;
            var shipments = Shipments.Where(s => (string)s["orderId"] == id).ToList();
            Match m;
            if (method == "GET" && rest == "")
                ReplyJson(http, 200, order);
            else if (method == "GET" && rest == "shipment/")
                ReplyJson(http, 200, new JObject { ["list"] = new JArray(shipments), ["totalCount"] = shipments.Count });
            else if (method == "GET" && (m = Regex.Match(rest, @"^shipment/(\d+)/$")).Success && shipments.Any(s => (string)s["id"] == m.Groups[1].Value))
                ReplyJson(http, 200, shipments.First(s => (string)s["id"] == m.Groups[1].Value));
            else if (method == "GET" && rest == "tag/")
                ReplyJson(http, 200, new JObject { ["list"] = orderTags[id] ?? new JArray() });
            else if (method == "POST" && rest == "shipment/")
            {
                if (!(maps["carrier"] ?? new JArray()).Any(c => (string)c["id"] == (string)body["carrierProviderId"]))
                    ReplyJson(http, 400, new { message = "Validation error", errors = new[] { new { field = "carrierProviderId", description = "unknown carrier", message = "" } } });
                else
                {
                    body["id"] = Shipments.Count + 1;
                    body["orderId"] = id;
                    body["status"] = "1";
                    Shipments.Add(body);
                    ReplyJson(http, 201, body);
                }
            }
            else if (method == "PUT" && rest == "status/")
            {
                if (!(maps["status"] ?? new JArray()).Any(s => (string)s["id"] == (string)body["status"]))
                    ReplyJson(http, 400, new { message = "Unknown status" });
                else
                {
                    order["status"] = body["status"];
                    ReplyJson(http, 200, new { updates = 1 });
                }
            }
            else if (method == "POST" && rest == "note/")
            {
                var notes = (JArray)(order["orderNotes"] ?? (order["orderNotes"] = new JArray()));
                body["id"] = notes.Count + 1;
                body["createdAt"] = DateTime.Now;
                notes.Add(body);
                ReplyJson(http, 201, body);
            }
            else if (method == "POST" && rest == "documents/")
            {
                if (!(maps["documents"] ?? new JArray()).Any(d => (string)d["id"] == (string)body["type"]) || (body["media"] != null && !Uploads.ContainsKey((string)body["media"])))
                    ReplyJson(http, 400, new { message = "Validation error", errors = new[] { new { field = "type", description = "unknown document type or media", message = "" } } });
                else
                {
                    body["id"] = Documents.Count + 1;
                    body["orderId"] = id;
                    Documents.Add(body);
                    ReplyJson(http, 201, body);
                }
            }
            else if (method == "DELETE" && (m = Regex.Match(rest, @"^documents/(\d+)/$")).Success)
            {
                Documents.Where(d => (string)d["orderId"] == id && (string)d["id"] == m.Groups[1].Value).ToList().ForEach(d => d.Remove());
                ReplyJson(http, 200, new { });
            }
            else
                ReplyJson(http, 404, new { message = "Not found" });
        }

        /// <summary>A product's "images" (uploaded media uuids) become its media, the first one main.</summary>
        void SetImages(HttpListenerContext http, JObject product)
        {
            if (!(product["images"] is JArray images))
                return;
            Media.Where(x => (string)x["productId"] == (string)product["id"]).ToList().ForEach(x => x.Remove());
            foreach (var uuid in images.Select(i => (string)i))
                Media.Add(new JObject { ["id"] = Media.Count + 1, ["isMain"] = (string)images[0] == uuid, ["productId"] = product["id"], ["uuid"] = uuid,
                    ["extension"] = Uploads[uuid].Substring(6), ["link"] = $"{http.Request.Url.GetLeftPart(UriPartial.Authority)}/{Name}/media/{uuid}.{Uploads[uuid].Substring(6)}" });
            product.Remove("images");
        }
    }
}

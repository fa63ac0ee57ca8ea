// Stand-in for a Shoper shop's REST API (<shop>/webapi/rest/...) and its public pictures (<shop>/userdata/gfx/...), the
// calls 008_ShoperREST makes. POST auth takes client_id and client_secret as a form and hands out a bearer token; every
// other REST call must carry "Authorization: Bearer <token>", or the shop refuses it with 401. Resources live in memory:
// GET <resource>?limit&page&filters pages them (filters {"field":{"IN":[...]}} or {"field":value}, compared as text
// ignoring case; products also match on their main stock row, "stock.code"); POST <resource>/insert (or POST <resource>)
// adds a row and answers its bare id; PUT <resource>/<id> merges the body into the row (a product's "stock" into its main
// stock row); DELETE <resource>/<id> removes it; POST bulk runs up to 25 of these; GET categories-tree builds the tree
// from the categories' parent_id (0 for a main category). Pictures sent to product-images/insert are served from gfx;
// one that is neither a PNG nor a JPEG is refused (400).
// Seed: {client_id, client_secret, <resource>: [rows in the API's shape], gfx: {"<unic_name>.<extension>": base64}}.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Web;

namespace StandIns
{
    public class Shoper : Api
    {
        public override string Name => "shoper";

        /// <summary>Each resource with the name of its id field.</summary>
        static readonly Dictionary<string, string> Ids = new Dictionary<string, string>
        {
            ["orders"] = "order_id", ["order-products"] = "id", ["statuses"] = "status_id", ["currencies"] = "currency_id",
            ["payments"] = "payment_id", ["shippings"] = "shipping_id", ["languages"] = "lang_id", ["taxes"] = "tax_id",
            ["categories"] = "category_id", ["producers"] = "producer_id", ["options"] = "option_id", ["option-groups"] = "group_id",
            ["option-values"] = "ovalue_id", ["attribute-groups"] = "attribute_group_id", ["attributes"] = "attribute_id",
            ["availabilities"] = "availability_id", ["products"] = "product_id", ["product-stocks"] = "stock_id",
            ["product-images"] = "gfx_id", ["specialoffers"] = "promo_id", ["additional-fields"] = "field_id",
        };

        string clientId, clientSecret;
        readonly HashSet<string> tokens = new HashSet<string>();
        public readonly Dictionary<string, JArray> Data = new Dictionary<string, JArray>();
        public readonly Dictionary<string, byte[]> Gfx = new Dictionary<string, byte[]>();

        public override void Seed(JObject seed)
        {
            clientId = (string)seed["client_id"];
            clientSecret = (string)seed["client_secret"];
            foreach (var resource in Ids.Keys)
                Data[resource] = seed[resource] as JArray ?? new JArray();
            foreach (var file in (seed["gfx"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                Gfx[file.Name] = Convert.FromBase64String((string)file.Value);
        }

        public JObject Row(string resource, object id) =>
            Data[resource].Cast<JObject>().FirstOrDefault(r => (string)r[Ids[resource]] == id.ToString());

        JObject MainStock(JToken productId) => Data["product-stocks"].Cast<JObject>()
            .FirstOrDefault(s => (string)s["product_id"] == (string)productId && !(s["options"]?.HasValues ?? false));

        static JObject Error(string error, string description) => new JObject { ["error"] = error, ["error_description"] = description };

        public override void Handle(HttpListenerContext context, string path)
        {
            if (path.StartsWith("userdata/gfx/"))
            {
                if (!Gfx.TryGetValue(path.Substring("userdata/gfx/".Length), out var picture))
                {
                    Reply(context, 404, "Not Found", "text/html");
                    return;
                }
                context.Response.ContentType = "image/" + path.Substring(path.LastIndexOf('.') + 1);
                context.Response.ContentLength64 = picture.Length;
                context.Response.OutputStream.Write(picture, 0, picture.Length);
                context.Response.Close();
                return;
            }
            const string rest = "webapi/rest/";
            if (!path.StartsWith(rest))
            {
                Reply(context, 404, "Not Found", "text/html");
                return;
            }
            path = path.Substring(rest.Length).TrimEnd('/');
            var method = context.Request.HttpMethod;
            var body = method == "GET" ? "" : ReadBody(context);
            if (method == "POST" && path == "auth")
            {
                var form = HttpUtility.ParseQueryString(body);
                if (clientId == null || form["client_id"] != clientId || form["client_secret"] != clientSecret)
                {
                    ReplyJson(context, 401, Error("unauthorized_client", "Invalid client credentials"));
                    return;
                }
                var token = Guid.NewGuid().ToString("N");
                // Tokens are only ever added, so each one stays valid until the process ends; the
                // real shop's tokens lapse after the expires_in that this reply gives.
                tokens.Add(token);
                ReplyJson(context, 200, new JObject { ["expires_in"] = 2592000, ["token_type"] = "bearer", ["access_token"] = token });
                return;
            }
            var authorization = context.Request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Bearer ") || !tokens.Contains(authorization.Substring(7)))
            {
                ReplyJson(context, 401, Error("unauthorized_client", "Invalid access token"));
                return;
            }
            var (status, reply) = method == "GET" ? List(path, HttpUtility.ParseQueryString(context.Request.Url.Query))
                : method == "POST" && path == "bulk" ? Bulk(JArray.Parse(body))
                : Execute(method, path, body == "" ? null : JToken.Parse(body));
            ReplyJson(context, status, reply);
        }

        (int, JToken) List(string resource, NameValueCollection query)
        {
            if (resource == "categories-tree")
                return (200, Tree(0));
            if (!Data.TryGetValue(resource, out var rows))
                return (404, Error("not_found", "Unknown resource " + resource));
            IEnumerable<JObject> all = rows.Cast<JObject>();
            if (resource == "products")
                all = all.Select(p => { var view = (JObject)p.DeepClone(); view["stock"] = MainStock(p["product_id"])?.DeepClone(); return view; });
            foreach (var filter in (query["filters"] == null ? new JObject() : JObject.Parse(query["filters"])).Properties())
            {
                var wanted = (filter.Value as JObject)?["IN"]?.Select(v => (string)v).ToList() ?? new List<string> { (string)filter.Value };
                all = all.Where(r => wanted.Contains((string)r.SelectToken(filter.Name), StringComparer.OrdinalIgnoreCase));
            }
            var list = all.ToList();
            int limit = Math.Min(Math.Max(int.Parse(query["limit"] ?? "10"), 1), 50);
            int page = Math.Max(int.Parse(query["page"] ?? "1"), 1);
            return (200, new JObject
            {
                ["count"] = list.Count,
                ["pages"] = (list.Count + limit - 1) / limit,
                ["page"] = page,
                ["list"] = new JArray(list.Skip((page - 1) * limit).Take(limit)),
            });
        }

        JArray Tree(int parent) => new JArray(Data["categories"].Where(c => ((int?)c["parent_id"] ?? 0) == parent)
            .Select(c => new JObject { ["id"] = c["category_id"], ["children"] = Tree((int)c["category_id"]) }));

        (int, JToken) Execute(string method, string path, JToken body)
        {
            var parts = path.Split('/');
            if (!Data.TryGetValue(parts[0], out var rows))
                return (404, Error("not_found", "Unknown resource " + parts[0]));
            var picture = parts[0] == "product-images" && method == "POST" ? Convert.FromBase64String((string)body["content"]) : null;
            if (picture != null && Extension(picture) == null)
                return (400, Error("validation", "The file is neither a PNG nor a JPEG picture"));
            if (method == "POST" && (parts.Length == 1 || parts[1] == "insert"))
                return (200, Insert(parts[0], (JObject)body));
            var row = parts.Length == 2 ? Row(parts[0], parts[1]) : null;
            if (row == null)
                return (404, Error("not_found", "Object not found"));
            if (method == "PUT")
            {
                var changes = (JObject)body.DeepClone();
                if (parts[0] == "products" && changes["stock"] is JObject stock)
                {
                    changes.Remove("stock");
                    MainStock(row["product_id"])?.Merge(stock);
                }
                row.Merge(changes, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                return (200, true);
            }
            if (method == "DELETE")
            {
                row.Remove();
                return (200, true);
            }
            return (405, Error("method_not_allowed", method));
        }

        /// <summary>"png" or "jpg" by the picture's signature; null for anything else.</summary>
        static string Extension(byte[] picture) =>
            picture.Length > 3 && picture[1] == 'P' && picture[2] == 'N' && picture[3] == 'G' ? "png" : picture.Length > 1 && picture[0] == 0xFF && picture[1] == 0xD8 ? "jpg" : null;

        int Insert(string resource, JObject body)
        {
            var rows = Data[resource];
            int id = rows.Select(r => (int)r[Ids[resource]]).DefaultIfEmpty(0).Max() + 1;
            var row = (JObject)body.DeepClone();
            row[Ids[resource]] = id;
            if (resource == "products")
            {
                var stock = row["stock"] as JObject ?? new JObject();
                row.Remove("stock");
                stock["product_id"] = id;
                stock["code"] = row["code"];
                stock["ean"] = row["ean"];
                stock["options"] = new JArray();
                Insert("product-stocks", stock);
            }
            if (resource == "product-images")
            {
                var picture = Convert.FromBase64String((string)row["content"]);
                row.Remove("content");
                row["unic_name"] = Guid.NewGuid().ToString("N");
                row["extension"] = Extension(picture);
                Gfx[row["unic_name"] + "." + row["extension"]] = picture;
            }
            rows.Add(row);
            return id;
        }

        (int, JToken) Bulk(JArray commands)
        {
            if (commands.Count > 25)
                return (400, Error("bulk_limit", "Too many requests in one bulk call"));
            var items = commands.Select(c =>
            {
                var (code, body) = Execute((string)c["method"], ((string)c["path"]).Trim('/').Substring("webapi/rest/".Length), c["body"]);
                return new JObject { ["code"] = code, ["body"] = body, ["id"] = c["id"] };
            }).ToList();
            return (200, new JObject { ["errors"] = items.Any(i => (int)i["code"] >= 400), ["items"] = new JArray(items) });
        }
    }
}

// Stand-in for the Brarivan shop REST API (<shop>/api/...), the endpoints 019_Brarivan calls. Sign-in: POST
// auth/access_token with a JSON client_credentials body (another grant gets 400, a wrong client id or secret 401
// invalid_client) issues a token for expiresIn seconds; every other call needs "Authorization: Bearer <token>" (a
// missing, unknown or expired one gets 401). VAT rates, order statuses, orders (0-based pages with page_count,
// filtered by status_id and order_number; one order, its with_related names checked; status change), products
// (1-based pages filtered by sku, ean or product_ids; update; creation), variants (per product, or searched by
// code or EAN; update), stock per warehouse (at most 100 entries a request), photos, categories (1-based) and
// warehouses, kept in memory. A 1-based page past the last one has an empty data list. A page holds at most
// maxPerPage (default 50) items. Errors come as {error, message}. Seed: {clientId, clientSecret,
// expiresIn, maxPerPage, vatRates[], statuses[], orders[], products[], variants[], photos[], categories[],
// warehouses[], stock[] ({product_id, warehouse_id, quantity})}, items in the API's own shapes.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;

namespace StandIns
{
    /// <summary>
    /// Seed must run before Handle, because it loads the client credentials, the token lifetime,
    /// the page cap and the in-memory JArrays that every later request reads and edits in place.
    /// Handle builds the route from the method and the path without a leading "api/", parses any
    /// non-GET body as JSON and answers the token route itself. Every other route needs a Tokens
    /// entry whose expiry is still ahead before Handle passes the route, query and body to Answer.
    /// Answer tries the fixed routes first, then order id routes, then product id routes with their
    /// variants, photos and updates. An ArgumentException it throws becomes a 400 reply, a null
    /// result a 404, and the value true an empty 200 reply. Page caps limit (default 20) at
    /// maxPerPage and rounds the page count up, so 51 items at 50 per page give page_count 2, with
    /// one item on the second page.
    /// </summary>
    public class Brarivan : Api
    {
        public override string Name => "brarivan";

        static readonly string[] Relations = { "addressBilling", "addressDelivery", "trackingData", "trackNumber", "trackingNumber", "statusHistory", "carrierData", "transactions" };
        static readonly string[] ProductFields = { "name", "content_html", "content_html_short", "price", "vat_rate", "weight", "visible", "ean", "category_id" };
        static readonly string[] VariantFields = { "quantity", "price", "vat", "ean" };

        string clientId, clientSecret;
        int maxPerPage;
        public int ExpiresIn;
        JArray vatRates, statuses, categories, warehouses, photos;
        public JArray Orders, Products, Variants, Stock;
        public readonly Dictionary<string, DateTime> Tokens = new Dictionary<string, DateTime>();

        public override void Seed(JObject seed)
        {
            clientId = (string)seed["clientId"];
            clientSecret = (string)seed["clientSecret"];
            ExpiresIn = (int?)seed["expiresIn"] ?? 3600;
            maxPerPage = (int?)seed["maxPerPage"] ?? 50;
            JArray List(string key) => seed[key] as JArray ?? new JArray();
            vatRates = List("vatRates");
            statuses = List("statuses");
            categories = List("categories");
            warehouses = List("warehouses");
            photos = List("photos");
            Orders = List("orders");
            Products = List("products");
            Variants = List("variants");
            Stock = List("stock");
        }

        static JObject Error(string error, string message) => new JObject { ["error"] = error, ["message"] = message };

        static long Id(JToken item, string key) => (long)item[key];

        /// <summary>One page of the items: 0-based for orders, 1-based otherwise; per_page is limit up to maxPerPage.</summary>
        JObject Page(IEnumerable<JToken> all, NameValueCollection query, int first = 1)
        {
            var list = all.ToList();
            int page = int.Parse(query["page"] ?? first.ToString()), size = Math.Min(int.Parse(query["limit"] ?? "20"), maxPerPage);
            if (size <= 0 || page < first)
                throw new ArgumentException("Nieprawidłowe stronicowanie");
            return new JObject
            {
                ["data"] = new JArray(list.Skip((page - first) * size).Take(size)),
                ["__metadata"] = new JObject { ["page"] = page, ["per_page"] = size, ["page_count"] = (list.Count + size - 1) / size, ["total_count"] = list.Count },
            };
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            var route = context.Request.HttpMethod + " " + (path.StartsWith("api/") ? path.Substring(4) : path);
            var body = context.Request.HttpMethod == "GET" ? null : JToken.Parse(ReadBody(context));
            if (route == "POST auth/access_token")
            {
                if ((string)body["grant_type"] != "client_credentials")
                    ReplyJson(context, 400, Error("unsupported_grant_type", "The authorization grant type is not supported by the authorization server."));
                else if (clientId == null || (string)body["client_id"] != clientId || (string)body["client_secret"] != clientSecret)
                    ReplyJson(context, 401, Error("invalid_client", "Client authentication failed"));
                else
                {
                    var token = Guid.NewGuid().ToString("N");
                    Tokens[token] = DateTime.Now.AddSeconds(ExpiresIn);
                    ReplyJson(context, 200, new JObject { ["token_type"] = "Bearer", ["expires_in"] = ExpiresIn, ["access_token"] = token });
                }
                return;
            }
            var auth = context.Request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || !Tokens.TryGetValue(auth.Substring(7), out var expiry) || expiry <= DateTime.Now)
            {
                ReplyJson(context, 401, Error("access_denied", "The resource owner or authorization server denied the request."));
                return;
            }
            JToken reply;
            try
            {
                reply = Answer(route, context.Request.QueryString, body);
            }
            catch (ArgumentException e)
            {
                ReplyJson(context, 400, Error("bad_request", e.Message));
                return;
            }
            if (reply == null)
                ReplyJson(context, 404, Error("not_found", "Nie znaleziono: " + route));
            else if (reply.Type == JTokenType.Boolean) // an update: an empty body
                Reply(context, 200, "");
            else
                ReplyJson(context, 200, reply);
        }

        JToken Find(JArray items, string key, string id) => items.FirstOrDefault(i => (string)i[key] == id);

        JToken Category(JToken id) => id == null ? null : Find(categories, "category_id", (string)id) ?? throw new ArgumentException("Nieznana kategoria: " + id);

        static void Set(JToken target, JToken body, string[] fields)
        {
            foreach (var field in fields.Where(f => body[f] != null))
                target[field] = body[field];
        }

        JToken Answer(string route, NameValueCollection query, JToken body)
        {
            var parts = route.Split(' ', '/');
            switch (route)
            {
                case "GET vat_rates": return new JObject { ["statuscode"] = 200, ["data"] = vatRates };
                case "GET order_statuses": return new JObject { ["data"] = statuses };
                case "GET warehouses": return new JObject { ["data"] = new JArray(warehouses.Take(int.Parse(query["limit"] ?? "50"))) };
                case "GET categories": return Page(categories, query);
                case "GET orders":
                    return Page(Orders.Where(o => (query["status_id"] == null || (string)o["status_id"] == query["status_id"])
                        && (query["order_number"] == null || (string)o["order_number"] == query["order_number"])), query, 0);
                case "GET products":
                    var ids = query["product_ids"]?.Split(',');
                    return Page(Products.Where(p => (query["sku"] == null || (string)p["product_code"] == query["sku"])
                        && (query["ean"] == null || (string)p["ean"] == query["ean"]) && (ids == null || ids.Contains((string)p["product_id"]))), query);
                case "GET products/helper/variants_search":
                    return Page(Variants.Where(v => (query["variant_code"] == null || (string)v["code"] == query["variant_code"])
                        && (query["ean"] == null || (string)v["ean"] == query["ean"])), query);
                case "PUT products/helper/warehouse_quantity":
                    var entries = (JArray)body["products"];
                    if (entries.Count > 100)
                        throw new ArgumentException("Maksymalnie 100 produktów w jednym żądaniu");
                    foreach (var e in entries)
                    {
                        if (Find(Products, "product_id", (string)e["product_id"]) == null || Find(warehouses, "warehouse_id", (string)e["warehouse_id"]) == null)
                            throw new ArgumentException($"Nieznany produkt {e["product_id"]} lub magazyn {e["warehouse_id"]}");
                        Stock.Where(s => Id(s, "product_id") == Id(e, "product_id") && Id(s, "warehouse_id") == Id(e, "warehouse_id")).ToList().ForEach(s => s.Remove());
                        Stock.Add(new JObject { ["product_id"] = e["product_id"], ["warehouse_id"] = e["warehouse_id"], ["quantity"] = e["quantity"] });
                    }
                    return true;
                case "POST products":
                    if (string.IsNullOrWhiteSpace((string)body["name"]))
                        throw new ArgumentException("Nazwa produktu jest wymagana");
                    Category(body["category_id"]);
                    var created = new JObject { ["product_id"] = Products.Select(p => Id(p, "product_id")).DefaultIfEmpty().Max() + 1, ["has_variants"] = false };
                    Set(created, body, ProductFields.Concat(new[] { "product_code", "product_symbol", "provider_code", "unit_of_measure", "quantity_increase", "factor_illustrate_unit" }).ToArray());
                    Products.Add(created);
                    return new JObject { ["data"] = new JObject { ["product_id"] = created["product_id"], ["name"] = created["name"], ["product_code"] = created["product_code"] }, ["code"] = 0 };
            }
            if (parts[0] == "GET" && parts[1] == "orders" && parts.Length == 3)
            {
                var unknown = (query["with_related"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Except(Relations).ToList();
                if (unknown.Count > 0)
                    throw new ArgumentException("Nieznana relacja: " + string.Join(", ", unknown));
                var order = Find(Orders, "order_id", parts[2]);
                return order == null ? null : new JObject { ["data"] = order };
            }
            if (parts[0] == "PUT" && parts[1] == "orders" && parts.Length == 3)
            {
                var order = Find(Orders, "order_id", parts[2]);
                var status = Find(statuses, "status_id", (string)body["status_id"]) ?? throw new ArgumentException("Nieznany status: " + body["status_id"]);
                if (order != null)
                    (order["status_id"], order["status_name"]) = (status["status_id"], status["name"]);
                return order == null ? null : (JToken)true;
            }
            var product = parts[1] == "products" && parts.Length >= 3 ? Find(Products, "product_id", parts[2]) : null;
            if (product == null)
                return null;
            var sub = string.Join("/", parts.Skip(3));
            if (parts[0] == "GET" && sub == "variants")
                return Page(Variants.Where(v => Id(v, "product_id") == Id(product, "product_id")), query);
            if (parts[0] == "GET" && sub == "photos")
                return new JObject { ["data"] = new JArray(photos.Where(p => Id(p, "product_id") == Id(product, "product_id")).Take(int.Parse(query["limit"] ?? "20"))) };
            if (parts[0] == "PUT" && sub == "")
            {
                Category(body["category_id"]);
                Set(product, body, ProductFields);
                return true;
            }
            var variant = parts[0] == "PUT" && parts.Length == 5 && parts[3] == "variants" ? Variants.FirstOrDefault(v => (string)v["variant_id"] == parts[4] && Id(v, "product_id") == Id(product, "product_id")) : null;
            if (variant == null)
                return null;
            Set(variant, body, VariantFields);
            return true;
        }
    }
}

// Stand-in for the Sellasist REST API v1 (<shop>/api/v1/...), the endpoints 018_SellasistClient calls: the key goes in
// the apiKey header (a wrong or missing one gets 401 and an error body); an empty list answers 404 with
// {"error":"No records found"}. Lists (statuses, shipments, payments, categories, manufacturers, storages, suppliers,
// external accounts, price fields, order fields) paged by limit/offset; orders (list by date_from/date_to and status_id,
// one by id, creation, status/document number/additional fields changed by PUT), order field creation, invoices,
// products (by symbol/ean/catalog_number, paged, one by id, creation, update) and their variants (list, update),
// images (of a product, upload as a base64 data URI, delete) and returns (paged by id, one by id), kept in memory.
// Seed: {apiKey, statuses[], shipments[], payments[], categories[], manufacturers[], storages[], suppliers[],
// external_accounts[], pricesfields[], orders_fields[], orders[], products[] (variants inside), images[], returns[]}
// in the API's own shapes.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace StandIns
{
    public class Sellasist : Api
    {
        public override string Name => "sellasist";

        static readonly string[] Lists = { "statuses", "shipments", "payments", "categories", "manufacturers", "storages", "suppliers",
            "external_accounts", "pricesfields", "orders_fields", "orders", "products", "images", "returns", "invoices" };

        static readonly string[] FieldTypes = { "text", "number", "date", "text_date", "document", "select", "attachment", "files", "saledocument" };

        string apiKey;
        public readonly Dictionary<string, JArray> Data = new Dictionary<string, JArray>();

        public override void Seed(JObject seed)
        {
            apiKey = (string)seed["apiKey"];
            foreach (var list in Lists)
                Data[list] = seed[list] as JArray ?? new JArray();
        }

        long NewId(string list) => Data[list].Select(i => (long)i["id"]).DefaultIfEmpty().Max() + 1;

        static JObject Error(string message) => new JObject { ["error"] = message };

        JObject Find(string list, object id) => Data[list].Cast<JObject>().FirstOrDefault(i => (string)i["id"] == id?.ToString());

        /// <summary>The item of the list with that id; throws (400) when there is none.</summary>
        JObject Known(string list, JToken id) => Find(list, id) ?? throw new ArgumentException($"Nieznany {list}: {id}");

        static IEnumerable<JToken> Page(IEnumerable<JToken> items, NameValueCollection query)
        {
            items = items.Skip(int.Parse(query["offset"] ?? "0"));
            return query["limit"] == null ? items : items.Take(int.Parse(query["limit"]));
        }

        static bool Matches(JToken item, NameValueCollection query, params (string param, string field)[] filters)
            => filters.All(f => query[f.param] == null || (string)item[f.field] == query[f.param]);

        public override void Handle(HttpListenerContext context, string path)
        {
            if (apiKey == null || context.Request.Headers["apiKey"] != apiKey)
            {
                ReplyJson(context, 401, Error("Unauthorized"));
                return;
            }
            var method = context.Request.HttpMethod;
            var body = method == "POST" || method == "PUT" ? JObject.Parse(ReadBody(context)) : null;
            var parts = path.Replace("api/v1/", "").Trim('/').Split('/');
            JToken reply;
            try
            {
                reply = Answer(method, parts[0], parts.Length > 1 ? parts[1] : null, context.Request.QueryString, body);
            }
            catch (ArgumentException e)
            {
                ReplyJson(context, 400, Error(e.Message));
                return;
            }
            if (reply is JArray array && array.Count == 0)
                ReplyJson(context, 404, Error("No records found"));
            else if (reply == null)
                ReplyJson(context, 404, Error("Not found"));
            else
                ReplyJson(context, 200, reply);
        }

        JToken Answer(string method, string list, string id, NameValueCollection query, JObject body)
        {
            switch (method + " " + list + (id == null ? "" : "/"))
            {
                case "GET orders":
                    DateTime? Day(string p) => query[p] == null ? (DateTime?)null : DateTime.Parse(query[p]);
                    var orders = Data["orders"].Where(o => (query["status_id"] == null || (string)o["status"]["id"] == query["status_id"])
                        && !(DateTime.Parse((string)o["date"]).Date < Day("date_from")) && !(DateTime.Parse((string)o["date"]).Date > Day("date_to")));
                    return new JArray(Page(orders.OrderBy(o => (long)o["id"]), query));
                case "GET products":
                    var products = Data["products"].Where(p => Matches(p, query, ("symbol", "symbol"), ("ean", "ean"), ("catalog_number", "catalog_number")));
                    return new JArray(Page(products, query).Select(p => new JObject
                    {
                        ["id"] = p["id"], ["name"] = p["title"], ["symbol"] = p["symbol"], ["ean"] = p["ean"], ["catalog_number"] = p["catalog_number"], ["variants"] = p["variants"],
                    }));
                case "GET products_variants":
                    var variants = Data["products"].SelectMany(p => (p["variants"] ?? new JArray()).Select(v => (p, v)))
                        .Where(x => Matches(x.v, query, ("symbol", "symbol"), ("ean", "ean"), ("catalog_number", "catalog")));
                    return new JArray(Page(variants.Select(x => new JObject { ["id"] = x.v["id"], ["product_id"] = x.p["id"] }), query));
                case "GET returns":
                    var returns = Data["returns"].OrderBy(r => (long)r["id"]);
                    return new JArray(Page(query["sort"] == "desc" ? returns.Reverse() : returns, query));
                case "GET images/": return new JArray(Data["images"].Where(i => (string)i["element_id"] == id));
                case "DELETE images/":
                    var image = Find("images", id);
                    image?.Remove();
                    return image == null ? null : new JObject { ["id"] = image["id"] };
                case "POST images":
                    var m = Regex.Match((string)body["image_content"] ?? "", "^data:(image/[a-z]+);base64,(.+)$");
                    Known("products", body["product_id"]);
                    if (!m.Success)
                        throw new ArgumentException("Nieprawidłowy obraz");
                    var bytes = Convert.FromBase64String(m.Groups[2].Value);
                    var added = new JObject
                    {
                        ["id"] = NewId("images"), ["element_id"] = body["product_id"], ["creation_date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ["image"] = new JObject { ["name"] = body["title"], ["file"] = m.Groups[1].Value, ["size_normal"] = bytes.Length },
                    };
                    Data["images"].Add(added);
                    return new JObject { ["id"] = added["id"] };
                case "POST orders_fields":
                    if (string.IsNullOrEmpty((string)body["name"]) || !FieldTypes.Contains((string)body["type"]))
                        throw new ArgumentException("Nieprawidłowe pole: " + body["name"] + " " + body["type"]);
                    body["id"] = NewId("orders_fields");
                    Data["orders_fields"].Add(body);
                    return new JObject { ["id"] = body["id"] };
                case "POST invoices":
                    Known("orders", body["order_id"]);
                    body["id"] = NewId("invoices");
                    Data["invoices"].Add(body);
                    return new JObject { ["id"] = body["id"] };
                case "POST orders": return new JObject { ["order_id"] = CreateOrder(body)["id"] };
                case "PUT orders/": return UpdateOrder(Find("orders", id), body);
                case "POST products":
                    if (Data["products"].Any(p => !string.IsNullOrEmpty((string)body["symbol"]) && (string)p["symbol"] == (string)body["symbol"]))
                        throw new ArgumentException("Produkt o symbolu " + body["symbol"] + " już istnieje");
                    var product = new JObject { ["id"] = NewId("products"), ["variants"] = new JArray() };
                    Data["products"].Add(Change(product, body));
                    return new JObject { ["product_id"] = product["id"] };
                case "PUT products/":
                    var changed = Find("products", id);
                    return changed == null ? null : new JObject { ["id"] = Change(changed, body)["id"] };
                case "PUT products_variants/":
                    var variant = Data["products"].SelectMany(p => p["variants"] ?? new JArray()).Cast<JObject>().FirstOrDefault(v => (string)v["id"] == id);
                    return variant == null ? null : new JObject { ["id"] = Change(variant, body)["id"] };
            }
            if (method == "GET" && Data.ContainsKey(list))
                return id == null ? new JArray(Page(Data[list], query)) : (JToken)Find(list, id);
            return null;
        }

        /// <summary>Writes the sent fields into a product or variant, checking the ids it names.</summary>
        JObject Change(JObject item, JObject body)
        {
            foreach (var field in body.Properties())
            {
                var value = field.Value;
                switch (field.Name)
                {
                    case "catalog": item["catalog_number"] = value; continue;
                    case "description":
                    case "description_short":
                        var name = field.Name == "description" ? "Długi opis" : "Krótki opis";
                        var cells = item["description"] as JArray ?? (JArray)(item["description"] = new JArray());
                        cells.Where(c => (string)c["datacell_name"] == name).ToList().ForEach(c => c.Remove());
                        cells.Add(new JObject { ["datacell_id"] = field.Name, ["datacell_name"] = name, ["content"] = value });
                        continue;
                    case "categories": value = new JArray(value.Select(c => Known("categories", c))); break;
                    case "manufacturer_id": if (value.Type != JTokenType.Null) Known("manufacturers", value); break;
                    case "storages":
                    case "suppliers":
                        var key = field.Name == "storages" ? "storage_id" : "supplier_id";
                        var stock = item[field.Name] as JArray ?? new JArray();
                        foreach (var s in value)
                        {
                            Known(field.Name, s[key]);
                            stock.Where(x => (string)x[key] == (string)s[key] && (string)x["product_variant_id"] == (string)s["product_variant_id"]).ToList().ForEach(x => x.Remove());
                            stock.Add(s);
                        }
                        value = stock;
                        break;
                }
                item[field.Name] = value;
            }
            return item;
        }

        JObject Status(JToken id) => new JObject { ["id"] = Known("statuses", id)["id"], ["name"] = Known("statuses", id)["name"] };

        JObject CreateOrder(JObject body)
        {
            var carts = (body["carts"] as JArray ?? new JArray()).Select((c, i) =>
            {
                var product = c["product_id"] == null || c["product_id"].Type == JTokenType.Null ? null : Known("products", c["product_id"]);
                var variant = c["variant_id"] == null || c["variant_id"].Type == JTokenType.Null ? null
                    : product?["variants"].FirstOrDefault(v => (string)v["id"] == (string)c["variant_id"]) ?? throw new ArgumentException("Nieznany wariant: " + c["variant_id"]);
                return new JObject
                {
                    ["id"] = i + 1, ["product_id"] = c["product_id"], ["variant_id"] = c["variant_id"], ["name"] = c["name"], ["quantity"] = c["quantity"], ["price"] = c["price"],
                    ["additional_information"] = c["additional_information"], ["symbol"] = (variant ?? product)?["symbol"], ["ean"] = (variant ?? product)?["ean"],
                };
            });
            var order = new JObject
            {
                ["id"] = NewId("orders"), ["date"] = body["date"],
                ["status"] = body["status"]?.Type == JTokenType.Integer ? Status(body["status"]) : Data["statuses"].First(), ["document_number"] = body["document_number"],
                ["invoice"] = body["invoice"], ["email"] = body["email"], ["total"] = body["total"], ["comment"] = body["comment"],
                ["payment"] = new JObject { ["id"] = body["payment_id"]?.Type == JTokenType.Integer ? Known("payments", body["payment_id"])["id"] : null, ["name"] = body["payment_name"], ["currency"] = body["currency"] },
                ["payments"] = new JArray(new JObject { ["amount"] = body["paid"], ["currency"] = body["currency"], ["status"] = body["payment_status"] }),
                ["shipment"] = new JObject { ["id"] = body["shipment_id"]?.Type == JTokenType.Integer ? Known("shipments", body["shipment_id"])["id"] : null, ["name"] = body["shipment_name"], ["total"] = body["shipment_price"] ?? 0 },
                ["bill_address"] = body["bill_address"], ["shipment_address"] = body["shipment_address"], ["carts"] = new JArray(carts),
                ["external_data"] = new JObject { ["external_id"] = body["id"] }, ["additional_fields"] = new JArray(),
            };
            Data["orders"].Add(order);
            return order;
        }

        JObject UpdateOrder(JObject order, JObject body)
        {
            if (order == null)
                return null;
            if (body["status"] != null)
                order["status"] = Status(body["status"]);
            if (body["document_number"] != null)
                order["document_number"] = body["document_number"];
            var fields = order["additional_fields"] as JArray ?? (JArray)(order["additional_fields"] = new JArray());
            foreach (var f in body["additional_fields"] ?? new JArray())
            {
                var field = Known("orders_fields", f["field_id"]);
                fields.Where(x => (string)x["field_id"] == (string)f["field_id"]).ToList().ForEach(x => x.Remove());
                fields.Add(new JObject { ["field_id"] = field["id"], ["field_name"] = f["field_name"] ?? field["name"], ["field_value"] = f["field_value"] });
            }
            return new JObject { ["id"] = order["id"] };
        }
    }
}

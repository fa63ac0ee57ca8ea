// Stand-in for the Selesto shop app API (<shop>/api/app/...), the endpoints 009_Selesto calls: the key goes in the
// Api-Key header (a wrong or missing one gets 401 and a body); order and return statuses, delivery options, orders
// (list filtered by statuses and period, paged; one by number; status change; creation), products (list paged or
// filtered by product/variant code; bulk add or update as updateConf says) and returns (list by status and period,
// paged; one by id), kept in memory. Pages are 1-based; maxPage is the last page. Seed: {apiKey, orderStatuses[],
// returnStatuses[] ({value,text}), deliveryOptions[] ({id,name}), orders[], products[], returns[] (the API's own
// shapes; a return also holds its "status")}.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace StandIns
{
    public class Selesto : Api
    {
        public override string Name => "selesto";

        string apiKey;
        JArray orderStatuses, returnStatuses, deliveryOptions;
        public JArray Orders, Products, Returns;
        int nextId;

        public override void Seed(JObject seed)
        {
            apiKey = (string)seed["apiKey"];
            orderStatuses = seed["orderStatuses"] as JArray ?? new JArray();
            returnStatuses = seed["returnStatuses"] as JArray ?? new JArray();
            deliveryOptions = seed["deliveryOptions"] as JArray ?? new JArray();
            Orders = seed["orders"] as JArray ?? new JArray();
            Products = seed["products"] as JArray ?? new JArray();
            Returns = seed["returns"] as JArray ?? new JArray();
        }

        static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        string NewId() => (++nextId).ToString("x24");

        static readonly string[] CodeFields = { "code", "code2", "code3" };

        static JObject Error(string message) => new JObject { ["message"] = message };

        /// <summary>Items created since the period's start (day, week, month, year); throws for another period.</summary>
        static IEnumerable<JToken> InPeriod(IEnumerable<JToken> items, string period)
        {
            if (string.IsNullOrEmpty(period))
                return items;
            var now = DateTimeOffset.UtcNow;
            var from = period == "day" ? now.AddDays(-1) : period == "week" ? now.AddDays(-7) : period == "month" ? now.AddMonths(-1)
                : period == "year" ? now.AddYears(-1) : throw new ArgumentException("Nieznany okres: " + period);
            return items.Where(i => (long)i["createdAt"] >= from.ToUnixTimeMilliseconds());
        }

        static JObject Page(IEnumerable<JToken> all, System.Collections.Specialized.NameValueCollection query)
        {
            var list = all.ToList();
            int page = int.Parse(query["page"] ?? "1"), size = int.Parse(query["pageSize"] ?? "25");
            return new JObject
            {
                ["total"] = list.Count,
                ["page"] = page,
                ["pageSize"] = size,
                ["maxPage"] = Math.Max(1, (list.Count + size - 1) / size),
                ["results"] = new JArray(list.Skip((page - 1) * size).Take(size)),
            };
        }

        /// <summary>The key of an update: the first _codeN it sets (1-3, matched against code, code2, code3), or 0.</summary>
        static int Key(JObject update) => Enumerable.Range(1, 3).FirstOrDefault(i => !string.IsNullOrEmpty((string)update["_code" + i]));

        JObject Target(JObject update, int n) => Products.Cast<JObject>().FirstOrDefault(p => (string)p[CodeFields[n - 1]] == (string)update["_code" + n]);

        static JToken Obj(JToken token) => token?.Type == JTokenType.Object ? token : null;

        static bool SameCode(JToken a, JToken b) => CodeFields.Any(f => !string.IsNullOrEmpty((string)a[f]) && (string)a[f] == (string)b[f]);

        JObject NewVariant(JObject product, JToken v)
        {
            var variant = new JObject { ["idHash"] = NewId(), ["attributes"] = v["attributes"], ["count"] = v["count"] ?? 0, ["price"] = Obj(v["price"]) ?? new JObject { ["pl"] = product["price"]["pl"] } };
            foreach (var f in CodeFields)
                variant[f] = v[f];
            ((JArray)product["variants"]).Add(variant);
            product["price"][(string)variant["idHash"]] = new JObject { ["pl"] = variant["price"]["pl"] };
            return variant;
        }

        bool Add(JObject update)
        {
            var key = Key(update);
            if (key == 0 || Target(update, key) != null)
                return false;
            var product = new JObject
            {
                ["id"] = NewId(), ["options"] = update["options"] ?? new JObject(), ["createdAt"] = Now, ["updatedAt"] = Now,
                ["name"] = update["name"], ["url"] = new JObject(), ["price"] = new JObject { ["pl"] = update["price"]["pl"] },
                ["mainImage"] = update["mainImage"], ["images"] = update["images"] ?? new JArray(), ["description"] = update["description"],
                ["manufacturer"] = update["manufacturer"], ["categories"] = update["categories"], ["attributes"] = update["attributes"],
                ["variants"] = new JArray(), ["langActive"] = update["langActive"], ["origin"] = update["origin"],
            };
            foreach (var f in CodeFields)
                product[f] = update[f];
            foreach (var v in update["variants"] ?? new JArray())
                NewVariant(product, v);
            Products.Add(product);
            return true;
        }

        bool Update(JObject update, JObject conf)
        {
            var key = Key(update);
            var product = key == 0 ? null : Target(update, key);
            if (product == null)
                return false;
            bool On(string flag) => (bool?)conf?[flag] ?? false;
            foreach (var field in new[] { "name", "description", "manufacturer", "attributes" }.Where(On))
                product[field] = update[field];
            if (On("price"))
                product["price"]["pl"] = update["price"]["pl"];
            foreach (var v in update["variants"] ?? new JArray())
            {
                var variant = product["variants"].FirstOrDefault(x => SameCode(v, x)) as JObject ?? NewVariant(product, v);
                if (On("stock"))
                    variant["count"] = v["count"];
                if (On("attributes"))
                    variant["attributes"] = v["attributes"];
                if (On("price") && Obj(v["price"]) != null)
                    product["price"][(string)variant["idHash"]] = new JObject { ["pl"] = (variant["price"] = v["price"])["pl"] };
            }
            product["updatedAt"] = Now;
            return true;
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            if (apiKey == null || context.Request.Headers["Api-Key"] != apiKey)
            {
                ReplyJson(context, 401, Error("Nieprawidłowy klucz API"));
                return;
            }
            var query = context.Request.QueryString;
            var body = context.Request.HttpMethod == "GET" ? null : JObject.Parse(ReadBody(context));
            var route = context.Request.HttpMethod + " " + path.Replace("api/app/", "");
            JToken reply;
            try
            {
                reply = Answer(route, query, body);
            }
            catch (ArgumentException e)
            {
                ReplyJson(context, 400, Error(e.Message));
                return;
            }
            if (reply == null)
                ReplyJson(context, 404, Error("Nie znaleziono: " + route));
            else
                ReplyJson(context, 200, reply);
        }

        JToken Answer(string route, System.Collections.Specialized.NameValueCollection query, JObject body)
        {
            var id = route.Substring(route.LastIndexOf('/') + 1);
            switch (route)
            {
                case "GET order-statuses": return orderStatuses;
                case "GET return-statuses": return returnStatuses;
                case "GET delivery-options": return deliveryOptions;
                case "GET orders":
                    var statuses = (query["statuses"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    var orders = InPeriod(Orders, query["period"]).Where(o => statuses.Length == 0 || statuses.Contains((string)o["status"]));
                    return Page(query["sort"] == null ? orders : orders.OrderBy(o => o[query["sort"]]), query);
                case "POST orders/update":
                    var order = Orders.FirstOrDefault(o => (string)o["no"] == (string)body["no"]);
                    var status = (string)body["updates"]?["status"];
                    if (order == null)
                        return null;
                    if ((string)body["type"] != "STATUS" || !orderStatuses.Any(s => (string)s["value"] == status))
                        throw new ArgumentException("Nieprawidłowa zmiana: " + body["type"] + " " + status);
                    order["status"] = status;
                    order["updatedAt"] = Now;
                    return new JObject { ["updated"] = true };
                case "POST orders/create":
                    if (!orderStatuses.Any(s => (string)s["value"] == (string)body["status"]))
                        throw new ArgumentException("Nieznany status: " + body["status"]);
                    if (!(body["products"] is JArray lines) || lines.Count == 0)
                        return new JObject { ["success"] = false };
                    if (lines.Any(l => (decimal)l["quantity"] % 1 != 0))
                        throw new ArgumentException("Ilość musi być liczbą całkowitą");
                    var created = new JObject
                    {
                        ["_id"] = NewId(), ["no"] = (Orders.Select(o => int.TryParse((string)o["no"], out var n) ? n : 0).DefaultIfEmpty().Max() + 1).ToString(),
                        ["createdAt"] = Now, ["updatedAt"] = Now, ["paid"] = false, ["status"] = body["status"], ["externalId"] = body["externalId"],
                        ["address"] = body["address"], ["user"] = body["user"], ["total"] = body["total"], ["payment"] = body["payment"], ["delivery"] = body["delivery"],
                        ["products"] = new JArray(lines.Select(l => new JObject(((JObject)l).Properties()) { ["quantity"] = (int)l["quantity"], ["id"] = Products.FirstOrDefault(p => p["variants"].Any(v => SameCode(l, v)))?["id"] })),
                    };
                    Orders.Add(created);
                    return new JObject { ["success"] = true, ["order"] = created };
                case "GET products":
                    var filters = Enumerable.Range(1, 3).Select(i => (field: CodeFields[i - 1], product: query["productCode" + i], variant: query["variantCode" + i])).ToList();
                    return Page(Products.Where(p => filters.All(f => (f.product == null || (string)p[f.field] == f.product)
                        && (f.variant == null || p["variants"].Any(v => (string)v[f.field] == f.variant)))), query);
                case "POST products/bulk":
                    var updates = (JArray)body["updates"];
                    var type = (string)body["type"];
                    if (type != "ONLY_ADD" && type != "ONLY_UPDATE")
                        throw new ArgumentException("Nieznany typ: " + type);
                    var done = updates.Select((u, i) => (type == "ONLY_ADD" ? Add((JObject)u) : Update((JObject)u, body["updateConf"] as JObject)) ? i : -1).Where(i => i >= 0).ToList();
                    return new JObject { ["total"] = updates.Count, ["updated"] = type == "ONLY_UPDATE" ? done.Count : 0, ["done"] = done.Count, ["doneIndexes"] = new JArray(done) };
                case "GET returns":
                    return Page(InPeriod(Returns, query["period"]).Where(r => query["status"] == null || (string)r["status"] == query["status"]), query);
            }
            if (route.StartsWith("GET orders/"))
                return Orders.FirstOrDefault(o => (string)o["no"] == id);
            if (route.StartsWith("GET returns/"))
                return Returns.FirstOrDefault(r => (string)r["_id"] == id);
            return null;
        }
    }
}

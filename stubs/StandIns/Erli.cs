// Stand-in for the Erli marketplace's Shop API (<host>/svc/shop-api/...), the endpoints 004_ErliClient calls: the
// shop key goes as "Authorization: Bearer <key>"; shop info, dictionaries (responsible producers, categories,
// delivery vendors, shipping methods), payments and orders (searched, fetched, status changed, parcels added) and
// products (searched, created, changed one by one or in a batch), kept in memory. Searches take
// {pagination: {limit, after}, filter: {field, operator: "in", values}} and page after the cursor: payments by id,
// orders by their cursor (their created date and id, given when the seed has none), products by external id;
// categories take {limit, cursor} and page by id. Seed: {token, me, responsibleProducers[], categories[],
// deliveryVendors[], shippingMethods[], payments[], orders[], products[]}.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace StandIns
{
    public class Erli : Api
    {
        public override string Name => "erli";

        string token;
        JToken me;
        public JArray Producers, Categories, DeliveryVendors, ShippingMethods, Payments, Orders, Products;
        /// <summary>Parcels added through shipping/external.</summary>
        public readonly List<JObject> Parcels = new List<JObject>();

        public override void Seed(JObject seed)
        {
            token = (string)seed["token"];
            me = seed["me"] ?? new JObject();
            JArray Of(string name) => seed[name] as JArray ?? new JArray();
            Producers = Of("responsibleProducers");
            Categories = Of("categories");
            DeliveryVendors = Of("deliveryVendors");
            ShippingMethods = Of("shippingMethods");
            Payments = Of("payments");
            Orders = Of("orders");
            Products = Of("products");
            foreach (var order in Orders)
                order["cursor"] = order["cursor"] ?? $"{order["created"]:yyyy-MM-ddTHH:mm:ss}_{order["id"]}";
            long marketplaceId = 1000;
            foreach (var product in Products)
                product["marketplaceId"] = product["marketplaceId"] ?? ++marketplaceId;
        }

        static JObject Error(string name, string message) => new JObject { ["name"] = name, ["message"] = message };

        JObject Product(string externalId) => Products.Cast<JObject>().FirstOrDefault(p => (string)p["externalId"] == externalId);

        JObject Order(string id) => Orders.Cast<JObject>().FirstOrDefault(o => (string)o["id"] == id);

        /// <summary>One page of the items that pass the filter, in the order of key, after the cursor.</summary>
        static JArray Search(JArray items, JObject body, Func<JToken, IComparable> key, Func<string, IComparable> cursorKey)
        {
            var filter = body["filter"] as JObject;
            var values = filter?["values"]?.Select(v => (string)v).ToList();
            var after = (string)body["pagination"]?["after"];
            int limit = (int?)body["pagination"]?["limit"] ?? 100;
            return new JArray(items
                .Where(i => filter == null || values.Contains((string)i[(string)filter["field"]]))
                .OrderBy(key)
                .Where(i => after == null || key(i).CompareTo(cursorKey(after)) > 0)
                .Take(limit));
        }

        /// <summary>A stock below zero is refused.</summary>
        static bool Valid(JToken patch) => !((int?)patch["stock"] < 0);

        static void Apply(JObject product, JObject patch)
        {
            foreach (var field in patch.Properties().Where(f => f.Name != "externalId"))
                product[field.Name] = field.Value;
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            if (!path.StartsWith("svc/shop-api/"))
            {
                ReplyJson(context, 404, Error("NotFound", path));
                return;
            }
            if (token == null || context.Request.Headers["Authorization"] != "Bearer " + token)
            {
                ReplyJson(context, 401, Error("Unauthorized", "Invalid API key"));
                return;
            }
            var method = context.Request.HttpMethod;
            var body = method == "GET" ? null : JToken.Parse(ReadBody(context));
            var parts = path.Substring("svc/shop-api/".Length).Split('/');
            var id = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : null;
            switch (method + " " + (parts.Length == 2 && parts[0] == "orders" && id != "_search" ? "orders/{id}"
                : parts.Length == 3 && parts[0] == "orders" && parts[2] == "status" ? "orders/{id}/status"
                : parts.Length == 2 && parts[0] == "products" && id != "_search" && id != "batch-update" ? "products/{id}"
                : string.Join("/", parts)))
            {
                case "GET me":
                    ReplyJson(context, 200, me);
                    return;
                case "GET dictionaries/responsibleProducers":
                    ReplyJson(context, 200, Producers);
                    return;
                case "GET dictionaries/deliveryVendors":
                    ReplyJson(context, 200, DeliveryVendors);
                    return;
                case "GET dictionaries/shippingMethods":
                    ReplyJson(context, 200, ShippingMethods);
                    return;
                case "POST dictionaries/category/_search":
                    var from = (int?)body["cursor"] ?? 0;
                    ReplyJson(context, 200, new JArray(Categories.OrderBy(c => (int)c["id"]).Where(c => (int)c["id"] > from).Take((int?)body["limit"] ?? 100)));
                    return;
                case "POST payments/_search":
                    ReplyJson(context, 200, Search(Payments, (JObject)body, p => (long)p["id"], c => long.Parse(c)));
                    return;
                case "POST orders/_search":
                    ReplyJson(context, 200, Search(Orders, (JObject)body, o => (string)o["cursor"], c => c));
                    return;
                case "GET orders/{id}":
                    if (Order(id) == null)
                        ReplyJson(context, 404, Error("NotFound", "Order " + id + " not found"));
                    else
                        ReplyJson(context, 200, Order(id));
                    return;
                case "PATCH orders/{id}/status":
                    if (Order(id) == null || string.IsNullOrEmpty((string)body["status"]))
                    {
                        ReplyJson(context, Order(id) == null ? 404 : 400, Error("BadRequest", "Unknown order or no status"));
                        return;
                    }
                    Order(id)["sellerStatus"] = body["status"];
                    Reply(context, 204, "");
                    return;
                case "POST shipping/external":
                    var order = Order((string)body["orderId"]);
                    if (order == null || !DeliveryVendors.Any(v => (string)v == (string)body["vendor"]) || string.IsNullOrEmpty((string)body["trackingNumber"]))
                    {
                        ReplyJson(context, 400, Error("BadRequest", "Unknown order or vendor, or no tracking number"));
                        return;
                    }
                    Parcels.Add((JObject)body);
                    Reply(context, 202, "");
                    return;
                case "POST products/_search":
                    ReplyJson(context, 200, Search(Products, (JObject)body, p => (string)p["externalId"], c => c));
                    return;
                case "POST products/{id}":
                    if (Product(id) != null || string.IsNullOrEmpty((string)body["name"]) || !Valid(body))
                    {
                        ReplyJson(context, Product(id) != null ? 409 : 400, Error("BadRequest", "Product " + id + " exists, has no name or stock below zero"));
                        return;
                    }
                    var created = new JObject { ["externalId"] = id, ["marketplaceId"] = Products.Select(p => (long)p["marketplaceId"]).DefaultIfEmpty(1000).Max() + 1 };
                    Apply(created, (JObject)body);
                    Products.Add(created);
                    Reply(context, 202, "");
                    return;
                case "PATCH products/{id}":
                    if (Product(id) == null || !Valid(body))
                    {
                        ReplyJson(context, Product(id) == null ? 404 : 400, Error("BadRequest", "Product " + id + " not found or stock below zero"));
                        return;
                    }
                    Apply(Product(id), (JObject)body);
                    Reply(context, 202, "");
                    return;
                case "PATCH products/batch-update":
                    if (!body.All(Valid))
                    {
                        ReplyJson(context, 400, Error("BadRequest", "Stock below zero"));
                        return;
                    }
                    ReplyJson(context, 200, new JArray(body.Cast<JObject>().Select(item =>
                    {
                        var product = Product((string)item["externalId"]);
                        if (product != null)
                            Apply(product, item);
                        return new JObject
                        {
                            ["externalId"] = item["externalId"],
                            ["status"] = product == null ? 404 : 200,
                            ["error"] = product == null ? Error("NotFound", "Product not found") : null,
                        };
                    })));
                    return;
                default:
                    ReplyJson(context, 404, Error("NotFound", method + " " + path));
                    return;
            }
        }
    }
}

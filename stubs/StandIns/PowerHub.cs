// Stand-in for the PowerHub REST API (<host>/sm-orders/..., <host>/sm-stock/...), the endpoints 016_PowerHub calls:
// the token goes in the access_token header (a wrong or missing one gets 401 and {"Message"}); order flags (predefined
// or not), orders (list filtered by flag/status ids and paged; one order in the detail shape; status change;
// attachments), stocks, categories and products (list filtered by SKU/EAN/language and paged; one product; creation;
// changes of fields, prices and inventory; images added and deleted), kept in memory. Pages are 1-based. Seed:
// {accessToken, flags[], orders[] (list shape, plus number), stocks[], categories[], products[] (detail shape, plus
// inventory[{stockId,inStock}])}.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;

namespace StandIns
{
    public class PowerHub : Api
    {
        public override string Name => "powerhub";

        string accessToken;
        JArray flags, stocks, categories;
        public JArray Orders, Products;

        public override void Seed(JObject seed)
        {
            accessToken = (string)seed["accessToken"];
            flags = seed["flags"] as JArray ?? new JArray();
            stocks = seed["stocks"] as JArray ?? new JArray();
            categories = seed["categories"] as JArray ?? new JArray();
            Orders = seed["orders"] as JArray ?? new JArray();
            Products = seed["products"] as JArray ?? new JArray();
        }

        public JObject Product(string id) => Products.Cast<JObject>().FirstOrDefault(p => (string)p["id"] == id);

        static JObject Error(string message) => new JObject { ["Message"] = message };

        static JObject Page(string name, JToken[] all, NameValueCollection query, string total)
        {
            int page = int.Parse(query["Page"] ?? "1"), size = int.Parse(query["PerPage"] ?? "25");
            return new JObject { [total] = all.Length, [name] = new JArray(all.Skip((page - 1) * size).Take(size)) };
        }

        /// <summary>The keys o holds, named as the detail shape names them (IsNew for isNew).</summary>
        static JObject Pascal(JToken o, params string[] keys) =>
            new JObject(keys.Where(k => o[k] != null).Select(k => new JProperty(char.ToUpper(k[0]) + k.Substring(1), o[k])));

        static JObject OrderDetail(JToken o)
        {
            var detail = Pascal(o, "id", "number", "externalId", "description", "isNew", "statusId");
            detail["CreatedAt"] = o["orderedAt"];
            detail["Payer"] = new JObject { ["FirstName"] = o["buyerFirstName"], ["LastName"] = o["buyerLastName"], ["CompanyName"] = o["buyerCompanyName"] };
            detail["Items"] = new JArray((o["items"] ?? new JArray()).Select(i => Pascal(i, "id", "ean", "sku", "code", "name", "quantity", "price", "totalValue")));
            detail["Payment"] = Pascal(o, "paid", "currencyCode", "paymentMethod");
            detail["Payment"]["PriceToPay"] = o["toPay"] ?? 0;
            detail["ImportInfo"] = Pascal(o, "source", "accountId", "orderedAt", "buyerIdentifier", "buyerMessage");
            return detail;
        }

        static JObject ListProduct(JToken p) => new JObject
        {
            ["id"] = p["id"], ["productId"] = p["productId"], ["SKU"] = p["SKU"], ["EAN"] = p["EAN"], ["code"] = p["code"],
            ["price"] = p["prices"]?["default"] ?? 0, ["VAT"] = p["prices"]?["vatType"] ?? 0, ["measureUnit"] = p["measureUnit"] ?? 0,
            ["count"] = p["inventory"]?.Sum(i => (int)i["inStock"]) ?? 0, ["imageId"] = p["images"]?.FirstOrDefault(i => (bool)i["isThumbnail"])?["id"],
            ["info"] = new JArray(p["info"]),
        };

        JToken Stock(JToken stockId) => stocks.FirstOrDefault(s => (string)s["id"] == (string)stockId) ?? throw new ArgumentException("Nieznany magazyn: " + stockId);

        static byte[] Base64(JToken data)
        {
            try { return Convert.FromBase64String((string)data ?? ""); }
            catch (FormatException) { throw new ArgumentException("Nieprawidłowe dane base64"); }
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            if (accessToken == null || context.Request.Headers["access_token"] != accessToken)
            {
                ReplyJson(context, 401, Error("Authorization has been denied for this request."));
                return;
            }
            var text = context.Request.HttpMethod == "GET" ? "" : ReadBody(context);
            var body = text == "" ? null : JToken.Parse(text);
            // The id segment of a path is named {id}: sm-stock/products/{id}/prices, sm-stock/products/images/{id}.
            var parts = path.Split('/');
            string id = null;
            if (parts.Length > 2)
            {
                var at = parts[2] == "images" && parts.Length > 3 ? 3 : 2;
                id = parts[at];
                parts[at] = "{id}";
            }
            var route = context.Request.HttpMethod + " " + string.Join("/", parts);
            JToken reply;
            try
            {
                reply = Answer(route, id, context.Request.QueryString, body);
            }
            catch (ArgumentException e)
            {
                ReplyJson(context, 400, Error(e.Message));
                return;
            }
            if (reply == null)
                ReplyJson(context, 404, Error("Nie znaleziono: " + route + " " + id));
            else
                ReplyJson(context, 200, reply);
        }

        JToken Answer(string route, string id, NameValueCollection query, JToken body)
        {
            bool Flag(string name) => string.Equals(query[name], "true", StringComparison.OrdinalIgnoreCase);
            var product = id == null ? null : Product(id);
            switch (route)
            {
                case "GET sm-orders/flags":
                    return new JArray(flags.Where(f => Flag("GetAll") || ((bool)f["isPredefined"] ? Flag("GetPredefined") : Flag("GetNotPredefined"))));
                case "GET sm-orders/orders":
                    var wanted = query.GetValues("Filters.Flags");
                    return Page("items", Orders.Where(o => wanted == null || wanted.Contains((string)o["statusId"])).ToArray(), query, "total");
                case "GET sm-orders/orders/{id}":
                    var order = Orders.FirstOrDefault(o => (string)o["id"] == id);
                    return order == null ? null : OrderDetail(order);
                case "PUT sm-orders/order-flag":
                    order = Orders.FirstOrDefault(o => (string)o["id"] == (string)body["orderId"]);
                    if (order == null)
                        return null;
                    if (!flags.SelectMany(f => f["flagDefintions"] ?? new JArray()).Any(d => (string)d["id"] == (string)body["flagId"]))
                        throw new ArgumentException("Nieznana flaga: " + body["flagId"]);
                    order["statusId"] = body["flagId"];
                    return new JValue("OK");
                case "PUT sm-orders/order-attachment":
                    order = Orders.FirstOrDefault(o => (string)o["id"] == (string)body["orderId"]);
                    if (order == null)
                        return null;
                    Base64(body["base64Data"]);
                    ((JArray)(order["attachments"] ?? (order["attachments"] = new JArray()))).Add(body);
                    return body["id"];
                case "GET sm-stock/stocks": return stocks;
                case "GET sm-stock/categories": return categories;
                case "GET sm-stock/products":
                    return Page("products", Products.Where(p => new[] { "SKU", "EAN" }.All(f => query["Filters." + f] == null || (string)p[f] == query["Filters." + f])
                        && (query["Filters.Lang"] == null || (string)p["info"]?["lang"] == query["Filters.Lang"])).Select(ListProduct).ToArray(), query, "totalCount");
                case "GET sm-stock/products/{id}": return product;
                case "POST sm-stock/products":
                    if (string.IsNullOrEmpty((string)body["id"]) || Product((string)body["id"]) != null)
                        throw new ArgumentException("Nieprawidłowe id produktu: " + body["id"]);
                    if (body["categoryId"]?.Type == JTokenType.String && !categories.Any(c => (string)c["id"] == (string)body["categoryId"]))
                        throw new ArgumentException("Nieznana kategoria: " + body["categoryId"]);
                    var created = new JObject { ["images"] = new JArray(), ["inventory"] = new JArray() };
                    foreach (var field in new[] { "id", "productId", "SKU", "EAN", "code", "manufacturer", "weight", "height", "width", "length", "measureUnit", "categoryId", "info", "prices", "attributes" })
                        created[field] = body[field];
                    foreach (var line in body["inventory"] ?? new JArray())
                        ((JArray)created["inventory"]).Add(new JObject { ["stockId"] = Stock(line["stockId"])["id"], ["inStock"] = line["inStock"] });
                    Products.Add(created);
                    return created["id"];
                case "PUT sm-stock/products":
                    product = Product((string)body["productId"]);
                    if (product == null)
                        return null;
                    foreach (var field in new[] { "weight", "manufacturer", "EAN", "categoryId" }.Where(f => body[f] != null))
                        product[field] = body[field];
                    foreach (var change in (body["info"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                        product["info"][change.Name] = change.Value;
                    if (body["attributes"] != null)
                        product["attributes"] = new JArray(body["attributes"].Select(a => new JObject { ["name"] = a["id"], ["value"] = a["value"] }));
                    return new JValue("OK");
                case "PUT sm-stock/products/{id}/prices":
                    if (product == null)
                        return null;
                    foreach (var change in ((JObject)body).Properties())
                        product["prices"][change.Name] = change.Value;
                    return new JValue("OK");
                case "PUT sm-stock/products/{id}/inventory":
                    if (product == null)
                        return null;
                    foreach (var line in body)
                    {
                        var stockId = (string)Stock(line["stockId"])["id"];
                        var held = product["inventory"].FirstOrDefault(i => (string)i["stockId"] == stockId) as JObject;
                        if (held == null)
                            ((JArray)product["inventory"]).Add(held = new JObject { ["stockId"] = stockId });
                        held["inStock"] = line["inStock"] ?? throw new ArgumentException("Brak inStock dla magazynu " + stockId);
                    }
                    return new JValue("OK");
                case "POST sm-stock/products/{id}/images":
                    if (product == null)
                        return null;
                    var images = (JArray)product["images"];
                    if ((bool)body["isThumbnail"])
                        images.ToList().ForEach(i => i["isThumbnail"] = false);
                    images.Add(new JObject { ["id"] = body["id"], ["url"] = "/powerhub/images/" + body["id"], ["isThumbnail"] = body["isThumbnail"], ["order"] = images.Count + 1, ["size"] = Base64(body["data"]).Length });
                    return body["id"];
                case "DELETE sm-stock/products/images/{id}":
                    var image = Products.SelectMany(p => p["images"]).FirstOrDefault(i => (string)i["id"] == id);
                    image?.Remove();
                    return image == null ? null : new JValue("OK");
            }
            return null;
        }
    }
}

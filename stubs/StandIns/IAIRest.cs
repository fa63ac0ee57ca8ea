// Stand-in for the IdoSell (IAI) Admin REST API v5 (<shop>/api/admin/v5/...), the endpoints 011_IAIRest calls: the key
// goes in the X-API-KEY header; shops, orders (search, fetch by serial number, status change, documents), products
// (code lookup, add/edit, search, sizes list, stock quantities, stocks) and stock documents (pw/rw: create, add
// products, close), kept in memory. Seed: {apiKey, shops[], orders[] (order search results), products[] (product
// search results, sizes in productSizesAttributes), stocks[]{product_id, size_id, stock_id, quantity}}.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace StandIns
{
    /// <summary>
    /// Answers requests from state held in the instance. Seed replaces the shops, orders and
    /// products arrays and writes each seeded quantity into Stock. Handle then checks the X-API-KEY
    /// header and dispatches on the HTTP method and the path with the v5 prefix removed. Sizes and
    /// Find match a product by one of its size codes, ignoring case. Quantities change directly
    /// through products/stockQuantity. A stock document changes them only when it is closed: pw
    /// adds each listed quantity and rw subtracts it. After that, the document refuses more
    /// products or a second close.
    /// </summary>
    public class IAIRest : Api
    {
        public override string Name => "iai";

        string apiKey;
        public JArray Shops, Orders, Products;
        /// <summary>Stock levels keyed "productId/sizeId/stockId".</summary>
        public readonly Dictionary<string, decimal> Stock = new Dictionary<string, decimal>();
        /// <summary>Documents uploaded to orders (orders/documents).</summary>
        public readonly List<JObject> OrderDocuments = new List<JObject>();
        /// <summary>Stock documents, id = index + 1: {type, stock_id, products[], closed}.</summary>
        public readonly List<JObject> StockDocuments = new List<JObject>();

        public override void Seed(JObject seed)
        {
            apiKey = (string)seed["apiKey"];
            Shops = seed["shops"] as JArray ?? new JArray();
            Orders = seed["orders"] as JArray ?? new JArray();
            Products = seed["products"] as JArray ?? new JArray();
            foreach (var s in seed["stocks"] ?? new JArray())
                Stock[Key(s["product_id"], s["size_id"], s["stock_id"])] = (decimal)s["quantity"];
        }

        public static string Key(object productId, object sizeId, object stockId) => $"{productId}/{sizeId}/{stockId}";

        static JObject Fault(string code, string text) => new JObject { ["errors"] = new JObject { ["faultCode"] = code, ["faultString"] = text } };

        static string CodeField(string identType) =>
            identType == "codeExtern" ? "productSizeCodeExternal" : identType == "codeProducer" ? "productSizeCodeProducer" : null;

        IEnumerable<(JObject product, JObject size)> Sizes() =>
            Products.Cast<JObject>().SelectMany(p => p["productSizesAttributes"].Cast<JObject>().Select(s => (p, s)));

        (JObject product, JObject size) Find(string field, string code) =>
            Sizes().FirstOrDefault(x => code != null && string.Equals((string)x.size[field], code, StringComparison.OrdinalIgnoreCase));

        static JObject Page(IEnumerable<JToken> all, JObject p, Func<JToken, JToken> select = null)
        {
            var list = all.ToList();
            int page = (int?)p?["resultsPage"] ?? 0, limit = (int?)p?["resultsLimit"] ?? 100;
            return new JObject
            {
                ["resultsNumberAll"] = list.Count,
                ["resultsNumberPage"] = (list.Count + limit - 1) / limit,
                ["resultsPage"] = page,
                ["resultsLimit"] = limit,
                ["results"] = new JArray(list.Skip(page * limit).Take(limit).Select(select ?? (t => t))),
            };
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            if (apiKey == null || context.Request.Headers["X-API-KEY"] != apiKey)
            {
                ReplyJson(context, 401, Fault("2", "Niepoprawny klucz API"));
                return;
            }
            var query = context.Request.QueryString;
            var body = context.Request.HttpMethod == "GET" ? null : JObject.Parse(ReadBody(context));
            var p = body?["params"] as JObject ?? body;
            JToken reply;
            switch (context.Request.HttpMethod + " " + path.Replace("api/admin/v5/", ""))
            {
                case "GET system/config":
                case "GET system/shopsData":
                    reply = new JObject { ["shops"] = Shops };
                    break;
                case "POST orders/orders/search":
                    var statuses = (p["ordersStatuses"] as JArray)?.Select(s => (string)s).ToList();
                    var page = Page(Orders.Where(o => statuses == null || statuses.Contains((string)o["orderDetails"]["orderStatus"]))
                        .OrderByDescending(o => (DateTime)o["orderDetails"]["orderAddDate"]), p);
                    page["Results"] = page["results"];
                    page.Remove("results");
                    reply = page;
                    break;
                case "GET orders/orders":
                    var serials = (query["ordersSerialNumbers"] ?? "").Split(',');
                    reply = new JObject { ["Results"] = new JArray(Orders.Where(o => serials.Contains((string)o["orderSerialNumber"]))) };
                    break;
                case "PUT orders/orders":
                    reply = new JObject
                    {
                        ["results"] = new JObject
                        {
                            ["ordersResults"] = new JArray(p["orders_details"].Select(d =>
                            {
                                var order = Orders.FirstOrDefault(o => (long)o["orderSerialNumber"] == (long)d["serial_number"]);
                                if (order != null)
                                    order["orderDetails"]["orderStatus"] = d["status_id"];
                                return new JObject
                                {
                                    ["orderSerialNumber"] = d["serial_number"],
                                    ["faultCode"] = order == null ? 1 : 0,
                                    ["faultString"] = order == null ? "Zamówienie nie istnieje" : "",
                                };
                            }))
                        }
                    };
                    break;
                case "POST orders/documents":
                    reply = new JObject
                    {
                        ["documentsResults"] = new JArray(p["orders_documents"].Select(d =>
                        {
                            var serial = (long)d["order_serial_number"];
                            var fault = Orders.Any(o => (long)o["orderSerialNumber"] == serial) ? null : "Zamówienie " + serial + " nie istnieje";
                            try { Convert.FromBase64String((string)d["file"]); }
                            catch (FormatException) { fault = "Niepoprawny plik"; }
                            if (fault == null)
                                OrderDocuments.Add((JObject)d);
                            return new JObject
                            {
                                ["id"] = fault == null ? OrderDocuments.Count : 0,
                                ["orderSerialNumber"] = serial.ToString(),
                                ["name"] = d["number"],
                                ["errors"] = new JObject { ["faultCode"] = fault == null ? "0" : "1", ["faultString"] = fault ?? "" },
                            };
                        }))
                    };
                    break;
                case "GET products/codeExistence":
                    var field = CodeField(query["identType"]);
                    if (field == null)
                    {
                        reply = Fault("1", "Niepoprawny identType");
                        break;
                    }
                    reply = new JObject
                    {
                        ["results"] = new JObject
                        {
                            ["products"] = new JArray((query["products"] ?? "").Split(',').Select(code =>
                            {
                                var found = Find(field, code);
                                return new JObject
                                {
                                    ["requestProductId"] = code,
                                    ["requestProductIdentType"] = query["identType"],
                                    ["foundProductId"] = (string)found.product?["productId"],
                                    ["foundSizeId"] = (string)found.size?["sizeId"],
                                };
                            }))
                        }
                    };
                    break;
                case "PUT products/products":
                    reply = new JObject { ["results"] = new JObject { ["productsResults"] = new JArray(p["products"].Select(r => SaveProduct((JObject)r, (string)p["settings"]?["settingModificationType"]))) } };
                    break;
                case "POST products/products/search":
                    var ids = (p["productParams"] as JArray)?.Select(x => (long)x["productId"]).ToList();
                    reply = Page(Products.Where(x => ids == null || ids.Contains((long)x["productId"])), p, x =>
                    {
                        var product = (JObject)x.DeepClone();
                        product["productSizes"] = new JArray(x["productSizesAttributes"].Select(s => new JObject { ["sizeId"] = s["sizeId"], ["sizePanelName"] = s["sizePanelName"] }));
                        return product;
                    });
                    break;
                case "GET products/sizes":
                    int sizesPage = int.Parse(query["result::page"] ?? "0"), sizesLimit = int.Parse(query["result::pageNumber"] ?? "100");
                    reply = new JObject
                    {
                        ["result"] = new JObject { ["page"] = sizesPage, ["pageNumber"] = sizesLimit, ["pageNumberAll"] = Products.Count, ["pageAll"] = (Products.Count + sizesLimit - 1) / sizesLimit },
                        ["results"] = new JObject(Products.Skip(sizesPage * sizesLimit).Take(sizesLimit).Select(x => new JProperty((string)x["productId"], new JObject
                        {
                            ["productId"] = x["productId"],
                            ["sizesResult"] = new JArray(x["productSizesAttributes"].Select(s => new JObject
                            {
                                ["sizeId"] = s["sizeId"],
                                ["sizePanelName"] = s["sizePanelName"],
                                ["productProducerCode"] = s["productSizeCodeProducer"],
                                ["productSizeCodeExternal"] = s["productSizeCodeExternal"],
                                ["productWeight"] = x["productWeight"],
                                ["sites"] = new JArray(new JObject { ["siteId"] = 1, ["productRetailPrice"] = x["productRetailPrice"] ?? 0 }),
                            })),
                        }))),
                    };
                    break;
                case "PUT products/stockQuantity":
                    reply = new JObject
                    {
                        ["results"] = new JArray(p["products"].Select(r =>
                        {
                            var external = (string)r["productSizeCodeExternal"];
                            var found = external != null ? Find("productSizeCodeExternal", external) : Find("productSizeCodeProducer", (string)r["productSizeCodeProducer"]);
                            if (found.product != null)
                                Stock[Key(found.product["productId"], found.size["sizeId"], r["stockId"])] = (decimal)r["productSizeQuantity"];
                            return new JObject
                            {
                                ["productSizeCodeExternal"] = r["productSizeCodeExternal"],
                                ["productSizeCodeProducer"] = r["productSizeCodeProducer"],
                                ["stockId"] = r["stockId"],
                                ["faultCode"] = found.product == null ? 1 : 0,
                                ["faultString"] = found.product == null ? "Produkt nie istnieje" : "",
                            };
                        }))
                    };
                    break;
                case "GET products/stocks":
                    field = CodeField(query["identType"]);
                    if (field == null)
                    {
                        reply = Fault("1", "Niepoprawny identType");
                        break;
                    }
                    reply = new JObject
                    {
                        ["is_errors"] = false,
                        ["results"] = new JArray((query["products"] ?? "").Split(',').Select(code =>
                        {
                            var product = Find(field, code).product;
                            var stockIds = product == null ? new string[0] : Stock.Keys.Where(k => k.StartsWith(product["productId"] + "/")).Select(k => k.Split('/')[2]).Distinct();
                            return new JObject
                            {
                                ["ident"] = new JObject { ["identType"] = query["identType"], ["identValue"] = code },
                                ["error"] = product == null ? new JObject { ["faultCode"] = "1", ["faultString"] = "Produkt nie istnieje" } : null,
                                ["quantities"] = product == null ? null : new JObject
                                {
                                    ["stocks"] = new JArray(stockIds.Select(stockId => new JObject
                                    {
                                        ["stock_id"] = int.Parse(stockId),
                                        ["sizes"] = new JArray(product["productSizesAttributes"].Select(s => new JObject
                                        {
                                            ["size_id"] = s["sizeId"],
                                            ["size_name"] = s["sizePanelName"],
                                            ["product_sizecode"] = s[field],
                                            ["quantity"] = Stock.TryGetValue(Key(product["productId"], s["sizeId"], stockId), out var q) ? q : 0,
                                        })),
                                    })),
                                },
                            };
                        })),
                    };
                    break;
                case "POST wms/stocksdocuments/documents":
                    if ((string)body["type"] != "pw" && (string)body["type"] != "rw")
                    {
                        reply = Fault("1", "Niepoprawny typ dokumentu");
                        break;
                    }
                    StockDocuments.Add(new JObject { ["type"] = body["type"], ["stock_id"] = body["stock_id"], ["products"] = new JArray(), ["closed"] = false });
                    reply = new JObject { ["id"] = StockDocuments.Count };
                    break;
                case "POST wms/stocksdocuments/products":
                case "PUT wms/stocksdocuments/close":
                    var id = (int)body["id"];
                    var document = id >= 1 && id <= StockDocuments.Count ? StockDocuments[id - 1] : null;
                    if (document == null || (string)document["type"] != (string)body["type"] || (bool)document["closed"])
                    {
                        reply = Fault("1", "Dokument " + id + " nie istnieje lub jest zamknięty");
                        break;
                    }
                    if (path.EndsWith("products"))
                    {
                        var unknown = body["products"].FirstOrDefault(x => !Sizes().Any(s => (string)s.product["productId"] == (string)x["product_id"] && (string)s.size["sizeId"] == (string)x["size_id"]));
                        if (unknown != null)
                        {
                            reply = Fault("1", "Produkt " + unknown["product_id"] + " rozmiar " + unknown["size_id"] + " nie istnieje");
                            break;
                        }
                        ((JArray)document["products"]).Add(body["products"].Children());
                    }
                    else
                    {
                        var sign = (string)document["type"] == "pw" ? 1 : -1;
                        foreach (var x in document["products"])
                        {
                            var key = Key(x["product_id"], x["size_id"], document["stock_id"]);
                            Stock[key] = (Stock.TryGetValue(key, out var had) ? had : 0) + sign * (decimal)x["quantity"];
                        }
                        document["closed"] = true;
                    }
                    reply = new JObject();
                    break;
                default:
                    ReplyJson(context, 404, Fault("404", "Nieznany zasób " + path));
                    return;
            }
            ReplyJson(context, 200, reply);
        }

        /// <summary>Adds a product ("add") or edits the one whose size has the given code ("edit"); returns its productsResults entry.</summary>
        JObject SaveProduct(JObject r, string mode)
        {
            var external = (string)r["productSizeCodeExternal"];
            var producer = (string)r["productSizeCodeProducer"];
            var found = external != null ? Find("productSizeCodeExternal", external) : Find("productSizeCodeProducer", producer);
            var result = new JObject { ["productSizeCodeExternal"] = external, ["productIndex"] = r["productIndex"], ["productId"] = 0, ["faults"] = new JArray() };
            string fault = mode == "add" ? (found.product != null ? "Kod " + external + " już istnieje" : null)
                : mode == "edit" ? (found.product == null ? "Produkt " + (external ?? producer) + " nie istnieje" : null)
                : "Niepoprawny settingModificationType";
            if (fault != null)
            {
                ((JArray)result["faults"]).Add(new JObject { ["faultCode"] = "1", ["faultString"] = fault });
                return result;
            }

            var product = found.product;
            if (mode == "add")
            {
                product = new JObject
                {
                    ["productId"] = Products.Select(x => (int)x["productId"]).DefaultIfEmpty(0).Max() + 1,
                    ["productIndex"] = r["productIndex"],
                    ["shopsMask"] = r["shopsMask"],
                    ["productDescriptionsLangData"] = new JArray(),
                    ["productSizesAttributes"] = new JArray(r["productSizes"].Select(s => new JObject
                    {
                        ["sizeId"] = s["sizeId"],
                        ["sizePanelName"] = s["sizePanelName"],
                        ["productSizeCodeExternal"] = s["sizeCodeExternal"],
                        ["productSizeCodeProducer"] = null,
                    })),
                };
                Products.Add(product);
                found = (product, (JObject)product["productSizesAttributes"][0]);
            }
            else if (external != null && producer != null)
            {
                found.size["productSizeCodeProducer"] = producer;
            }

            foreach (var name in new[] { "productDisplayedCode", "productRetailPrice", "productRetailPriceNet", "productWholesalePrice", "productWholesalePriceNet", "productVat", "productWeight", "producerName", "categoryId", "productInVisible" })
                if (r[name] != null && r[name].Type != JTokenType.Null)
                    product[name] = name == "productVat" ? (int)Math.Round((decimal)r[name]) : r[name]; // the shop answers whole VAT rates
            foreach (var (group, item) in new[] { ("productNames", "productName"), ("productDescriptions", "productDescription"), ("productLongDescriptions", "productLongDescription") })
            {
                foreach (var text in (r[group] as JObject)?[group + "LangData"] ?? new JArray())
                {
                    var langData = product["productDescriptionsLangData"].FirstOrDefault(l => (string)l["langId"] == (string)text["langId"]);
                    if (langData == null)
                        ((JArray)product["productDescriptionsLangData"]).Add(langData = new JObject { ["langId"] = text["langId"] });
                    langData[item] = text[item];
                }
            }
            if (r["productParameters"] is JArray parameters)
            {
                if ((bool?)r["clearProductParameters"] == true || product["productParameters"] == null)
                    product["productParameters"] = new JArray();
                ((JArray)product["productParameters"]).Add(parameters.Children());
            }

            result["productId"] = product["productId"];
            result["sizeId"] = found.size["sizeId"];
            result["productSizeCodeExternal"] = found.size["productSizeCodeExternal"];
            result["productIndex"] = product["productIndex"];
            return result;
        }
    }
}

// Stand-in for the BaseLinker connector API: one POST endpoint (/baselinker/connector.php) taking the form fields
// method and parameters (JSON), the account's token in the X-BLToken header. Orders, returns, packages, invoices
// and the catalogue's products (with variants, prices and stock) are kept in memory from the seed's "baselinker"
// section (the API's own shapes; products keyed by inventory id, then product id) and really filtered, paged,
// created and updated; statuses, sources, extra fields, couriers, storages, series, warehouses, price groups,
// categories, manufacturers and the journal are read from the seed too.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace StandIns
{
    public class Baselinker : Api
    {
        public override string Name => "baselinker";

        /// <summary>Everything the account holds, in the seed's shape.</summary>
        public JObject Data;

        public override void Seed(JObject seed)
        {
            Data = (JObject)seed.DeepClone();
        }

        class Fault : Exception
        {
            public readonly string Code;
            public Fault(string code, string message) : base(message) { Code = code; }
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            if (path != "connector.php")
            {
                Reply(context, 404, "");
                return;
            }
            var form = HttpUtility.ParseQueryString(ReadBody(context));
            JObject reply;
            try
            {
                if (context.Request.Headers["X-BLToken"] != (string)Data["token"])
                    throw new Fault("ERROR_BAD_TOKEN", "Invalid user token");
                var result = Call(form["method"], string.IsNullOrEmpty(form["parameters"]) ? new JObject() : JObject.Parse(form["parameters"]));
                reply = new JObject { ["status"] = "SUCCESS" };
                reply.Merge(result);
            }
            catch (Fault e)
            {
                reply = new JObject { ["status"] = "ERROR", ["error_code"] = e.Code, ["error_message"] = e.Message };
            }
            ReplyJson(context, 200, reply);
        }

        JObject Call(string method, JObject p)
        {
            switch (method)
            {
                case "getOrders": return GetOrders(p);
                case "getOrderTransactionData": Order(p["order_id"]); return (JObject)Obj("transactions")[Id(p["order_id"])]?.DeepClone() ?? new JObject();
                case "getOrderPaymentsHistory": Order(p["order_id"]); return new JObject { ["payments"] = Obj("payments")[Id(p["order_id"])]?.DeepClone() ?? new JArray() };
                case "getOrderPackages": Order(p["order_id"]); return new JObject { ["packages"] = Where("packages", "order_id", p["order_id"]) };
                case "getInvoices": return new JObject { ["invoices"] = Where("invoices", "order_id", p["order_id"]) };
                case "getJournalList":
                    return new JObject
                    {
                        ["logs"] = new JArray(Arr("journal").Where(l => (p["last_log_id"] == null || Num(l["log_id"]) >= Num(p["last_log_id"]))
                            && (p["order_id"] == null || Num(l["order_id"]) == Num(p["order_id"]))
                            && (p["logs_types"] == null || p["logs_types"].Any(t => Num(t) == Num(l["log_type"])))))
                    };
                case "setOrderFields": SetFields(Order(p["order_id"]), p, "order_id", "order_extra_fields"); return new JObject();
                case "setOrderStatus":
                    Find("order_statuses", "id", p["status_id"], "ERROR_STATUS_NOT_FOUND");
                    Order(p["order_id"])["order_status_id"] = Num(p["status_id"]);
                    return new JObject();
                case "addOrder": return AddOrder(p);
                case "addOrderProduct": return new JObject { ["order_product_id"] = AddLine(Order(p["order_id"]), p) };
                case "deleteOrderProduct":
                    var lines = (JArray)Order(p["order_id"])["products"];
                    (lines?.FirstOrDefault(l => Num(l["order_product_id"]) == Num(p["order_product_id"])) ?? throw new Fault("ERROR_ORDER_PRODUCT_NOT_FOUND", "Nie znaleziono pozycji zamówienia")).Remove();
                    return new JObject();
                case "createPackageManual":
                    Order(p["order_id"]);
                    if (Arr("packages").Any(k => Num(k["order_id"]) == Num(p["order_id"]) && (string)k["courier_package_nr"] == (string)p["package_number"]))
                        throw new Fault("ERROR_PACKAGE_EXISTS", "Przesyłka o podanym numerze nadawczym już istnieje w zamówieniu");
                    return new JObject { ["package_id"] = AddPackage(p, (string)p["package_number"]) };
                case "getOrderStatusList": return new JObject { ["statuses"] = Arr("order_statuses") };
                case "getOrderSources": return new JObject { ["sources"] = Obj("order_sources") };
                case "getOrderExtraFields": return new JObject { ["extra_fields"] = Arr("order_extra_fields") };
                case "getOrderReturns": return GetReturns(p);
                case "getOrderReturnStatusList": return new JObject { ["statuses"] = Arr("return_statuses") };
                case "getOrderReturnExtraFields": return new JObject { ["extra_fields"] = Arr("return_extra_fields") };
                case "setOrderReturnFields": SetFields(Find("returns", "return_id", p["return_id"], "ERROR_RETURN_NOT_FOUND"), p, "return_id", "return_extra_fields"); return new JObject();
                case "setOrderReturnStatuses":
                    Find("return_statuses", "id", p["status_id"], "ERROR_STATUS_NOT_FOUND");
                    foreach (var r in p["return_ids"].Select(id => Find("returns", "return_id", id, "ERROR_RETURN_NOT_FOUND")).ToList())
                        r["status_id"] = Num(p["status_id"]);
                    return new JObject();
                case "addInvoice":
                    Order(p["order_id"]);
                    var series = Find("series", "id", p["series_id"], "ERROR_SERIES_NOT_FOUND");
                    return new JObject { ["invoice_id"] = AddInvoice(Num(p["order_id"]), "normal", series["name"] + "/" + (Arr("invoices").Count(i => Num(i["series_id"]) == Num(series["id"])) + 1), series["id"]) };
                case "addInvoiceCorrection":
                    var ret = Find("returns", "return_id", p["return_order_id"], "ERROR_RETURN_NOT_FOUND");
                    var invoice = Arr("invoices").FirstOrDefault(i => Num(i["order_id"]) == Num(ret["order_id"]) && (string)i["type"] == "normal") ?? throw new Fault("ERROR_INVOICE_NOT_FOUND", "Zamówienie zwrotu nie ma faktury");
                    return new JObject { ["invoice_id"] = AddInvoice(Num(ret["order_id"]), "correction", "KOR/" + invoice["number"], invoice["series_id"]) };
                case "addOrderInvoiceFile":
                    var target = Find("invoices", "invoice_id", p["invoice_id"], "ERROR_INVOICE_NOT_FOUND");
                    var file = (string)p["file"] ?? "";
                    try { Convert.FromBase64String(file.StartsWith("data:") ? file.Substring(5) : "!"); }
                    catch (FormatException) { throw new Fault("ERROR_FILE", "Nieprawidłowy plik"); }
                    target["file"] = file;
                    target["external_invoice_number"] = p["external_invoice_number"];
                    return new JObject();
                case "getSeries": return new JObject { ["series"] = Arr("series") };
                case "getCouriersList": return new JObject { ["couriers"] = Arr("couriers") };
                case "getCourierFields":
                    Find("couriers", "code", p["courier_code"], "ERROR_COURIER_NOT_FOUND");
                    return (JObject)Obj("courier_fields")[(string)p["courier_code"]]?.DeepClone() ?? new JObject { ["multi_packages"] = false, ["fields"] = new JArray() };
                case "createPackage": return CreatePackage(p);
                case "getLabel":
                    var package = Arr("packages").FirstOrDefault(k => (string)k["courier_code"] == (string)p["courier_code"] && (string)k["courier_package_nr"] == (string)p["package_number"])
                        ?? throw new Fault("ERROR_PACKAGE_NOT_FOUND", "Nie znaleziono przesyłki");
                    return new JObject { ["extension"] = "pdf", ["label"] = Convert.ToBase64String(Encoding.UTF8.GetBytes($"%PDF-1.4\n% {package["courier_code"]} {package["courier_package_nr"]} order {package["order_id"]}\n")) };
                case "getInventories": return new JObject { ["inventories"] = Arr("inventories") };
                case "getInventoryWarehouses": return new JObject { ["warehouses"] = Arr("warehouses") };
                case "getInventoryPriceGroups": return new JObject { ["price_groups"] = Arr("price_groups") };
                case "getStoragesList": return new JObject { ["storages"] = Arr("storages") };
                case "getInventoryExtraFields": return new JObject { ["extra_fields"] = Arr("inventory_extra_fields") };
                case "getInventoryManufacturers": return new JObject { ["manufacturers"] = Arr("manufacturers") };
                case "getInventoryCategories":
                    return new JObject { ["categories"] = new JArray(Arr("categories").Where(c => (string)c["inventory_id"] == (string)p["inventory_id"])) };
                case "addInventoryManufacturer":
                    var id = NextId(Arr("manufacturers"), "manufacturer_id");
                    Arr("manufacturers").Add(new JObject { ["manufacturer_id"] = id, ["name"] = p["name"] });
                    return new JObject { ["manufacturer_id"] = id };
                case "getInventoryProductsList": return ProductsList(p);
                case "getInventoryProductsData":
                    var products = Products(p["inventory_id"]);
                    return new JObject { ["products"] = new JObject(p["products"].Select(i => products.Property(Id(i))).Where(x => x != null).Select(x => new JProperty(x.Name, x.Value.DeepClone())).Select(x => { x.Value["text_fields"] = x.Value["text_fields"] ?? new JObject(); return x; })) };
                case "addInventoryProduct": return AddProduct(p);
                case "updateInventoryProductsStock": return UpdateProducts(p, "stock", "warehouses");
                case "updateInventoryProductsPrices": return UpdateProducts(p, "prices", "price_groups");
                default: throw new Fault("ERROR_UNKNOWN_METHOD", "Unknown method");
            }
        }

        JObject GetOrders(JObject p)
        {
            var orders = Arr("orders").Cast<JObject>().Where(o => (p["order_id"] == null || Num(o["order_id"]) == Num(p["order_id"]))
                && (p["date_from"] == null || Num(o["date_add"]) >= Num(p["date_from"]))
                && (p["id_from"] == null || Num(o["order_id"]) >= Num(p["id_from"]))
                && (p["status_id"] == null || Num(o["order_status_id"]) == Num(p["status_id"]))
                && (Flag(p["get_unconfirmed_orders"]) || Flag(o["confirmed"])));
            var custom = Flag(p["include_custom_extra_fields"]);
            return new JObject
            {
                ["orders"] = new JArray(orders.OrderBy(o => Num(o["order_id"])).Take(100).Select(o =>
                {
                    var copy = (JObject)o.DeepClone();
                    if (!custom) copy.Remove("custom_extra_fields");
                    return copy;
                }))
            };
        }

        JObject GetReturns(JObject p)
        {
            var returns = Arr("returns").Where(r => (p["return_id"] == null || Num(r["return_id"]) == Num(p["return_id"]))
                && (p["status_id"] == null || Num(r["status_id"]) == Num(p["status_id"]))
                && (p["id_from"] == null || Num(r["return_id"]) >= Num(p["id_from"]))
                && (p["date_from"] == null || Num(r["date_add"]) >= Num(p["date_from"])));
            return new JObject { ["returns"] = new JArray(returns.OrderBy(r => Num(r["return_id"])).Take(100)) };
        }

        /// <summary>Writes the given members into the order or return; custom extra fields must be the account's.</summary>
        void SetFields(JToken item, JObject p, string idName, string extraFields)
        {
            foreach (var field in p.Properties().Where(f => f.Name != idName))
            {
                if (field.Name != "custom_extra_fields")
                {
                    item[field.Name] = field.Value;
                    continue;
                }
                var custom = item["custom_extra_fields"] as JObject ?? (JObject)(item["custom_extra_fields"] = new JObject());
                foreach (var value in ((JObject)field.Value).Properties())
                {
                    Find(extraFields, "extra_field_id", value.Name, "ERROR_EXTRA_FIELD_NOT_FOUND");
                    custom[value.Name] = value.Value;
                }
            }
        }

        JObject AddOrder(JObject p)
        {
            if (string.IsNullOrEmpty((string)p["order_status_id"]))
                throw new Fault("ERROR_MISSING_PARAMETER", "Brak parametru order_status_id");
            Find("order_statuses", "id", p["order_status_id"], "ERROR_STATUS_NOT_FOUND");
            var order = (JObject)p.DeepClone();
            order.Remove("products");
            order.Remove("date");
            order["order_id"] = NextId(Arr("orders"), "order_id");
            order["order_status_id"] = Num(p["order_status_id"]);
            order["date_add"] = p["date"] ?? DateTimeOffset.Now.ToUnixTimeSeconds();
            order["confirmed"] = true;
            order["products"] = new JArray();
            foreach (var line in p["products"] ?? new JArray())
                AddLine(order, (JObject)line);
            Arr("orders").Add(order);
            return new JObject { ["order_id"] = order["order_id"] };
        }

        long AddLine(JToken order, JObject line)
        {
            var copy = (JObject)line.DeepClone();
            copy.Remove("order_id");
            copy["order_product_id"] = Arr("orders").Concat(new[] { order }).SelectMany(o => o["products"] ?? new JArray()).Select(l => Num(l["order_product_id"])).DefaultIfEmpty().Max() + 1;
            ((JArray)(order["products"] ?? (order["products"] = new JArray()))).Add(copy);
            return (long)copy["order_product_id"];
        }

        long AddPackage(JObject p, string number)
        {
            var id = NextId(Arr("packages"), "package_id");
            Arr("packages").Add(new JObject { ["package_id"] = id, ["order_id"] = Num(p["order_id"]), ["courier_code"] = p["courier_code"] ?? "", ["courier_package_nr"] = number ?? $"{p["courier_code"]}{id:D10}".ToUpperInvariant() });
            return id;
        }

        JObject CreatePackage(JObject p)
        {
            Order(p["order_id"]);
            Find("couriers", "code", p["courier_code"], "ERROR_COURIER_NOT_FOUND");
            var known = Obj("courier_fields")[(string)p["courier_code"]]?["fields"]?.Select(f => (string)f["id"]).ToList() ?? new List<string>();
            var unknown = p["fields"]?.Select(f => (string)f["id"]).FirstOrDefault(f => !known.Contains(f));
            if (unknown != null)
                throw new Fault("ERROR_COURIER_FIELD", $"Nieznane pole '{unknown}'");
            var id = AddPackage(p, null);
            return new JObject { ["package_id"] = id, ["package_number"] = Arr("packages").Last["courier_package_nr"] };
        }

        long AddInvoice(long order_id, string type, string number, JToken series_id)
        {
            var id = NextId(Arr("invoices"), "invoice_id");
            Arr("invoices").Add(new JObject { ["invoice_id"] = id, ["order_id"] = order_id, ["type"] = type, ["number"] = number, ["series_id"] = series_id });
            return id;
        }

        JObject ProductsList(JObject p)
        {
            var page = p["page"] == null ? 1 : Num(p["page"]);
            var products = Products(p["inventory_id"]).Properties().Where(x => (p["filter_sku"] == null || string.Equals((string)x.Value["sku"], (string)p["filter_sku"], StringComparison.OrdinalIgnoreCase))
                && (p["filter_ean"] == null || (string)x.Value["ean"] == (string)p["filter_ean"]));
            return new JObject
            {
                ["products"] = new JObject(products.OrderBy(x => long.Parse(x.Name)).Skip((int)(page - 1) * 1000).Take(1000).Select(x => new JProperty(x.Name, new JObject
                {
                    ["id"] = long.Parse(x.Name), ["ean"] = x.Value["ean"], ["sku"] = x.Value["sku"], ["name"] = x.Value["text_fields"]?["name"],
                    ["prices"] = x.Value["prices"] ?? new JObject(), ["stock"] = x.Value["stock"] ?? new JObject(),
                })))
            };
        }

        /// <summary>Creates a product (no product_id) or updates the given one; dictionaries are merged key by key.</summary>
        JObject AddProduct(JObject p)
        {
            var products = Products(p["inventory_id"]);
            var id = p["product_id"] != null ? Id(p["product_id"]) : (products.Properties().SelectMany(x => new[] { x.Name }.Concat(((JObject)x.Value["variants"])?.Properties().Select(v => v.Name) ?? new string[0]))
                .Select(long.Parse).DefaultIfEmpty().Max() + 1).ToString();
            var product = (JObject)products[id];
            if (product == null && p["product_id"] != null)
                throw new Fault("ERROR_PRODUCT_NOT_FOUND", "Nie znaleziono produktu");
            if (product == null)
                products[id] = product = new JObject { ["text_fields"] = new JObject(), ["prices"] = new JObject(), ["stock"] = new JObject(), ["locations"] = new JObject(), ["variants"] = new JObject(), ["images"] = new JObject() };
            foreach (var field in p.Properties().Where(f => f.Name != "inventory_id" && f.Name != "product_id"))
            {
                if (field.Name == "images")
                    product["images"] = new JObject(field.Value.Select((image, i) => new JProperty((i + 1).ToString(), image)));
                else if (field.Value is JObject values && product[field.Name] is JObject current)
                    current.Merge(values);
                else if (field.Name == "tax_rate" && field.Value.Type == JTokenType.Float && (decimal)field.Value % 1 == 0)
                    product["tax_rate"] = (long)(decimal)field.Value; // sent as 23.0, given back as the API gives it: 23
                else
                    product[field.Name] = field.Value;
            }
            return new JObject { ["product_id"] = long.Parse(id), ["warnings"] = new JObject() };
        }

        /// <summary>Sets stock or prices of products and variants; keys outside the catalogue and unknown ids are warned about.</summary>
        JObject UpdateProducts(JObject p, string member, string catalogueList)
        {
            var inventory = Find("inventories", "inventory_id", p["inventory_id"], "ERROR_INVENTORY_NOT_FOUND");
            var products = Products(p["inventory_id"]);
            var warnings = new JObject();
            var counter = 0;
            foreach (var item in ((JObject)p["products"]).Properties())
            {
                var target = products[item.Name] ?? products.Properties().Select(x => x.Value["variants"]?[item.Name]).FirstOrDefault(v => v != null);
                if (target == null)
                {
                    warnings[item.Name] = "Nie znaleziono produktu";
                    continue;
                }
                foreach (var value in ((JObject)item.Value).Properties())
                {
                    if (inventory[catalogueList]?.Any(k => (string)k == value.Name) != true)
                        warnings[item.Name] = $"'{value.Name}' nie należy do katalogu";
                    else
                        (target[member] as JObject ?? (JObject)(target[member] = new JObject()))[value.Name] = value.Value;
                }
                counter++;
            }
            return new JObject { ["counter"] = counter, ["warnings"] = warnings };
        }

        JObject Products(JToken inventory_id)
        {
            Find("inventories", "inventory_id", inventory_id, "ERROR_INVENTORY_NOT_FOUND");
            return (JObject)(Obj("products")[Id(inventory_id)] ?? (Obj("products")[Id(inventory_id)] = new JObject()));
        }

        JToken Order(JToken order_id) => Find("orders", "order_id", order_id, "ERROR_ORDER_NOT_FOUND");

        JToken Find(string list, string key, JToken value, string code)
        {
            return Arr(list).FirstOrDefault(x => Id(x[key]) == Id(value)) ?? throw new Fault(code, $"Nie znaleziono: {list} {key}={value}");
        }

        JArray Where(string list, string key, JToken value) => new JArray(Arr(list).Where(x => value == null || Num(x[key]) == Num(value)));

        JArray Arr(string key) => (JArray)(Data[key] ?? (Data[key] = new JArray()));

        JObject Obj(string key) => (JObject)(Data[key] ?? (Data[key] = new JObject()));

        static long NextId(JArray list, string key) => list.Select(x => Num(x[key])).DefaultIfEmpty().Max() + 1;

        /// <summary>An id or date sent as a number or as text (the client sends some as strings, with a fraction).</summary>
        static long Num(JToken value)
        {
            if (value == null || value.Type == JTokenType.Null)
                return 0;
            return value.Type == JTokenType.String ? (long)double.Parse(((string)value).Replace(',', '.'), CultureInfo.InvariantCulture) : (long)(double)value;
        }

        static string Id(JToken value) => value?.Type == JTokenType.String ? (string)value : value?.ToString();

        static bool Flag(JToken value) => value != null && (value.Type == JTokenType.Boolean ? (bool)value : (string)value == "true" || (string)value == "1");
    }
}

// Stand-in for the GOshop SOAP API (<shop>/Api.asmx, SOAP 1.1, document/literal, namespace http://goshop.pl/soapapi),
// the operations 010_GOshopService calls: OrdersList, OrdersStatesList, OrderUpdate, ProductsList, ProductAdd,
// AddBasicOption, OptionsStockAndPriceUpdate and ProductUpdate. The operation is the body's first element; the
// token must come in the X-GOSHOP-API-TOKEN header, and a refusal is a SOAP fault. Seed (key "goshop"): apiKey,
// states[] {StateId, StateName}, orders[] (Order fields: Payment{}, Delivery{}, Items[]) and products[] (ProductId,
// BaseSKU, BaseEAN, ..., Options[] {OptionId, SKU, EAN, PriceGross, Stock}), all in the API's field names.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace StandIns
{
    public class GOshop : Api
    {
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Ns = "http://goshop.pl/soapapi";

        public override string Name => "goshop";

        string apiKey;
        public JArray States, Orders, Products;

        public override void Seed(JObject seed)
        {
            apiKey = (string)seed["apiKey"];
            States = seed["states"] as JArray ?? new JArray();
            Orders = seed["orders"] as JArray ?? new JArray();
            Products = seed["products"] as JArray ?? new JArray();
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            var call = SoapCall(context);
            var op = call.Name.LocalName;
            XElement result;
            try
            {
                if (!path.Equals("Api.asmx", StringComparison.OrdinalIgnoreCase))
                    throw new Fault("Nie ma usługi " + path);
                if (apiKey == null || context.Request.Headers["X-GOSHOP-API-TOKEN"] != apiKey)
                    throw new Fault("Nieprawidłowy token API");
                result = Call(op, call);
            }
            catch (Fault fault)
            {
                ReplySoap(context, "soap", null, fault, "soap:Client");
                return;
            }
            ReplySoap(context, "soap", new XElement(Ns + (op + "Response"), result));
        }

        XElement Call(string op, XElement call)
        {
            var filter = call.Elements().FirstOrDefault();
            var list = op + "Result";
            switch (op)
            {
                case "OrdersList":
                    var inState = Ints(filter, "InStateId");
                    var ids = Ints(filter, "OrdersId");
                    return List(list, "Order", Page(Orders.Where(o => (inState.Count == 0 || inState.Contains((int)o["StateId"]))
                        && (ids.Count == 0 || ids.Contains((int)o["OrderId"]))), filter));
                case "OrdersStatesList":
                    return List(list, "OrderState", States);
                case "OrderUpdate":
                    var order = Orders.FirstOrDefault(o => (string)o["OrderId"] == Value(filter, "OrderId"));
                    var found = order != null && States.Any(s => (string)s["StateId"] == Value(filter, "NewStateId"));
                    if (found)
                        order["StateId"] = int.Parse(Value(filter, "NewStateId"));
                    return new XElement(Ns + list, found ? "true" : "false");
                case "ProductsList":
                    string sku = Value(filter, "BaseSKU"), ean = Value(filter, "BaseEAN");
                    return List(list, "Product", Page(Products.Where(p => (sku == null || (string)p["BaseSKU"] == sku) && (ean == null || (string)p["BaseEAN"] == ean)), filter));
                case "ProductAdd":
                    var product = new JObject { ["ProductId"] = NextId(Products, "ProductId") };
                    Copy(filter, product);
                    product["Options"] = new JArray();
                    Products.Add(product);
                    return new XElement(Ns + list, (string)product["ProductId"]);
                case "AddBasicOption":
                    product = FindProduct(Value(filter, "ProductId"));
                    var option = new JObject { ["OptionId"] = NextId(Products.SelectMany(p => p["Options"]), "OptionId") };
                    Copy(filter, option);
                    ((JArray)product["Options"]).Add(option);
                    return Element(list, option);
                case "OptionsStockAndPriceUpdate":
                    return List(list, "OptionUpdateResponse", filter.Elements().Select(request =>
                    {
                        string bySku = Value(request, "UpdateBySKU"), byEan = Value(request, "UpdateByEAN");
                        var match = Products.SelectMany(p => p["Options"].Select(o => (product: p, option: (JObject)o)))
                            .FirstOrDefault(m => bySku != null ? (string)m.option["SKU"] == bySku : byEan != null && (string)m.option["EAN"] == byEan);
                        if (match.option != null)
                            Copy(request, match.option, "UpdateBySKU", "UpdateByEAN");
                        return new JObject { ["ItemWasFound"] = match.option != null, ["ProductId"] = match.product?["ProductId"] ?? 0, ["OptionId"] = match.option?["OptionId"] ?? 0 };
                    }).ToList());
                case "ProductUpdate":
                    return List(list, "ProductUpdateResponse", filter.Elements().Select(request =>
                    {
                        product = FindProduct(Value(request, "ProductId"));
                        Copy(request, product, "ProductId");
                        return new JObject { ["ProductId"] = product["ProductId"] };
                    }).ToList());
            }
            throw new Fault("Nieznana operacja " + op);
        }

        JObject FindProduct(string id)
        {
            return Products.Cast<JObject>().FirstOrDefault(p => (string)p["ProductId"] == id) ?? throw new Fault("Nie znaleziono produktu " + id);
        }

        static int NextId(IEnumerable<JToken> rows, string field) => (rows.Select(r => (int?)r[field]).Max() ?? 0) + 1;

        /// <summary>The field's text, or null when it is not sent or is xsi:nil.</summary>
        static string Value(XElement parent, string name)
        {
            var e = parent?.Element(Ns + name);
            return e == null || (string)e.Attribute(Xsi + "nil") == "true" ? null : e.Value;
        }

        static List<int> Ints(XElement parent, string name) =>
            parent?.Element(Ns + name)?.Elements().Select(e => int.Parse(e.Value)).ToList() ?? new List<int>();

        /// <summary>Sets the record's fields to those the request sends (not nil), leaving out the key fields.</summary>
        static void Copy(XElement request, JObject row, params string[] keys)
        {
            foreach (var e in request.Elements().Where(e => !keys.Contains(e.Name.LocalName) && (string)e.Attribute(Xsi + "nil") != "true"))
                row[e.Name.LocalName] = e.HasElements ? (JToken)new JArray(e.Elements().Select(i => i.Value)) : e.Value;
        }

        /// <summary>Page is 1-based; a page or size of 0 or less takes the first page of 100.</summary>
        static IEnumerable<JToken> Page(IEnumerable<JToken> rows, XElement filter)
        {
            int page = Math.Max(1, int.Parse(Value(filter, "Page") ?? "1")), size = int.Parse(Value(filter, "PageSize") ?? "0");
            size = size > 0 ? size : 100;
            return rows.Skip((page - 1) * size).Take(size).ToList();
        }

        static XElement List(string name, string item, IEnumerable<JToken> rows) => new XElement(Ns + name, rows.Select(r => Element(item, (JObject)r)));

        /// <summary>A record as the client reads it: fields in the API's namespace, arrays as elements named after their items' type.</summary>
        static XElement Element(string name, JObject row)
        {
            return new XElement(Ns + name, row.Properties().Where(p => p.Value.Type != JTokenType.Null).Select(p =>
                p.Value is JObject o ? Element(p.Name, o)
                : p.Value is JArray a ? new XElement(Ns + p.Name, a.Select(i => i is JObject io ? Element(ItemType(p.Name), io) : new XElement(Ns + "int", Text(i))))
                : new XElement(Ns + p.Name, Text(p.Value))));
        }

        static string ItemType(string array) => array == "Items" ? "OrderItem" : array == "Options" ? "ProductOption" : array;

        static string Text(JToken value)
        {
            switch (value.Type)
            {
                case JTokenType.Date: return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
                case JTokenType.Boolean: return (bool)value ? "true" : "false";
                case JTokenType.Float: return ((decimal)value).ToString(CultureInfo.InvariantCulture);
                default: return (string)value;
            }
        }
    }
}

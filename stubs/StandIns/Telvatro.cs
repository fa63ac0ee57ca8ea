// Stand-in for the shop's SOAP web API used by 015_stProduct: the modules under /backend.php/<module>/soap (webapi,
// product, order, user, producer, category, payment-type, currency). Every operation shares one SOAPAction, so a
// call is dispatched on the first element of the body; requests and replies take the rpc form that Mono's WCF
// client sends and reads (<Op><Op>fields</Op></Op>, <OpResponse><OpResponse>fields or items</OpResponse></OpResponse>,
// all in urn:StWebApi). doLogin checks the seeded logins and hands out a session hash that every other call
// must carry; refusals are SOAP faults. Seed (key "telvatro"): "version" and one array per table, each record
// in the API's field names: logins {username, password}, tax, currency, producer, category, payment_type,
// order_status, product, product_option (product_id = parent), product_image, product_price, product_category,
// order, order_product and order_payment (order_id), user.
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
    public class Telvatro : Api
    {
        static readonly XNamespace Ns = "urn:StWebApi";
        const string BadId = "Błędny numer ID.";

        public override string Name => "telvatro";
        readonly Dictionary<string, List<JObject>> tables = new Dictionary<string, List<JObject>>();
        readonly HashSet<string> sessions = new HashSet<string>();
        string version;
        public int CacheClears { get; private set; }

        public override void Seed(JObject seed)
        {
            version = (string)seed["version"];
            foreach (var table in seed.Properties().Where(p => p.Value is JArray))
                tables[table.Name] = table.Value.Children<JObject>().ToList();
        }

        public List<JObject> Table(string name)
        {
            return tables.TryGetValue(name, out var rows) ? rows : tables[name] = new List<JObject>();
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            var module = path.Split('/').Reverse().Skip(1).FirstOrDefault();
            var call = SoapCall(context);
            var op = call.Name.LocalName;
            // The fields of the call; "xSpecified" flags that Mono sends beside optional values are not fields.
            var args = (call.Elements().FirstOrDefault()?.Elements() ?? Enumerable.Empty<XElement>())
                .Where(e => !e.Name.LocalName.EndsWith("Specified"))
                .GroupBy(e => e.Name.LocalName).ToDictionary(g => g.Key, g => g.First().Value);
            object result;
            try
            {
                if (op != "doLogin" && op != "getVersion" && !sessions.Contains(Arg(args, "_session_hash") ?? ""))
                    throw new Fault("Proszę się zalogować");
                result = Call(module + "/" + op, args);
            }
            catch (Fault fault)
            {
                ReplySoap(context, "SOAP-ENV", null, fault, "SOAP-ENV:Server");
                return;
            }
            var name = op + "Response";
            var part = result is IEnumerable<JObject> rows ? new XElement(Ns + name, rows.Select(r => Element(name, r))) : Element(name, (JObject)result);
            ReplySoap(context, "SOAP-ENV", new XElement(Ns + name, part));
        }

        object Call(string operation, Dictionary<string, string> args)
        {
            switch (operation)
            {
                case "webapi/doLogin":
                    if (!Table("logins").Any(l => (string)l["username"] == Arg(args, "username") && (string)l["password"] == Arg(args, "password")))
                        throw new Fault("Błędny login lub hasło.");
                    var hash = Guid.NewGuid().ToString("N");
                    sessions.Add(hash);
                    return new JObject { ["hash"] = hash };
                case "webapi/getVersion":
                    return new JObject { ["version"] = version };
                case "webapi/clearCache":
                    CacheClears++;
                    return new JObject();

                case "product/GetProductList":
                    return Page(Table("product"), args);
                case "product/GetProduct":
                    return Find("product", "id", Arg(args, "id"));
                case "product/GetProductByCode":
                    return Find("product", "code", Arg(args, "code"));
                case "product/GetProductOptionsList":
                    return Page(Table("product_option").Where(o => Matches(o, "code", Arg(args, "product_code")) && Matches(o, "product_id", Arg(args, "product_id"))), args);
                case "product/AddProduct":
                    if (Table("product").Any(p => (string)p["code"] == Arg(args, "code")))
                        throw new Fault("Produkt o kodzie '" + Arg(args, "code") + "' już istnieje.");
                    var product = Add("product", args);
                    Prices(product, args);
                    return new JObject { ["id"] = product["id"] };
                case "product/UpdateProduct":
                case "product/UpdateProductByCode":
                    product = operation.EndsWith("ByCode") ? Find("product", "code", Arg(args, "code")) : Find("product", "id", Arg(args, "id"));
                    Update(product, args, "id", "code");
                    Prices(product, args);
                    return new JObject { ["_update"] = "1" };
                case "product/AssignProductToCategory":
                    Find("product", "id", Arg(args, "id"));
                    Find("category", "id", Arg(args, "category_id"));
                    Table("product_category").Add(new JObject { ["product_id"] = Arg(args, "id"), ["category_id"] = Arg(args, "category_id") });
                    return new JObject { ["_update"] = "1" };
                case "product/UpdateProductOption":
                    Update(Find("product_option", "id", Arg(args, "option_id")), args, "option_id");
                    return new JObject { ["_update"] = "1" };
                case "product/GetTaxList":
                    return Page(Table("tax"), args);
                case "product/GetProductPriceList":
                    return Page(Table("product_price").Where(p => Matches(p, "product_id", Arg(args, "product_id"))), args);
                case "product/DeleteProductPrice":
                    var removed = Table("product_price").RemoveAll(p => (string)p["product_id"] == Arg(args, "product_id") && (string)p["currency_id"] == Arg(args, "currency_id"));
                    return new JObject { ["_delete"] = removed.ToString() };
                case "product/AddProductPrice":
                    Find("product", "id", Arg(args, "product_id"));
                    Find("currency", "id", Arg(args, "currency_id"));
                    Table("product_price").Add(Record(args));
                    return new JObject { ["product_id"] = Arg(args, "product_id"), ["currency_id"] = Arg(args, "currency_id") };
                case "product/GetProductImageList":
                    return Page(Table("product_image").Where(i => Matches(i, "product_id", Arg(args, "product_id"))), args);
                case "product/AddProductImage":
                    Find("product", "id", Arg(args, "product_id"));
                    Convert.FromBase64String(Arg(args, "image") ?? "");
                    return new JObject { ["id"] = Add("product_image", args)["id"] };
                case "product/DeleteProductImage":
                    Table("product_image").Remove(Find("product_image", "id", Arg(args, "id")));
                    return new JObject { ["_delete"] = "1" };

                case "order/GetOrderList":
                    DateTimeOffset? from = Date(Arg(args, "_modified_from")), to = Date(Arg(args, "_modified_to"));
                    return Page(Table("order").Where(o => (from == null || Date((string)o["updated_at"]) >= from) && (to == null || Date((string)o["updated_at"]) <= to)
                        && Matches(o, "order_status_id", Arg(args, "order_status_id"))), args);
                case "order/GetOrder":
                    return Find("order", "id", Arg(args, "id"));
                case "order/GetOrderPayment":
                    return Table("order_payment").Where(p => (string)p["order_id"] == (string)Find("order", "id", Arg(args, "order_id"))["id"]).ToList();
                case "order/GetOrderProductList":
                    Find("order", "id", Arg(args, "order_id"));
                    return Page(Table("order_product").Where(p => Matches(p, "order_id", Arg(args, "order_id"))), args);
                case "order/GetOrderStatusList":
                    return Page(Table("order_status"), args);
                case "order/UpdateOrder":
                    Update(Find("order", "id", Arg(args, "id")), args, "id");
                    return new JObject { ["_update"] = "1" };
                case "order/UpdateOrderStatus":
                    Find("order_status", "id", Arg(args, "order_status_id"));
                    Update(Find("order", "id", Arg(args, "id")), args, "id");
                    return new JObject { ["_update"] = "1" };

                case "user/GetUser":
                    return Find("user", "id", Arg(args, "id"));
                case "producer/GetProducerList":
                    return Page(Table("producer"), args);
                case "producer/AddProducer":
                    return new JObject { ["id"] = Add("producer", args)["id"] };
                case "category/GetCategoryList":
                    return Page(Table("category"), args);
                case "payment-type/GetPaymentTypeList":
                    return Page(Table("payment_type"), args);
                case "currency/GetCurrencyList":
                    return Page(Table("currency"), args);
            }
            throw new Fault("Nieznana operacja " + operation);
        }

        static string Arg(Dictionary<string, string> args, string name) => args.TryGetValue(name, out var value) ? value : null;

        static bool Matches(JObject row, string field, string wanted) => wanted == null || (string)row[field] == wanted;

        static DateTimeOffset? Date(string value) => value == null ? (DateTimeOffset?)null : DateTimeOffset.Parse(value, CultureInfo.InvariantCulture);

        static IEnumerable<JObject> Page(IEnumerable<JObject> rows, Dictionary<string, string> args)
        {
            return rows.Skip(int.Parse(Arg(args, "_offset") ?? "0")).Take(int.Parse(Arg(args, "_limit") ?? "100")).ToList();
        }

        JObject Find(string table, string field, string value)
        {
            return Table(table).FirstOrDefault(r => (string)r[field] == value) ?? throw new Fault(BadId);
        }

        static JObject Record(Dictionary<string, string> args)
        {
            return new JObject(args.Where(a => !a.Key.StartsWith("_")).Select(a => new JProperty(a.Key, a.Value)));
        }

        JObject Add(string table, Dictionary<string, string> args)
        {
            var row = Record(args);
            row["id"] = (Table(table).Select(r => (long?)r["id"]).Max() ?? 0) + 1;
            row["created_at"] = row["updated_at"] = Now;
            Table(table).Add(row);
            return row;
        }

        /// <summary>Changes only the fields the call sends; the named key fields stay.</summary>
        static void Update(JObject row, Dictionary<string, string> args, params string[] keys)
        {
            foreach (var field in Record(args).Properties().Where(p => !keys.Contains(p.Name)))
                row[field.Name] = field.Value;
            row["updated_at"] = Now;
        }

        static string Now => XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local);

        /// <summary>The shop keeps net and gross prices together: the one not sent follows from the other at the product's VAT.</summary>
        void Prices(JObject product, Dictionary<string, string> args)
        {
            var vat = (double?)Table("tax").FirstOrDefault(t => (string)t["id"] == (string)product["tax_id"])?["vat"] ?? 0;
            product["vat"] = vat;
            if (args.ContainsKey("price") && !args.ContainsKey("price_brutto"))
                product["price_brutto"] = Math.Round((double)product["price"] * (100 + vat) / 100, 2);
            else if (args.ContainsKey("price_brutto") && !args.ContainsKey("price"))
                product["price"] = Math.Round((double)product["price_brutto"] * 100 / (100 + vat), 2);
        }

        static XElement Element(string name, JObject row)
        {
            return new XElement(Ns + name, row.Properties().Where(p => p.Value.Type != JTokenType.Null)
                .Select(p => new XElement(Ns + p.Name, Text(p.Value))));
        }

        static string Text(JToken value)
        {
            switch (value.Type)
            {
                case JTokenType.Date: return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
                case JTokenType.Boolean: return (bool)value ? "true" : "false";
                case JTokenType.Float: return ((double)value).ToString(CultureInfo.InvariantCulture);
                default: return (string)value;
            }
        }
    }
}

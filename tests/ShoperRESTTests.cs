/*
 * Tests the Shoper REST connector against an in-process Server seeded with Shoper tables, image
 * files, special offers and additional fields. Each test builds an Exchange from the base settings
 * (URL, user, masked password, request rate and an inactive availability) plus any extras. It then
 * either queues broker commands and runs WfSync for one function, or makes a ShoperRESTClient from
 * the same saved settings and calls it directly. Assertions read command results or the server's
 * rows through Shop. The static constructor runs one WfSync pass before any test, and Config
 * disposes the previous Exchange, so each Client call sees only its own settings.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using ShoperREST;
using ShoperREST.Shoper;
using ShoperREST.Shoper.Types;
using StandIns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class ShoperRESTTests : IDisposable
{
    /// <summary>
    /// ProductImagesAreDownloaded expects the image downloaded for product 1 to equal Jpg, so it
    /// must match the seeded gfx entry; Png is uploaded as a replacement image.
    /// </summary>
    static readonly byte[] Jpg = { 0xFF, 0xD8, 0xFF, 0xE0 }, Png = { 0x89, 0x50, 0x4E, 0x47, 13, 10 };

    /// <summary>
    /// Some rows are deliberately incomplete: shipping 6 and category 3 have no translations, and
    /// product 2 has a main stock 2 and a variant stock 3 carrying options. Product 1 has two
    /// special offers, 1 and 3.
    /// </summary>
    const string Seed = @"{'shoper':{'client_id':'api','client_secret':'sec',
 'orders':[{'order_id':1,'status_id':1},{'order_id':2,'status_id':2},{'order_id':3,'status_id':1}],
 'order-products':[{'id':1,'order_id':1},{'id':2,'order_id':3},{'id':3,'order_id':3}],
 'statuses':[{'status_id':1,'translations':{'pl_PL':{'name':'Nowe'}}},{'status_id':2,'translations':{'pl_PL':{'name':'Wysłane'}}}],
 'currencies':[{'currency_id':1,'name':'PLN'}],'payments':[{'payment_id':4,'name':'Przelew'}],'languages':[{'lang_id':1,'code':'pl_PL'}],
 'shippings':[{'shipping_id':5,'translations':{'pl_PL':{'name':'Kurier'}}},{'shipping_id':6,'translations':{}}],
 'taxes':[{'tax_id':1,'value':23,'name':'23%'},{'tax_id':2,'value':8,'name':'8%'}],
 'categories':[{'category_id':1,'translations':{'pl_PL':{'name':'Naczynia'}}},{'category_id':2,'parent_id':1,'translations':{'pl_PL':{'name':'Kubki'}}},{'category_id':3}],
 'producers':[{'producer_id':1,'name':'Acme'}],'options':[{'option_id':1}],'option-groups':[{'group_id':1}],'option-values':[{'ovalue_id':1,'option_id':1}],
 'attribute-groups':[{'attribute_group_id':1,'name':'Wymiary'}],'attributes':[{'attribute_id':1,'attribute_group_id':1,'name':'Wysokość'}],
 'availabilities':[{'availability_id':1,'can_buy':1,'from':null,'translations':{'pl_PL':{'name':'Dostępny'}}},{'availability_id':2,'can_buy':0,'from':0,'translations':{'pl_PL':{'name':'Brak'}}},
  {'availability_id':3,'can_buy':0,'from':null,'translations':{'pl_PL':{'name':'Wycofany'}}}],
 'products':[{'product_id':1,'code':'KUB','ean':'5901'},{'product_id':2,'code':'KOSZ','ean':'5902'}],
 'product-stocks':[{'stock_id':1,'product_id':1,'code':'KUB','ean':'5901','price':10,'stock':5,'options':[]},{'stock_id':2,'product_id':2,'code':'KOSZ','ean':'5902','options':[]},
  {'stock_id':3,'product_id':2,'code':'KOSZ-M','ean':'5903','stock':1,'options':{'1':'1'}}],
 'product-images':[{'gfx_id':1,'product_id':1,'unic_name':'a1','extension':'jpg'}],'gfx':{'a1.jpg':'/9j/4A=='},
 'specialoffers':[{'promo_id':1,'product_id':1},{'promo_id':2,'product_id':2},{'promo_id':3,'product_id':1}],
 'additional-fields':[{'field_id':1,'active':1,'type':2,'locate':1,'translations':{'pl_PL':{'name':'Chcę fakturę'}}}]}}";

    readonly Server server = new Server(0, JObject.Parse(Seed));
    /// <summary>
    /// Gives access to the Shoper data, including Data tables, Row lookups and the Gfx image files.
    /// </summary>
    StandIns.Shoper Shop => server.Get<StandIns.Shoper>();
    Exchange x;

    /// <summary>
    /// Takes the server as a parameter so the static constructor can use its own. The password is
    /// stored masked with Settings.XorKey, and the inactive status names availability 3 as "id -
    /// name".
    /// </summary>
    static (string, string)[] Base(Server server) => new[] { ("StorePlatform", "Shoper"), ("ShoperUrl", server.BaseUrl + "/shoper"), ("ShoperUser", "api"),
        ("ShoperPassword", Helper.MaskString("sec", Settings.XorKey)), ("ShoperRequestRate", "5000"), ("ShoperProductStatus_Inactive", "3 - Wycofany") };

    Exchange Config(params (string, string)[] more)
    {
        // Closing the old Exchange lets a test call Config or Client repeatedly with different
        // settings.
        x?.Dispose();
        return x = new Exchange(Base(server).Concat(more).ToArray());
    }

    /// <summary>
    /// Mono resolves an assembly's references once for all application domains, and the test host has a Newtonsoft.Json of
    /// its own: ShoperREST's is resolved in a WfSync.exe run first, or the runs' bulk calls would meet that copy's types.
    /// </summary>
    static ShoperRESTTests()
    {
        using (var server = new Server(0, JObject.Parse(Seed)))
        using (var x = new Exchange(Base(server)))
        {
            x.Put("c", new GetOrderStatusesCommand());
            x.Run(Function.orders);
        }
    }

    /// <summary>The client as WfSync's connector makes it, from the settings.</summary>
    ShoperRESTClient Client(params (string, string)[] more)
    {
        // Reconfigures on every call, so a client made earlier keeps the Context it was built with
        // while a new one sees the new settings.
        Config(more);
        return new ShoperRESTClient(new Context(StorePlatform.Shoper, fromSettings: true));
    }

    /// <summary>Leaves the commands as c0, c1, ... and runs WfSync.exe with the function.</summary>
    bool Run(Function function, params Command[] commands)
    {
        x = x ?? Config();
        x.Put(commands);
        return x.Run(function);
    }

    /// <summary>
    /// The JSON result of the command at position i.
    /// </summary>
    JToken J(int i) => x.Json("c" + i);

    /// <summary>
    /// Every item costs 24.6 gross, which the stock rows later show as "24.60"; the VAT rate
    /// defaults to 23, which matches tax 1.
    /// </summary>
    static Product Item(long id, string symbol, decimal quantity = 1, decimal vat = 23) =>
        new Product { local_id = id, symbol = symbol, name = "Nazwa " + symbol, quantity = quantity, Price = new Price { price_gross = 24.6m, vat_rate = vat } };

    public void Dispose()
    {
        x?.Dispose();
        server.Dispose();
    }

    /// <summary>
    /// Takes the first match by name.
    /// </summary>
    static Control Find(SettingsForm form, string name) => form.Page.Controls.Find(name, true)[0];

    /// <summary>
    /// Invokes a protected handler such as OnClick or OnDropDown by reflection and returns the text
    /// of the message box it raised; the drop-down tests expect null, meaning no message.
    /// </summary>
    static string Click(Control control, string method) => WfSyncTests.CloseMessageBox(() =>
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty }));

    [Fact]
    public void SettingsPageLoadsTestsAndSavesThePasswordMasked()
    {
        Config();
        using (var form = new SettingsForm())
        {
            form.Show();
            var password = Find(form, "textBoxShoperPassword");
            var test = Find(form, "buttonTestujBroker");
            // The page shows the password unmasked.
            Assert.Equal("sec", password.Text);
            Assert.Equal("Sukces", Click(test, "OnClick"));
            password.Text = "zle";
            Assert.Equal("Błąd", Click(test, "OnClick"));
            Assert.True(form.Save());
        }
        // The stored value is masked, and GetStringMasked unmasks it back to what was typed.
        Assert.NotEqual("zle", Settings.GetString("ShoperPassword"));
        Assert.Equal("zle", Settings.GetStringMasked("ShoperPassword"));
    }

    [Fact]
    public void SettingsDropDownsListInactiveAvailabilitiesAndCheckboxFields()
    {
        Config();
        using (var form = new SettingsForm())
        {
            form.Show();
            var status = (ComboBox)Find(form, "comboBoxShoperProductStatus_Inactive");
            var invoice = (ComboBox)Find(form, "comboBoxShoperWantInvoiceField");
            Assert.Null(Click(status, "OnDropDown"));
            Assert.Null(Click(invoice, "OnDropDown"));
            // Availabilities 2 and 3 both have can_buy 0, but only 3, whose 'from' is null rather
            // than 0, is listed as inactive.
            Assert.Equal("3 - Wycofany", status.Items.Cast<object>().Single().ToString());
            // Only field 1, of type 2, is offered for the invoice wish.
            Assert.Equal("Chcę fakturę", invoice.Items.Cast<string>().Single());
        }
        Assert.Equal(3, Shop.Data["additional-fields"].Count); // the two marker fields were made
    }

    [Fact]
    public void SignInWithAWrongPasswordIsRefused()
    {
        // A wrong password is masked the same way, so the sign-in reaches the server and is
        // refused there.
        Config(("ShoperPassword", Helper.MaskString("zle", Settings.XorKey)));
        Assert.False(Run(Function.orders, new GetOrderStatusesCommand()));
        Assert.Contains("unauthorized_client", x.Result<CommandResult>("c0").message);
    }

    [Fact]
    public void OrderListByStatusHoldsEachOrderOnce()
    {
        // One page of orders in status 1: the list reads page 1 and again page 0, which the shop takes as page 1.
        Assert.True(Run(Function.orders, new GetOrderListCommand { order_statuses = { "1" }, limit = 10 }, new GetOrderListCommand { order_statuses = { "1" } }));
        // Orders 1 and 3 have status 1, listed with the higher id first.
        Assert.Equal(new[] { 3, 1 }, J(0).Select(o => (int)o["order_id"]));
        Assert.Equal(new[] { 3, 1 }, J(1).Select(o => (int)o["order_id"])); // no limit: every page
    }

    [Fact]
    public void OrdersByIdCarryTheirPositions()
    {
        // Run returns false because order 99 doesn't exist; the first command still succeeds.
        Assert.False(Run(Function.orders, new GetOrdersCommand { order_ids = { 1, 3 } }, new GetOrdersCommand { order_ids = { 2, 99 } }));
        // Positions come from order-products: order 1 has one, order 3 two.
        Assert.Equal(new[] { "1:1", "3:2" }, J(0).Select(o => $"{o["order_id"]}:{o["positions"].Count()}"));
        Assert.Contains("99", x.Result<CommandResult>("c1").message);
    }

    [Fact]
    public void OrderDictionaries()
    {
        Assert.True(Run(Function.orders, new GetOrderStatusesCommand(), new GetPaymentMethodsCommand(), new GetShippingMethodsCommand()));
        Assert.Equal(new[] { "Nowe", "Wysłane" }, J(0).Select(s => (string)s["translations"]["pl_PL"]["name"]));
        Assert.Equal("Przelew", (string)J(1).Single()["name"]);
        // Shipping 6 has no translation, so its name falls back to "(brak nazwy)".
        Assert.Equal(new[] { "5 - Kurier", "6 - (brak nazwy)" }, J(2).Select(s => $"{s["id"]} - {s["name"]}"));
        // A second run in the same Exchange puts its command at c0 again, so J(0) now reads the
        // languages.
        Assert.True(Run(Function.products, new GetLanguagesCommand()));
        Assert.Equal("pl_PL", (string)J(0).Single()["code"]);
        var client = Client();
        Assert.Equal("1 - PLN", client.Currencies.Single().ToString());
        Assert.Equal("2 - Wysłane", client.OrderStatuses[1].ToString());
    }

    [Fact]
    public void CatalogueDictionaries()
    {
        Assert.True(Run(Function.products, new GetCategoriesCommand()));
        // A missing parent_id becomes 0 and a missing translation an empty name, as for category
        // 3.
        Assert.Equal(new[] { "1 0 Naczynia", "2 1 Kubki", "3 0 " }, J(0).Select(c => $"{c["id"]} {c["parent_id"]} {c["name"]}"));
        var client = Client();
        // Index 1 is tax 2, whose rate is 8.
        Assert.Equal((2, 8m), (client.TaxRates.Value[1].id, client.TaxRates.Value[1].rate));
        Assert.Equal("Acme", client.Producers.Single().name);
        Assert.Equal((1, 1, 1), (client.ProductOptions.Count(), client.OptionGroups.Count(), client.OptionValues.Single().option_id));
        Assert.Equal(("Wymiary", "Wysokość"), (client.GetAttributeGroups().Single().name, client.GetAttributes().Single().name));
        Assert.Equal(new[] { "1", "2", "3" }, client.GetAvailabilities().Select(a => a.availability_id));
    }

    [Fact]
    public void ProductAndStockLookups()
    {
        // Product 7 doesn't exist, yet Run still returns true and only KOSZ comes back.
        Assert.True(Run(Function.products, new GetProductsListCommand(), new GetProductsCommand { product_ids = { 2, 7 } }));
        Assert.Equal(new[] { "KUB", "KOSZ" }, J(0).Select(p => (string)p["code"]));
        Assert.Equal("KOSZ", (string)J(1).Single()["code"]);
        var client = Client();
        // Codes with no product are reported through missing.
        Assert.Equal(2, client.GetProductsByCode(new[] { "KOSZ", "BRAK" }, out var missing).Single().product_id);
        Assert.Equal("BRAK", missing.Single());
        // "kub" finds KUB regardless of case; KUB's stock is a main stock, while KOSZ-M is variant
        // stock 3 of product 2.
        Assert.Equal(new[] { "1 1 KUB False", "3 2 KOSZ-M True" }, client.GetStocksByCodes(new[] { "kub", "KOSZ-M", "BRAK" }, out missing).Select(s => $"{s.stock_id} {s.product_id} {s.symbol} {s.is_variant}"));
        Assert.Equal("BRAK", missing.Single());
        // These ids are stock ids, not product ids.
        Assert.Equal(new[] { "5902", "5903" }, client.GetStocksById(new long[] { 2, 3 }).Select(s => s.ean));
        Assert.Equal(3, client.GetStockList().Count());
        // With EAN as the id field, product and stock lookups match EANs instead of codes.
        var byEan = Client(("ShoperProductIdField", "EAN"));
        Assert.Equal("KUB", byEan.GetProductsByCode(new[] { "5901" }, out missing).Single().code);
        Assert.Equal("3 5903", byEan.GetStocksByCodes(new[] { "5903" }, out missing).Select(s => $"{s.stock_id} {s.symbol}").Single());
    }

    [Fact]
    public void UpdateProductsSendsStockAndProductInBulkAndReplacesImages()
    {
        var kub = Item(1, "KUB", 7);
        kub.images = new List<byte[]> { Png };
        // Run returns false because BRAK matches no stock.
        Assert.False(Run(Function.products, new UpdateProductsCommand { update_quantity = true, update_price = true, update_name = true, update_images = true,
            Products = { kub, Item(2, "KOSZ-M", 4), Item(3, "BRAK") } }));
        Assert.Equal(new[] { true, true, false }, x.Result<CommandResults>("c0").Results.Select(r => r.success));
        var stocks = Shop.Data["product-stocks"];
        // Stock and price are stored as strings, the price with two decimals; stocks[2] is KOSZ-M.
        Assert.Equal(("7", "24.60", "4"), ((string)stocks[0]["stock"], (string)stocks[0]["price"], (string)stocks[2]["stock"]));
        var product = Shop.Row("products", 1);
        // Only KUB, a main stock, has its product updated; VAT 23 maps to tax 1.
        Assert.Equal(("Nazwa KUB", 1), ((string)product["translations"]["pl_PL"]["name"], (int)product["tax_id"]));
        Assert.Null(Shop.Row("products", 2)["translations"]); // a variant's product is left alone
        var image = Shop.Data["product-images"].Single();
        // The old jpg image was replaced, and the new file is stored as unic_name plus ".png".
        Assert.Equal(Png, Shop.Gfx[image["unic_name"] + ".png"]);

        kub.images = new List<byte[]> { new byte[] { 1, 2, 3 } }; // the shop refuses it
        x.Put("bad", new UpdateProductsCommand { update_images = true, Products = { kub } });
        // The run fails, and so does the one update result for the key "bad".
        Assert.False(x.Run(Function.products));
        Assert.False(x.Result<CommandResults>("bad").Results.Single().success);
    }

    [Fact]
    public void CreateProductsGoesOutInBulksOf25()
    {
        // 26 products reach past the first 25, and the first names a producer the shop doesn't
        // have yet.
        var products = Enumerable.Range(1, 26).Select(i => Item(i, "NOWY-" + i)).ToList();
        products[0].manufacturer = "Nowy Producent";
        // No tax has a 5% rate, so this product fails with that rate in its message.
        products.Add(Item(27, "NOWY-27", vat: 5));
        Assert.False(Run(Function.products, new CreateProductsCommand { Products = products }));
        var results = x.Result<CommandResults>("c0").Results;
        Assert.Equal(26, results.Count(r => r.success));
        Assert.Contains("5%", results[26].message);
        // A successful result's message holds the new product id.
        var first = Shop.Row("products", results[0].message);
        // The unknown producer was created as producer 2, and the assertion expects category 1.
        Assert.Equal(("NOWY-1", 1, 2), ((string)first["code"], (int)first["category_id"], (int)first["producer_id"]));
        Assert.Equal("Nowy Producent", (string)Shop.Row("producers", 2)["name"]);
        // NOWY-26 lies past the first 25 products and still got its stock and price.
        Assert.Equal(24.6m, (decimal)Shop.Data["product-stocks"].Single(s => (string)s["code"] == "NOWY-26")["price"]);
    }

    [Fact]
    public void BulkCommandsForAStockPriceTheMainQuantityAndSpecialOffers()
    {
        // Built only: sent from this domain, they would meet the test host's Newtonsoft.Json (see the static constructor).
        var client = Client();
        // ClearProductSpecialPrice(1) yields one DELETE for each of product 1's offers, 1 and 3,
        // and none for offer 2.
        var commands = new[] { client.UpdateStockPrice(3, 9.5m), client.UpdateMainProductQuantity(2, 4) }.Concat(client.ClearProductSpecialPrice(1));
        // The stock price goes out as the string "9.50" with price_type "1", and the main quantity
        // is nested under stock as 4.0.
        Assert.Equal(new[] { "PUT /webapi/rest/product-stocks/3 {\"price\":\"9.50\",\"price_type\":\"1\"}", "PUT /webapi/rest/products/2 {\"stock\":{\"stock\":4.0}}",
            "DELETE /webapi/rest/specialoffers/1 ", "DELETE /webapi/rest/specialoffers/3 " },
            commands.Select(c => $"{c.method} {c.path} {(c.body == null ? "" : JObject.FromObject(c.body).ToString(Newtonsoft.Json.Formatting.None))}"));
    }

    [Fact]
    public void AttributeGroupsAndAttributesAreCreatedAndOptionsPatched()
    {
        var client = Client();
        // The seed already has group 1, so the new group gets id 2, and the attribute is created
        // in it.
        var group = client.CreateAttributeGroup(new AttributeGroups.List { name = "ERP" });
        var attribute = client.CreateAttribute(new Attributes.List { attribute_group_id = group, name = "Kolor" });
        // Sets the attribute's option list, which GetAttributes then returns in the same order.
        client.PatchAttributeOptions(attribute, new[] { "Czerwony", "Zielony" });
        Assert.Equal(new[] { "Czerwony", "Zielony" }, client.GetAttributes().Single(a => a.attribute_id == attribute).options);
        Assert.Equal((2, "ERP"), ((int)Shop.Row("attributes", attribute)["attribute_group_id"], (string)Shop.Row("attribute-groups", group)["name"]));
    }

    [Fact]
    public void OrderMarkersAndStatuses()
    {
        // The setting "chcę FAKTURĘ" matches field 1 "Chcę fakturę" regardless of case.
        var client = Client(("ShoperWantInvoiceField", "chcę FAKTURĘ"));
        // The document and imported marker fields don't exist yet, so the client creates them as
        // fields 2 and 3.
        Assert.Equal(new int?[] { 2, 3, 1 }, new[] { client.AdditionalFieldId_Dokument, client.AdditionalFieldId_Imported, client.AdditionalFieldId_WantInvoice });
        // Stores the imported marker "1" in field 3 of order 1.
        client.UpdateOrder(1, new { additional_fields = new Dictionary<int, string> { [3] = "1" } });
        Assert.Equal("1", (string)Shop.Row("orders", 1)["additional_fields"]["3"]);
        Assert.Equal(3, new ShoperRESTClient(new Context(StorePlatform.Shoper, true)).AdditionalFieldId_Imported); // made once

        // Run returns false because order 99 doesn't exist.
        Assert.False(Run(Function.feedback, new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 2, status = "1" }, new OrderStatusFlag { order_id = 99, status = "1" } } }));
        Assert.Equal(new[] { true, false }, x.Result<CommandResults>("c0").Results.Select(r => r.success));
        // Order 2 moved from status 2 to status 1.
        Assert.Equal(1, (int)Shop.Row("orders", 2)["status_id"]);
    }

    [Fact]
    public void ProductImagesAreDownloaded()
    {
        var client = Client();
        // Product 1 has one image, and GetImage downloads its bytes.
        Assert.Equal(Jpg, client.GetImage(client.GetProductImages(1).Single()));
    }
}


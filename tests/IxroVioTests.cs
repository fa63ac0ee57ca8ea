/*
 * These end-to-end tests cover one store platform integration. A StandIns Server holds a fake shop
 * seeded from the JSON in Seed, and Shop exposes that state to the assertions. Config builds an
 * Exchange from connection settings plus extras and stores it in x. Run puts the commands as c0,
 * c1, ... and runs them for the given functions, and R<T>(i) reads the result of command i. Tokens
 * come from Shop.Issue with lifetimes in seconds. Dispose releases the current Exchange and then
 * the server.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using StandIns;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class IxroVioTests : IDisposable
{
    /// <summary>
    /// Single-quoted JSON, which Json.NET parses. Tests rely on: product 10 being complete while 11
    /// has an empty sku, product 10 having three media links including a non-image, order AL1
    /// carrying items, notes and a payment, AL2 being empty, and the maps used to resolve statuses,
    /// payments, carriers and document types.
    /// </summary>
    const string Seed = @"{'mellenex':{'clientId':'7','clientSecret':'sec','authCode':'code',
 'categories':[{'id':1,'name':'Root','parentIds':[]},{'id':2,'name':'Shoes','parentIds':[1]}],
 'products':[{'id':10,'sku':'AB-1','ean':'590','name':'Red','groupName':'Shoe','unit':'szt','weight':1.5,'priceWithoutTax':100,'priceWithTax':123,'tax':23,'quantity':5,'status':1,'categories':[2]},
  {'id':11,'sku':'','ean':'591','name':'Blank','status':1}],
 'media':[{'id':1,'isMain':false,'productId':10,'link':'http://x/b.jpg'},{'id':2,'isMain':true,'productId':10,'link':'http://x/a.png'},{'id':3,'isMain':false,'productId':10,'link':'http://x/c.pdf'}],
 'priceLists':[{'id':3,'name':'Hurt'}],
 'orders':[{'id':'AL1','status':1,'createdAt':'2024-05-01T10:00:00','orderedAt':'2024-05-01T10:00:00','originalCurrency':'PLN','originalAmountTotalWithTax':150,'paymentType':1,'platformAccountId':4,
   'addressCustomer':{'name':'Jan Kowalski','email':'jan@x.pl','phone':'500100200','streetName':'Polna','streetNumber':'1','city':'Kraków','zipCode':'30-001','country':'PL'},
   'orderItems':[{'sku':'AB-1','originalName':'Red','originalPriceWithTax':61.5,'quantity':2,'tax':23,'type':1},{'originalName':'Kurier','originalPriceWithTax':15,'quantity':1,'type':2}],
   'orderNotes':[{'id':1,'type':1,'comment':'Szybko'}],'orderPayments':[{'idExternal':'P1','paymentDate':'2024-05-01T11:00:00'}]},
  {'id':'AL2','status':2,'createdAt':'2024-05-02T10:00:00','orderItems':[]}],
 'orderTags':{'AL1':[{'id':'1','name':'VIP'}]},
 'maps':{'status':[{'id':1,'name':'Nowe'},{'id':2,'name':'Wysłane'}],'payment':[{'id':1,'name':'Przelew'}],'carrier-account':[{'id':5,'key':'acc_9_x','name':'DPD konto'}],
  'carrier':[{'id':9,'name':'DPD'}],'platform':[{'id':4,'key':'allegro','name':'Allegro'}],'documents':[{'id':2,'key':'E_INVOICE'},{'id':3,'key':'E_RECEIPT'}]}}}";

    readonly Server server = new Server(0, JObject.Parse(Seed));
    Mellenex Shop => server.Get<Mellenex>();
    Exchange x;

    /// <summary>
    /// The extra pairs are appended after the base settings. A request rate of "0" is passed, and
    /// the tokens are taken from the issued JObject.
    /// </summary>
    Exchange Config(JObject tokens, params (string, string)[] more) => x = new Exchange(new[] { ("StorePlatform", "Mellenex"), ("MellenexApiEndpoint", server.BaseUrl + "/mellenex"),
        ("IxroVioId", "7"), ("IxroVioSecret", "sec"), ("MellenexAuthCode", "code"), ("MellenexRequestRate", "0"),
        ("MellenexAccessToken", (string)tokens["accessToken"]), ("MellenexRefreshToken", (string)tokens["refreshToken"]) }.Concat(more).ToArray());

    bool Run(Function function, params Command[] commands) => Run(new[] { function }, commands);

    /// <summary>Leaves the commands as c0, c1, ... (run in that order) and runs WfSync.exe with the functions.</summary>
    bool Run(Function[] functions, params Command[] commands)
    {
        // When no test called Config, tokens are issued with lifetimes of 86400 × 21 and 86400 ×
        // 60 seconds.
        x = x ?? Config(Shop.Issue(86400 * 21, 86400 * 60));
        x.Put(commands);
        return x.Run(functions);
    }

    /// <summary>
    /// The result of command i is stored under the name "c" + i.
    /// </summary>
    T R<T>(int i) => x.Result<T>("c" + i);

    public void Dispose()
    {
        x?.Dispose();
        server.Dispose();
    }

    /// <summary>
    /// Searches the whole settings page and requires exactly one control with that name.
    /// </summary>
    static string Text(SettingsForm form, string name) => form.Page.Controls.Find(name, true).Single().Text;

    [Fact]
    public void SettingsPageLoadsTestsAndSaves()
    {
        Config(Shop.Issue(3600, 7200));
        using (var form = new SettingsForm())
        {
            form.Show();
            Assert.Equal(server.BaseUrl + "/mellenex", Text(form, "textBoxMellenexApiEndpoint"));
            // Click yields the form's text when the connection test passes and Błąd once the
            // access token is replaced with a forged one.
            Assert.Equal(new[] { form.Text }, BaselinkerTests.Click(form, "buttonTest"));
            form.Page.Controls.Find("textBoxMellenexAccessToken", true)[0].Text = "forged.token.x";
            Assert.Equal(new[] { "Błąd" }, BaselinkerTests.Click(form, "buttonTest"));
            // Save writes the edited field, which is read back from settings after the form is
            // closed.
            Assert.True(form.Save());
        }
        Assert.Equal("forged.token.x", Settings.GetString("MellenexAccessToken"));
    }

    [Fact]
    public void SettingsPageGeneratesAndRefreshesTokens()
    {
        // The tokens start empty. linkLabel1 obtains tokens, linkLabel3 refreshes them to a new
        // access token, and with a wrong secret the refresh fails.
        Config(new JObject { ["accessToken"] = "", ["refreshToken"] = "" });
        using (var form = new SettingsForm())
        {
            form.Show();
            Assert.Equal(new[] { form.Text }, BaselinkerTests.Click(form, "linkLabel1"));
            var access = Text(form, "textBoxMellenexAccessToken");
            Assert.Equal(new[] { form.Text }, BaselinkerTests.Click(form, "buttonTest"));
            Assert.Equal(new[] { form.Text }, BaselinkerTests.Click(form, "linkLabel3"));
            Assert.NotEqual(access, Text(form, "textBoxMellenexAccessToken"));
            form.Page.Controls.Find("textBoxIxroVioSecret", true)[0].Text = "wrong";
            Assert.Equal(new[] { "Błąd" }, BaselinkerTests.Click(form, "linkLabel3"));
        }
    }

    [Fact]
    public void TokenFileIsReadByThePageAndRenewedByARunNearExpiry()
    {
        var file = Path.GetTempFileName();
        var old = Shop.Issue(60, 120);
        // The file holds the access token on the first line and the refresh token on the second.
        // The page shows them even though the token settings are empty.
        File.WriteAllText(file, old["accessToken"] + "\r\n" + old["refreshToken"]);
        Config(new JObject { ["accessToken"] = "", ["refreshToken"] = "" }, ("MellenexUseTokenFile", "1"), ("MellenexTokenFilePath", file));
        using (var form = new SettingsForm())
            Assert.Equal((string)old["accessToken"], Text(form, "textBoxMellenexAccessToken"));

        // The run renews the 60-second token and writes the new access token back to the first
        // line of the file.
        Assert.True(Run(Function.orders, new GetPaymentMethodsCommand()));
        var renewed = File.ReadAllLines(file);
        Assert.NotEqual((string)old["accessToken"], renewed[0]);
        File.Delete(file);
    }

    [Fact]
    public void RunRenewsTokensNearExpiryUnlessToldNotTo()
    {
        // With DoNotRefreshTokens the near-expiry token is kept. The same lifetimes without that
        // setting get renewed.
        Config(Shop.Issue(60, 120), ("DoNotRefreshTokens", "1"));
        var access = Settings.GetString("MellenexAccessToken");
        Assert.True(Run(Function.orders, new GetPaymentMethodsCommand()));
        Assert.Equal(access, Settings.GetString("MellenexAccessToken"));
        x.Dispose();
        Config(Shop.Issue(60, 120));
        Assert.True(Run(Function.orders, new GetPaymentMethodsCommand()));
        Assert.NotEqual(access, Settings.GetString("MellenexAccessToken"));
    }

    [Fact]
    public void Categories()
    {
        Assert.True(Run(Function.products, new GetCategoriesCommand()));
        // The root with empty parentIds gets parent 0, and Shoes gets 1.
        Assert.Equal(new[] { 0, 1 }, R<GetCategoriesCommandResult>(0).Categories.Select(c => c.parent_id));
    }

    [Fact]
    public void ProductList()
    {
        Assert.True(Run(Function.products, new GetProductsListCommand()));
        var item = R<GetProductsListCommandResult>(0).ProductListItem.Single(); // the blank sku is left out
        // The list name is the group name, ". ", then the product name.
        Assert.Equal(("AB-1", "Shoe. Red"), (item.symbol, item.name));
    }

    [Fact]
    public void ProductDetails()
    {
        // Id 99 is not in the shop, so the run fails and records an error for 99, yet product 10
        // is still returned.
        Assert.False(Run(Function.products, new GetProductsCommand { product_ids = { 10, 99 } }));
        var r = R<GetProductsCommandResult>(0);
        var p = r.Products.Single();
        Assert.Equal((123m, 100m, 23m, 1.5m), (p.Price.price_gross, p.Price.price_net, p.Price.vat_rate, p.weight.Value));
        // The main image comes first, then the others, and the PDF link is dropped.
        Assert.Equal(new[] { "http://x/a.png", "http://x/b.jpg" }, p.image_urls);
        Assert.Equal(99, r.Errors.Single().id);
    }

    [Fact]
    public void CreateProductsUploadsImagesAndAttributes()
    {
        var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13 };
        var product = new Product { local_id = 1, symbol = "NEW-1", name = "Nowy", enabled = true, Price = new Price { price_gross = 12.3m, vat_rate = 8 },
            images = new List<byte[]> { png }, attributes = new List<IdNamePair> { new IdNamePair("Kolor", "Zielony") } };
        // "ab-1" matches the existing AB-1 regardless of case, so the second product fails and the
        // run reports failure. The first product's new shop id comes back as its message.
        Assert.False(Run(Function.products, new CreateProductsCommand { Products = { product, new Product { local_id = 2, symbol = "ab-1" } } }));
        var results = R<CommandResults>(0).Results;
        Assert.False(results[1].success); // the symbol exists
        var created = Shop.Products.Single(p => (string)p["sku"] == "NEW-1");
        Assert.Equal(results[0].message, (string)created["id"]);
        Assert.Equal("image/png", Shop.Uploads.Values.Single());
        Assert.Equal("Zielony", (string)Shop.Attributes.Single()["attributeFeatures"][0]["value"]);
        Assert.NotNull(created["attributes"]);
    }

    [Fact]
    public void UpdateProductsInBulkAndOneByOne()
    {
        var prices = new Product { local_id = 1, symbol = "AB-1", quantity = 7, Price = new Price { price_gross = 99, vat_rate = 23 },
            ExtendedProperties = XElement.Parse("<ExtendedProperties><ExtendedPrices><IndividualPrice><customer_group>3</customer_group><price>50</price></IndividualPrice></ExtendedPrices></ExtendedProperties>") };
        var named = new Product { local_id = 2, symbol = "AB-1", name = "Czerwony", categories = new List<int> { 1 } };
        named.SetExtendedProperties_Json("location", "Hala");
        Assert.True(Run(Function.products, new UpdateProductsCommand { Products = { prices }, update_price = true, update_quantity = true },
            new UpdateProductsCommand { Products = { named }, update_name = true, update_categories = true }));
        var stored = Shop.Products.Single(p => (int)p["id"] == 10);
        Assert.Equal((99m, 7, "Czerwony", "HA"), ((decimal)stored["priceWithTax"], (int)stored["quantity"], (string)stored["name"], (string)stored["location"]));
        // 61.5 = 50 × 1.23, the individual price of 50 for group 3 with the product's 23% VAT
        // added.
        Assert.Equal(61.5m, (decimal)Shop.PriceCalculated.Single()["customPriceModify"]);

        // A price sent along with attributes still goes out.
        var attributed = new Product { local_id = 3, symbol = "AB-1", Price = new Price { price_gross = 88, vat_rate = 23 }, attributes = new List<IdNamePair> { new IdNamePair("Kolor", "Zielony") } };
        Assert.True(Run(Function.products, new UpdateProductsCommand { Products = { attributed }, update_price = true, update_attributes = true }));
        Assert.Equal(88m, (decimal)Shop.Products.Single(p => (int)p["id"] == 10)["priceWithTax"]);
    }

    [Fact]
    public void PriceGroups()
    {
        Assert.True(Run(Function.orders, new GetStoresCommand()));
        // Price lists are returned as stores, with id "3" named Hurt.
        Assert.Equal("Hurt", R<GetStoresCommandResult>(0).Stores.Single(s => s.id == "3").name);
    }

    [Fact]
    public void OrderListAndOrderDetails()
    {
        Config(Shop.Issue(86400 * 21, 86400 * 60), ("MellenexOrderListMode", "ByStatus - wg statusu"));
        // The order is addressed by the hash of its sub id. The list total is 2 × 61.5 + 15 = 138,
        // not the 150 stored amount.
        Assert.True(Run(Function.orders, new GetOrderListCommand { order_statuses = { "1" } }, new GetOrdersCommand { order_ids = { Order.ComputeSubIdHashCode("AL1") } }));
        var item = R<GetOrderListCommandResult>(0).Orders.Single();
        Assert.Equal(("AL1", 138m, "Nowe"), (item.sub_id, item.total, item.Status.name));
        var order = R<GetOrdersCommandResult>(1).Orders.Single();
        Assert.Equal("Product Shipping AdditionalCost", string.Join(" ", order.Positions.Select(p => p.type)));
        // The 150 − 138 = 12 difference becomes the third, additional-cost position.
        Assert.Equal(12m, order.Positions[2].Price.price_gross);
        // The payment name comes from the payment map, the source from the platform account's key,
        // and the notes from orderNotes.
        Assert.Equal(("Przelew", "allegro", "Kraków", "Szybko"), (order.payment_method, order.order_source, order.CustomerPayment.city, order.notes));
    }

    [Fact]
    public void OrderStatusesAndStatusChange()
    {
        // Status "2" is in the status map and "8" is not, so only the first change succeeds, the
        // run fails, and the order ends in status 2.
        Assert.False(Run(Function.feedback, new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { sub_id = "AL1", status = "2" }, new OrderStatusFlag { sub_id = "AL1", status = "8" } } }));
        Assert.Equal(new[] { true, false }, R<CommandResults>(0).Results.Select(r => r.success));
        Assert.Equal(2, (int)Shop.Orders[0]["status"]);
        Assert.True(Run(Function.orders, new GetOrderStatusesCommand()));
        Assert.Equal(new[] { "Nowe", "Wysłane" }, R<GetOrderStatusesCommandResult>(0).Statuses.Select(s => s.name));
    }

    [Fact]
    public void ShippingMethods()
    {
        Assert.True(Run(Function.orders, new GetShippingMethodsCommand()));
        Assert.Equal("Kurier", R<GetShippingMethodsCommandResult>(0).ShippingMethods.Single().name);
    }

    [Fact]
    public void TrackingNumbers()
    {
        // The order's id is known from the list fetched earlier in the same WfSync.exe run.
        Assert.True(Run(new[] { Function.orders, Function.feedback }, new GetOrderListCommand(),
            new SetOrderShippingNumberCommand { order_id = Order.ComputeSubIdHashCode("AL2"), shipping_number = "T1; T2,T1", provider = "DPD konto" }));
        // "T1; T2,T1" splits on ';' and ',', is trimmed, and sends T1 once. The provider name
        // resolves through the carrier-account map to carrier 9.
        Assert.Equal(new[] { "T1", "T2" }, Shop.Shipments.Where(s => (string)s["orderId"] == "AL2" && (int)s["carrierProviderId"] == 9).Select(s => (string)s["tracking"]));
    }

    [Fact]
    public void PaymentMethods()
    {
        Assert.True(Run(Function.orders, new GetPaymentMethodsCommand()));
        Assert.Equal("Przelew", R<GetPaymentMethodsCommandResult>(0).Payments.Single().id);
    }

    [Fact]
    public void InvoicePdfs()
    {
        var invoice = new OrderInvoice { order_id = 1, sub_id = "AL1", local_id = 5, local_invoice_number = "FV/1", pdfInvoce = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 x") };
        Assert.True(Run(Function.feedback, new UploadInvoicesCommand { OrderInvoices = { invoice } }));
        var document = Shop.Documents.Single();
        // Type 2 is the document map id with key E_INVOICE, and the PDF is uploaded as
        // application/pdf.
        Assert.Equal(("FV/1", 2, "application/pdf"), ((string)document["number"], (int)document["type"], Shop.Uploads[(string)document["media"]]));
    }

    [Fact]
    public void DocumentNumberAsDocumentOrNote()
    {
        Config(Shop.Issue(86400 * 21, 86400 * 60), ("MellenexSendDocNumber", "1"));
        Assert.True(Run(new[] { Function.orders, Function.feedback }, new GetOrderListCommand(), new SetOrderInvoiceNumberCommand { order_id = Order.ComputeSubIdHashCode("AL1"), invoice_number = "PA/7" }));
        // The number is sent as a document of type 3, the map id with key E_RECEIPT.
        Assert.Equal(("PA/7", 3), ((string)Shop.Documents.Single()["number"], (int)Shop.Documents.Single()["type"]));
        x.Dispose();
        Config(Shop.Issue(86400 * 21, 86400 * 60), ("MellenexSendDocNumber", "1"), ("MellenexSendDocNumberAsNote", "1"));
        Assert.True(Run(new[] { Function.orders, Function.feedback }, new GetOrderListCommand(), new SetOrderInvoiceNumberCommand { order_id = Order.ComputeSubIdHashCode("AL1"), invoice_number = "FV/8" }));
        // With the note option, the number goes into a new order note instead.
        Assert.Equal("FV/8", (string)Shop.Orders[0]["orderNotes"].Last["comment"]);
    }
}

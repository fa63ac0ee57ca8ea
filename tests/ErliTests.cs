/*
 * Runs the Erli integration against a local server seeded from Seed, in two ways. One way goes
 * through WfSync's exchange folder: Run writes the commands as c0, c1, ... and runs one function,
 * and R or x.Result read back what each command wrote. The other way calls an ErliHTTPClient from
 * Client directly. xUnit makes a new instance for each test, so each test gets its own server, and
 * what its commands change is checked through Shop. The Exchange is made on the first Run and
 * reused after that, so R only works after a Run.
 */
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Broker.Infrastructure;
using ErliClient;
using ErliClient.Config;
using ErliClient.Types;
using Newtonsoft.Json.Linq;
using StandIns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading;
using System.Windows.Forms;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class ErliTests : IDisposable
{
    /// <summary>
    /// The tests rely on cases in this data: categories are listed 3, 1, 2 while Dictionaries
    /// expects 1, 2, 3; payments 1 and 3 share the code blik; orders 1001 and 1003 share one
    /// userEmail and only 1002 is returned; and P2 has no price.
    /// </summary>
    const string Seed = @"{'erli':{'token':'KEY','me':{'name':'Sklep'},'responsibleProducers':[{'id':1,'name':'Acme'}],
 'categories':[{'id':3,'name':'C'},{'id':1,'name':'A'},{'id':2,'name':'B'}],'deliveryVendors':['dpd','inpost'],
 'shippingMethods':[{'id':'kurier','name':'Kurier'}],
 'payments':[{'id':1,'methodCode':'blik','methodName':'BLIK'},{'id':2,'methodCode':'card','methodName':'Karta'},{'id':3,'methodCode':'blik','methodName':'Blik'}],
 'orders':[{'id':'1001','created':'2024-05-01T10:00:00','sellerStatus':'pending','userEmail':'a@x.pl'},
  {'id':'1002','created':'2024-05-02T10:00:00','sellerStatus':'returned','userEmail':'b@x.pl'},
  {'id':'1003','created':'2024-05-03T10:00:00','sellerStatus':'sent','userEmail':'a@x.pl'}],
 'products':[{'externalId':'P1','sku':'AB-1','ean':'590','name':'Red','price':10,'stock':5},{'externalId':'P2','sku':'AB-2','ean':'591','name':'Blue','stock':1}]}}";

    readonly Server server = new Server(0, JObject.Parse(Seed));
    Erli Shop => server.Get<Erli>();
    Exchange x;

    public void Dispose()
    {
        // The null check is needed because tests that only use Client never create an Exchange.
        x?.Dispose();
        server.Dispose();
    }

    /// <summary>Leaves the commands as c0, c1, ... and runs WfSync.exe with the function.</summary>
    bool Run(Function function, params Command[] commands)
    {
        // CreateProducts finds the delivery time 3 and this invoice type on the created product as
        // dispatchTime and invoiceType.
        x = x ?? new Exchange(("StorePlatform", "Erli"), ("ErliToken", "KEY"), ("ErliUrl", server.BaseUrl + "/erli"), ("ErliMaxRequestRate", "0"),
            ("ErliDeliveryTime", "3"), ("ErliInvoiceType", "withoutInvoice - Bez faktury"));
        x.Put(commands);
        // Comes back false in SetOrderStatus and CreateProducts, where one item fails while the
        // others succeed.
        return x.Run(function);
    }

    /// <summary>
    /// Reads c{i}.result.json, so it only works for commands that write a JSON result;
    /// CommandResults are read through x.Result instead.
    /// </summary>
    JToken R(int i) => x.Json("c" + i);

    ErliHTTPClient Client() => new ErliHTTPClient(new Context(StorePlatform.Erli) { AccessToken = "KEY", ErliUrl = server.BaseUrl + "/erli" });

    /// <summary>
    /// Clicks the test button and waits up to 20 seconds for the status label to get text, then
    /// returns that text, or an empty string if none came.
    /// </summary>
    static string TestButton(SettingsForm form)
    {
        var label = form.Page.Controls.Find("connectionStatusLabel", true).Single();
        // Emptied first because the wait below takes any text as the answer, and text left from an
        // earlier click would end it at once.
        label.Text = "";
        // The click's await resumes on the thread pool and hands the label its text through Invoke (Mono's WinForms
        // context posts to the thread that first used it, which may be another test's).
        var context = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        ((Button)form.Page.Controls.Find("buttonTestujBroker", true).Single()).PerformClick();
        // The old context goes back right after the click, so only the click's own continuations
        // see the plain one.
        SynchronizationContext.SetSynchronizationContext(context);
        // DoEvents runs the Invoke calls queued for this thread, which is how the label gets its
        // text while this loop is blocking the thread.
        for (var until = DateTime.Now.AddSeconds(20); label.Text == "" && DateTime.Now < until; Thread.Sleep(10))
            Application.DoEvents();
        return label.Text;
    }

    [Fact]
    public void SettingsPageLoadsTestsAndSaves()
    {
        using (var config = new TempConfig(("StorePlatform", "Erli"), ("ErliToken", "KEY"), ("ErliUrl", server.BaseUrl + "/erli"), ("ErliMaxRequestRate", "20"),
            ("ErliTransportVat", "Highest - Najwyższa stawka VAT za towar z zamówienia")))
        using (var form = new SettingsForm())
        {
            form.Show();
            var page = (ConnectionSettings)form.Page;
            // Split keeps only the mode word before the dash; the order sort is absent from the
            // config, so it shows Date.
            Assert.Equal(("Highest", "Date - Data"), (page.Controls.Find("comboBoxErliTransportVat", true)[0].Text.Split(' ')[0], page.Controls.Find("comboBoxErliOrderSort", true)[0].Text));
            Assert.Equal(Context.ShippingTaxMode.Highest, page.GetBrokerContext().ShippingTaxModeOption);
            Assert.StartsWith("Połączenie z serwerem nawiązane", TestButton(form));
            // The token is only typed, not saved: the test button uses the form's current value,
            // so the server answers 401.
            page.Controls.Find("textBoxErliToken", true)[0].Text = "WRONG";
            Assert.Contains("401", TestButton(form));
            ((ComboBox)page.Controls.Find("comboBoxErliInvoiceType", true)[0]).SelectedIndex = 3;
            // Save writes to the temporary config. A Context built from settings then reads back
            // the typed token with the rate and URL unchanged, and invoice combo index 3 as
            // withoutInvoice.
            Assert.True(form.Save());
            var saved = new Context(StorePlatform.Erli, fromSettings: true);
            Assert.Equal((Context.InvoiceType.withoutInvoice, Context.ShippingTaxMode.Highest, "WRONG", 20, server.BaseUrl + "/erli"),
                (saved.InvoiceMode, saved.ShippingTaxModeOption, saved.AccessToken, saved.MaxRequestRate, saved.ErliUrl));
        }
    }

    [Fact]
    public void Dictionaries()
    {
        Assert.True(Run(Function.orders, new GetShippingMethodsCommand()));
        Assert.Single(R(0));
        using (var client = Client())
        {
            // With a page size of 2, the three categories take two requests, and they come back in
            // id order although the seed lists them 3, 1, 2.
            Assert.Equal(new[] { 1, 2, 3 }, client.GetCategoryList(2).Result.Select(c => c.Id)); // two pages
            Assert.Equal(new[] { "dpd", "inpost" }, client.DeliveryVendors.Value.Result);
            Assert.Single(client.ManufacturerList.Value.Result);
        }
    }

    [Fact]
    public void PaymentsAndPaymentMethods()
    {
        Assert.True(Run(Function.orders, new GetPaymentMethodsCommand()));
        // Payments 1 and 3 both have the code blik, yet only one blik method is listed, under
        // payment 1's name.
        Assert.Equal(new[] { "blik BLIK", "card Karta" }, R(0).Select(m => m["id"] + " " + m["name"]));
        using (var client = Client())
        {
            // With batchSize 1, each id is asked for alone: 2 is found and lands in Resolved,
            // while 9 is not and lands in Unresolved.
            var payments = client.GetPayments(new[] { "2", "9" }, batchSize: 1).Result;
            Assert.Equal(("card", "2", "9"), (payments.Items.Single().MethodCode, payments.Resolved.Single(), payments.Unresolved.Single()));
        }
    }

    [Fact]
    public void OrderListByFilterAndById()
    {
        // Both commands run in one WfSync run: limit 2 keeps 1001 and 1002, and of the ids 1003
        // and 9999 only 1003 is found.
        Assert.True(Run(Function.orders, new GetOrderListCommand { limit = 2 }, new GetOrdersCommand { order_ids = { 1003, 9999 } }));
        Assert.Equal(new[] { "1001", "1002" }, R(0)["Items"].Select(o => (string)o["id"]));
        Assert.Equal(("1003", "9999"), ((string)R(1)["Items"].Single()["id"], (string)R(1)["Unresolved"].Single()));
        using (var client = Client())
        {
            Assert.Equal(new[] { "1001", "1002" }, client.GetOrderList(null, batchSize: 1, limit: 2).Result.Items.Select(o => o.Id));
            // Orders 1001 and 1003 are the ones with this e-mail.
            Assert.Equal(new[] { "1001", "1003" }, client.GetOrdersBy(Context.OrderFilteringMode.userEmail, new[] { "a@x.pl" }).Result.Items.Select(o => o.Id));
            Assert.Equal("returned", client.GetOrderById("1002").Result.SellerStatus);
            Assert.Equal("1002", client.GetOrderReturnList(new[] { "returned" }).Result.Items.Single().Id);
        }
    }

    [Fact]
    public void SetOrderStatus()
    {
        // The second flag gives only order_id 5, which is not a seeded id, and it fails; one
        // failed flag makes the run return false, yet the first flag is still applied.
        Assert.False(Run(Function.feedback, new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { sub_id = "1001", status = "sent" }, new OrderStatusFlag { order_id = 5, status = "sent" } } }));
        Assert.Equal(new[] { true, false }, x.Result<CommandResults>("c0").Results.Select(r => r.success));
        Assert.Equal("sent", (string)Shop.Orders[0]["sellerStatus"]);
    }

    [Fact]
    public void TrackingNumber()
    {
        Assert.True(Run(Function.feedback, new SetOrderShippingNumberCommand { order_id = 1002, shipping_number = "T1", provider = "inpost" }));
        var parcel = Shop.Parcels.Single();
        Assert.Equal(("1002", "T1", "inpost"), ((string)parcel["orderId"], (string)parcel["trackingNumber"], (string)parcel["vendor"]));
    }

    [Fact]
    public void ProductListAndById()
    {
        // The test expects id 1002 to resolve to the product with sku AB-2, and 5 to stay
        // unresolved.
        Assert.True(Run(Function.products, new GetProductsListCommand(), new GetProductsCommand { product_ids = { 1002, 5 } }));
        Assert.Equal(new[] { "P1", "P2" }, R(0)["Items"].Select(p => (string)p["externalId"]));
        Assert.Equal(("AB-2", "1002", "5"), ((string)R(1)["Items"].Single()["sku"], (string)R(1)["Resolved"].Single(), (string)R(1)["Unresolved"].Single()));
    }

    [Fact]
    public void CreateProducts()
    {
        var product = new Product { local_id = 1, symbol = "NEW", name = "Nowy", quantity = 4, enabled = true, Price = new Price { price_gross = 12.3m, vat_rate = 23 } };
        // The second product has a symbol but no name or price and fails, so the run returns false
        // while the first product is still created.
        Assert.False(Run(Function.products, new CreateProductsCommand { Products = { product, new Product { local_id = 2, symbol = "NONAME" } } }));
        var results = x.Result<CommandResults>("c0").Results;
        Assert.Equal(new[] { true, false }, results.Select(r => r.success));
        var created = Shop.Products.Single(p => (string)p["sku"] == "NEW");
        // The success message is the new product's externalId; enabled gives status active, and
        // dispatchTime and invoiceType come from the exchange settings, not from the product.
        Assert.Equal((results[0].message, 12.3m, 4, "active", 3, "withoutInvoice"),
            ((string)created["externalId"], (decimal)created["price"], (int)created["stock"], (string)created["status"], (int)created["dispatchTime"], (string)created["invoiceType"]));
    }

    [Fact]
    public void UpdateOneProduct()
    {
        using (var client = Client())
        {
            var p1 = client.GetProductsByIdAsDictionary(new[] { "P1" }).Result["P1"];
            // Only Name is flagged, so quantity 0 is not sent and stock stays at the seeded 5.
            Assert.True(client.UpdateProduct(new Product { local_id = 1, name = "Czerwony", quantity = 0 }, p1, new ErliUpdateProperties { Name = true }).Result.success);
            Assert.Equal(("Czerwony", 5), ((string)Shop.Products[0]["name"], (int)Shop.Products[0]["stock"]));
            // The server refuses stock -1, and the returned result carries the 400 status in its
            // message.
            var failed = client.UpdateProduct(new Product { local_id = 1, quantity = -1 }, p1, new ErliUpdateProperties { Stock = true }).Result;
            Assert.Contains("400", failed.message);
        }
    }

    [Fact]
    public void UpdateProductsInBatches()
    {
        // Products are matched by symbol against sku. With only update_quantity set, the name X is
        // not applied, and NOPE matches nothing, so it gets 404.
        Assert.True(Run(Function.products, new UpdateProductsCommand { update_quantity = true,
            Products = { new Product { symbol = "AB-1", quantity = 9, name = "X" }, new Product { symbol = "AB-2", quantity = 0 }, new Product { symbol = "NOPE" } } }));
        Assert.Equal(new[] { 200, 200, 404 }, R(0).Select(r => (int)r["status"]));
        Assert.Equal((9, 0, "Red"), ((int)Shop.Products[0]["stock"], (int)Shop.Products[1]["stock"], (string)Shop.Products[0]["name"]));
        using (var client = Client())
        {
            var erli = client.GetProductList().Result.Items;
            // A refused chunk marks its products failed; the next chunk still goes.
            var results = client.UpdateProducts(new[] { (new Product { quantity = -1 }, erli[0]), (new Product { quantity = 3 }, erli[1]) }, new ErliUpdateProperties { Stock = true }, batchSize: 1).Result;
            Assert.Equal(new[] { 500, 200 }, results.Select(r => r.Status));
            Assert.Equal(3, (int)Shop.Products[1]["stock"]);
        }
    }

    [Fact]
    public void GatewayKeepsToTheRequestsPerMinute()
    {
        // The gateway allows two requests per minute, and the token cancels after one second: the
        // first two calls go through, and the third is cancelled instead.
        using (var gateway = new HttpGateway(new HttpGatewayOptions { BaseAddress = server.BaseUrl + "/erli/svc/shop-api/", MaxRequestPerMinute = 2, AuthorizationHeader = new AuthenticationHeaderValue("Bearer", "KEY") }))
        using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(1)))
        {
            gateway.GetAsync("me", cts.Token).Wait();
            gateway.GetAsync("me", cts.Token).Wait();
            // GetAwaiter().GetResult() rethrows the cancellation itself, where Wait would wrap it
            // in an AggregateException.
            Assert.ThrowsAny<OperationCanceledException>(() => gateway.GetAsync("me", cts.Token).GetAwaiter().GetResult());
        }
    }
}

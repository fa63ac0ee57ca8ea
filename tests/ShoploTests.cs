/*
 * Drives the Shoplo integration against a Server seeded from the Seed JSON. Each test either runs
 * a sync Function through an Exchange, which carries commands as c0, c1, ... and gives back their
 * JSON answers, or opens ShoploRESTClient straight from a TempConfig. It then checks what the
 * server stored. The settings-page tests show a SettingsForm and click its controls, while a Timer
 * approves the AuthorizeForm or closes message boxes inside the click's modal loop. One Exchange
 * serves every Run in a test, and Dispose releases it before the server.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using ShoploClient;
using ShoploClient.ShoploRESTClient;
using ShoploClient.ShoploRESTClient.Types;
using StandIns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class ShoploTests : IDisposable
{
    /// <summary>
    /// With pageSize 2, the three orders need two pages, which the unlimited list in
    /// OrderListAndDetails must read in full. The SKUs 'sa-2' and 'SA-2' sit in two different
    /// products. 'tokens' maps the access token AT to its secret ATS.
    /// </summary>
    const string Seed = @"{'shoplo':{'consumerKey':'ck','consumerSecret':'cs','userId':7,'pageSize':2,'tokens':{'AT':'ATS'},
 'order_statuses':[{'id':1,'name':'Nowe'},{'id':2,'name':'W realizacji'},{'id':3,'name':'Wysłane'}],
 'payments':[{'id':4,'name':'Przelew','is_active':1}],
 'categories':[{'id':1,'name':'Buty','parent':0},{'id':2,'name':'Sandały','parent':1}],
 'orders':[{'id':1,'order_status':1,'price':100,'notes':'Proszę szybko','order_items':[]},{'id':2,'order_status':2,'price':50},
  {'id':3,'order_status':1,'price':70,'delivery_price':9.99,'order_items':[{'id':1,'product_id':10,'variant_id':20,'sku':'AB-1','quantity':2,'price':35}]}],
 'products':[{'id':10,'name':'But','description':'opis','variants':[{'id':20,'product_id':10,'sku':'AB-1','price':35,'quantity':4}]},
  {'id':11,'name':'Sandał','variants':[{'id':21,'product_id':11,'sku':'SA-1'},{'id':22,'product_id':11,'sku':'sa-2'}]},
  {'id':12,'name':'Kopia','variants':[{'id':23,'product_id':12,'sku':'SA-2'}]}]}}";

    /// <summary>
    /// xUnit makes a new class instance for each test, so each test gets a fresh server, and orders
    /// or products changed by one test don't reach another.
    /// </summary>
    readonly Server server = new Server(0, JObject.Parse(Seed));
    /// <summary>
    /// The server's live Shoplo state, used to check what the client wrote.
    /// </summary>
    Shoplo Shop => server.Get<Shoplo>();
    /// <summary>
    /// Made lazily by Run with the default Config, or set beforehand by a test that needs other
    /// settings.
    /// </summary>
    Exchange x;

    (string, string)[] Config(string token = "AT", string secret = "ATS", string apiKey = "cs") => new[] { ("StorePlatform", "Shoplo"),
        ("ShoploServiceUrl", server.BaseUrl + "/shoplo/services/"), ("ShoploClientId", "ck"), ("ShoploApiKey", apiKey), ("ShoploOauthToken", token), ("ShoploOauthTokenSecret", secret) };

    /// <summary>Leaves the commands as c0, c1, ... and runs WfSync.exe with the function.</summary>
    bool Run(Function function, params Command[] commands)
    {
        // ?? keeps one Exchange per test. Each Put numbers its commands from c0 again, as the
        // second Run in StatusesPaymentMethodsAndCategories shows by reading its categories from
        // c0.
        x = x ?? new Exchange(Config());
        x.Put(commands);
        // False when a command fails, even if others succeed, as with the unknown order 9 in
        // ImportedMarkAndStatus.
        return x.Run(function);
    }

    /// <summary>
    /// The JSON answer of command i from the latest Run.
    /// </summary>
    JToken J(int i) => x.Json("c" + i);

    /// <summary>The client as WfSync.exe opens it, from the settings.</summary>
    static void WithClient(Action<ShoploRESTClient> use)
    {
        // fromSettings reads whatever TempConfig is in place, so every caller wraps WithClient in
        // one.
        using (var client = new ShoploRESTClient(new Context(StorePlatform.Shoplo, fromSettings: true)))
            use(client);
    }

    public void Dispose()
    {
        // x stays null in tests that only used WithClient.
        x?.Dispose();
        server.Dispose();
    }

    /// <summary>
    /// The user at the authorize page: opens the address with the dialog's request token and approves; the page's
    /// redirect to the callback is what the dialog's browser reports as navigated.
    /// </summary>
    void Approve(AuthorizeForm dialog)
    {
        // Calls the server's authorize endpoint with the dialog's request token and callback. The
        // callback is escaped because it is itself a URL inside the query string.
        var request = (HttpWebRequest)WebRequest.Create($"{server.BaseUrl}/shoplo/services/oauth/authorize?oauth_token={dialog.oauth_token}&oauth_callback={Uri.EscapeDataString(dialog.callback_url)}");
        // Redirects are off, so the Location header, the callback the server builds, is read
        // rather than followed.
        request.AllowAutoRedirect = false;
        string location;
        using (var response = (HttpWebResponse)request.GetResponse())
            location = response.Headers["Location"];
        // Single throws unless the dialog holds exactly one WebBrowser.
        var browser = dialog.Controls.OfType<WebBrowser>().Single();
        // OnNavigated is protected, so reflection raises Navigated as if the browser had reached
        // the callback, with no real page load.
        typeof(WebBrowser).GetMethod("OnNavigated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser, new object[] { new WebBrowserNavigatedEventArgs(new Uri(location)) });
    }

    /// <summary>Clicks a page control; the authorize dialog is approved (or closed), message boxes are closed, their captions returned.</summary>
    List<string> Click(SettingsForm form, string name, bool approve = true)
    {
        var captions = new List<string>();
        // Searches child controls too. Single needs the name to be unique on the page.
        var control = form.Page.Controls.Find(name, true).Single();
        // A Windows Forms Timer ticks on the UI thread, so it still fires inside the modal loop of
        // a dialog or message box that the click opens. Without it, the click would never return.
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                // Stopped during the tick, so a slow Approve or Close can't set off a nested tick.
                // It is started again at the end to catch a box that appears later, such as the
                // result shown after approval.
                timer.Stop();
                // ToList copies OpenForms first, because closing a form changes that collection
                // during the loop.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    if (f is AuthorizeForm dialog && approve)
                        Approve(dialog);
                    else
                    {
                        // When approve is false, the AuthorizeForm lands here too, so its caption
                        // is recorded as well.
                        captions.Add(f.Text);
                        f.Close();
                    }
                timer.Start();
            };
            timer.Start();
            // LinkLabel has no PerformClick, so its protected OnLinkClicked is invoked with the
            // first link.
            if (control is LinkLabel link)
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            else
                ((Button)control).PerformClick();
        }
        // Captions are in the order the forms were closed. PerformClick returns only after the
        // handler ends, and so after its boxes were closed.
        return captions;
    }

    static string Text(SettingsForm form, string name) => form.Page.Controls.Find(name, true).Single().Text;

    [Fact]
    public void SettingsPageSignsInTestsAndSaves()
    {
        // The config starts with an old token pair, so the test can see sign-in replace it.
        using (new TempConfig(Config("old", "old-secret")))
        {
            using (var form = new SettingsForm())
            {
                form.Show();
                Assert.Equal("old", Text(form, "textBoxShoploOauthToken"));
                // Signing in opens the AuthorizeForm, which Click approves. No message box may
                // follow.
                Assert.Empty(Click(form, "linkLabel1"));
                var token = Text(form, "textBoxShoploOauthToken");
                // Shop.Tokens maps each token the server issued to its secret, so the fields must
                // hold a matching pair.
                Assert.Equal(Shop.Tokens[token], Text(form, "textBoxShoploOauthTokenSecret"));
                Assert.Equal(new[] { "Sukces" }, Click(form, "buttonTestujBroker"));
                // Save must report success. The settings are checked once the form is disposed.
                Assert.True(form.Save());
            }
            Assert.Equal(Shop.Tokens[Settings.GetString("ShoploOauthToken")], Settings.GetString("ShoploOauthTokenSecret"));
        }
    }

    [Fact]
    public void SignInRefusedCancelledOrForged()
    {
        using (new TempConfig(Config(apiKey: "wrong")))
        using (var form = new SettingsForm())
        {
            form.Show();
            Assert.Equal(new[] { "Błąd" }, Click(form, "linkLabel1")); // the request token is refused to a bad signature
        }
        using (new TempConfig(Config()))
        using (var form = new SettingsForm())
        {
            form.Show();
            // Closing the authorize dialog unapproved gives a 'Błąd' box and leaves the token
            // field unchanged.
            Assert.Equal(new[] { "AuthorizeForm", "Błąd" }, Click(form, "linkLabel1", approve: false));
            Assert.Equal("AT", Text(form, "textBoxShoploOauthToken"));
            // A secret the server never issued for AT makes the connection test fail.
            form.Page.Controls.Find("textBoxShoploOauthTokenSecret", true)[0].Text = "forged";
            Assert.Equal(new[] { "Błąd" }, Click(form, "buttonTestujBroker"));
        }
        // The Exchange is set before Run so the ?? there keeps the wrong secret, and the sync run
        // fails.
        x = new Exchange(Config(secret: "forged"));
        Assert.False(Run(Function.orders, new GetOrderStatusesCommand()));
    }

    [Fact]
    public void OrderListAndDetails()
    {
        // The first list filters on status 1 with limit 5, so only orders 3 and 1 come back,
        // higher id first. The second has neither filter nor limit.
        Assert.True(Run(Function.orders, new GetOrderListCommand { order_statuses = { "1" }, limit = 5 }, new GetOrderListCommand(), new GetOrdersCommand { order_ids = { 3 } }));
        Assert.Equal(new[] { 3, 1 }, J(0).Select(o => (int)o["id"]));
        Assert.Equal(new[] { 3, 2, 1 }, J(1).Select(o => (int)o["id"])); // no limit: every page
        // Each GetOrders answer wraps the details in an 'order' property.
        var order = J(2).Single()["order"];
        Assert.Equal((9.99m, "AB-1", 2m), ((decimal)order["delivery_price"], (string)order["order_items"][0]["sku"], (decimal)order["order_items"][0]["quantity"]));
    }

    [Fact]
    public void ImportedMarkAndStatus()
    {
        // Marking order 1 as imported appends a tag line with notes1 to its notes and leaves its
        // status at 1.
        Assert.True(Run(Function.orders, new SetOrdersAsImportedCommand { OrderImportFlags = { new OrderImportFlag { order_id = 1, notes1 = "ZK/1" } } }));
        Assert.Equal(("Proszę szybko\n[Zaimportowane SubSync] ZK/1", 1), ((string)Shop.Orders[0]["notes"], (int)Shop.Orders[0]["order_status"]));
        // Each flag gets its own result. Order 9 is unknown, so Run is false, yet order 1 still
        // moves to status 3.
        Assert.False(Run(Function.feedback, new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 1, status = "3", document_number = "FV/2" },
            new OrderStatusFlag { order_id = 9, status = "3" } } }));
        Assert.Equal(new[] { true, false }, x.Result<CommandResults>("c0").Results.Select(r => r.success));
        Assert.Equal(3, (int)Shop.Orders[0]["order_status"]);
        // Gives back the customer's text without the lines the sync added, and the document number
        // FV/2 through out.
        Assert.Equal("Proszę szybko", ShoploRESTClient.ParseOrderListItemNotes((string)Shop.Orders[0]["notes"], " ", out var document));
        Assert.Equal("FV/2", document);
    }

    [Fact]
    public void StatusesPaymentMethodsAndCategories()
    {
        Assert.True(Run(Function.orders, new GetOrderStatusesCommand(), new GetPaymentMethodsCommand()));
        Assert.Equal(new[] { "Nowe", "W realizacji", "Wysłane" }, J(0).Select(s => (string)s["name"]));
        Assert.Equal("Przelew", (string)J(1).Single()["name"]);
        Assert.True(Run(Function.products, new GetCategoriesCommand()));
        // Sandały has parent 1, the category Buty; the top category has 0.
        Assert.Equal(new[] { 0, 1 }, J(0).Select(c => (int)c["parent"]));
    }

    [Fact]
    public void ProductListAndDetails()
    {
        Assert.True(Run(Function.products, new GetProductsListCommand(), new GetProductsCommand { product_ids = { 10 } }));
        // Every variant of every product, in seed order, with each SKU's case kept.
        Assert.Equal(new[] { "AB-1", "SA-1", "sa-2", "SA-2" }, J(0).SelectMany(p => p["variants"]).Select(v => (string)v["sku"]));
        Assert.Equal(("opis", 35m), ((string)J(1).Single()["description"], (decimal)J(1).Single()["variants"][0]["price"]));
    }

    [Fact]
    public void ProductCountAndLookupBySku()
    {
        using (new TempConfig(Config()))
            WithClient(client =>
            {
                // Counts products (3), not variants (4).
                Assert.Equal(3, client.GetProductsCount());
                // Lookup ignores case: 'ab-1' finds product 10 with variant 20.
                Assert.Equal((10, 20L), (client.GetProductIdBySKU("ab-1", out var variant), variant));
                Assert.Throws<ArgumentException>(() => client.GetProductIdBySKU("SA-2", out _)); // two variants in two products
                // An SKU no variant has raises KeyNotFoundException.
                Assert.Throws<KeyNotFoundException>(() => client.GetProductIdBySKU("XX", out _));
            });
    }

    [Fact]
    public void CreateProduct()
    {
        var request = new CreateProductRequest();
        (request.product.name, request.product.sku, request.product.price, request.product.quantity) = ("Klapki", "KL-1", 19.5m, 3);
        using (new TempConfig(Config()))
            WithClient(client =>
            {
                // The new product gets id 13, after the seeded 10 to 12, and its variant id comes
                // back through out.
                Assert.Equal(13, client.CreateProduct(request, out var variant));
                var stored = Shop.Products.Last();
                Assert.Equal(("Klapki", variant, "KL-1", 19.5m), ((string)stored["name"], (long)stored["variants"][0]["id"], (string)stored["variants"][0]["sku"], (decimal)stored["variants"][0]["price"]));
            });
    }

    [Fact]
    public void UpdateProductAndVariant()
    {
        using (new TempConfig(Config()))
            WithClient(client =>
            {
                // Each update returns the id it changed.
                Assert.Equal(10, client.UpdateProduct(10, new Dictionary<string, object> { ["name"] = "But zimowy" }));
                Assert.Equal(20, client.UpdateVariant(10, 20, new Dictionary<string, object> { ["price"] = 40m, ["quantity"] = 1 }));
                Assert.Throws<Exception>(() => client.UpdateVariant(10, 21, new Dictionary<string, object> { ["price"] = 1 })); // not this product's variant
            });
        // Read after WithClient, so both updates are in the stored product.
        var variant = Shop.Products[0]["variants"][0];
        Assert.Equal(("But zimowy", 40m, 1), ((string)Shop.Products[0]["name"], (decimal)variant["price"], (int)variant["quantity"]));
    }
}

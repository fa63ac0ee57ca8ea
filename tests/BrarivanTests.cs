using BrariVio;
using Brarivan.Client;
using Brarivan.Config.ProductCategory;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using StandIns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;
using PositionType = Broker.BrokerTypes.OrderPosition.PositionType;

public class BrarivanTests : IDisposable
{
    const string Seed = @"{'brarivan':{'clientId':'id1','clientSecret':'sec1','maxPerPage':2,
 'vatRates':[{'id':1,'rate':23,'name':'23%'},{'id':2,'rate':8,'name':'8%'}],
 'statuses':[{'status_id':1,'name':'Nowe','position':2},{'status_id':2,'name':'Wysłane','position':1}],
 'warehouses':[{'warehouse_id':1,'name':'Główny'},{'warehouse_id':2,'name':'Zapas'}],
 'categories':[{'category_id':1,'parent_id':0,'name':'Buty'},{'category_id':2,'parent_id':1,'name':'Sandały'},{'category_id':3,'parent_id':0,'name':'Torby'}],
 'orders':[{'order_id':11,'order_number':'A/11','date':'2024-05-01T10:00:00','currency':'PLN','status_id':1,'status_name':'Nowe','email':'jan@x.pl',
   'ship_first_name':'Jan','ship_last_name':'Kowalski','ship_city':'Kraków','invoice_company':'Firma','invoice_nip':'123','invoice_city':'Gdańsk','invoice_type':'faktura',
   'delivery_name':'Kurier','delivery_price':15,'delivery_vat_id':1,'payment_name':'Pobranie','payment_price':5,'discount_price':10,
   'products':[{'product_order_id':1,'name':'But','symbol':'B','variant_code':'B-42','quantity':2,'price_with_tax':61.5,'pricetax_without_discount':70,'price_total':123,'vat_rate_id':1},
    {'product_order_id':2,'name':'Pasta','symbol':'P','quantity':1,'price_with_tax':10.8,'price_total':10.8,'vat_rate_id':2}]},
  {'order_id':12,'order_number':'A/12','date':'2024-05-02T10:00:00','status_id':2,'ship_company':'Sklep','delivery_name':'Paczkomat','payment_name':'Przelew','products':[]},
  {'order_id':13,'order_number':'A/13','date':'2024-05-03T10:00:00','status_id':1,'delivery_name':'Kurier','payment_name':'Przelew','products':[]}],
 'products':[{'product_id':1,'name':'But','product_code':'B','has_variants':true,'price':100,'vat_rate':23,'product_symbol':'B'},
  {'product_id':2,'name':'Pasta','product_code':'P','ean':'591','price':10.8,'vat_rate':8,'quantity':4,'content_html':'<p>Opis</p>'}],
 'variants':[{'variant_id':7,'product_id':1,'code':'B-42','price':100,'vat':23,'quantity':3,'features':[{'name':'Rozmiar','value':'42'}]},
  {'variant_id':8,'product_id':1,'code':'B-43','price':100,'vat':23,'features':[]}],
 'photos':[{'photo_id':1,'product_id':2,'image_url':'http://x/p.jpg'},{'photo_id':2,'product_id':1,'image_url':'http://x/b.jpg'}]}}";

    /// <summary>
    /// Port 0 makes the server pick a free loopback port, so each test instance gets its own server
    /// and its own copy of the seed; xUnit builds a new instance for every test.
    /// </summary>
    readonly Server server = new Server(0, JObject.Parse(Seed));
    StandIns.Brarivan Shop => server.Get<StandIns.Brarivan>();
    Exchange x;

    /// <summary>
    /// Secrets are stored masked with Settings.XorKey, so the secret settings below hold Mask of
    /// the plain value rather than the value itself.
    /// </summary>
    static string Mask(string secret) => Helper.MaskString(secret, Settings.XorKey);

    /// <summary>
    /// Defaults point the connector at this server's brarivan prefix with the seed's credentials. A
    /// pair in more replaces the default of the same key rather than adding a second one:
    /// Config(("BrarivanApiSecret", Mask("wrong"))) drops the masked sec1 and appends the masked
    /// wrong. The new Exchange is also kept in x, so Run and Dispose use it.
    /// </summary>
    Exchange Config(params (string key, string value)[] more) => x = new Exchange(new[] { ("StorePlatform", "Brarivan"), ("BrarivanURL", server.BaseUrl + "/brarivan"),
        ("BrarivanApiID", "id1"), ("BrarivanApiSecret", Mask("sec1")), ("BrarivanRequestRate", "100000"), ("BrarivanDefaultWarehouseId", "1 - Główny"),
        ("BrarivanShopNewProductDefaultCategoryId", "3") }.Where(s => !more.Any(m => m.key == s.Item1)).Concat(more).ToArray());

    /// <summary>Leaves the commands as c0, c1, ... (run in that order) and runs WfSync.exe with the function.</summary>
    bool Run(Function function, params Command[] commands)
    {
        // Settings a test made with Config beforehand are kept; otherwise the defaults are written
        // now.
        x = x ?? Config();
        x.Put(commands);
        return x.Run(function);
    }

    /// <summary>
    /// Result of the i-th command passed to the latest Run, stored under c0, c1, ...
    /// </summary>
    T R<T>(int i) => x.Result<T>("c" + i);

    /// <summary>The client as WfSync's connector makes it, for the calls no command reaches.</summary>
    BrarivanClient Client() => new BrarivanClient(new Brarivan.Context(fromSettings: true));

    public void Dispose()
    {
        x?.Dispose();
        server.Dispose();
    }

    [Fact]
    public void SignInIsCheckedAndTheTokenKeptUntilItExpires()
    {
        // With ExpiresIn at 3, the run signs in once, and its two commands and the first Test call
        // share that one token. After sleeping 3100 ms, past the 3, the next call has to sign in
        // again, which gives the second token.
        Shop.ExpiresIn = 3;
        Assert.True(Run(Function.orders, new GetOrderStatusesCommand(), new GetPaymentMethodsCommand()));
        Client().Test();
        Assert.Single(Shop.Tokens);
        Thread.Sleep(3100);
        Client().Test();
        Assert.Equal(2, Shop.Tokens.Count);
        // The exchange is ended before Config builds a new one whose secret no longer matches
        // sec1. The failed sign-in shows up as the first command's result message, and Run returns
        // false.
        x.Dispose();
        Config(("BrarivanApiSecret", Mask("wrong")));
        Assert.False(Run(Function.orders, new GetOrderStatusesCommand()));
        Assert.Equal("invalid_client. Client authentication failed", R<CommandResult>(0).message);
    }

    [Fact]
    public void SettingsPageLoadsTestsListsWarehousesPicksCategoryAndSavesSecretMasked()
    {
        Config();
        using (var form = new SettingsForm())
        {
            // Showing the form loads the page, which displays the stored secret unmasked as sec1.
            form.Show();
            Control Find(string name) => form.Page.Controls.Find(name, true).Single();
            Assert.Equal("sec1", Find("textBoxBrarivanApiSecret").Text);
            var captions = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Every 50 ms, any open form other than the settings form and the category picker
                // has its caption recorded and is then closed. This keeps the clicks below from
                // blocking, and captions lists those forms in the order they appeared.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form && !(f is ProductCategoryConfigForm)).ToList().ForEach(f => { captions.Add(f.Text); f.Close(); });
                timer.Start();
                ((Button)Find("buttonTest")).PerformClick();
                var combo = (ComboBox)Find("comboBoxBrarivanDefaultWarehouseId");
                // OnDropDown is protected, so reflection is used to raise it. Raising it fills the
                // warehouse list from the server with both seeded warehouses, each shown as id -
                // name.
                typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
                Assert.Equal(new[] { "1 - Główny", "2 - Zapas" }, combo.Items.Cast<object>().Select(i => i.ToString()));
                // Index 1 is 2 - Zapas, which comes back as default_warehouse_id 2 after saving.
                combo.SelectedIndex = 1;
                var link = (LinkLabel)Find("linkLabelOpenSelectDefaultCategoryForm");
                // OnLinkClicked is protected as well; raising it opens the category picker, which
                // is then found among the open forms, and this is why the timer leaves the picker
                // open.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                var picker = Application.OpenForms.OfType<ProductCategoryConfigForm>().Single();
                var categories = (ComboBox)picker.Controls.Find("comboBoxShopCategories", true).Single();
                Assert.Equal(new[] { "1 - Buty", "2 - Sandały", "3 - Torby" }, categories.Items.Cast<object>().Select(i => i.ToString()));
                // The picker preselects 3 from the BrarivanShopNewProductDefaultCategoryId
                // setting; index 1 then picks 2 - Sandały, which is saved as default_category_id
                // 2.
                Assert.Equal("3 - Torby", categories.SelectedItem.ToString());
                categories.SelectedIndex = 1;
                ((Button)picker.Controls.Find("buttonSaveSelectedCategory", true).Single()).PerformClick();
                // The secret box now holds an unmasked value that fails sign-in. The second test
                // therefore produces the form captioned Błąd, after the first form, which was
                // captioned like the settings form.
                Find("textBoxBrarivanApiSecret").Text = "wrong";
                ((Button)Find("buttonTest")).PerformClick();
            }
            Assert.Equal(new[] { form.Text, "Błąd" }, captions);
            Assert.True(form.Save());
        }
        // Save stores the new secret masked: GetString gives Mask("wrong"), and GetStringMasked
        // gives the plain text.
        Assert.Equal((Mask("wrong"), "wrong"), (Settings.GetString("BrarivanApiSecret"), Settings.GetStringMasked("BrarivanApiSecret")));
        var context = new Brarivan.Context(fromSettings: true);
        Assert.Equal((2, 2), (context.default_warehouse_id, context.default_category_id));
    }

    [Fact]
    public void OrderStatusesByPositionAndShippingAndPaymentMethods()
    {
        // Statuses come in position order, so Wysłane (position 1) comes before Nowe (position 2)
        // even though its id is higher. Kurier, used by both orders 11 and 13, appears only once,
        // and the payment ids are the payment names.
        Assert.True(Run(Function.orders, new GetOrderStatusesCommand(), new GetShippingMethodsCommand(), new GetPaymentMethodsCommand()));
        Assert.Equal(new[] { "Wysłane", "Nowe" }, R<GetOrderStatusesCommandResult>(0).Statuses.Select(s => s.name));
        Assert.Equal(new[] { "Kurier", "Paczkomat" }, R<GetShippingMethodsCommandResult>(1).ShippingMethods.Select(s => s.name));
        Assert.Equal(new[] { "Pobranie", "Przelew" }, R<GetPaymentMethodsCommandResult>(2).Payments.Select(s => s.id));
    }

    [Fact]
    public void OrderListReadsZeroBasedPagesByStatusUpToTheLimit()
    {
        // With no status filter, all three orders come back newest first. Filtering on status 1
        // keeps orders 13 and 11, and the third command asks with limit 1.
        Assert.True(Run(Function.orders, new GetOrderListCommand(), new GetOrderListCommand { order_statuses = { "1" } }, new GetOrderListCommand { limit = 1 }));
        var all = R<GetOrderListCommandResult>(0).Orders;
        Assert.Equal(new long[] { 13, 12, 11 }, all.Select(o => o.id));
        // Order 12 has only ship_company, and that is what appears as its customer name. Order
        // 11's total of 143.8 equals 123 + 10.8 in line totals, plus 15 delivery and 5 payment,
        // minus the 10 discount.
        Assert.Equal(("Sklep", "Jan Kowalski", 143.8m, "A/11"), (all[1].customer_name, all[2].customer_name, all[2].total, all[2].sub_id));
        Assert.Equal(new long[] { 13, 11 }, R<GetOrderListCommandResult>(1).Orders.Select(o => o.id));
        Assert.Equal(new long[] { 12 }, R<GetOrderListCommandResult>(2).Orders.Select(o => o.id)); // the highest of the pages read
    }

    [Fact]
    public void FullOrdersWithLinesCustomersShippingAndPaymentFee()
    {
        // Order 99 is not seeded, so it ends up in Errors and makes Run return false, while order
        // 11 still comes back.
        Assert.False(Run(Function.orders, new GetOrdersCommand { order_ids = { 11, 99 } }));
        var result = R<GetOrdersCommandResult>(0);
        var order = result.Orders.Single();
        Assert.Equal(new long[] { 99 }, result.Errors.Select(e => e.id));
        // 153.8 equals the gross of the four positions below, 123 + 10.8 + 15 + 5, with no
        // discount taken off.
        Assert.Equal(("A/11", 153.8m, true), (order.sub_id, order.total, order.want_invoice));
        Assert.Equal(("Jan", "Kraków"), (order.CustomerShipping.first_name, order.CustomerShipping.city));
        Assert.Equal(("Firma", "", "123"), (order.CustomerPayment.name, order.CustomerPayment.first_name, order.CustomerPayment.vat_id));
        // Net prices follow from the seed's gross ones: 61.5 / 1.23 = 50 per unit of B-42, 10.8 /
        // 1.08 = 10, delivery 15 / 1.23 ≈ 12.2 at delivery_vat_id 1's 23%, and the 5 fee / 1.23 ≈
        // 4.07, also at 23%.
        Assert.Equal(new[] { ("B-42", PositionType.Product, 50m, 23m), ("P", PositionType.Product, 10m, 8m), ("Kurier", PositionType.Shipping, 12.2m, 23m), ("Prowizja od formy płatności", PositionType.AdditionalCost, 4.07m, 23m) },
            order.Positions.Select(p => (p.symbol ?? p.name, p.type.Value, p.Price.price_net, p.Price.vat_rate)));
        // pricetax_without_discount 70 / 1.23 = 56.91.
        Assert.Equal(56.91m, order.Positions[0].OriginalPrice.price_net);
    }

    [Fact]
    public void SetOrderStatusesByIdAndNameTheStatus()
    {
        // Status 2 exists, so that flag succeeds and its message is the status name. No seeded
        // status has id 9, so that flag fails and Run returns false.
        Assert.False(Run(Function.feedback, new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 11, status = "2" }, new OrderStatusFlag { order_id = 12, status = "9" } } }));
        var results = R<CommandResults>(0).Results;
        Assert.Equal((true, "Wysłane", false), (results[0].success, results[0].message, results[1].success));
        Assert.Contains("Nieznany status: 9", results[1].message);
        // Shop.Orders[0] is order 11; its stored status name changes along with its status id.
        Assert.Equal(("2", "Wysłane"), ((string)Shop.Orders[0]["status_id"], (string)Shop.Orders[0]["status_name"]));
    }

    [Fact]
    public void OrderIdFromItsNumber()
    {
        Config();
        // Assert.Throws needs the exact type, so an unknown number must raise a plain Exception.
        Assert.Equal(12, Client().GetOrderId("A/12"));
        Assert.Throws<Exception>(() => Client().GetOrderId("A/99"));
        // A second server whose order A/12 has id 14 is reached by overriding shop_url on a
        // context read from the same settings. It returns 14, so the id is looked up on whichever
        // server the context points at.
        using (var other = new Server(0, JObject.Parse(Seed.Replace("'order_id':12", "'order_id':14"))))
            Assert.Equal(14, new BrarivanClient(new Brarivan.Context(fromSettings: true) { shop_url = other.BaseUrl + "/brarivan" }).GetOrderId("A/12"));
    }

    [Fact]
    public void UpdateProductsVariantsAndStockInBatchesOfAHundred()
    {
        // Adds products 100 to 199, with codes G100 to G199, so the update below sends 103
        // products, more than one batch of a hundred.
        for (int i = 100; i < 200; i++)
            Shop.Products.Add(new JObject { ["product_id"] = i, ["name"] = "G", ["product_code"] = "G" + i });
        var products = new[] { new Product { local_id = 1, symbol = "P", name = "Pasta 2", quantity = 9, Price = new Price { price_gross = 12, vat_rate = 8 } },
            new Product { local_id = 2, symbol = "B-42", quantity = 5, Price = new Price { price_gross = 110, vat_rate = 23 } }, new Product { id = 3, symbol = "X" } }
            .Concat(Enumerable.Range(100, 100).Select(i => new Product { local_id = i, symbol = "G" + i, quantity = 1 })).ToList();
        // Product 3, with symbol X, matches nothing in the shop, so it is the only one that fails
        // and Run returns false.
        Assert.False(Run(Function.products, new UpdateProductsCommand { Products = products, update_name = true, update_price = true, update_quantity = true }));
        var results = R<CommandResults>(0).Results;
        Assert.Equal(new long[] { 3 }, results.Where(r => !r.success).Select(r => r.id));
        // Results carry the shop's ids: P is product 2, and B-42 is variant 7 of product 1,
        // written as 1 [7].
        Assert.Equal(("2", "1 [7]"), (results[0].message, results[1].message));
        Assert.Equal(("Pasta 2", 12m), ((string)Shop.Products[1]["name"], (decimal)Shop.Products[1]["price"]));
        // The B-42 update changes the variant's quantity and price but leaves its product named
        // But, because that entry has no name.
        Assert.Equal((5m, 110m, "But"), ((decimal)Shop.Variants[0]["quantity"], (decimal)Shop.Variants[0]["price"], (string)Shop.Products[0]["name"]));
        // Warehouse 1 is the default warehouse from the settings. Its 101 stock rows are the 100
        // added products plus product 2, whose row holds quantity 9.
        Assert.Equal(101, Shop.Stock.Count(s => (int)s["warehouse_id"] == 1));
        Assert.Equal(9m, (decimal)Shop.Stock.Single(s => (int)s["product_id"] == 2)["quantity"]);
    }

    [Fact]
    public void CreateProductsWithDefaultsAndRefuseDuplicates()
    {
        // Product 55's symbol is sent trimmed. P already exists as product 2, so the second
        // product is refused and Run returns false.
        Assert.False(Run(Function.products, new CreateProductsCommand { Products = {
            new Product { id = 55, symbol = " N-1 ", name = "Nowy", quantity = 2, Price = new Price { price_gross = 12.3m, vat_rate = 23 }, enabled = true },
            new Product { local_id = 6, symbol = "P", name = "Pasta" } } }));
        var results = R<CommandResults>(0).Results;
        // The new product gets shop id 3, after the seeded 1 and 2, while its result keeps the
        // local id 55.
        Assert.Equal((55L, true, "3"), (results[0].id, results[0].success, results[0].message));
        Assert.StartsWith("W sklepie istnieje już produkt o identyfikatorze Symbol 'P'", results[1].message);
        var created = Shop.Products.Last();
        // category_id 3 comes from the BrarivanShopNewProductDefaultCategoryId setting, and
        // visible comes from enabled.
        Assert.Equal(("N-1", 3, 1, 12.3m, true), ((string)created["product_code"], (int)created["category_id"], (int)created["unit_of_measure"], (decimal)created["price"], (bool)created["visible"]));
    }

    [Fact]
    public void ProductListAndProductsByIdWithVariantsAndPhotos()
    {
        Assert.True(Run(Function.products, new GetProductsListCommand(), new GetProductsCommand { product_ids = { 2 }, variant_ids = { 7 } }));
        // Product 1 has variants, so the list shows it plus one item per variant, each named after
        // the product with its features in parentheses; B-43 has no features.
        Assert.Equal(new[] { "B", "B-42 But (Rozmiar: 42)", "B-43 But", "P" }, R<GetProductsListCommandResult>(0).ProductListItem.Select(p => (p.symbol + " " + (p.is_variant ? p.name : "")).Trim()));
        var products = R<GetProductsCommandResult>(1).Products;
        // Variant 7 comes back with its product's code B as model and parent_id 1. Product 2 comes
        // back with its content_html, the photo whose product_id is 2, and quantity 4.
        Assert.Equal(new long?[] { 7, 2 }, products.Select(p => p.id));
        Assert.Equal((1L, "B", 100m), (products[0].parent_id.Value, products[0].model, products[0].Price.price_gross));
        Assert.Equal(("<p>Opis</p>", "http://x/p.jpg", 4m), (products[1].description, products[1].image_urls.Single(), products[1].quantity.Value));
    }

    [Fact]
    public void CategoriesOverPagesAndWarehouses()
    {
        Assert.True(Run(Function.products, new GetCategoriesCommand(), new GetWarehousesCommand()));
        // Categories keep their seeded parent_id, which is 0 for the top ones. The warehouses are
        // read from c1 as raw JSON.
        Assert.Equal(new[] { (1, 0), (2, 1), (3, 0) }, R<GetCategoriesCommandResult>(0).Categories.Select(c => (c.id, c.parent_id)));
        Assert.Equal(new[] { "Główny", "Zapas" }, x.Json("c1").Select(w => (string)w["name"]));
    }

    [Fact]
    public void AdminLinks()
    {
        Assert.True(Run(Function.products, new GetProductUrlCommand { Id = 7, is_variant = true }, new GetProductUrlCommand { Id = 2 }));
        // Links are built on the BrarivanURL setting, server.BaseUrl + /brarivan; the variant link
        // needs both its product id 1 and its own id 7.
        Assert.Equal(server.BaseUrl + "/brarivan/adm/?a=produkty.produktWariant&pid=1&id=7", (string)x.Json("c0"));
        Assert.Equal(server.BaseUrl + "/brarivan/adm/?a=produkty.zmienProdukt&produkt=2", (string)x.Json("c1"));
        // This Run reuses x and puts new commands, so c0 now holds this run's order command.
        Assert.True(Run(Function.orders, new GetOrderUrlCommand { Id = 11 }));
        Assert.Equal(server.BaseUrl + "/brarivan/adm/?a=zamowienia.view&id=11", (string)x.Json("c0"));
    }
}

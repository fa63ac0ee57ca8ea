/*
 * Tests the PowerHub integration against a local server seeded from Seed plus 105 generated orders
 * and 105 generated products, so both listings span more than one page. Commands go through an
 * Exchange that Run makes from Settings, which holds the URL, the token and stock s1, with any
 * extra pairs appended. R reads a command's CommandResults and x.Json reads its JSON. Other tests
 * build a PowerHubClient over a TempConfig. Hub exposes the server's state, so tests can check
 * what commands changed, and each test instance gets a fresh server.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PowerHub;
using PowerHub.Client;
using StandIns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class PowerHubTests : IDisposable
{
    /// <summary>
    /// Only group g1 is predefined; order o1 is sent with 150 to pay; product p1 has a wholesale
    /// price of 100 against a default of 123, and 5 in stock s1.
    /// </summary>
    const string Seed = @"{'accessToken':'tok',
 'flags':[{'id':'g1','name':'Status','isPredefined':true,'flagDefintions':[{'id':'new','name':'Nowe'},{'id':'sent','name':'Wysłane'}]},
  {'id':'g2','name':'Własne','isPredefined':false,'flagDefintions':[{'id':'vip','name':'VIP'}]}],
 'stocks':[{'id':'s1','name':'Główny','isDefault':true},{'id':'s2','name':'Sklep','isDefault':false}],
 'categories':[{'id':'c1','name':'Buty'},{'id':'c2','name':'Kurtki'}],
 'orders':[{'id':'o1','number':7,'orderedAt':'2024-05-01T10:00:00','statusId':'sent','toPay':150,'currencyCode':'PLN','items':[{'id':'i1','sku':'AB-1','name':'Red','quantity':2,'price':75}]}],
 'products':[{'id':'p1','productId':'p1','SKU':'AB-1','EAN':'590','code':'AB-1','info':{'lang':'PL','name':'Red','description':'d'},
  'prices':{'default':123,'standard':123,'wholesale':100,'discount':110,'currency':'PLN','vatType':23},'inventory':[{'stockId':'s1','inStock':5}],
  'images':[{'id':'im1','url':'/x','isThumbnail':true,'order':1}]}]}";

    readonly Server server;
    StandIns.PowerHub Hub => server.Get<StandIns.PowerHub>();
    Exchange x;

    /// <summary>The seed, with 105 more orders ('new', a day apart) and 105 more products: two pages of each.</summary>
    public PowerHubTests()
    {
        var seed = JObject.Parse(Seed);
        // Orders n0 to n104 all have status new and are dated a day apart, so n104 is the latest;
        // products q0 to q104 carry only an SKU and a name.
        for (int i = 0; i < 105; i++)
        {
            ((JArray)seed["orders"]).Add(new JObject { ["id"] = "n" + i, ["orderedAt"] = new DateTime(2024, 1, 1).AddDays(i), ["statusId"] = "new", ["items"] = new JArray() });
            ((JArray)seed["products"]).Add(new JObject { ["id"] = "q" + i, ["SKU"] = "Q-" + i, ["info"] = new JObject { ["lang"] = "PL", ["name"] = "Q" } });
        }
        server = new Server(0, new JObject { ["powerhub"] = seed });
    }

    (string, string)[] Settings(params (string, string)[] more) => new[] { ("StorePlatform", "PowerHub"), ("PowerHubUrl", server.BaseUrl + "/powerhub"),
        ("PowerHubAccessToken", "tok"), ("PowerHubStocks", "[{\"id\":\"s1\",\"name\":\"Główny\"}]") }.Concat(more).ToArray();

    /// <summary>Leaves the commands as c0, c1, ... and runs WfSync.exe with the function.</summary>
    bool Run(Function function, params Command[] commands)
    {
        // A test may set x itself first with other settings, and Run then reuses it.
        x = x ?? new Exchange(Settings());
        x.Put(commands);
        return x.Run(function);
    }

    /// <summary>
    /// Unlike the JSON results, these are read from c{i}.result.xml.
    /// </summary>
    CommandResults R(int i) => x.Result<CommandResults>("c" + i);

    public void Dispose()
    {
        x?.Dispose();
        server.Dispose();
    }

    static T Control<T>(SettingsForm form, string name) where T : Control => (T)form.Page.Controls.Find(name, true).Single();

    [Fact]
    public void SettingsPageLoadsTestsReloadsStocksAndSaves()
    {
        // This second PowerHubStocks pair comes after the default s1 pair, and it is the one the
        // form shows, with s2 checked.
        using (new TempConfig(Settings(("PowerHubStocks", "[{\"id\":\"s2\",\"name\":\"Sklep\"}]"), ("PowerHubPriceField", "wholesale"),
            ("PowerHubShippingTaxMode", "Fixed - stała"), ("PowerHubShippingTaxRate", "8"))))
        using (var form = new SettingsForm())
        {
            form.Show();
            var stocks = Control<CheckedListBox>(form, "checkedListBoxPowerHubStocks");
            Assert.Equal("s2", stocks.CheckedItems.Cast<IdNamePair>().Single().id);
            Assert.Equal(("wholesale", "8"), (Control<ComboBox>(form, "comboBoxPowerHubPriceField").Text, Control<TextBox>(form, "textBoxPowerHubShippingTaxRate").Text));
            // A passing test yields only the form's title, and a failing one yields Błąd.
            Assert.Equal(new[] { form.Text }, BaselinkerTests.Click(form, "buttonTest"));
            // Testing the connection reloads the stocks from the server, listing s1 and s2, and
            // keeps s2, at index 1, checked.
            Assert.Equal(new[] { "s1", "s2" }, stocks.Items.Cast<IdNamePair>().Select(s => s.id));
            Assert.Equal(new[] { 1 }, stocks.CheckedIndices.Cast<int>());
            // s1 is checked as well; then a wrong token fails and the right one passes, and Save
            // stores both stocks.
            stocks.SetItemChecked(0, true);
            Control<TextBox>(form, "textBoxPowerHubAccessToken").Text = "wrong";
            Assert.Equal(new[] { "Błąd" }, BaselinkerTests.Click(form, "buttonTest"));
            Control<TextBox>(form, "textBoxPowerHubAccessToken").Text = "tok";
            Assert.Equal(new[] { form.Text }, BaselinkerTests.Click(form, "buttonTest"));
            Assert.True(form.Save());
            Assert.Equal(new[] { "s1", "s2" }, JsonConvert.DeserializeObject<IdNamePair[]>(BrariVio.Settings.GetString("PowerHubStocks")).Select(s => s.id));
            Assert.Equal("wholesale", BrariVio.Settings.GetString("PowerHubPriceField"));
        }

        // A config without a shipping tax rate shows and saves 23, as in a WfSync.exe that has built no Context yet
        // (other tests have, so Context's statics are first set back to what its type initializer leaves).
        Context.default_vat_rate = 0;
        // Invoking the type initializer through reflection reruns Context's static initialization
        // on the type that is already loaded.
        typeof(Context).TypeInitializer.Invoke(null, null);
        using (new TempConfig(Settings()))
        using (var form = new SettingsForm())
        {
            form.Show();
            // With no shipping tax rate in the config, the form shows 23 and saves it.
            Assert.Equal("23", Control<TextBox>(form, "textBoxPowerHubShippingTaxRate").Text);
            Assert.True(form.Save());
            Assert.Equal("23", BrariVio.Settings.GetString("PowerHubShippingTaxRate"));
        }
    }

    [Fact]
    public void AddressSettingEmptyKeepsTheBuiltInOne()
    {
        using (new TempConfig())
            Assert.Equal("https://app.powerhub.pl/sm-stock/stocks", new Context(true).MakeURL("sm-stock/stocks"));
    }

    [Fact]
    public void OrderFlagsAndOrdersByFlagAllPages()
    {
        // c1 asks for new and vip: no order has vip, and the 105 new orders come back from all
        // pages, latest first. c2 asks for sent and new with limit 2 and gets o1 and n0.
        Assert.True(Run(Function.orders, new GetOrderStatusesCommand(), new GetOrderListCommand { order_statuses = { "new", "vip" } },
            new GetOrderListCommand { order_statuses = { "sent", "new" }, limit = 2 }));
        Assert.Equal("g1", (string)x.Json("c0").Single()["id"]); // predefined flags only
        var all = x.Json("c1").Select(o => (string)o["id"]).ToList();
        Assert.Equal(105, all.Count);
        Assert.Equal(("n104", "n0"), (all.First(), all.Last()));
        Assert.Equal(new[] { "o1", "n0" }, x.Json("c2").Select(o => (string)o["id"]));
    }

    [Fact]
    public void OrderDetail()
    {
        using (new TempConfig(Settings()))
        {
            // GetOrder maps the number, the items, the amount to pay and the status from the
            // seeded o1; an unknown id throws.
            var order = new PowerHubClient(new Context(true)).GetOrder("o1");
            Assert.Equal((7, "AB-1", 150m, "sent"), (order.Number, order.Items.Single().Sku, order.Payment.PriceToPay, order.statusId));
            Assert.Contains("Nie znaleziono", Assert.ThrowsAny<Exception>(() => new PowerHubClient(new Context(true)).GetOrder("zz")).Message);
        }
    }

    [Fact]
    public void SetOrderStatus()
    {
        // vip belongs to the non-predefined group g2 and is still applied; lost is in no group and
        // fails, so the run returns false.
        Assert.False(Run(Function.feedback, new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { sub_id = "o1", status = "vip" }, new OrderStatusFlag { sub_id = "o1", status = "lost" } } }));
        Assert.Equal(new[] { true, false }, R(0).Results.Select(r => r.success));
        Assert.Equal("vip", (string)Hub.Orders[0]["statusId"]);
    }

    [Fact]
    public void InvoicesAndProformasAttachedToOrders()
    {
        var pdf = new byte[] { 37, 80, 68, 70 };
        Assert.True(Run(Function.feedback, new UploadInvoicesCommand { OrderInvoices = {
            new OrderInvoice { local_id = 1, sub_id = "o1", local_invoice_number = "FV/1/2024", pdfInvoce = pdf },
            new OrderInvoice { local_id = 2, sub_id = "o1", local_invoice_number = "PF/2", pdfInvoce = pdf } } }));
        // Each attachment's name is the invoice number with slashes turned into underscores, plus
        // .pdf. The two documents are stored with types 3 and 5, and each one's data decodes back
        // to the four bytes given.
        var files = Hub.Orders[0]["attachments"].Select(a => ((string)a["fileName"], (int)a["type"], Convert.FromBase64String((string)a["base64Data"]).Length));
        Assert.Equal(new[] { ("FV_1_2024.pdf", 3, 4), ("PF_2.pdf", 5, 4) }, files);
    }

    [Fact]
    public void WarehousesAndCategories()
    {
        Assert.True(Run(Function.products, new GetWarehousesCommand(), new GetCategoriesCommand()));
        // Each stock keeps its isDefault flag: s1 True, s2 False.
        Assert.Equal("s1 True s2 False", string.Join(" ", x.Json("c0").Select(s => s["id"] + " " + s["isDefault"])));
        Assert.Equal(new[] { "Buty", "Kurtki" }, x.Json("c1").Select(c => (string)c["name"]));
    }

    [Fact]
    public void ProductsFoundListedAndRead()
    {
        Assert.True(Run(Function.products, new GetProductsListCommand()));
        // The count of 106 is the seeded p1 plus the 105 generated products, read from all pages.
        Assert.Equal(106, x.Json("c0").Count());
        // With IdFieldShop set to EAN, GetProducts looks products up by EAN: 590 finds p1 with its
        // 5 in stock, and the SKU AB-1 finds nothing.
        using (new TempConfig(Settings(("IdFieldShop", "EAN"))))
        {
            var client = new PowerHubClient(new Context(true));
            Assert.Equal(("p1", 5), (client.GetProducts("590").Single().id, client.GetProducts("590").Single().count));
            Assert.Empty(client.GetProducts("AB-1"));
            var product = client.GetProduct("p1");
            Assert.Equal(("Red", 100m, "im1"), (product.info.name, product.prices.wholesale, product.images.Single().id));
        }
    }

    [Fact]
    public void CreateProductWithStockCategoryAttributesAndImage()
    {
        // MakeId turns the category id c2 into the int that the broker's Product holds, and the
        // created product gets c2 back as its categoryId.
        var product = new Product { local_id = 1, symbol = "NEW-1", name = "Nowy", Price = new Price { price_gross = 99, vat_rate = 8 }, quantity = 4,
            categories = new List<int> { PowerHub.Client.Types.Categories.GetList_Response.MakeId("c2") }, attributes = new List<IdNamePair> { new IdNamePair("Kolor", "Zielony") },
            images = new List<byte[]> { new byte[] { 1, 2, 3 } } };
        // The second product's SKU, AB-1, already belongs to p1; that product fails, and the run
        // returns false.
        Assert.False(Run(Function.products, new CreateProductsCommand { Products = { product, new Product { local_id = 2, symbol = "AB-1" } } }));
        Assert.Equal(new[] { true, false }, R(0).Results.Select(r => r.success));
        // The first result's message is the new product's id.
        var created = Hub.Product(R(0).Results[0].message);
        // With no price field setting, the gross price 99 lands in wholesale; the stock goes to
        // s1, the only configured stock.
        Assert.Equal(("NEW-1", "Nowy", 99m, "c2", "s1", 4), ((string)created["SKU"], (string)created["info"]["name"], (decimal)created["prices"]["wholesale"],
            (string)created["categoryId"], (string)created["inventory"][0]["stockId"], (int)created["inventory"][0]["inStock"]));
        Assert.Equal("Kolor=Zielony", created["attributes"][0]["name"] + "=" + created["attributes"][0]["value"]);
        // The image's size is its byte count, and the first image becomes the thumbnail.
        Assert.Equal((3, true), ((int)created["images"][0]["size"], (bool)created["images"][0]["isThumbnail"]));
    }

    [Fact]
    public void UpdateProductFieldsPriceStockAndImages()
    {
        // Set before Run, so the update writes the price to wholesale.
        x = new Exchange(Settings(("PowerHubPriceField", "wholesale")));
        var product = new Product { local_id = 1, symbol = "AB-1", name = "Czerwony", Price = new Price { price_gross = 90, vat_rate = 23 }, quantity = 9,
            images = new List<byte[]> { new byte[] { 1, 2 }, new byte[] { 3 } } };
        Assert.False(Run(Function.products, new UpdateProductsCommand { Products = { product, new Product { local_id = 2, symbol = "NONE" } },
            update_name = true, update_price = true, update_quantity = true, update_images = true }));
        Assert.Equal(new[] { true, false }, R(0).Results.Select(r => r.success));
        var stored = Hub.Product("p1");
        // Only the flagged fields change: the description d and the default price 123 stay,
        // wholesale becomes 90, and the single s1 entry holds 9.
        Assert.Equal(("Czerwony", "d", 90m, 123m, 9), ((string)stored["info"]["name"], (string)stored["info"]["description"], (decimal)stored["prices"]["wholesale"],
            (decimal)stored["prices"]["default"], (int)stored["inventory"].Single()["inStock"]));
        // The images are replaced by the two given, sizes 2 and 1, and only the first is the
        // thumbnail.
        Assert.Equal("2 True 1 False", string.Join(" ", stored["images"].Select(i => i["size"] + " " + i["isThumbnail"])));
    }
}

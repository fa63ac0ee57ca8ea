/*
 * Drives the Selesto connector against a local Server seeded from JSON text whose dates are set
 * relative to now. Most tests call Run, which makes the config on first use with a page size of 2,
 * writes the commands as c0, c1, ... and runs one function. Other tests call the client that
 * Selesto.Context builds from the saved settings. Config must exist before Client, the settings
 * form or any result read, because each of them reads the settings that config names.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using Selesto.Client;
using Selesto.Enum;
using StandIns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class SelestoTests : IDisposable
{
    /// <summary>
    /// The text uses single quotes, which JObject.Parse accepts, and bare placeholders D60, D3, D2
    /// and D1. The Replace calls turn these into Unix millisecond timestamps, so each createdAt is
    /// a number that many days back. Order 101 comes to 2 × 61.5 + 15 = 138 gross, order 104 is 60
    /// days old, and product pa has variants A-1 and A-2.
    /// </summary>
    static string Seed => @"{'selesto':{'apiKey':'key1',
 'orderStatuses':[{'value':'new','text':'Nowe'},{'value':'sent','text':'Wysłane'}],'returnStatuses':[{'value':'open','text':'Otwarty'},{'value':'closed','text':'Zamknięty'}],
 'deliveryOptions':[{'id':'d1','name':'Kurier'}],
 'orders':[{'_id':'o1','no':'101','createdAt':D3,'paid':true,'paidAt':D3,'status':'NEW','comment':'Szybko',
   'address':{'ship':{'name':'Jan Kowalski','street':'Polna','number':'5','apartment':'7','city':'Kraków','postCode':'30-001','country':'pl','phone':'500'},'invoice':{}},
   'user':{'id':'u1','name':'Jan Kowalski','email':'jan@x.pl'},'total':{'currency':'pln','brutto':138,'codeDiscount':5},'payment':{'name':'Przelew'},
   'delivery':{'name':'Kurier','price':{'brutto':15,'netto':12.2,'vat':23}},
   'products':[{'name':'Buty','quantity':2,'code':'A-1','price':{'brutto':70,'netto':56.91,'discountValue':61.5,'discountValueNetto':50,'vat':23}}],
   'employeeComment':[{'text':'b','timestamp':'2'},{'text':'a','timestamp':'1'}]},
  {'no':'102','createdAt':D2,'status':'sent','user':{'email':'ewa@x.pl'},'total':{'brutto':10}},
  {'no':'103','createdAt':D1,'status':'new','user':{},'total':{'brutto':20,'currency':'EUR'}},
  {'no':'104','createdAt':D60,'status':'new','total':{'brutto':30}}],
 'products':[{'id':'pa','code':'A','name':{'pl':'Buty'},'price':{'pl':{'brutto':100,'vat':23},'va1':{'pl':{'brutto':100,'vat':23}}},
   'variants':[{'idHash':'va1','code':'A-1','count':3},{'idHash':'va2','code':'A-2','count':1}]},
  {'id':'pb','code':'B','price':{'pl':{'brutto':5,'vat':8}},'variants':[{'idHash':'vb','code':'B','count':0}]},
  {'id':'pc','code':'C','code2':'C2','price':{'pl':{'brutto':9,'vat':23}},'variants':[{'idHash':'vc','code':'C','count':5}]}],
 'returns':[{'_id':'r1','no':'Z1','createdAt':D3,'status':'open','order':{'_id':'o1','no':'101'},'value':61.5,'pickupPrice':{'brutto':0,'vat':23},
   'products':[{'returnCount':1,'id':'pa','variantHash':'va1','name':'Buty','value':61.5,'deduction':{'brutto':0,'vat':23}}]},
  {'_id':'r2','createdAt':D2,'status':'open'},{'_id':'r3','createdAt':D1,'status':'closed'}]}}"
        .Replace("D60", Ago(60)).Replace("D3", Ago(3)).Replace("D2", Ago(2)).Replace("D1", Ago(1));

    /// <summary>
    /// Unix milliseconds of the UTC time that many days ago, as text for the seed.
    /// </summary>
    static string Ago(int days) => DateTimeOffset.UtcNow.AddDays(-days).ToUnixTimeMilliseconds().ToString();

    /// <summary>
    /// The Server is made for each test instance and disposed with it, so changes don't cross
    /// tests.
    /// </summary>
    readonly Server server = new Server(0, JObject.Parse(Seed));
    StandIns.Selesto Shop => server.Get<StandIns.Selesto>();
    /// <summary>
    /// Set by Config, including when Config is called through Run. Dispose disposes it only if it
    /// was made.
    /// </summary>
    Exchange x;

    /// <summary>
    /// Keeps the new Exchange in x as well as returning it. The page size is passed as text and is
    /// "2" unless the test asks otherwise.
    /// </summary>
    Exchange Config(string pageSize = "2") => x = new Exchange(("StorePlatform", "Selesto"), ("SelestoShopUrl", server.BaseUrl + "/selesto"),
        ("SelestoApiKey", "key1"), ("SelestoDefaultPageSize", pageSize));

    /// <summary>Leaves the commands as c0, c1, ... (run in that order) and runs WfSync.exe with the function.</summary>
    bool Run(Function function, params Command[] commands)
    {
        // Makes the default config only if the test hasn't already made its own.
        x = x ?? Config();
        x.Put(commands);
        return x.Run(function);
    }

    T R<T>(int i) => x.Result<T>("c" + i);

    /// <summary>The client as WfSync's connector makes it, for the calls no command reaches.</summary>
    SelestoClient Client() => new SelestoClient(new Selesto.Context(fromSettings: true));

    public void Dispose()
    {
        x?.Dispose();
        server.Dispose();
    }

    /// <summary>
    /// Turns a shop number or id into the numeric id that commands carry; results for order 101
    /// carry Id("101").
    /// </summary>
    static long Id(string no) => Order.ComputeSubIdHashCode(no);

    [Fact]
    public void SettingsPageLoadsTestsAndSaves()
    {
        // Made first so the form loads the URL and key this test's settings hold.
        Config();
        using (var form = new SettingsForm())
        {
            form.Show();
            Control Find(string name) => form.Page.Controls.Find(name, true).Single();
            Assert.Equal(server.BaseUrl + "/selesto", Find("textBoxSelestoShopUrl").Text);
            Assert.Equal("23", Find("textBoxSelestoShippingTaxRate").Text);
            var captions = new List<string>();
            // A WinForms timer closes every other open form every 50 ms and records its caption.
            // This keeps the message boxes raised by the Test button from blocking the clicks.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => { captions.Add(f.Text); f.Close(); });
                timer.Start();
                ((Button)Find("buttonTest")).PerformClick();
                Find("textBoxSelestoApiKey").Text = "wrong";
                ((Button)Find("buttonTest")).PerformClick();
            }
            // The right key raises a box captioned like the settings form; the wrong key raises
            // one captioned "Błąd".
            Assert.Equal(new[] { form.Text, "Błąd" }, captions);
            ((ComboBox)Find("comboBoxSelestoShippingTaxMode")).SelectedIndex = 1;
            // Save stores the changed key and tax mode. Clearing the URL afterwards leaves exactly
            // one required field missing.
            Assert.True(form.Save());
            Find("textBoxSelestoShopUrl").Text = "";
            Assert.Single(form.Page.CheckRequiredFields());
        }
        // After the form is gone, the saved key reads "wrong" and the tax rate keeps 23. Tax mode
        // index 1 reads back as Highest.
        Assert.Equal(("wrong", "23"), (Settings.GetString("SelestoApiKey"), Settings.GetString("SelestoShippingTaxRate")));
        Assert.Equal(Selesto.Context.ShippingTaxMode.Highest, new Selesto.Context(fromSettings: true).shipping_tax_mode);
    }

    [Fact]
    public void OrderAndReturnStatusesAndDeliveryOptions()
    {
        Assert.True(Run(Function.orders, new GetOrderStatusesCommand(), new GetShippingMethodsCommand()));
        // Statuses are written as JSON, while shipping methods come back as an XML IdNamePair
        // array.
        Assert.Equal("Wysłane", (string)x.Json("c0")[1]["name"]);
        Assert.Equal(("d1", "Kurier"), (R<IdNamePair[]>(1)[0].id, R<IdNamePair[]>(1)[0].name));
        // No command reaches return statuses, so they are read through the client.
        Assert.Equal(new[] { "open", "closed" }, Client().GetOrderReturnStatuses().Select(s => s.id));
    }

    [Fact]
    public void OrderListFiltersPagesAndLimits()
    {
        // Three list commands: all orders, "sent" only, and limit 2.
        Assert.True(Run(Function.orders, new GetOrderListCommand(), new GetOrderListCommand { order_statuses = { "sent" } }, new GetOrderListCommand { limit = 2 }));
        var all = R<GetOrderListCommandResult>(0).Orders; // two pages of two; 104 is older than a month
        // Newest first. Order 101's "NEW" still counts as "new" and is named "Nowe".
        Assert.Equal(new[] { "103", "102", "101" }, all.Select(o => o.sub_id));
        // With no user data the name is "?", with only an email it is the email, and with both it
        // is "name (email)".
        Assert.Equal(new[] { "?", "ewa@x.pl", "Jan Kowalski (jan@x.pl)" }, all.Select(o => o.customer_name));
        // Currency is upper-cased, so "pln" becomes "PLN".
        Assert.Equal(("EUR", "PLN", "Nowe", Id("101")), (all[0].currency, all[2].currency, all[2].Status.name, all[2].id));
        Assert.Equal(new[] { "102" }, R<GetOrderListCommandResult>(1).Orders.Select(o => o.sub_id));
        // With limit 2 the expected orders are 102 and 101, not the newest two.
        Assert.Equal(new[] { "102", "101" }, R<GetOrderListCommandResult>(2).Orders.Select(o => o.sub_id));
    }

    [Fact]
    public void FullOrdersWithCustomersAndPositions()
    {
        // Order 999 isn't in the shop, so the run fails and reports it as an error under its
        // hashed id.
        Assert.False(Run(Function.orders, new GetOrdersCommand { order_ids = { Id("101"), Id("999") } }));
        var r = R<GetOrdersCommandResult>(0);
        var o = r.Orders.Single();
        // The discount is the code discount of 5. Employee comments are ordered by timestamp "1",
        // "2" and joined as "a; b". payment_amount is the gross total of 138.
        Assert.Equal(("101", "Nowe", 5m, "a; b", "PLN", 138m), (o.sub_id, o.Status.name, o.total_discount.Value, o.shop_notes, o.currency, o.payment_amount.Value));
        var payer = o.CustomerPayment; // the empty invoice address gives way to the ship address
        // The address joins street, number and apartment as "Polna 5/7". The country is
        // upper-cased, and the user name is split into first and last names.
        Assert.Equal(("Polna 5/7", "PL", "Jan", "Kowalski", "u1"), (payer.address, payer.country_iso_code, payer.first_name, payer.last_name, payer.id));
        // The product line is priced at its discounted 61.5 with 70 as the original, so 2 × 61.5 +
        // 15 shipping gives the 138 total. Shipping has no original price.
        Assert.Equal(new[] { (OrderPosition.PositionType.Product, 61.5m, (decimal?)70m), (OrderPosition.PositionType.Shipping, 15m, (decimal?)null) },
            o.Positions.Select(p => (p.type.Value, p.Price.price_gross, p.OriginalPrice?.price_gross)));
        Assert.Equal(Id("999"), r.Errors.Single().id);
        // The client looks an order up by its number and returns the shop's internal _id.
        Assert.Equal("o1", Client().GetOrderById("101")._id);
    }

    [Fact]
    public void SetOrderStatus()
    {
        Assert.False(Run(Function.feedback, new SetOrderStatusCommand { OrderStatusFlags = {
            new OrderStatusFlag { order_id = Id("102"), sub_id = "102", status = "new" }, new OrderStatusFlag { order_id = 9, sub_id = "999", status = "new" } } }));
        // Only the flag with Id("102") and sub_id "102" matches, and order 102 moves from "sent"
        // to "new". Sub_id "999" fails, so Run returns false.
        Assert.Equal(new[] { true, false }, R<CommandResults>(0).Results.Select(c => c.success));
        Assert.Equal("new", (string)Shop.Orders.Single(o => (string)o["no"] == "102")["status"]);
    }

    [Fact]
    public void CreateOrderInTheShop()
    {
        // Nothing calls Run here, so the config is made by hand before Client reads it.
        Config();
        var order = new Order { id = 5, Status = new IdNamePair("new", "Nowe"), total = 100, payment_method = "Przelew",
            CustomerShipping = new Customer { name = "Jan", address = "Polna", building_number = "5", apartment_number = "7", city = "Kraków", email = "jan@x.pl" },
            Positions = { new OrderPosition { type = OrderPosition.PositionType.Product, symbol = "A-1", quantity = 1, Price = new Price { price_gross = 85, vat_rate = 23 } },
                new OrderPosition { type = OrderPosition.PositionType.Shipping, name = "Kurier", quantity = 1, Price = new Price { price_gross = 15, vat_rate = 23 } } } };
        // The address is stored split into street, number and apartment. A-1 is a variant of pa,
        // so the product line points at pa, and shipping becomes the delivery name with its 15.
        var id = Client().CreateOrder(order);
        var stored = Shop.Orders.Single(o => (string)o["_id"] == id);
        Assert.Equal(("Polna", "5", "7"), ((string)stored["address"]["ship"]["street"], (string)stored["address"]["ship"]["number"], (string)stored["address"]["ship"]["apartment"]));
        Assert.Equal(("pa", "Kurier", 15m), ((string)stored["products"][0]["id"], (string)stored["delivery"]["name"], (decimal)stored["total"]["delivery"]));
        // When the shipping customer has first and last names, those make the user name instead of
        // the company name.
        order.CustomerShipping = new Customer { name = "Firma", first_name = "Anna", last_name = "Nowak" };
        id = Client().CreateOrder(order);
        Assert.Equal("Anna Nowak", (string)Shop.Orders.Single(o => (string)o["_id"] == id)["user"]["name"]);
        // An unknown status makes CreateOrder throw, with "Nieznany status" in the message.
        order.Status = new IdNamePair("gone", "?");
        Assert.Contains("Nieznany status", Assert.ThrowsAny<Exception>(() => Client().CreateOrder(order)).Message);
    }

    [Fact]
    public void ProductCatalogueLookupsAndAdminLink()
    {
        // Lists products, fetches pb and the product of variant va2, and asks for the admin link
        // of variant va1.
        Assert.True(Run(Function.products, new GetProductsListCommand(), new GetProductsCommand { product_ids = { Id("pb") }, variant_ids = { Id("va2") } },
            new GetProductUrlCommand { Id = Id("va1"), is_variant = true }));
        Assert.Equal(new[] { "pa", "pb", "pc" }, ((JObject)x.Json("c0")).Properties().Select(p => p.Name)); // two pages of two
        // The product asked for comes first, then va2's parent pa.
        Assert.Equal(new[] { "pb", "pa" }, x.Json("c1").Select(p => (string)p["id"]));
        // A variant's link points at its parent product's admin page.
        Assert.Equal(server.BaseUrl + "/selesto/admin/products/pa", (string)x.Json("c2"));
        var client = Client();
        // Lookups by Code2 and by variant code both resolve to products, and the existence check
        // finds "a-2" regardless of case.
        Assert.Equal(("pc", "pa"), (client.GetProduct("C2", ProductIdFields.Code2).id, client.GetProductVariant("A-2", ProductIdFields.Code).id));
        // Only checked to complete without an exception.
        client.GetProductList();
        Assert.True(client.CheckIfProductExistInStore("a-2"));
    }

    [Fact]
    public void CreateProductsAndVariableProducts()
    {
        // Gross 10 with a promo price of 8 is stored as a discount of 20, that is (10 - 8) / 10 as
        // a percentage.
        var simple = new Product { symbol = "N-1", name = "Nowy", quantity = 4, Price = new Price { price_gross = 10, vat_rate = 23 }, PromoPrice = new Price { price_gross = 8 }, attributes = { new IdNamePair("czerwony", "Kolor") } };
        var variable = new VariableProduct { id = 1, symbol = "V", name = "Zmienny", Price = new Price { price_gross = 20, vat_rate = 23 },
            variants = { new ProductVariant { id = 2, symbol = "V-1", quantity = 2, attributes = { new IdNamePair("Rozmiar", "40") } } } };
        Assert.False(Run(Function.products, new CreateProductsCommand { Products = { simple, new Product { symbol = "B" } } },
            new CreateVariableProductsCommand { Products = { variable, new VariableProduct { id = 3, symbol = "A", variants = { new ProductVariant { symbol = "A-9" } } }, new VariableProduct { symbol = "Z" } } }));
        // c0 lists the input positions that were created; "B" already exists, so only 0.
        Assert.Equal(new[] { 0 }, x.Json("c0").Select(i => (int)i)); // B is there already
        // V is created; A repeats an existing product code and fails, and so does Z.
        Assert.Equal(new[] { true, false, false }, R<CommandResults>(1).Results.Select(r => r.success));
        Assert.Equal(20m, (decimal)Shop.Products.Single(p => (string)p["code"] == "N-1")["price"]["pl"]["discount"]);
        var n1 = Shop.Products.Single(p => (string)p["code"] == "N-1")["variants"].Single();
        var v1 = Shop.Products.Single(p => (string)p["code"] == "V")["variants"].Single();
        // The simple product's attribute keeps "czerwony" as its value, while the variant's
        // attribute keeps "Rozmiar" as its name.
        Assert.Equal(("N-1", 4m, "czerwony", "V-1", 2m, "Rozmiar"), ((string)n1["code"], (decimal)n1["count"], (string)n1["attributes"][0]["value"]["pl"],
            (string)v1["code"], (decimal)v1["count"], (string)v1["attributes"][0]["name"]["pl"]));
    }

    [Fact]
    public void UpdateProductsReportsTheInputPositionsDone()
    {
        Product P(string symbol, int quantity) => new Product { symbol = symbol, quantity = quantity, Price = new Price { price_gross = 1, vat_rate = 23 } };
        // Run returns true even though X is unknown.
        Assert.True(Run(Function.products, new UpdateProductsCommand { Products = { P("A-1", 9), P("a-2", 8), P("X", 1), P("B", 6) }, update_quantity = true }));
        Assert.Equal(new[] { 0, 1, 3 }, x.Json("c0").Select(i => (int)i)); // A-1 and a-2 went as one product; X is unknown
        // C wasn't sent, so it keeps its seeded count of 5.
        var counts = Shop.Products.SelectMany(p => p["variants"]).ToDictionary(v => (string)v["code"], v => (decimal)v["count"]);
        Assert.Equal((9m, 8m, 6m, 5m), (counts["A-1"], counts["A-2"], counts["B"], counts["C"]));
        Assert.Equal(100m, (decimal)Shop.Products[0]["price"]["pl"]["brutto"]); // prices were not asked for
    }

    [Fact]
    public void OrderReturnsListAndOne()
    {
        // With page size 1, each fetch of a status returns one return per page.
        Config("1");
        var client = Client();
        var first = client.GetOrderReturnList(new[] { "open", "closed" }, 2, out bool more, null); // open takes two pages of one
        // With two open returns and a limit of 2, r1 and r2 fill the first call and more is set.
        Assert.Equal(("r1,r2", true, "open"), (string.Join(",", first.Select(r => r._id)), more, first[0].Status));
        // Passing "r2" resumes with r2 itself and then the closed r3, and more is cleared.
        Assert.Equal(new[] { "r2", "r3" }, client.GetOrderReturnList(new[] { "open", "closed" }, 2, out more, "r2").Select(r => r._id));
        Assert.False(more);
        var one = client.GetOrderReturn("r1");
        // A single return carries its order's number, the returned count and its value.
        Assert.Equal(("101", 1, 61.5m), (one.order.no, one.products[0].returnCount, one.value));
    }
}

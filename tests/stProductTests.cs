/*
 * Tests the Telvatro connector, both its broker commands and its client, against a local Server
 * seeded with JSON shop tables: a product with two options and an image, three orders of different
 * ages, dictionaries and one user. Each test opens an Exchange with the connector settings, queues
 * commands under short keys with Put, runs them for a Function, and reads results back with Json
 * or Result. It then inspects the server's tables through Shop to see what was written. xUnit
 * creates a new instance per test and disposes it, so each test gets a fresh server and writes do
 * not carry over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ServiceModel;
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using GalroriaClient;
using Newtonsoft.Json.Linq;
using StandIns;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class stProductTests : IDisposable
{
    /// <summary>
    /// Timestamps N days back, with the UTC offset. Orders updated 1, 2 and 90 days ago let the
    /// list tests separate recent orders from old ones.
    /// </summary>
    static string Ago(double days) => DateTime.Now.AddDays(-days).ToString("yyyy-MM-ddTHH:mm:sszzz");

    /// <summary>
    /// Product 1 (M-1) has options 11 (M-1-S, price 20) and 12 (M-1-L, price 30), so symbol lookups
    /// and duplicate checks can hit either a product or an option.
    /// </summary>
    readonly Server server = new Server(0, JObject.FromObject(new
    {
        telvatro = new
        {
            version = "7.4.1",
            logins = new[] { new { username = "api", password = "tajne" } },
            tax = new[] { new { id = "1", vat = 23.0, is_default = "1" }, new { id = "2", vat = 8.0, is_default = "0" } },
            currency = new[] { new { id = "1", name = "PLN" }, new { id = "2", name = "EUR" } },
            producer = new[] { new { id = "1", name = "Acme" } },
            category = new[] { new { id = "1", name = "Narzędzia" }, new { id = "2", name = "Ogród" } },
            payment_type = new[] { new { id = "1", name = "Przelew" } },
            order_status = new[] { new { id = "1", opt_name = "Nowe" }, new { id = "2", opt_name = "Wysłane" } },
            product = new[] { new { id = "1", code = "M-1", name = "Młotek", price = "10", price_brutto = "12.3", tax_id = "1", created_at = Ago(9), updated_at = Ago(9) } },
            product_option = new[] { new { id = "11", product_id = "1", code = "M-1-S", price = "20" }, new { id = "12", product_id = "1", code = "M-1-L", price = "30" } },
            product_image = new[] { new { id = "5", product_id = "1", image_filename = "mlotek.jpg" } },
            order = new[]
            {
                new { id = "7", number = "7", order_status_id = "1", order_delivery_name = "Kurier", sf_guard_user_id = "3", created_at = Ago(2), updated_at = Ago(1) },
                new { id = "8", number = "8", order_status_id = "2", order_delivery_name = "Poczta", sf_guard_user_id = "3", created_at = Ago(1), updated_at = Ago(1) },
                new { id = "6", number = "6", order_status_id = "1", order_delivery_name = "Odbiór", sf_guard_user_id = "3", created_at = Ago(90), updated_at = Ago(90) },
            },
            order_product = new[] { new { id = "1", order_id = "7" }, new { id = "2", order_id = "7" } },
            order_payment = new[] { new { id = "1", order_id = "7", amount = "99.5", payment_opt_name = "Przelew" } },
            user = new[] { new { id = "3", username = "jan@example.com", created_at = Ago(400) } },
        }
    }));

    /// <summary>
    /// The server's shop data, used to read tables after the client has written to them.
    /// </summary>
    Telvatro Shop => server.Get<Telvatro>();

    /// <summary>
    /// The password goes through Helper.MaskString with Settings.XorKey before it is stored as a
    /// setting. wholesaleA fills TelvatroWholesaleA, and any extra pairs are appended to the list.
    /// </summary>
    Exchange Exchange(string password = "tajne", string wholesaleA = "", params (string, string)[] more) => new Exchange(new[] { ("StorePlatform", "Telvatro"), ("TelvatroServiceUrl", server.BaseUrl + "/telvatro"),
        ("TelvatroUsername", "api"), ("TelvatroPassword", Helper.MaskString(password, Settings.XorKey)), ("TelvatroCurrencyPrices", "EUR"), ("TelvatroWholesaleA", wholesaleA) }.Concat(more).ToArray());

    /// <summary>
    /// fromSettings: true reads the current Exchange's settings, so Client is only called inside an
    /// Exchange's using block.
    /// </summary>
    static TelvatroClient Client() => new TelvatroClient(new Context(StorePlatform.Telvatro, fromSettings: true));

    public void Dispose() => server.Dispose();

    [Fact]
    public void SignsInAndReadsTheApiVersion()
    {
        using (Exchange())
        {
            Client().TestOpenSession();
            Assert.Equal("7.4.1", Client().GetApiVersion());
        }
        using (Exchange("zle"))
            Assert.Equal("Błędny login lub hasło.", Assert.Throws<FaultException>(() => Client().TestOpenSession()).Message);
    }

    [Fact]
    public void ReadsTheShopDictionaries()
    {
        using (var x = Exchange())
        {
            x.Put("c", new GetCategoriesCommand());
            x.Put("p", new GetPaymentMethodsCommand());
            x.Put("s", new GetOrderStatusesCommand());
            // Categories and payment methods run under the products function and order statuses
            // under orders. The results are read by key afterwards.
            Assert.True(x.Run(Function.products));
            Assert.True(x.Run(Function.orders));
            Assert.Equal(new[] { "Narzędzia", "Ogród" }, x.Json("c").Select(c => (string)c["name"]));
            Assert.Equal("Przelew", (string)x.Json("p")[0]["name"]);
            Assert.Equal(new[] { "Nowe", "Wysłane" }, x.Json("s").Select(c => (string)c["opt_name"]));
            // The client's taxes keep the seed order: 23% for id 1, then 8% for id 2.
            Assert.Equal(new[] { 23.0, 8.0 }, Client().taxes.Select(t => t.vat));
        }
    }

    [Fact]
    public void ReadsProductsOptionsAndImages()
    {
        using (var x = Exchange())
        {
            x.Put("l", new GetProductsListCommand());
            x.Put("g", new GetProductsCommand { product_ids = { 1 } });
            Assert.True(x.Run(Function.products));
            Assert.Equal("M-1", (string)x.Json("l").Single()["code"]);
            // Gross price 12.3 of product 1 comes straight from the seed.
            Assert.Equal(12.3, (double)x.Json("g").Single()["price_brutto"]);

            var client = Client();
            // Lists the options of product id 1 in seed order.
            Assert.Equal(new[] { "11", "12" }, client.GetProductOptionsList(null, 1).Select(o => o.id));
            Assert.Equal(1, client.GetProductOrOptions("M-1").Single().id);
            // Option symbols resolve to the option itself: id 12, marked is_option, with parent_id
            // 1. A product symbol resolves to the product, and an unknown symbol gives an empty
            // result.
            var option = client.GetProductOrOptions("M-1-L").Single();
            Assert.True(option.is_option && option.id == 12 && option.parent_id == 1);
            Assert.Empty(client.GetProductOrOptions("nie-ma"));
            Assert.Equal("5", client.GetProductImages(1).Single().id);
        }
    }

    /// <summary>
    /// Categories come in the order 2, 1 and the manufacturer does not exist in the shop. Both are
    /// checked after creation.
    /// </summary>
    static Product NewProduct(string symbol) => new Product
    {
        symbol = symbol, name = "Grabie", enabled = true, quantity = 4, manufacturer = "Nowy Producent", categories = new List<int> { 2, 1 },
        Price = new Price { vat_rate = 8, price_net = 50, price_gross = 54 }, images = { new byte[] { 1, 2, 3 } },
    };

    [Fact]
    public void CreatesAProductWithImageCategoriesAndANewProducer()
    {
        using (var x = Exchange())
        {
            x.Put("a", new CreateProductsCommand { Products = { NewProduct("G-1") } });
            x.Put("b", new CreateProductsCommand { Products = { NewProduct("M-1-S") } });
            // Run returns false because command b fails, yet command a still creates its product.
            Assert.False(x.Run(Function.products));
            Assert.Equal(2, (int)x.Json("a").Single());
            // M-1-S collides with option 11 of product 1, and the message names both ids.
            Assert.Contains("Istnieje już produkt lub opcja o symbolu 'M-1-S' (1 / 11)", x.Result<CommandResult>("b").message);

            var product = Shop.Table("product").Last();
            // G-1 becomes product 2. Its tax_id is 2 because VAT 8 matches the 8% tax, category_id
            // is 2 (the first listed category), and price is the net 50. producer_id 2 belongs to
            // the newly created producer.
            Assert.Equal(new[] { "G-1", "2", "2", "50", "2" }, new[] { "code", "tax_id", "category_id", "price", "producer_id" }.Select(f => (string)product[f]));
            Assert.Equal("Nowy Producent", (string)Shop.Table("producer").Last()["name"]);
            // All categories are linked, in the order given.
            Assert.Equal(new[] { "2", "1" }, Shop.Table("product_category").Select(c => (string)c["category_id"]));
            var image = Shop.Table("product_image").Last();
            // The first image is the default; its file name comes from the lowercased product name
            // plus index 0.
            Assert.Equal(new[] { "2", "1", "grabie-0.jpg" }, new[] { "product_id", "is_default", "image_filename" }.Select(f => (string)image[f]));
        }
    }

    [Fact]
    public void UpdatesAProductsPricesImagesAndProducer()
    {
        // The lowercase 'acme' must resolve to the existing producer 1 (Acme). The EUR mark
        // matches TelvatroCurrencyPrices and HURT matches the wholesaleA setting passed below.
        var product = new Product
        {
            id = 1, symbol = "M-1", manufacturer = "acme", Price = new Price { vat_rate = 23, price_net = 15, price_gross = 18.45m }, images = { new byte[] { 9 } },
            ExtendedProperties = XElement.Parse("<ExtendedProperties><ExtendedPrices><IndividualPrice><mark>EUR</mark><price>4</price></IndividualPrice><IndividualPrice><mark>HURT</mark><price>10</price></IndividualPrice></ExtendedPrices></ExtendedProperties>"),
        };
        using (var x = Exchange(wholesaleA: "HURT"))
        {
            x.Put("u", new UpdateProductsCommand { Products = { product }, update_price = true, update_images = true, update_manufacturer = true });
            Assert.True(x.Run(Function.products));
            var stored = Shop.Table("product").Single();
            // Net price 15 replaces the old 10, old_price ends up 0, and the HURT price of 10 goes
            // to wholesale_a_netto.
            Assert.Equal(new[] { "15", "1", "0", "10" }, new[] { "price", "producer_id", "old_price", "wholesale_a_netto" }.Select(f => (string)stored[f]));
            var price = Shop.Table("product_price").Single();
            // EUR is currency 2 in the seed, so the EUR mark becomes a product_price row of 4.
            Assert.Equal(new[] { "2", "4" }, new[] { "currency_id", "price" }.Select(f => (string)price[f]));
            // A single image row means the uploaded image replaced the seeded one.
            Assert.Equal("CQ==", (string)Shop.Table("product_image").Single()["image"]);

            // Without price marks the product keeps no currency price and its wholesale price, and its price change still goes.
            product.Price = new Price { vat_rate = 23, price_net = 16, price_gross = 19.68m };
            product.ExtendedProperties = new XElement("ExtendedProperties");
            x.Put("v", new UpdateProductsCommand { Products = { product }, update_price = true });
            Assert.True(x.Run(Function.products));
            Assert.Equal(new[] { "16", "10" }, new[] { "price", "wholesale_a_netto" }.Select(f => (string)Shop.Table("product").Single()[f]));
            // The currency price row from the first update is removed.
            Assert.Empty(Shop.Table("product_price"));
        }
    }

    [Fact]
    public void UpdatesAnOptionAndTheParentsLowestPrice()
    {
        // Option 11 of product 1 gets net 15, below option 12's 30.
        var option = new Product { id = 11, parent_id = 1, is_variant = true, Price = new Price { vat_rate = 23, price_net = 15, price_gross = 18.45m } };
        using (var x = Exchange())
        {
            x.Put("u", new UpdateProductsCommand { Products = { option }, update_price = true });
            Assert.True(x.Run(Function.products));
            Assert.Equal("15", (string)Shop.Table("product_option").First()["price"]);
            // The parent's price becomes its options' lowest, min(15, 30) = 15, replacing its
            // seeded 10.
            Assert.Equal("15", (string)Shop.Table("product").Single()["price"]);
        }
        // Recalculated to gross (15.5 net is 19.065 gross), under a culture with a decimal comma.
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // pl-PL writes decimals with a comma, so the test checks that stored prices still use a
        // dot.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
        // No gross price is set, so the 23% VAT recalculation supplies it.
        option.Price = new Price { vat_rate = 23, price_net = 15.5m };
        try
        {
            using (var x = Exchange("tajne", "", ("TelvatroNetPriceRecalculation", "1")))
            {
                x.Put("u", new UpdateProductsCommand { Products = { option }, update_price = true });
                Assert.True(x.Run(Function.products));
                // The option stores the gross 19.065, while the parent's price shows the net 15.5.
                Assert.Equal(("19.065", "15.5"), ((string)Shop.Table("product_option").First()["price"], (string)Shop.Table("product").Single()["price"]));
            }
        }
        finally
        {
            // Restores the thread culture so later tests on this thread are unaffected.
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void ReadsOrdersByModifiedDateAndStatusWithTheirDetails()
    {
        using (var x = Exchange())
        {
            // Orders 7 and 6 both have status 1, but only 7 comes back: order 6 was last updated
            // 90 days ago.
            x.Put("l", new GetOrderListCommand { order_statuses = { "1" }, limit = 10 });
            // Order 8 is fetched by id even though its status is not in the list filter.
            x.Put("o", new GetOrdersCommand { order_ids = { 8 } });
            Assert.True(x.Run(Function.orders));
            Assert.Equal("7", (string)x.Json("l").Single()["id"]);
            Assert.Equal("Poczta", (string)x.Json("o").Single()["order_delivery_name"]);

            var client = Client();
            // Order 7 has two product lines and one payment of 99.5; user 3 is its customer.
            Assert.Equal(2, client.GetOrderPositions(7).Count());
            Assert.Equal(99.5, client.GetOrderPayment(7).Single().amount);
            Assert.Equal("jan@example.com", client.GetUser("3").username);
        }
    }

    [Fact]
    public void SetsAnOrderStatus()
    {
        using (var x = Exchange())
        {
            // Order 6 is the last row of the order table, which the status check below reads.
            x.Put("s", new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 6, status = "2" } } });
            Assert.True(x.Run(Function.feedback));
            // The command result is the status name looked up from order_status, not the id.
            Assert.Equal("Wysłane", (string)x.Json("s").Single());
            Assert.Equal("2", (string)Shop.Table("order").Last()["order_status_id"]);
        }
    }

    [Fact]
    public void WritesOrderNotes()
    {
        using (Exchange())
        {
            Client().UpdateOrderNotes(8, "Zadzwonić przed wysyłką");
            // Order 8 is row index 1 in the seeded order table.
            Assert.Equal("Zadzwonić przed wysyłką", (string)Shop.Table("order")[1]["merchant_notes"]);
        }
    }

    [Fact]
    public void ListsShippingMethodsOfRecentOrders()
    {
        using (var x = Exchange())
        {
            x.Put("m", new GetShippingMethodsCommand());
            Assert.True(x.Run(Function.orders));
            // Order 6, 90 days old, adds no method. Order 8, created a day after order 7, comes
            // first.
            Assert.Equal(new[] { "Poczta", "Kurier" }, x.Result<GetShippingMethodsCommandResult>("m").ShippingMethods.Select(m => m.name));
        }
    }

    [Fact]
    public void ClearsTheShopCache()
    {
        using (Exchange())
        {
            Client().ClearCache();
            // CacheClears counts one call on the server.
            Assert.Equal(1, Shop.CacheClears);
        }
    }
}

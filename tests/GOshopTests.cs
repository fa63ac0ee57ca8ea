/*
 * Drives the GOshop connector end to end against a local Server seeded with three orders, three
 * states and one product, working through temporary exchange folders. Each test writes commands
 * into the folder and runs one function as WfSync.exe would. It then checks both the result files
 * and the Server's changed data, read through Shop. xUnit makes a new instance, and so a new
 * Server, for each test and disposes it afterwards, so one test's edits never reach another.
 */
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using StandIns;
using SOLVONIX;
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class GOshopTests : IDisposable
{
    /// <summary>
    /// Builds one seeded order whose creation day is id - 100, so order 101 is created on the 1st.
    /// Its single item costs 2 × 24.6 = 49.2 gross and shipping is 12.3 gross at 23%, which
    /// together give the list total of 61.5.
    /// </summary>
    static object Order(int id, int state, int paymentId, string payment, int deliveryId, string delivery) => new
    {
        OrderId = id, CreatedOn = new DateTime(2024, 5, id - 100, 10, 0, 0), StateId = state, ShipmentPriceGross = 12.3m, ShipmentTaxRate = 23m,
        Email = "jan@example.com", BillingFirstName = "Jan", BillingSecondName = "Nowak", BillingAddres = "Długa 5", BillingAddres3 = "2", BillingCity = "Kraków",
        DeliveryFirstName = "Anna", DeliveryAddress = "Krótka 1", DeliveryCity = "Gdańsk", BillingDocumentType = "invoice",
        Payment = new { PaymentId = paymentId, Name = payment }, Delivery = new { DeliveryId = deliveryId, Name = delivery },
        Items = new[] { new { ProductId = 11, Name = "Kubek", SKU = "KUB-1", EAN = "5901", Quantity = 2m, UnitPriceGross = 24.6m, TotalPriceGross = 49.2m, TaxRate = 23m } },
    };

    /// <summary>
    /// Seeds the Server under the "goshop" key. apiKey "k1" is the token it accepts, and product 11
    /// with option 21 gives the ids that the update messages report.
    /// </summary>
    readonly Server server = new Server(0, JObject.FromObject(new
    {
        goshop = new
        {
            apiKey = "k1",
            states = new[] { new { StateId = 1, StateName = "Nowe" }, new { StateId = 2, StateName = "W realizacji" }, new { StateId = 3, StateName = "Wysłane" } },
            orders = new[] { Order(101, 1, 1, "Przelew", 7, "Kurier"), Order(102, 1, 2, "Pobranie", 8, "Paczkomat"), Order(103, 2, 1, "Przelew", 7, "Kurier") },
            products = new[] { new { ProductId = 11, Name = "Kubek", BaseSKU = "KUB-1", BaseEAN = "5901", FullHtmlDescription = "opis",
                Options = new[] { new { OptionId = 21, SKU = "KUB-1", EAN = "5901", PriceGross = 24.6m, Stock = 5 } } } },
        }
    }));

    /// <summary>
    /// The Server's live GOshop data, read after a run to see what the connector changed.
    /// </summary>
    GOshop Shop => server.Get<GOshop>();

    /// <summary>
    /// Puts the platform, the URL and the "k1" key first and the test's own settings after them.
    /// The token test relies on a later GoshopApiKey taking effect over the default.
    /// </summary>
    Exchange Exchange(params (string, string)[] settings) =>
        new Exchange(new[] { ("StorePlatform", "Goshop"), ("GoshopServiceUrl", server.BaseUrl + "/goshop"), ("GoshopApiKey", "k1") }.Concat(settings).ToArray());

    public void Dispose() => server.Dispose();

    [Fact]
    public void TestCommandSendsTheTokenAndAWrongOneIsRefused()
    {
        // Opens a fresh config and connector for each key in turn. With "k1" TestCommand must
        // succeed; with "k2" the shop's refusal must arrive as a FaultException.
        foreach (var key in new[] { "k1", "k2" })
            using (Exchange(("GoshopApiKey", key)))
            using (var connector = Connector.For(StorePlatform.Goshop))
            {
                connector.Open(StorePlatform.Goshop);
                if (key == "k1")
                    Assert.True(((CommandResult)connector.Run(new TestCommand())).success);
                else
                    Assert.Equal("Nieprawidłowy token API", Assert.Throws<FaultException>(() => connector.Run(new TestCommand())).Message);
            }
    }

    [Fact]
    public void OrdersRunReadsStatusesMethodsListAndOrders()
    {
        using (var x = Exchange())
        {
            x.Put("a", new GetOrderStatusesCommand());
            x.Put("b", new GetPaymentMethodsCommand());
            x.Put("c", new GetShippingMethodsCommand());
            x.Put("d", new GetOrderListCommand { order_statuses = { "1" }, limit = 1 });
            x.Put("e", new GetOrdersCommand { order_ids = { 101, 999, 998 } });
            // Run returns false because two of the requested orders don't exist. The run record is
            // found by the config file's name. It must show a warning with 5 processed and 2
            // failed, and one description per missing order, prefixed with the command's file
            // name.
            Assert.False(x.Run(Function.orders));
            var run = UserConsoleData.GetAllResults().results.Single(r => r.config_name == Path.GetFileNameWithoutExtension(x.ConfigPath));
            Assert.Equal((UserConsoleData.State.Warning, 5, 2), (run.state, run.items_processed, run.items_failed));
            Assert.Equal(new[] { "e: #999", "e: #998" }, run.descriptions.Select(d => d.Substring(0, 7)));

            Assert.Equal(new[] { "1 Nowe", "2 W realizacji", "3 Wysłane" }, x.Result<GetOrderStatusesCommandResult>("a").Statuses.Select(s => $"{s.id} {s.name}"));
            Assert.Equal(new[] { "1 Przelew", "2 Pobranie" }, x.Result<GetPaymentMethodsCommandResult>("b").Payments.Select(s => $"{s.id} {s.name}"));
            Assert.Equal(new[] { "7 Kurier", "8 Paczkomat" }, x.Result<GetShippingMethodsCommandResult>("c").ShippingMethods.Select(s => $"{s.id} {s.name}"));
            // Orders 101 and 102 are both in state 1, but limit 1 leaves only 101. Its total is
            // 49.2 + 12.3 = 61.5, and the customer name joins the billing names with the email.
            var list = x.Result<GetOrderListCommandResult>("d").Orders;
            Assert.Equal((101L, 61.5m, "Jan Nowak (jan@example.com)", "Nowe"), (list.Single().id, list[0].total, list[0].customer_name, list[0].Status.name));

            var orders = x.Result<GetOrdersCommandResult>("e");
            var order = orders.Orders.Single();
            Assert.Equal(new OrderPosition.PositionType?[] { OrderPosition.PositionType.Product, OrderPosition.PositionType.Shipping }, order.Positions.Select(p => p.type));
            // Net prices come from gross at the 23% rate: 24.6 / 1.23 = 20 for the mug and 12.3 /
            // 1.23 = 10 for shipping. The shipping line carries the delivery method's name and id.
            Assert.Equal(("KUB-1", 20m, "Kurier", 7L, 10m), (order.Positions[0].symbol, order.Positions[0].Price.price_net, order.Positions[1].name, order.Positions[1].remote_id, order.Positions[1].Price.price_net));
            // The payer address joins BillingAddres and BillingAddres3 with a slash. The city
            // comes from the delivery address, and BillingDocumentType "invoice" sets
            // want_invoice.
            Assert.Equal(("Długa 5/2", "Gdańsk", true, "Przelew"), (order.CustomerPayment.address, order.CustomerShipping.city, order.want_invoice, order.payment_method));
            // Missing ids come back as errors in the order they were asked for.
            Assert.Equal(new long[] { 999, 998 }, orders.Errors.Select(e => e.id));
        }
    }

    [Fact]
    public void FeedbackRunSetsOrderStatuses()
    {
        using (var x = Exchange())
        {
            // State "3" exists and is applied. State "9" isn't among the seeded states, so that
            // flag fails and order 102 stays in state 1.
            x.Put("a", new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 101, status = "3" }, new OrderStatusFlag { order_id = 102, status = "9" } } });
            Assert.False(x.Run(Function.feedback));
            // A successful flag's message is the new state's name.
            Assert.Equal(new[] { (101L, true, "Wysłane"), (102L, false, "") }, x.Result<CommandResults>("a").Results.Select(r => (r.id, r.success, r.success ? r.message : "")));
            Assert.Equal(new[] { 3, 1 }, Shop.Orders.Take(2).Select(o => (int)o["StateId"]));
        }
    }

    [Fact]
    public void ProductsRunCreatesAndUpdatesProducts()
    {
        using (var x = Exchange())
        {
            // NOWY-1 is new and gets the next ids, product 12 and option 22, reported as "12/22".
            // The second product repeats KUB-1's SKU and is refused with the existing product's
            // id.
            x.Put("a", new CreateProductsCommand { Products = { new Product { local_id = 1, symbol = "NOWY-1", name = "Talerz", quantity = 4, Price = new Price { price_gross = 10m, vat_rate = 23 } },
                new Product { local_id = 2, symbol = "KUB-1" } } });
            // Only KUB-1 exists, so BRAK fails the SKU lookup. The name, price and quantity flags
            // are set; the description flag isn't.
            x.Put("b", new UpdateProductsCommand { update_price = true, update_quantity = true, update_name = true,
                Products = { new Product { local_id = 3, symbol = "KUB-1", name = "Kubek duży", quantity = 9, Price = new Price { price_gross = 30m } }, new Product { local_id = 4, symbol = "BRAK", quantity = 1, Price = new Price() } } });
            Assert.False(x.Run(Function.products));

            // Messages may run past their first line, so only the trimmed first line is compared.
            Assert.Equal(new[] { (1L, true, "12/22"), (2L, false, "Istnieje już produkt o SKU = 'KUB-1' (11)") }, x.Result<CommandResults>("a").Results.Select(r => (r.id, r.success, r.message.Split('\n')[0].TrimEnd())));
            Assert.Equal(new[] { (3L, true, "11/21"), (4L, false, "Nie znaleziono wariantu o SKU = 'BRAK'") }, x.Result<CommandResults>("b").Results.Select(r => (r.id, r.success, r.message.Split('\n')[0].TrimEnd())));
            var made = Shop.Products.Single(p => (int)p["ProductId"] == 12);
            Assert.Equal(("Talerz", "NOWY-1", 23, 4, 10m), ((string)made["Name"], (string)made["Options"][0]["SKU"], (int)made["TaxRate"], (int)made["Options"][0]["Stock"], (decimal)made["Options"][0]["PriceGross"]));
            var kubek = Shop.Products[0];
            // The description keeps its seeded "opis" because update_desc was not set.
            Assert.Equal(("Kubek duży", "opis", 30m, 9), ((string)kubek["Name"], (string)kubek["FullHtmlDescription"], (decimal)kubek["Options"][0]["PriceGross"], (int)kubek["Options"][0]["Stock"]));
        }
    }

    [Fact]
    public void EanIdentificationLooksUpAndUpdatesByEanAndLeavesUnsentFieldsAlone()
    {
        // IdFieldShop "EAN" makes the symbol act as the EAN. "5901" already belongs to product 11
        // and fails. "5902" creates a product whose BaseEAN is the symbol and whose BaseSKU takes
        // the ean field.
        using (var x = Exchange(("IdFieldShop", "EAN")))
        {
            x.Put("a", new CreateProductsCommand { Products = { new Product { local_id = 1, symbol = "5901" }, new Product { local_id = 2, symbol = "5902", ean = "NOWY-2" } } });
            x.Put("b", new UpdateProductsCommand { update_quantity = true, Products = { new Product { local_id = 3, symbol = "5901", quantity = 2 } } });
            x.Put("c", new UpdateProductsCommand { update_desc = true, Products = { new Product { local_id = 3, symbol = "5901", description = "nowy opis" } } });
            Assert.False(x.Run(Function.products));
            // A description-only update reports the product id alone, "11", where a quantity
            // update reports product/option.
            Assert.Equal(("11", "nowy opis"), (x.Result<CommandResults>("c").Results.Single().message, (string)Shop.Products[0]["FullHtmlDescription"]));

            Assert.Equal(new[] { false, true }, x.Result<CommandResults>("a").Results.Select(r => r.success));
            Assert.Equal(("5902", "NOWY-2"), ((string)Shop.Products[1]["BaseEAN"], (string)Shop.Products[1]["BaseSKU"]));
            Assert.Equal("11/21", x.Result<CommandResults>("b").Results.Single().message);
            // Stock follows the quantity update, while the price stays at its seeded 24.6 because
            // update_price wasn't set.
            Assert.Equal((2, 24.6m), ((int)Shop.Products[0]["Options"][0]["Stock"], (decimal)Shop.Products[0]["Options"][0]["PriceGross"]));
        }
    }
}

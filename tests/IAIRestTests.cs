/*
 * Drives the IAI REST connector end to end against a local Server seeded with three orders, two
 * shops, two products and their stock. It also covers the connection settings page and the client
 * used directly. Start builds a fresh Server for each test, which disposes it, so no state carries
 * over. Exchange puts that Server's "/iai" URL and the key "k1" into a temporary config. Tests put
 * commands in the folder, run a function, and compare the result files with the Server's data read
 * through Get<IAIRest>().
 */
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using IAI_Rest;
using Newtonsoft.Json.Linq;
using StandIns;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class IAIRestTests
{
    /// <summary>
    /// Builds one order with products at 100, delivery at 12.3 with 23% VAT, and the given payform
    /// cost, so order 101 carries a payform cost of 5 and 102 and 103 none. Every order is placed
    /// in shop 2 and holds one product, "KUB 1".
    /// </summary>
    static JObject Order(long serial, string status, string date, decimal payform) => JObject.FromObject(new
    {
        orderId = "A-" + serial,
        orderSerialNumber = serial,
        orderDetails = new
        {
            orderStatus = status,
            orderAddDate = date,
            clientRequestInvoice = "n",
            payments = new
            {
                orderPaymentType = "transfer",
                orderCurrency = new { currencyId = "PLN", orderProductsCost = 100m, orderDeliveryCost = 12.3m, orderPayformCost = payform, orderInsuranceCost = 0m },
                orderBaseCurrency = new { orderDeliveryVat = 23 },
            },
            dispatch = new { courierName = "Kurier" },
            orderSourceResults = new { shopId = 2 },
            productsResults = new[] { new { productId = 1, productSizeCodeExternal = "KUB 1", productName = "Kubek", productQuantity = 2, productOrderPriceNet = 40.65m, productOrderPrice = 50m, productVat = 23 } },
        },
        clientResult = new
        {
            clientAccount = new { clientId = "9", clientEmail = "jan@example.com" },
            clientBillingAddress = new { clientFirstName = "Jan", clientLastName = "Nowak", clientCity = "Kraków" },
            clientDeliveryAddress = new { clientDeliveryAddressFirstName = "Anna", clientDeliveryAddressCity = "Gdańsk" },
        },
    });

    /// <summary>
    /// Builds one product. Each size string is split on ':' into size id, panel name and external
    /// code. The producer code is "590" + product id + size id, so product 1's "uniw" size gets
    /// "5901uniw" and product 2's size "1" gets "59021".
    /// </summary>
    static JObject Product(int id, string name, params string[] sizes) => JObject.FromObject(new
    {
        productId = id,
        productIndex = "I" + id,
        productDisplayedCode = "M" + id,
        producerName = "Acme",
        categoryId = 5,
        productRetailPrice = 123m,
        productVat = 23,
        productWeight = 100,
        productDescriptionsLangData = new[] { new { langId = "pol", productName = name, productDescription = "krótki", productLongDescription = "długi" } },
        // sizes: "sizeId:panel name:external code"
        productSizesAttributes = sizes.Select(s => s.Split(':')).Select(s => new { sizeId = s[0], sizePanelName = s[1], productSizeCodeExternal = s[2], productSizeCodeProducer = "590" + id + s[0] }),
    });

    /// <summary>
    /// Internal so other test classes can start the same seeded Server. Product 1 size "uniw" holds
    /// 7 in stock 1, product 2 size "2" holds 5, and product 2 size "1" has no entry.
    /// </summary>
    internal static Server Start() => new Server(0, new JObject
    {
        ["iai"] = new JObject
        {
            ["apiKey"] = "k1",
            ["shops"] = JArray.FromObject(new[] { new { shop_id = 1, shop_name = "Sklep" }, new { shop_id = 2, shop_name = "Outlet" } }),
            ["orders"] = new JArray(Order(101, "new", "2024-05-01T10:00:00", 5), Order(102, "new", "2024-05-02T10:00:00", 0), Order(103, "packed", "2024-05-03T10:00:00", 0)),
            ["products"] = new JArray(Product(1, "Kubek", "uniw:uniw:KUB 1"), Product(2, "Koszulka", "1:M:KOSZ-M", "2:L:KOSZ-L")),
            ["stocks"] = JArray.FromObject(new[] { new { product_id = 1, size_id = "uniw", stock_id = 1, quantity = 7 }, new { product_id = 2, size_id = "2", stock_id = 1, quantity = 5 } }),
        }
    });

    /// <summary>
    /// Settings passed in come after the defaults for platform, URL and key.
    /// </summary>
    internal static Exchange Exchange(Server server, params (string, string)[] settings) =>
        new Exchange(new[] { ("StorePlatform", "IAI"), ("IAI_ShopUrl", server.BaseUrl + "/iai"), ("IAI_ApiKey", "k1") }.Concat(settings).ToArray());

    /// <summary>
    /// Fills only local id, symbol and quantity; no price or name is sent.
    /// </summary>
    static Product Item(long id, string symbol, decimal quantity = 0) => new Product { local_id = id, symbol = symbol, quantity = quantity };

    [Fact]
    public void TestButtonTellsWhetherTheShopAnswers()
    {
        // A real Form is shown so the settings page's controls exist and can take clicks.
        using (var server = Start())
        using (var form = new Form())
        {
            var page = new IAI_Rest.Config.ConnectionSettings();
            form.Controls.Add(page);
            form.Show();
            page.Controls.Find("textBoxIAI_ShopUrl", true)[0].Text = server.BaseUrl + "/iai";
            page.Controls.Find("textBoxIAI_ApiKey", true)[0].Text = "k1";
            var button = (Button)page.Controls.Find("buttonTest", true)[0];
            // With the right key the Test button reports "Sukces"; after the key changes to "k2"
            // it reports "Błąd".
            Assert.Equal("Sukces", WfSyncTests.CloseMessageBox(button.PerformClick));
            page.Controls.Find("textBoxIAI_ApiKey", true)[0].Text = "k2";
            Assert.Equal("Błąd", WfSyncTests.CloseMessageBox(button.PerformClick));
        }
    }

    [Fact]
    public void OrdersRunListsAndFetchesOrders()
    {
        using (var server = Start())
        using (var x = Exchange(server))
        {
            x.Put("a", new GetOrderStatusesCommand());
            x.Put("b", new GetOrderListCommand { order_statuses = { "new" }, limit = 1 });
            x.Put("c", new GetOrdersCommand { order_ids = { 101, 999 } });
            x.Put("d", new GetStoresCommand());
            Assert.False(x.Run(Function.orders));

            // The seed holds no status list, yet 19 statuses are expected.
            Assert.Equal(19, x.Result<GetOrderStatusesCommandResult>("a").Statuses.Count);
            var list = x.Result<GetOrderListCommandResult>("b").Orders;
            // Of the two "new" orders, 102 is expected under limit 1. Its total is 100 + 12.3 + 0
            // = 112.3, and its sub_id is the shop's orderId.
            Assert.Equal((102L, "A-102", 112.3m, "new"), (list.Single().id, list[0].sub_id, list[0].total, list[0].Status.id));
            var orders = x.Result<GetOrdersCommandResult>("c");
            var order = orders.Orders.Single();
            // Order 101's payform cost of 5 adds an AdditionalCost line after the product and
            // shipping lines.
            Assert.Equal(new OrderPosition.PositionType?[] { OrderPosition.PositionType.Product, OrderPosition.PositionType.Shipping, OrderPosition.PositionType.AdditionalCost }, order.Positions.Select(p => p.type));
            // Shipping net is 12.3 / 1.23 = 10 at the 23% delivery VAT. The payer's name joins the
            // billing first and last names, and store_id is the order's source shop.
            Assert.Equal(("KUB 1", 10m, "Kurier", "Jan Nowak", "Gdańsk", "2"), (order.Positions[0].symbol, order.Positions[1].Price.price_net, order.Positions[1].name, order.CustomerPayment.name, order.CustomerShipping.city, order.store_id));
            Assert.Equal(999, orders.Errors.Single().id);
            // Stores are written as JSON in seeded order, so the second one is "Outlet".
            Assert.Equal("Outlet", (string)x.Json("d")[1]["name"]);
        }
    }

    [Fact]
    public void FeedbackRunSetsStatusesAndUploadsInvoices()
    {
        using (var server = Start())
        using (var x = Exchange(server))
        {
            // The shop answers an order it doesn't have with 200 and a fault inside its per-order result.
            x.Put("a", new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 101, status = "packed" }, new OrderStatusFlag { order_id = 999, status = "packed" } } });
            // Order 101's invoice is stored as one document holding its number and file content.
            // The invoice for 999 fails.
            x.Put("b", new UploadInvoicesCommand { OrderInvoices = { new OrderInvoice { order_id = 101, local_invoice_number = "FV 1/24", pdfInvoce = new byte[] { 37, 80, 68, 70 } }, new OrderInvoice { order_id = 999, local_invoice_number = "FV 2/24", pdfInvoce = new byte[] { 1 } } } });
            Assert.False(x.Run(Function.feedback));

            var api = server.Get<IAIRest>();
            Assert.Equal("packed", (string)api.Orders[0]["orderDetails"]["orderStatus"]);
            // A successful flag's message is the status's label; a failed one carries the shop's
            // fault text.
            Assert.Equal(new[] { (101L, true, "pakowane"), (999L, false, "Zamówienie nie istnieje") }, x.Result<CommandResults>("a").Results.Select(r => (r.id, r.success, r.message)));
            Assert.Equal(("FV 1/24", "JVBERg=="), ((string)api.OrderDocuments.Single()["number"], (string)api.OrderDocuments[0]["file"]));
            Assert.Equal(new[] { true, false }, x.Result<CommandResults>("b").Results.Select(r => r.success));
        }
    }

    [Fact]
    public void ProductsRunCreatesUpdatesListsAndFetches()
    {
        using (var server = Start())
        using (var x = Exchange(server))
        {
            // "NOWY 1" becomes product 3, reported as "3". "KUB 1" is already product 1's external
            // code and is refused.
            x.Put("a", new CreateProductsCommand { Products = { new Product { local_id = 1, symbol = "NOWY 1", name = "Talerz", Price = new Price { price_gross = 12.3m, price_net = 10m, vat_rate = 23 } }, Item(2, "KUB 1") } });
            // The lowercase "kub 1" still finds product 1, so symbol lookup ignores case. BRAK is
            // unknown.
            x.Put("b", new UpdateProductsCommand { update_name = true, update_price = true, Products = { new Product { local_id = 3, symbol = "kub 1", name = "Kubek duży", Price = new Price { price_gross = 24.6m, price_net = 20m, vat_rate = 23 } }, Item(4, "BRAK") } });
            x.Put("c", new GetProductsListCommand());
            x.Put("d", new GetProductsCommand { product_ids = { 10000000, 20000002 }, variant_ids = { 50000000 } });
            Assert.False(x.Run(Function.products));

            Assert.Equal(new[] { (1L, true, "3"), (2L, false, "W sklepie istnieje już produkt o symbolu 'KUB 1'") }, x.Result<CommandResults>("a").Results.Select(r => (r.id, r.success, r.message)));
            Assert.Equal(new[] { (3L, true), (4L, false) }, x.Result<CommandResults>("b").Results.Select(r => (r.id, r.success)));
            var list = x.Result<GetProductsListCommandResult>("c").ProductListItem;
            // Each size is its own list item, and its id puts the product id in the ten-millions,
            // e.g. 20000002 for product 2's size "2". Size names add the panel name. The new
            // product has no sizes, so its name adds its symbol instead.
            Assert.Equal(new[] { "KUB 1|Kubek duży|10000000", "KOSZ-M|Koszulka - M|20000001", "KOSZ-L|Koszulka - L|20000002", "NOWY 1|Talerz - NOWY 1|30000000" }, list.Select(i => $"{i.symbol}|{i.name}|{i.id}"));
            // A size item is a variant of its product, with the product's displayed code as its
            // model.
            Assert.Equal((true, 2L, "M2"), (list[1].is_variant, list[1].parent_id, list[1].model));
            var products = x.Result<GetProductsCommandResult>("d");
            // Kubek shows the 24.6 set by update "b", and Koszulka L shows the seeded retail price
            // of 123. Descriptions take the long text.
            Assert.Equal(new[] { "KUB 1|Kubek duży|24.6|długi", "KOSZ-L|Koszulka - L|123|długi" }, products.Products.Select(p => $"{p.symbol}|{p.name}|{p.Price.price_gross:0.##}|{p.description}"));
            // No product answers variant id 50000000, so it comes back as the only error.
            Assert.Equal(50000000, products.Errors.Single().id);
        }
    }

    [Fact]
    public void StockGoesByQuantityOrByDocumentsAsTheSettingSays()
    {
        // Mode "1" writes quantities straight into stock. KUB 1 goes from 7 to 3 and KOSZ-M gets
        // 4, KOSZ-L keeps 5 because it wasn't sent, BRAK fails, and no stock documents are made.
        using (var server = Start())
        using (var x = Exchange(server, ("IAI_StockUpdateMode", "1")))
        {
            x.Put("a", new UpdateProductsCommand { update_quantity = true, Products = { Item(1, "KUB 1", 3), Item(2, "KOSZ-M", 4), Item(3, "BRAK", 1) } });
            Assert.False(x.Run(Function.products));
            var stock = server.Get<IAIRest>().Stock;
            // Stock keys read product/size/stock, so "2/1/1" is product 2, size "1", stock 1.
            Assert.Equal((3m, 4m, 5m), (stock["1/uniw/1"], stock["2/1/1"], stock["2/2/1"]));
            Assert.Equal(new[] { "1 True", "2 True", "3 False" }, x.Result<CommandResults>("a").Results.Select(r => $"{r.id} {r.success}"));
            Assert.Empty(server.Get<IAIRest>().StockDocuments);
        }
        using (var server = Start())
        using (var x = Exchange(server, ("IAI_StockUpdateMode", "1"), ("IdFieldShop", "ProducerCode")))
        {
            x.Put("a", new UpdateProductsCommand { update_quantity = true, Products = { Item(1, "5901uniw", 3), Item(2, "59021", 4) } });
            Assert.True(x.Run(Function.products));
            Assert.Equal((3m, 4m), (server.Get<IAIRest>().Stock["1/uniw/1"], server.Get<IAIRest>().Stock["2/1/1"]));
        }
        using (var server = Start())
        using (var x = Exchange(server))
        {
            // 7 -> 10 and none -> 2 go on a receipt (pw), 5 -> 0 on an issue (rw); a symbol with a space is looked up as it is.
            x.Put("a", new UpdateProductsCommand { update_quantity = true, Products = { Item(1, "KUB 1", 10), Item(2, "KOSZ-M", 2), Item(3, "KOSZ-L", 0), Item(4, "BRAK", 1) } });
            Assert.False(x.Run(Function.products));
            var api = server.Get<IAIRest>();
            Assert.Equal((10m, 2m, 0m), (api.Stock["1/uniw/1"], api.Stock["2/1/1"], api.Stock["2/2/1"]));
            // Each document records how many products it holds and is closed once posted.
            Assert.Equal(new[] { "pw 2 True", "rw 1 True" }, api.StockDocuments.Select(d => $"{d["type"]} {((JArray)d["products"]).Count} {d["closed"]}"));
            Assert.Equal(new[] { "1 True", "2 True", "3 True", "4 False" }, x.Result<CommandResults>("a").Results.Select(r => $"{r.id} {r.success}"));
        }
    }

    [Fact]
    public void PostIsThrottledOnceAndTheSequenceInvoiceUploadReportsEachLine()
    {
        using (var server = Start())
        {
            // The client is built straight from a Context with no config file, so a single call
            // can be timed.
            var client = new IAI_RestClient(new Context { shop_url = server.BaseUrl + "/iai", api_key = "k1", request_rate = 1 });
            var watch = Stopwatch.StartNew();
            var results = client.UploadInvoices(new[] { new OrderInvoice { order_id = 102, local_invoice_number = "FV 3/24", pdfInvoce = new byte[] { 1 } } }.AsEnumerable());
            // With request_rate 1, a single upload must still finish within 900 ms, so the first
            // post isn't held back by the rate.
            Assert.InRange(watch.ElapsedMilliseconds, 0, 900);
            // The line's result reports order 102 as done, and the Server keeps the invoice
            // number.
            Assert.Equal((102L, true), (results.Results.Single().id, results.Results[0].success));
            Assert.Equal("FV 3/24", (string)server.Get<IAIRest>().OrderDocuments.Single()["number"]);
        }
    }
}

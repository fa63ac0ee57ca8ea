/*
 * Exercises the Baselinker client and the WfSync exchange against an in-process server seeded from
 * one JSON account. Each test calls Start, then either pushes broker commands through Run or opens
 * a TempConfig with the same settings and calls a BaselinkerHTTPClient from Client directly. Run
 * writes a command into an Exchange folder with the settings from Config and reads back the JSON
 * or XML result. Assertions often read the server's Data afterwards to see what the calls stored.
 * Click and Items drive and read the controls of SettingsForm, so the last test checks the
 * settings page against the same server.
 */
using BaselinkerHTTP;
using BaselinkerHTTP.Baselinker;
using BaselinkerHTTP.Baselinker.Types;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using StandIns;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class BaselinkerTests
{
    // One account: the client caches its dictionaries process-wide, so every test starts from this seed.
    const string Seed = @"{ token: 'tok',
      order_statuses: [{id: 1, name: 'Nowe'}, {id: 2, name: 'Wysłane'}], return_statuses: [{id: 1, name: 'Nowy'}, {id: 3, name: 'Przyjęty'}],
      order_sources: {shop: {'10': 'Sklep'}},
      order_extra_fields: [{extra_field_id: '50', name: 'Błąd importu', editor_type: 'text'}, {extra_field_id: '51', name: 'Import', editor_type: 'text'}, {extra_field_id: '52', name: 'Plik', editor_type: 'file'}],
      return_extra_fields: [{extra_field_id: 60, name: 'Nr korekty', editor_type: 'text'}, {extra_field_id: 61, name: 'PDF', editor_type: 'file'}],
      orders: [{order_id: 1001, order_status_id: 1, date_add: DAY, confirmed: true, delivery_method: 'Kurier', products: [{order_product_id: 1, sku: 'A1'}], custom_extra_fields: {'50': 'błąd'}},
        {order_id: 1002, order_status_id: 2, date_add: DAY, confirmed: true, delivery_method: 'Paczkomat'},
        {order_id: 1003, order_status_id: 1, date_add: DAY, confirmed: false}, {order_id: 900, order_status_id: 1, date_add: 1000, confirmed: true}],
      transactions: {'1001': {ship_date_from: 100}}, payments: {'1001': [{paid_after: 50, external_payment_id: 'p1'}]},
      packages: [{package_id: 1, order_id: 1001, courier_code: 'dpd', courier_package_nr: 'DPD1'}],
      invoices: [{invoice_id: 1, order_id: 1001, type: 'normal', number: 'FV/1', series_id: 3}],
      journal: [{log_id: 1, log_type: 3, order_id: 1001}, {log_id: 2, log_type: 1, order_id: 1001}, {log_id: 3, log_type: 3, order_id: 1001}, {log_id: 4, log_type: 3, order_id: 1002}],
      series: [{id: 3, type: 'INVOICE', name: 'FV'}, {id: 4, type: 'RECEIPT', name: 'PAR'}],
      couriers: [{code: 'dpd', name: 'DPD'}, {code: 'inpost', name: 'InPost'}],
      courier_fields: {dpd: {multi_packages: true, fields: [{id: 'service', name: 'Usługa', type: 'select'}]}},
      returns: [{return_id: 1, order_id: 1001, status_id: 1, date_add: DAY}, {return_id: 2, order_id: 0, status_id: 1, date_add: DAY}, {return_id: 3, order_id: 1002, status_id: 3, date_add: DAY}],
      storages: [{storage_id: 2, name: 'Sklep'}, {storage_id: 1, name: 'BL'}],
      inventories: [{inventory_id: '11', name: 'Główny', price_groups: ['7'], warehouses: ['bl_5']}],
      warehouses: [{warehouse_id: '5', name: 'Magazyn'}, {warehouse_id: '6', name: 'Obcy'}], price_groups: [{price_group_id: '7', name: 'Detal'}, {price_group_id: '8', name: 'Hurt'}],
      categories: [{category_id: 1, name: 'Buty', inventory_id: 11}, {category_id: 2, name: 'Sklep'}],
      manufacturers: [{manufacturer_id: 1, name: 'Acme'}], inventory_extra_fields: [{extra_field_id: 70, name: 'Kod producenta'}],
      products: {'11': {'100': {sku: 'A1', ean: '590', weight: 1.5, text_fields: {name: 'Buty A'}, prices: {'7': 10}, stock: {bl_5: 3}, variants: {'101': {sku: 'A1-40', name: '40'}}},
        '110': {sku: 'B2', ean: '591', text_fields: {name: 'Buty B'}}}} }";

    /// <summary>
    /// The seed, with DAY filled in, is placed under the "baselinker" key, so Data below finds it
    /// through the Baselinker part of the server.
    /// </summary>
    static Server Start() => new Server(0, new JObject { ["baselinker"] = JObject.Parse(Seed.Replace("DAY", DateTimeOffset.Now.AddDays(-1).ToUnixTimeSeconds().ToString())) });

    static JObject Data(Server server) => server.Get<Baselinker>().Data;

    /// <summary>
    /// The default settings match the seed: inventory 11, warehouse 5, price group 7 and invoice
    /// series 3. That is why created products land under products["11"] with price "7" and stock
    /// "bl_5". Extra pairs are appended after these defaults.
    /// </summary>
    static (string, string)[] Config(Server server, params (string, string)[] more) => new[] {
        ("StorePlatform", "Baselinker"), ("BaselinkerToken", "tok"), ("Baselinker_Endpoint", server.BaseUrl + "/baselinker/connector.php"), ("BaselinkerMaxRequestRate", "0"),
        ("Baselinker_Inventory", "11 - Główny"), ("Baselinker_Warehouses", "[{\"id\":\"5\",\"name\":\"Magazyn\"}]"), ("Baselinker_PriceGroups", "[{\"id\":\"7\",\"name\":\"Detal\"}]"),
        ("InvoiceSeries", "3 - FV") }.Concat(more).ToArray();

    /// <summary>
    /// Every call here is made inside a TempConfig holding Config(server), so the context read from
    /// settings points at the test server with token "tok".
    /// </summary>
    static BaselinkerHTTPClient Client() => new BaselinkerHTTPClient(new Context(StorePlatform.Baselinker, fromSettings: true));

    /// <summary>Runs one command through WfSync.exe's exchange folder and returns what it wrote back.</summary>
    static JToken Run(Server server, Function function, Command command, params (string, string)[] more)
    {
        // The exchange folder lives only for this using block, so the result must be read before
        // it ends.
        using (var x = new Exchange(Config(server, more)))
        {
            x.Put("a", command);
            // The success flag returned by Run is ignored here; callers judge success from the
            // result that was written.
            x.Run(function);
            // A command answers in either a.result.json or a.result.xml, and the JSON one is
            // preferred when it exists.
            if (File.Exists(Path.Combine(x.Folder, "a.result.json")))
                return x.Json("a");
            var xml = File.ReadAllText(Path.Combine(x.Folder, "a.result.xml"));
            // The XML root's local name picks the result type from Broker.BrokerTypes in
            // CommandResult's assembly. The result is deserialized and turned into a JObject, so
            // callers index XML and JSON results the same way, as in results["Results"].
            var type = typeof(CommandResult).Assembly.GetType("Broker.BrokerTypes." + System.Xml.Linq.XDocument.Parse(xml).Root.Name.LocalName);
            return JObject.FromObject(new System.Xml.Serialization.XmlSerializer(type).Deserialize(new StringReader(xml)));
        }
    }

    /// <summary>
    /// Keeps the server's order, so assertions on Ids check both membership and sequence.
    /// </summary>
    static long[] Ids(JToken orders) => orders.Select(o => (long)o["order_id"]).ToArray();

    [Fact]
    public void OrderListGoesByTheListModeOfTheSettings()
    {
        using (var server = Start())
        {
            // Statuses are given both as "id - name" and as a bare id, and both select statuses 1
            // and 2.
            var list = new GetOrderListCommand { order_statuses = { "1 - Nowe", "2" }, limit = 10 };
            // With default settings, unconfirmed order 1003 and the old order 900 are left out,
            // and 1002 comes before 1001.
            Assert.Equal(new long[] { 1002, 1001 }, Ids(Run(server, Function.orders, list)));
            // The unconfirmed-orders mode lists 1003 alongside 1001. Order 1002 is absent because
            // only status 1 is requested.
            Assert.Equal(new long[] { 1003, 1001 }, Ids(Run(server, Function.orders, new GetOrderListCommand { order_statuses = { "1" } }, ("Baselinker_GetUnconfirmedOrders", "1"))));
            // By top positions the old order 900 is included as well, after the two recent ones.
            Assert.Equal(new long[] { 1002, 1001, 900 }, Ids(Run(server, Function.orders, list, ("Baselinker_GetOrdersByTopPositions", "1"))));
            // By lowest positions the recent orders come in ascending order, 1001 then 1002, and
            // 900 is not returned.
            Assert.Equal(new long[] { 1001, 1002 }, Ids(Run(server, Function.orders, list, ("Baselinker_GetOrdersByLowestPositions", "1"))));
        }
    }

    [Fact]
    public void OrdersByIdComeWithTheirCustomFields()
    {
        using (var server = Start())
        {
            // The ids are asked in the order 1001, 1002 but come back as 1002, 1001, so order 1001
            // is at index 1 below.
            var orders = Run(server, Function.orders, new GetOrdersCommand { order_ids = { 1001, 1002 } });
            Assert.Equal(new long[] { 1002, 1001 }, Ids(orders));
            Assert.Equal("błąd", (string)orders[1]["custom_extra_fields"]["50"]);
        }
    }

    [Fact]
    public void OrderSideDataIsRead()
    {
        using (var server = Start())
        using (new TempConfig(Config(server)))
        using (var client = Client())
        {
            // Each read matches the seed entries keyed by order 1001: transaction, payment,
            // package and invoice.
            Assert.Equal(100, client.GetOrderTransactions(1001).ship_date_from);
            Assert.Equal("p1", client.GetTransactions(1001).payments.Single().external_payment_id);
            Assert.Equal("DPD1", client.GetOrderPackages(1001).Single().courier_package_nr);
            Assert.Equal("FV/1", client.GetOrderInvoices(1001).Single().number);
            // Of the seeded journal only log 3 comes back. Log 2 has type 1, log 4 belongs to
            // order 1002, and log 1 is left out even though it matches both the type and the
            // order.
            Assert.Equal(new long[] { 3 }, client.GetJournal(2, 1001, new List<int> { 3 }).Select(l => l.log_id));
            // Order 5 has no transaction entry in the seed, and the client reports this by
            // throwing.
            Assert.Throws<Exception>(() => client.GetOrderTransactions(5));
        }
    }

    [Fact]
    public void ImportedMarkIsWrittenAndClearedAndExtraFieldsSetByName()
    {
        using (var server = Start())
        {
            var flag = new OrderImportFlag { order_id = 1001, notes1 = "ZK 5/2024" };
            // With the failure field set to "50 - Błąd importu", marking the order also clears the
            // error text that the seed put in custom field 50.
            Run(server, Function.orders, new SetOrdersAsImportedCommand { OrderImportFlags = { flag } }, ("Baselinker_FailerOrderExtraField", "50 - Błąd importu"));
            var order = Data(server)["orders"][0];
            // By default the mark goes into extra_field_1 and the notes into extra_field_2.
            Assert.Equal(new[] { Orders.Order.ImportedMark, "ZK 5/2024", "" }, new[] { order["extra_field_1"], order["extra_field_2"], order["custom_extra_fields"]["50"] }.Select(v => (string)v));

            // These settings move the mark from extra_field_1 into custom field 51.
            var custom = new[] { ("Baselinker_ImportedMarkField", "8"), ("Baselinker_ImportedMarkerField1", "51") };
            Run(server, Function.orders, new SetOrdersAsImportedCommand { OrderImportFlags = { flag } }, custom);
            Assert.Equal(Orders.Order.ImportedMark, (string)order["custom_extra_fields"]["51"]);
            // With clear_status set, the same command empties field 51 instead of writing the
            // mark.
            flag.clear_status = true;
            Run(server, Function.orders, new SetOrdersAsImportedCommand { OrderImportFlags = { flag } }, custom);
            Assert.Equal("", (string)order["custom_extra_fields"]["51"]);

            using (new TempConfig(Config(server)))
            using (var client = Client())
            {
                // The name "import" matches field 51 "Import" despite the differing case, and the
                // value lands on order 1002.
                client.SetOrderAdditionalFields(1002, new Dictionary<string, object> { ["import"] = "tak" });
                Assert.Equal("tak", (string)Data(server)["orders"][1]["custom_extra_fields"]["51"]);
                // A name that matches no order extra field makes the call throw instead of being
                // skipped.
                Assert.Throws<Exception>(() => client.SetOrderAdditionalFields(1002, new Dictionary<string, object> { ["brak"] = 1 }));
            }
        }
    }

    [Fact]
    public void OrderStatusIsSetAndAnUnknownStatusFailsItsOrderOnly()
    {
        using (var server = Start())
        {
            // Status "9" exists neither as an id nor as a name in the seed, so only the second
            // flag fails and the first is still applied.
            var results = Run(server, Function.feedback, new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 1001, status = "2" }, new OrderStatusFlag { order_id = 1002, status = "9" } } });
            Assert.Equal(new[] { true, false }, results["Results"].Select(r => (bool)r["success"]));
            // Order 1001 moved from 1 to 2, and order 1002 kept its seeded status 2 after the
            // failed flag.
            Assert.Equal(new[] { 2, 2 }, Data(server)["orders"].Take(2).Select(o => (int)o["order_status_id"]));
        }
    }

    [Fact]
    public void TrackingNumberIsAddedOnceForAKnownCourier()
    {
        using (var server = Start())
        {
            // The provider "inPost" resolves to the courier code "inpost" despite its capital
            // letter.
            var command = new SetOrderShippingNumberCommand { order_id = 1002, shipping_number = "X1", provider = "inPost" };
            Assert.True((bool)Run(server, Function.feedback, command)["success"]);
            Assert.True((bool)Run(server, Function.feedback, command)["success"]);
            command.provider = "UPS";
            // An unknown courier fails with a message that names the provider.
            Assert.Contains("UPS", (string)Run(server, Function.feedback, command)["message"]);
            // Exactly one package exists for order 1002 after three runs, stored under the
            // lower-case courier code.
            Assert.Equal("inpost X1", string.Join(",", Data(server)["packages"].Where(p => (long)p["order_id"] == 1002).Select(p => p["courier_code"] + " " + p["courier_package_nr"])));
        }
    }

    [Fact]
    public void InvoiceFilesGoIntoTheOrdersInvoiceOrANewOneAndReturnsGetCorrections()
    {
        using (var server = Start())
        {
            var pdf = new byte[] { 37, 80, 68, 70 };
            // Order 1001 already has invoice 1, while order 1002 has none.
            Run(server, Function.feedback, new UploadInvoicesCommand { OrderInvoices = { new OrderInvoice { order_id = 1001, local_invoice_number = "F/1", pdfInvoce = pdf }, new OrderInvoice { order_id = 1002, local_invoice_number = "F/2", pdfInvoce = pdf } } });
            var invoices = Data(server)["invoices"];
            // The file for 1001 goes into its existing invoice, which keeps number FV/1 and takes
            // F/1 as the external number. For 1002 a new invoice 2 is created and numbered FV/2
            // from series 3 ("FV").
            Assert.Equal(new[] { "1 1001 FV/1 F/1", "2 1002 FV/2 F/2" }, invoices.Select(i => $"{i["invoice_id"]} {i["order_id"]} {i["number"]} {i["external_invoice_number"]}"));
            // The stored file is "data:" followed by the base64 of the four bytes.
            Assert.Equal("data:JVBERg==", (string)invoices[1]["file"]);

            using (new TempConfig(Config(server)))
            using (var client = Client())
            {
                Assert.Equal(new[] { "INVOICE", "RECEIPT" }, client.GetInvoiceSeries().Select(s => s.type));
                Assert.Equal(3, client.AddInvoiceCorrection(1));
                Assert.Equal("correction KOR/FV/1", $"{invoices[2]["type"]} {invoices[2]["number"]}");
            }
        }
    }

    [Fact]
    public void CourierPackageIsCreatedAndItsLabelRead()
    {
        using (var server = Start())
        using (new TempConfig(Config(server)))
        using (var client = Client())
        {
            // Couriers come back in seed order, and fields are read only for dpd, which is the
            // only courier with fields in the seed.
            Assert.Equal(new[] { "dpd", "inpost" }, client.GetCouriersList().couriers.Select(c => c.code));
            Assert.Equal(GetCourierFieldsResult.Field.FieldType.select, client.GetCourierFields("dpd").fields.Single().type);
            var request = new CreatePackageRequest { order_id = "1001", courier_code = "dpd", fields = { new CreatePackageRequest.Field { id = "service", value = "std" } }, packages = { new CreatePackageRequest.Package { weight = 2 } } };
            // The seed already holds package 1, and the expected number ends in 2 after the
            // courier prefix.
            var number = client.CreatePackage(request).package_number;
            Assert.Equal("DPD0000000002", number);
            var label = client.GetLabel(new GetLabelRequest { courier_code = "dpd", package_number = number });
            // The label arrives as base64, and its decoded text contains the package number.
            Assert.Contains(number, System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(label.label)));
            // The request object is reused with an unknown field id, and the server rejects it
            // with an exception.
            request.fields[0].id = "x";
            Assert.Throws<Exception>(() => client.CreatePackage(request));
        }
    }

    [Fact]
    public void ErpOrderIsUploadedThenItsPositionsReplaced()
    {
        using (var server = Start())
        using (new TempConfig(Config(server)))
        using (var client = Client())
        {
            var customer = new Customer { first_name = "Jan", last_name = "Nowak", city = "Łódź" };
            // The order date, noon UTC, is expected back as unix 1714564800 in date_add.
            var order = new Order { Status = new IdNamePair("1", "Nowe"), date = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc), CustomerPayment = customer, CustomerShipping = customer, payment_method = "Za pobraniem" };
            order.Positions.Add(new OrderPosition { type = OrderPosition.PositionType.Product, symbol = "A1", name = "Buty", quantity = 2, Price = new Price { price_gross = 10, vat_rate = 23 } });
            order.Positions.Add(new OrderPosition { type = OrderPosition.PositionType.Shipping, name = "Kurier", quantity = 1, Price = new Price { price_gross = 15 } });
            var id = client.UploadOrder(order);
            var stored = Data(server)["orders"].Single(o => (long)o["order_id"] == id);
            // payment_method_cod is 1 for "Za pobraniem", and delivery_fullname joins the
            // customer's first and last name.
            Assert.Equal("1714564800 Kurier 15 1 Jan Nowak", $"{stored["date_add"]} {stored["delivery_method"]} {stored["delivery_price"]} {stored["payment_method_cod"]} {stored["delivery_fullname"]}");
            // SKU A1 resolves to catalog product 100. Its warehouse 5 comes from the settings and
            // its weight 1.5 from the catalog, while storage_id stays 0.
            Assert.Equal("100 0 5 1.5 2", string.Join(",", stored["products"].Select(p => $"{p["product_id"]} {p["storage_id"]} {p["warehouse_id"]} {p["weight"]} {p["quantity"]}")));

            // Listing the uploaded id in aggr_orders_ids makes the second upload replace that
            // order's positions and return the same id instead of adding a new order.
            order.aggr_orders_ids.Add(id);
            order.Positions[0].symbol = "B2";
            Assert.Equal(id, client.UploadOrder(order));
            // stored still refers to the earlier order object and now shows B2 resolved to product
            // 110 in place of A1.
            Assert.Equal("110 B2", string.Join(",", stored["products"].Select(p => $"{p["product_id"]} {p["sku"]}")));
        }
    }

    [Fact]
    public void OrderReturnsAreListedAndUpdated()
    {
        using (var server = Start())
        using (new TempConfig(Config(server)))
        using (var client = Client())
        {
            // Statuses 1 and 3 with limit 10 return returns 1 and 3 only. Return 2, whose order_id
            // is 0, is not listed.
            Assert.Equal(new[] { 1, 3 }, client.GetOrderReturnList(new[] { 1, 3 }, 10, out var more).Select(r => r.return_id));
            Assert.False(more);
            // Return 2 is still readable by its id, with order_id 0.
            Assert.Equal(0, client.GetOrderReturn(2).order_id);
            Assert.Equal(new[] { 1, 3 }, client.GetOrderReturnStatuses().Select(s => s.id));
            client.SetOrderReturnStatus(new[] { 1 }, 3);
            client.SetOrderReturnNumberToExtraFieldCommand(1, "KOR/1", "60");
            // The file is stored as an object with the file name as title and "data:" plus base64
            // as file.
            client.SetOrderReturnFileToExtraFieldCommand(1, new byte[] { 1 }, "61", "k.pdf");
            var stored = Data(server)["returns"][0];
            Assert.Equal("3 KOR/1 k.pdf data:AQ==", $"{stored["status_id"]} {stored["custom_extra_fields"]["60"]} {stored["custom_extra_fields"]["61"]["title"]} {stored["custom_extra_fields"]["61"]["file"]}");
            // Only text field 60 is listed; the file field 61 is left out.
            Assert.Equal(new[] { "60" }, client.GetOrderReturnExtraFieldsCommand().Select(f => f.id));
            Assert.Equal("https://panel.baselinker.com/orders_returns.php#return:1", client.GetReturnOrderUrl(1));
        }
    }

    [Fact]
    public void ReturnsPagePastAFullPageWithoutRepeats()
    {
        using (var server = Start())
        using (new TempConfig(Config(server)))
        using (var client = Client())
        {
            var returns = (JArray)Data(server)["returns"];
            // Adds 150 returns, ids 10 to 159, all with status 1 and dated now.
            for (var id = 10; id < 160; id++)
                returns.Add(new JObject { ["return_id"] = id, ["order_id"] = 1001, ["status_id"] = 1, ["date_add"] = DateTimeOffset.Now.ToUnixTimeSeconds() });
            var ids = client.GetOrderReturnList(new[] { 1 }, 500, out _).Select(r => r.return_id).ToList();
            // 150 added plus seeded return 1 give 151. Return 2 stays out as in the previous test.
            Assert.Equal(151, ids.Count);
            // The count and the distinct check together show that paging through more returns than
            // fit on one page neither drops nor repeats any.
            Assert.Equal(ids.Count, ids.Distinct().Count());
        }
    }

    [Fact]
    public void LookupsAndTheOrderLinkAreRead()
    {
        using (var server = Start())
        {
            using (var x = new Exchange(Config(server)))
            {
                x.Put("a", new GetOrderStatusesCommand());
                x.Put("b", new GetShippingMethodsCommand());
                x.Put("c", new GetOrderUrlCommand { Id = 1001 });
                x.Put("d", new GetCategoriesCommand());
                x.Put("e", new GetWarehousesCommand());
                // Five commands share one folder. The && runs the products function only when the
                // orders run reports success.
                Assert.True(x.Run(Function.orders) && x.Run(Function.products));
                Assert.Equal(new[] { "Nowe", "Wysłane" }, x.Json("a").Select(s => (string)s["name"]));
                Assert.Equal(new[] { "Paczkomat", "Kurier" }, x.Result<GetShippingMethodsCommandResult>("b").ShippingMethods.Select(m => m.id));
                Assert.Equal("https://panel.baselinker.com/orders.php#order:1001", (string)x.Json("c"));
                Assert.Equal(new[] { "Buty", "Sklep" }, x.Json("d").Select(c => (string)c["name"]));
                // Both warehouses come back, including 6, which the settings do not select.
                Assert.Equal(new[] { "5", "6" }, x.Json("e").Select(w => (string)w["warehouse_id"]));
            }
            using (new TempConfig(Config(server)))
            using (var client = Client())
            {
                // A source is shown as its kind and key, then " - " and its name.
                Assert.Equal("shop/10 - Sklep", client.GetOrderSources().Single().ToString());
                // Price groups list both 7 and 8, not only the group chosen in the settings.
                Assert.Equal("11 7 8", $"{client.GetInventories().Single().inventory_id} {string.Join(" ", client.GetInventoryPriceGroups().Select(p => p.price_group_id))}");
                // Storages seeded as 2 then 1 come back ordered 1, 2.
                Assert.Equal(new[] { 1, 2 }, client.GetProductStocks().Select(s => s.storage_id));
                Assert.Equal(3, client.order_extra_fields.Value.Length);
                Assert.Equal(70, client.inventory_extra_fields.Value.Single().extra_field_id);
                Assert.Contains(client.inventory_manufacturers_cache, m => m.name == "Acme");
            }
        }
    }

    [Fact]
    public void ProductsAreListedReadAndFoundBySymbol()
    {
        using (var server = Start())
        {
            // The list result is an object keyed by product id rather than an array.
            Assert.Equal(new[] { "100", "110" }, ((JObject)Run(server, Function.products, new GetProductsListCommand())).Properties().Select(p => p.Name));
            Assert.Equal("A1-40", (string)Run(server, Function.products, new GetProductsCommand { product_ids = { 100 } })["products"]["100"]["variants"]["101"]["sku"]);
            using (new TempConfig(Config(server)))
            using (var client = Client())
            {
                // Symbol lookup ignores case: "a1" finds the product with SKU A1, and an unknown
                // symbol gives an empty result.
                Assert.Equal(new long[] { 100 }, client.GetProductIds_MW("a1"));
                Assert.Empty(client.GetProductIds_MW("ZZZ"));
                Assert.Equal(new long[] { 101 }, client.GetVariantIds(100, "a1-40"));
                // The map URL carries inventory_id=11 from the settings, percent-encoded as %3D.
                Assert.Contains("inventory_id%3D11", client.CreateProductMapXmlUrl());
            }
        }
    }

    [Fact]
    public void ProductsAreCreatedReadBackAndUpdatedThroughWfSync()
    {
        using (var server = Start())
        {
            var product = new Product { symbol = "C3", name = "Czapka", Price = new Price { price_gross = 20, vat_rate = 23 }, quantity = 4, manufacturer = "Nowy", manufacturer_code = "K-1" };
            // The manufacturer code goes into the inventory extra field whose name the setting
            // gives: "Kod producenta" is field 70.
            var created = Run(server, Function.products, new CreateProductsCommand { Products = { product } }, ("Baselinker_ManufacturerCodeExtraField", "Kod producenta"));
            // The new product takes id 111, one above the highest seeded id, 110.
            Assert.Equal(111, (long)created["Results"][0]["id"]);
            var stored = Data(server)["products"]["11"]["111"];
            // Price, stock and the code land under group "7", "bl_5" and "extra_field_70", all
            // derived from the settings and the lookup above.
            Assert.Equal("C3 Czapka 20 4 K-1", $"{stored["sku"]} {stored["text_fields"]["name"]} {stored["prices"]["7"]} {stored["stock"]["bl_5"]} {stored["text_fields"]["extra_field_70"]}");
            // The manufacturer "Nowy" was absent from the seed, so it is created and the product
            // points at its new id.
            Assert.Equal("Nowy", (string)Data(server)["manufacturers"].Single(m => (int)m["manufacturer_id"] == (int)stored["manufacturer_id"])["name"]);
            Assert.Equal(23, (int)Run(server, Function.products, new GetProductsCommand { product_ids = { 111 } })["products"]["111"]["tax_rate"]);

            var update = new UpdateProductsCommand { update_quantity = true, update_price = true, update_name = true, Products = { new Product { symbol = "A1", name = "Buty A+", quantity = 7, Price = new Price { price_gross = 12 } }, new Product { symbol = "ZZZ" } } };
            // Products are matched by symbol. The unknown "ZZZ" fails only its own entry, and A1
            // is still updated.
            Assert.Equal(new[] { true, false }, Run(server, Function.products, update)["Results"].Select(r => (bool)r["success"]));
            stored = Data(server)["products"]["11"]["100"];
            Assert.Equal("7 12 Buty A+", $"{stored["stock"]["bl_5"]} {stored["prices"]["7"]} {stored["text_fields"]["name"]}");
        }
    }

    [Fact]
    public void ProductMapFindsVariantsAndSkipsProductsWithoutThem()
    {
        using (var server = Start())
        using (new TempConfig(Config(server, ("Baselinker_UseProductMap", "1"))))
        using (var client = Client())
        {
            // Only product 100 has variants, so the map built through the API holds it alone with
            // variant 101.
            var map = client.CreateProductMap();
            Assert.Equal("100 101", string.Join(",", map.product.Select(p => $"{p.product_id} {p.variants.Single().variant_id}")));
            // Product 110 is appended without variants before the map is saved, to check how
            // loading treats it.
            map.product = map.product.Append(new BaselinkerHTTP.Baselinker.Types.ProductMapXml.productsProduct { product_id = 110 }).ToArray();
            var path = Path.GetTempFileName();
            using (var writer = File.CreateText(path))
                new System.Xml.Serialization.XmlSerializer(map.GetType()).Serialize(writer, map);
            // The static map cache is set to null by reflection, so the load below works from the
            // file.
            typeof(BaselinkerHTTPClient).GetField("cache_products_map", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Both products come back from the file, including 110 with no variants.
            Assert.Equal(2, client.LoadProductMap(path).product.Length);
            // With the product map enabled, a variant SKU resolves to variant id 101, and lower or
            // upper case does not matter.
            Assert.Equal(new long[] { 101 }, client.GetProductIds_MW("A1-40"));
            File.Delete(path);
        }
    }

    [Fact]
    public void ModesChosenOnThePageAreReadByTheirPrefix()
    {
        // Each mode value holds the option's name, then " - " and a description, and the context
        // reads only the part before " - ".
        using (new TempConfig(("BaselinkerShippingTaxMode", "Highest - najwyższa stawka za towar z zamówienia"), ("BaselinkerInvoiceMode", "NoInvoices - bez faktur")))
        {
            var context = new Context(StorePlatform.Baselinker, true);
            Assert.Equal(Context.ShippingTaxMode.Highest, context.shippingTaxMode);
            Assert.Equal(Context.InvoiceMode.NoInvoices, context.invoice_mode);
        }
    }

    /// <summary>Clicks a page control (or opens a drop-down); message boxes it opens are closed at once, their captions returned.</summary>
    internal static List<string> Click(SettingsForm form, string name)
    {
        // Captions are gathered by the timer callback while the click runs and are returned once
        // it ends.
        var captions = new List<string>();
        var control = form.Page.Controls.Find(name, true).Single();
        // A Windows Forms timer ticks on the UI thread, and a modal message box keeps pumping
        // messages, so the ticks reach the boxes that the click opens and is waiting on.
        using (var timer = new Timer { Interval = 50 })
        {
            // Matches open forms whose type name contains "MessageBox", records each caption, then
            // closes the box so the blocked click can return.
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => { captions.Add(f.Text); f.Close(); });
            timer.Start();
            // Links and drop-downs have no public click method, so their protected OnLinkClicked
            // or OnDropDown handler is invoked by reflection. For a link, the first link of the
            // control is used.
            if (control is LinkLabel link)
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            else if (control is ComboBox combo)
                typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
            else
                ((Button)control).PerformClick();
        }
        return captions;
    }

    /// <summary>
    /// dynamic reads Items from any control kind, so the same helper serves both combo boxes and
    /// checked list boxes.
    /// </summary>
    internal static string[] Items(SettingsForm form, string name) => ((IEnumerable<object>)Enumerable.Cast<object>(((dynamic)form.Page.Controls.Find(name, true).Single()).Items)).Select(i => i.ToString()).ToArray();

    [Fact]
    public void SettingsPageTestsDropsDownBuildsTheMapAndSaves()
    {
        using (var server = Start())
        using (new TempConfig(Config(server, ("Baselinker_UseProductMap", "1"))))
        using (var form = new SettingsForm())
        {
            // The form is shown before clicking so that its controls are live when the handlers
            // run.
            form.Show();
            // With the right token, the broker test shows one box captioned "Sukces".
            Assert.Equal(new[] { "Sukces" }, Click(form, "buttonTestujBroker"));
            // Opening the inventory drop-down shows no message box and fills it from the server.
            Assert.Empty(Click(form, "comboBoxBaselinker_Inventory"));
            Assert.Equal(new[] { "11 - Główny" }, Items(form, "comboBoxBaselinker_Inventory"));
            Click(form, "button1");
            // Only warehouse 5 and price group 7 are listed, the ones that inventory 11 names in
            // the seed; warehouse 6 and group 8 are left out.
            Assert.Equal(new[] { "5 - Magazyn" }, Items(form, "checkedListBoxBaselinker_Warehouses"));
            Assert.Equal(new[] { "7 - Detal" }, Items(form, "checkedListBoxBaselinker_PriceGroups"));
            Click(form, "comboBoxInvoiceSeries");
            Assert.Equal(new[] { "3 - FV" }, Items(form, "comboBoxInvoiceSeries"));
            Click(form, "comboBoxBaselinker_FailerOrderExtraField");
            // Only text fields 50 and 51 are offered; file field 52 is not.
            Assert.Equal(new[] { "50 - Błąd importu", "51 - Import" }, Items(form, "comboBoxBaselinker_FailerOrderExtraField"));

            // The map path is taken before the map is built, so the file it writes can be deleted
            // afterwards.
            var path = ((BaselinkerHTTP.Config.ConnectionSettings)form.Page).GetBrokerContext().product_map_path;
            Assert.Empty(Click(form, "linkLabelProductMapViaAPI"));
            // After building the map through the API, the label text starts with "Data:".
            Assert.StartsWith("Data:", form.Page.Controls.Find("labelProductMap", true).Single().Text);
            File.Delete(path);

            // With a wrong token the same test button shows "Błąd" instead of "Sukces", and saving
            // the form still returns true.
            form.Page.Controls.Find("textBoxBaselinkerToken", true).Single().Text = "zły";
            Assert.Equal(new[] { "Błąd" }, Click(form, "buttonTestujBroker"));
            Assert.True(form.Save());
        }
    }
}

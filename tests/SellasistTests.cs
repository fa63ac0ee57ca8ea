/*
 * Tests the Sellasist connector against an in-process Server whose seeded shop data has order and
 * return dates set relative to the current time. Each test builds an Exchange with the shop URL,
 * API key and a 30-day order window. It then queues broker commands under keys c0, c1 and so on,
 * runs WfSync with chosen functions, and reads the command results back. It can also inspect the
 * server's tables directly to see what the connector wrote. Calls that no broker command reaches
 * go through a SellasistRestClient built from the same saved settings, so an Exchange must exist
 * before Client reads them.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using SellasistClient;
using StandIns;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WfSync;
using Xunit;
using static BaselinkerTests;
using Function = SOLVONIX.UserConsoleData.Function;

public class SellasistTests : IDisposable
{
    /// <summary>
    /// A property, not a field, so every read rewrites the placeholders from the current clock:
    /// orders 10, 11 and 12 fall 5, 3 and 1 days back, and order 13 falls 60 days back, outside the
    /// 30-day window Config sets. Returns 1 and 2 are 3 and 1 days old, which fixes their
    /// newest-first order.
    /// </summary>
    static string Seed => @"{'sellasist':{'apiKey':'k1',
 'statuses':[{'id':1,'name':'Nowe'},{'id':2,'name':'Wysłane'}],'shipments':[{'id':1,'title':'Kurier'}],'payments':[{'id':1,'title':'Przelew'}],
 'categories':[{'id':1,'title':'Buty'},{'id':2,'title':'Kozaki','parent':1}],'manufacturers':[{'id':1,'title':'Acme'}],'storages':[{'id':1,'title':'Główny'}],
 'external_accounts':[{'id':7,'login':'hurt','type':'GOOGLE'}],'pricesfields':[{'id':3,'name':'Hurt'}],
 'orders_fields':[{'id':1,'name':'Faktura','type':'files','file_type':'document'},{'id':2,'name':'Błąd','type':'text'}],
 'orders':[{'id':10,'date':'D5','status':{'id':1,'name':'Nowe'},'total':50,'email':'a@x.pl','external_data':[],'carts':[{'id':1,'product_id':1,'name':'But','quantity':1,'price':50}]},
  {'id':11,'date':'D3','status':{'id':2,'name':'Wysłane'},'total':20},{'id':12,'date':'D1','status':{'id':1,'name':'Nowe'},'total':30},
  {'id':13,'date':'D60','status':{'id':1,'name':'Nowe'},'total':5}],
 'products':[{'id':1,'title':'But','symbol':'B1','ean':'590','catalog_number':'K1','price':50,'vat':23,'status':1,'variants':[{'id':5,'symbol':'B1-42','ean':'591','quantity':'2','price':50}]}],
 'images':[{'id':1,'element_id':1}],
 'returns':[{'id':1,'date':'D3','status':'new','order_number':10,'returned_products':[{'id':1,'name':'But','quantity':1,'unit_price':50}]},{'id':2,'date':'D1','status':'done','order_number':11}]}}"
        .Replace("D60", Ago(60)).Replace("D5", Ago(5)).Replace("D3", Ago(3)).Replace("D1", Ago(1));

    /// <summary>
    /// Local time in the shop's date format, e.g. Ago(3) is now minus three days, down to the
    /// second.
    /// </summary>
    static string Ago(int days) => DateTime.Now.AddDays(-days).ToString("yyyy-MM-dd HH:mm:ss");

    /// <summary>
    /// Bytes sent as a product image; the product-creation test expects the server to record them
    /// as image/png.
    /// </summary>
    static readonly byte[] Png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13 };

    /// <summary>
    /// xUnit makes a new class instance for each test, so every test gets its own server with
    /// freshly seeded data.
    /// </summary>
    readonly Server server = new Server(0, JObject.Parse(Seed));
    /// <summary>
    /// The Sellasist tables keyed by name, such as "orders" or "products"; tests add rows here
    /// before a run and read them afterwards to check what the connector wrote.
    /// </summary>
    Dictionary<string, JArray> Shop => server.Get<StandIns.Sellasist>().Data;
    Exchange x;

    /// <summary>
    /// The extra pairs are appended after the four defaults, and the new Exchange is stored in x so
    /// that Run and Client reuse it. An existing Exchange is not disposed here, so a test that
    /// reconfigures disposes it first.
    /// </summary>
    Exchange Config(params (string, string)[] more) => x = new Exchange(new[] { ("StorePlatform", "Sellasist"), ("Sellasist_ShopUrl", server.BaseUrl + "/sellasist"),
        ("Sellasist_ApiKey", "k1"), ("Sellasist_OrdersDateOffset", "30") }.Concat(more).ToArray());

    /// <summary>Leaves the commands as c0, c1, ... (run in that order) and runs WfSync.exe with the functions.</summary>
    bool Run(Function[] functions, params Command[] commands)
    {
        // Tests needing extra settings call Config themselves before Run; otherwise the defaults
        // apply.
        x = x ?? Config();
        // Keys follow the commands' positions, so results are read back as x.Json("c0"),
        // x.Json("c1") and so on.
        for (int i = 0; i < commands.Length; i++)
            x.Put("c" + i, commands[i]);
        return x.Run(functions);
    }

    /// <summary>
    /// Each property builds a new array on every read.
    /// </summary>
    static Function[] Orders => new[] { Function.orders };
    static Function[] Feedback => new[] { Function.feedback };
    static Function[] Products => new[] { Function.products };

    /// <summary>The client as WfSync's connector makes it, for the calls no command reaches.</summary>
    SellasistRestClient Client()
    {
        x = x ?? Config();
        // The Context reads the saved settings, which is why an Exchange is created first when
        // none exists.
        return new SellasistRestClient(new Context(StorePlatform.Sellasist, fromSettings: true));
    }

    /// <summary>
    /// Single throws when the id is missing or duplicated, so these helpers also assert that
    /// exactly one row exists.
    /// </summary>
    JObject Order(long id) => (JObject)Shop["orders"].Single(o => (long)o["id"] == id);
    JObject Product(long id) => (JObject)Shop["products"].Single(o => (long)o["id"] == id);

    public void Dispose()
    {
        // The Exchange is disposed before the server it points at.
        x?.Dispose();
        server.Dispose();
    }

    [Fact]
    public void SettingsPageLoadsTestsDropsDownAndSaves()
    {
        // The form loads its fields from the settings this Config writes.
        Config();
        using (var form = new SettingsForm())
        {
            form.Show();
            Control Find(string name) => form.Page.Controls.Find(name, true).Single();
            Assert.Equal(server.BaseUrl + "/sellasist", Find("textBoxSellasist_ShopUrl").Text);
            // No tax rate is configured, so the page shows its default of 23.
            Assert.Equal("23", Find("textBoxSellasist_DefaultShippingTaxRate").Text);
            // With a working key, the test button yields one message whose text equals the form's
            // caption; with a wrong key it yields one saying "Błąd".
            Assert.Equal(new[] { form.Text }, Click(form, "buttonTest"));
            // Opening a drop-down fills it from orders_fields: the PDF field lists only the
            // files-type field 1, and the failure field lists only the text field 2.
            Click(form, "comboBoxSellasist_PDFOrderField");
            Assert.Equal(new[] { "1 - Faktura" }, Items(form, "comboBoxSellasist_PDFOrderField"));
            Click(form, "comboBoxSellasist_FailerOrderExtraField");
            Assert.Equal(new[] { "2 - Błąd" }, Items(form, "comboBoxSellasist_FailerOrderExtraField"));
            ((ComboBox)Find("comboBoxSellasist_PDFOrderField")).SelectedIndex = 0;
            ((CheckBox)Find("checkBoxSellasist_ReplaceDocumentNumber")).Checked = true;
            // The key is spoiled only after the drop-downs are filled, so the saved settings hold
            // the wrong key together with the chosen field.
            Find("textBoxSellasist_ApiKey").Text = "zły";
            Assert.Equal(new[] { "Błąd" }, Click(form, "buttonTest"));
            Assert.True(form.Save());
        }
        var context = new Context(StorePlatform.Sellasist, fromSettings: true);
        // Read back through a fresh Context: pdf_field_id 1 comes from the saved item "1 -
        // Faktura".
        Assert.Equal(("zły", 1, true), (context.api_key, context.pdf_field_id, context.replace_document_number));
    }

    [Fact]
    public void Lookups()
    {
        // Adds categories 3 to 102, giving 102 in all, so the count assertion below checks that
        // none are dropped from a long list.
        foreach (var i in Enumerable.Range(3, 100))
            Shop["categories"].Add(new JObject { ["id"] = i, ["title"] = "K" + i });
        // Both functions are passed so that the order lookups and the product lookups all run in
        // one pass.
        Assert.True(Run(new[] { Function.orders, Function.products }, new GetOrderStatusesCommand(), new GetShippingMethodsCommand(), new GetPaymentMethodsCommand(),
            new GetCustomerGroupsCommand(), new GetCategoriesCommand(), new GetWarehousesCommand()));
        Assert.Equal("Wysłane", (string)x.Json("c0")[1]["name"]);
        Assert.Equal(("Kurier", "Przelew"), ((string)x.Json("c1")[0]["title"], (string)x.Json("c2")[0]["title"]));
        // Customer groups come from pricesfields and print as "id - name".
        Assert.Equal("3 - Hurt", x.Result<GetCustomerGroupsCommandResult>("c3").CustomerGroups.Single().ToString());
        // Index 1 is category 2, whose parent is category 1.
        Assert.Equal((102, 1), (x.Json("c4").Count(), (int)x.Json("c4")[1]["parent"]));
        Assert.Equal("Główny", (string)x.Json("c5")[0]["title"]);

        var client = Client();
        Assert.Equal("Acme", client.GetManufacturers().Single().title);
        Assert.Null(client.GetSuppliers()); // none: 404 "No records found"
        Assert.Equal(new[] { "files", "text" }, client.GetOrdersFields().Select(f => f.type));
        // External accounts also map to customer groups, printed as "7 - hurt".
        Assert.Equal("7 - hurt", client.GetExternalAccounts().CustomerGroups.Single().ToString());
    }

    [Fact]
    public void OrderListByStatusPeriodAndLimit()
    {
        // Three queries: all statuses, status 1 only, and statuses 2 or 1 capped at two orders.
        Assert.True(Run(Orders, new GetOrderListCommand(), new GetOrderListCommand { order_statuses = { "1" } }, new GetOrderListCommand { order_statuses = { "2", "1" }, limit = 2 }));
        Assert.Equal(new long[] { 12, 11, 10 }, x.Json("c0").Select(o => (long)o["id"])); // 13 is older than 30 days
        // Order 11 has status 2, so only 12 and 10 remain, newest first.
        Assert.Equal(new long[] { 12, 10 }, x.Json("c1").Select(o => (long)o["id"]));
        // All three in-window orders match, and the limit of 2 keeps the two newest.
        Assert.Equal(new long[] { 12, 11 }, x.Json("c2").Select(o => (long)o["id"]));

        // 150 more orders, every third from source 7: no limit takes every page, and a page filtered short isn't the last.
        for (int i = 0; i < 150; i++)
            Shop["orders"].Add(JObject.FromObject(new { id = 100 + i, date = Ago(2), status = new { id = 3, name = "Anulowane" }, total = 1, source = i % 3 == 0 ? "7 - Allegro" : "1 - Sklep" }));
        // A new key in the same Exchange; the run also repeats the earlier commands.
        x.Put("all", new GetOrderListCommand());
        Assert.True(x.Run(Orders));
        // 3 in-window seed orders plus 150 new ones.
        Assert.Equal(153, x.Json("all").Count());
        // Config does not dispose the old Exchange, so it is closed here before being replaced.
        x.Dispose();
        // Filters orders by source id 7; i % 3 == 0 marks 50 of the 150 new orders with that
        // source.
        x = Config(("Sellasist_OrderSourceFilter", "[{'id':'7'}]"));
        Assert.True(Run(Orders, new GetOrderListCommand { order_statuses = { "3" }, limit = 60 }));
        // Status 3 excludes the seed orders, and the limit of 60 exceeds the 50 matches, so
        // getting all 50 shows that pages cut short by the source filter don't end the listing.
        Assert.Equal(50, x.Json("c0").Count());
    }

    [Fact]
    public void OrderDetail()
    {
        Assert.True(Run(Orders, new GetOrdersCommand { order_ids = { 10 } }));
        var order = x.Json("c0").Single();
        // The seed gives external_data as an empty array, but the order comes back with an object
        // there.
        Assert.Equal(("Nowe", "But", JTokenType.Object), ((string)order["status"]["name"], (string)order["carts"][0]["name"], order["external_data"].Type));
    }

    [Fact]
    public void SetStatusDocumentNumberAndExtraFields()
    {
        // Run returns false because order 99 doesn't exist, while order 10's status change and
        // order 11's number still go through.
        Assert.False(Run(Feedback, new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 10, status = "2" }, new OrderStatusFlag { order_id = 99, status = "2" } } },
            new SetOrderInvoiceNumberCommand { order_id = 11, invoice_number = "FV/7" }));
        // One result for each flag, in the order the flags were given.
        Assert.Equal(new[] { true, false }, x.Result<CommandResults>("c0").Results.Select(r => r.success));
        Assert.Equal(("Wysłane", "FV/7"), ((string)Order(10)["status"]["name"], (string)Order(11)["document_number"]));

        var client = Client();
        // Writes into order field 2; the stored row carries the field's name from orders_fields as
        // well as the value.
        client.SetOrderAdditionalFields(12, new Dictionary<int, object> { [2] = "brak towaru" });
        Assert.Equal(("Błąd", "brak towaru"), ((string)Order(12)["additional_fields"][0]["field_name"], (string)Order(12)["additional_fields"][0]["field_value"]));
        Assert.Equal("text", client.GetOrderAdditionlField(2).type);
        // Field 9 isn't in orders_fields, so the write throws.
        Assert.ThrowsAny<Exception>(() => client.SetOrderAdditionalFields(12, new Dictionary<int, object> { [9] = "x" }));
    }

    [Fact]
    public void InvoiceAndReturnPdfIntoOrderFields()
    {
        // Both the invoice PDF and the return PDF go into field 1, and the document number is
        // replaced by the local invoice number.
        Config(("Sellasist_PDFOrderField", "1 - Faktura"), ("Sellasist_PDFOrderReturnField", "1 - Faktura"), ("Sellasist_ReplaceDocumentNumber", "1"));
        // The file is placed in the Exchange's folder so the WfSync run can read it.
        var pdf = Path.Combine(x.Folder, "FV_7.pdf");
        File.WriteAllBytes(pdf, new byte[] { 1, 2, 3 });
        Assert.True(Run(Feedback, new UploadInvoicesCommand { OrderInvoices = { new OrderInvoice { order_id = 10, filePath = pdf, local_invoice_number = "FV/7" } } }));
        var field = Order(10)["additional_fields"].Single();
        // The field value is the file content in Base64: the bytes 1, 2, 3 encode to "AQID".
        Assert.Equal((1, "AQID", "FV/7"), ((int)field["field_id"], (string)field["field_value"], (string)Order(10)["document_number"]));

        var client = Client();
        // The return PDF's field is named after the given name, and the single byte 4 encodes to
        // "BA==".
        client.UploadOrderReturnPdf(11, "ZW_1", new byte[] { 4 });
        Assert.Equal(("ZW_1", "BA=="), ((string)Order(11)["additional_fields"][0]["field_name"], (string)Order(11)["additional_fields"][0]["field_value"]));
        // Creates a new orders field, which the assertion finds by the returned id with type
        // "saledocument".
        var created = client.CreateInvoiceAdditionalField();
        Assert.Equal("saledocument", (string)Shop["orders_fields"].Single(f => (int)f["id"] == created.id)["type"]);
    }

    [Fact]
    public void SalesDocumentPosted()
    {
        var document = new SellasistClient.REST.Types.Invoices.PostRequest { number = "FV/8", order_id = 10, total = 50, lines = new[] { new SellasistClient.REST.Types.Invoices.PostRequest.Line { name = "But", quantity = 1, price_gross = 50, cart_id = 1 } } };
        Client().UploadDocument(document);
        // The seed has no "invoices" table, so Single shows that exactly one document was posted.
        Assert.Equal(("FV/8", "But"), ((string)Shop["invoices"].Single()["number"], (string)Shop["invoices"].Single()["lines"][0]["name"]));
        // The same document aimed at a missing order makes the upload throw.
        document.order_id = 99;
        Assert.ThrowsAny<Exception>(() => Client().UploadDocument(document));
    }

    [Fact]
    public void BrokerOrderPushed()
    {
        // One product line and one shipping line; the product symbol names a variant, and the
        // payment method is in lower case while the shop's title is "Przelew".
        var order = new Order { full_order_number = "ZK/1", currency = "PLN", total = 115, payment_amount = 115, payment_method = "przelew", Status = new IdNamePair("2", "Wysłane"),
            CustomerPayment = new Customer { first_name = "Jan", last_name = "Nowak", city = "Kraków", email = "jan@x.pl" }, CustomerShipping = new Customer(),
            Positions = { new OrderPosition { type = OrderPosition.PositionType.Product, symbol = "B1-42", name = "But 42", quantity = 2, Price = new Price { price_gross = 50 } },
                new OrderPosition { type = OrderPosition.PositionType.Shipping, name = "Kurier", quantity = 1, Price = new Price { price_gross = 15 } } } };
        var created = Order(Client().UploadOrder(order));
        // The shipping line becomes shipment 1 with a total of 15, and "przelew" matches payment 1
        // despite the case difference.
        Assert.Equal(("Wysłane", 1, 15m, 1, "paid"), ((string)created["status"]["name"], (int)created["shipment"]["id"], (decimal)created["shipment"]["total"], (int)created["payment"]["id"], (string)created["payments"][0]["status"]));
        var cart = created["carts"].Single();
        // Symbol B1-42 resolves to variant 5 of product 1, and the quantity of 2 is kept.
        Assert.Equal((1L, 5L, 2m, "B1-42"), ((long)cart["product_id"], (long)cart["variant_id"], (decimal)cart["quantity"], (string)cart["symbol"]));
        Assert.Equal(("Jan", "jan@x.pl"), ((string)created["bill_address"]["name"], (string)created["email"]));
        // Without a shipping customer, the order still takes its e-mail from the payment customer.
        order.CustomerShipping = null;
        Assert.Equal("jan@x.pl", (string)Order(Client().UploadOrder(order))["email"]);
    }

    [Fact]
    public void ProductListDetailAndLookup()
    {
        // With EAN as the id field, lookups below match EANs rather than symbols.
        Config(("IdFieldShop", "EAN"));
        Assert.True(Run(Products, new GetProductsListCommand(), new GetProductsCommand { product_ids = { 1 } }));
        Assert.Equal(("B1", "But"), ((string)x.Json("c0").Single()["symbol"], (string)x.Json("c1").Single()["title"]));
        var client = Client();
        // EAN 591 belongs to variant 5, whose parent is product 1.
        Assert.Equal(new[] { (5L, 1L) }, client.ResolveProductSymbol("591").Select(p => (p.id, p.parent_id)));
        Assert.Equal(5, client.GetProductsVariants().Single().id);
    }

    [Fact]
    public void ProductCreatedWithStockCategoriesAndImage()
    {
        // Two categories, a manufacturer in different case from the seeded "Acme", stock in
        // storage 1 and one image.
        Assert.True(Run(Products, new CreateProductsCommand { Products = { new Product { local_id = 7, symbol = "C1", name = "Czapka", description = "Ciepła", enabled = true, manufacturer = "ACME",
            Price = new Price { price_gross = 20, vat_rate = 23 }, categories = new List<int> { 1, 2 }, ProductStock = new List<ProductStock> { new ProductStock { store_id = 1, quantity = 4 } }, images = { Png } } } }));
        var result = x.Result<CommandResults>("c0").Results.Single();
        // The result's message holds the new shop id, while its id is the local id 7.
        var product = Product(long.Parse(result.message));
        // category_id 2 is the last of the given categories, and "ACME" matches manufacturer 1
        // regardless of case.
        Assert.Equal((7L, "Czapka", 2, 1, 4m), (result.id, (string)product["title"], (int)product["category_id"], (int)product["manufacturer_id"], (decimal)product["storages"][0]["quantity"]));
        Assert.Equal("image/png", (string)Shop["images"].Last()["image"]["file"]);
        // The seed has only product 1, so the new product got id 2.
        Assert.Equal("Ciepła", (string)Client().GetProduct(2).description.First().content);
    }

    [Fact]
    public void ProductsAndVariantsUpdatedBySymbol()
    {
        // Run returns false because symbol X matches nothing; B1 matches the product and B1-42
        // matches its variant.
        Assert.False(Run(Products, new UpdateProductsCommand { update_price = true, update_quantity = true, update_images = true, Products = {
            new Product { local_id = 1, symbol = "B1", Price = new Price { price_gross = 60, vat_rate = 8 }, images = { new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, 74, 70, 73, 70, 0 } } },
            new Product { local_id = 2, symbol = "B1-42", quantity = 3, Price = new Price { price_gross = 55, vat_rate = 8 }, ProductStock = new List<ProductStock> { new ProductStock { store_id = 1, quantity = 3 } } },
            new Product { local_id = 3, symbol = "X" } } }));
        Assert.Equal(new[] { true, true, false }, x.Result<CommandResults>("c0").Results.Select(r => r.success));
        var variant = Product(1)["variants"][0];
        // The storage row carries variant id 5, so the stock was written for the variant and not
        // for the product.
        Assert.Equal((60m, 55m, 3m, 5L), ((decimal)Product(1)["price"], (decimal)variant["price"], (decimal)variant["quantity"], (long)Product(1)["storages"][0]["product_variant_id"]));
        Assert.Equal("image/jpg", (string)Shop["images"].Single()["image"]["file"]); // the old image went
    }

    [Fact]
    public void OrderReturns()
    {
        var client = Client();
        // The "new" filter keeps only return 1; the limit is 10 and the offset 0.
        Assert.Equal(new[] { 1 }, client.GetOrderReturnList(new[] { "new" }, 10, out var more, 0, out _).Select(r => r.id));
        // With no status filter, both returns come back, newest first (return 2 is a day old,
        // return 1 three days).
        Assert.Equal(new[] { 2, 1 }, client.GetOrderReturnList(new string[0], 10, out more, 0, out _).Select(r => r.id));
        var item = client.GetOrderReturn(1);
        Assert.Equal((10L, "But"), (item.order_number, item.returned_products.Single().name));
    }
}

/*
 * These xUnit tests cover the Broker helpers: reading and masking settings, order price
 * arithmetic, sub-id hashing, XML round trips of command types, id/name mappings, VAT id
 * filtering, and the multipart, download and HTTP logging helpers. xUnit creates a new instance
 * for each test, so the constructor pins the invariant culture for that test and Dispose restores
 * the culture saved in the field. Settings come from TempConfig blocks that cover only the asserts
 * inside them. Network tests talk to the nested LocalServer on a free loopback port. The helpers
 * at the end build order lines, serialize to UTF-8 XML and read whole streams.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using BrariVio;
using Broker;
using Broker.BrokerCommands;
using Broker.BrokerHelpers;
using Broker.BrokerTypes;
using Xunit;
using static Broker.BrokerTypes.OrderPosition;

public class BrokerTests : IDisposable
{
    /// <summary>
    /// Used as the image payload in the multipart and downloader tests, where the helpers accept it
    /// as an image; its length of 10 shows up in the multipart debug text.
    /// </summary>
    static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2 };
    /// <summary>
    /// A field initializer runs before the constructor body, so this captures the culture before it
    /// is replaced.
    /// </summary>
    readonly CultureInfo culture = CultureInfo.CurrentCulture;

    // Settings and Order dates parse with the current culture; pin it so "12.5" means the same everywhere.
    public BrokerTests() => CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    public void Dispose() => CultureInfo.CurrentCulture = culture;

    #region Settings and masking

    [Fact]
    public void SettingsReadTheChosenFile()
    {
        // The values are chosen for edge cases: Big is beyond int range, Junk is neither a number
        // nor Base64, OnText is a word rather than a digit, and Bad has a prefix that is not an
        // enum member.
        using (new TempConfig(("Url", "http://127.0.0.1:1/"), ("Pages", "12"), ("Big", "5000000000"), ("Rate", "12.5"),
            ("On", "1"), ("OnText", "True"), ("Store", "5 - Magazyn - A"), ("Type", "ICO - użyj numeru IČO"), ("Bad", "X - y"),
            ("Secret", Helper.MaskString("hasło", Settings.XorKey)), ("Junk", "%%%"), ("Shop_a", "1"), ("Shop_b", "2")))
        {
            Assert.Equal("http://127.0.0.1:1/", Settings.GetString("Url"));
            // A missing key reads as an empty string, not null.
            Assert.Equal("", Settings.GetString("Missing"));
            Assert.Equal(12, Settings.GetInt("Pages"));
            // Text that does not parse reads as 0 instead of throwing.
            Assert.Equal(0, Settings.GetInt("Junk"));
            Assert.Equal(5000000000L, Settings.GetLong("Big"));
            Assert.Equal(12.5m, Settings.GetDecimal("Rate"));
            Assert.True(Settings.GetBool("On"));
            // As asserted here, "1" counts as true and the word True does not.
            Assert.False(Settings.GetBool("OnText"));
            // The prefix is the part before the first " - ", so "5 - Magazyn - A" gives "5".
            Assert.Equal("5", Settings.GetPrefixValue("Store"));
            Assert.Equal(5, Settings.GetPrefixValueInt("Store"));
            Assert.Equal(VatIdFilter.VatNumberTypes.ICO, Settings.GetEnum("Type", VatIdFilter.VatNumberTypes.DIC));
            // "X" is not a member, so the supplied default is returned.
            Assert.Equal(VatIdFilter.VatNumberTypes.IC_DPH, Settings.GetEnum("Bad", VatIdFilter.VatNumberTypes.IC_DPH));
            Assert.Equal("hasło", Settings.GetStringMasked("Secret"));
            // Unlike Helper.UnmaskString below, a value that is not Base64 reads as an empty
            // string here instead of throwing.
            Assert.Equal("", Settings.GetStringMasked("Junk"));
            Assert.Equal(new[] { "Shop_a", "Shop_b" }, Settings.GetKeys("Shop_"));
            Assert.True(Settings.Exists("On"));
            Assert.False(Settings.Exists("Missing"));
        }
    }

    [Fact]
    public void MaskedSecretsUnmaskOnlyWithTheirKey()
    {
        // XOR with a repeating key, then Base64 of the UTF-8 text: 'a'^'U', 'b'^'I', 'c'^'U' = "4+6".
        Assert.Equal("NCs2", Helper.MaskString("abc", "UI"));
        // With no key given, masking and unmasking use the same default, so the text comes back.
        // Unmasking with Settings.XorKey gives different text.
        var masked = Helper.MaskString("tajne hasło");
        Assert.Equal("tajne hasło", Helper.UnmaskString(masked));
        Assert.NotEqual("tajne hasło", Helper.UnmaskString(masked, Settings.XorKey));
        Assert.Throws<FormatException>(() => Helper.UnmaskString("%%%"));
    }

    #endregion

    #region Orders

    [Fact]
    public void DiscountIsSpreadOverLinesOnce()
    {
        // Both products are worth 100 (2 × 50 and 1 × 100), so 20 off their 200 is 10% per unit:
        // 50 becomes 45 and 100 becomes 90. Passing true leaves the shipping line alone. Net is 45
        // / 1.23 = 36.585, rounded to 36.59.
        var order = new Order { total_discount = 20 };
        order.Positions.AddRange(new[] { Line(50, 2), Line(100, 1), Line(20, 1, PositionType.Shipping) });
        order.ApplyDiscount(true);
        Assert.Equal(new[] { 45m, 90m, 20m }, order.Positions.Select(p => p.Price.price_gross));
        Assert.Equal(36.59m, order.Positions[0].Price.price_net);
        // A second call must not discount again, so the first line stays at 45.
        order.ApplyDiscount(true);
        Assert.Equal(45m, order.Positions[0].Price.price_gross);

        // With the default argument shipping shares the discount: 22 is 10% of 220, so 100 becomes
        // 90, 20 becomes 18 and payment_amount becomes 220 − 22 = 198.
        var withShipping = new Order { total_discount = 22, total = 220, payment_amount = 220 };
        withShipping.Positions.AddRange(new[] { Line(100, 2), Line(20, 1, PositionType.Shipping) });
        withShipping.ApplyDiscount();
        Assert.Equal(new[] { 90m, 18m }, withShipping.Positions.Select(p => p.Price.price_gross));
        Assert.Equal(198m, withShipping.payment_amount);

        // 3 x 33.33 less 10 rounds to 3 x 30.00; the missing cent goes to the first line.
        var rounded = new Order { total_discount = 10 };
        rounded.Positions.AddRange(new[] { Line(33.33m, 1), Line(33.33m, 1), Line(33.33m, 1) });
        rounded.ApplyDiscount();
        Assert.Equal(new[] { 29.99m, 30m, 30m }, rounded.Positions.Select(p => p.Price.price_gross));
    }

    [Fact]
    public void ShippingTaxIsSplitByRate()
    {
        var order = new Order();
        // The 15 of shipping is split by the goods value at each VAT rate. That is 100 at 23% and
        // 2 × 25 = 50 at 8%, which gives 10 and 5. Net is 10 / 1.23 = 8.13 and 5 / 1.08 = 4.63.
        // The shipping line becomes two lines, so there are 4 positions.
        order.Positions.AddRange(new[] { Line(100, 1), Line(25, 2, vat: 8), Line(15, 1, PositionType.Shipping) });
        order.DistributeShippingTax(false);
        var shipping = order.Positions.Where(p => p.type == PositionType.Shipping).Select(p => (p.Price.vat_rate, p.Price.price_gross, p.Price.price_net));
        Assert.Equal(new[] { (23m, 10m, 8.13m), (8m, 5m, 4.63m) }, shipping);
        Assert.Equal(4, order.Positions.Count);

        var folded = new Order();
        folded.Positions.AddRange(new[] { Line(100, 1), Line(25, 2, vat: 8), Line(15, 1, PositionType.Shipping) });
        // Folding puts each rate's share into the product unit prices and drops the shipping line:
        // 100 + 10 = 110, and 25 + 5 / 2 = 27.5 for the line with quantity 2.
        folded.DistributeShippingTax(true);
        Assert.Equal(new[] { 110m, 27.5m }, folded.Positions.Select(p => p.Price.price_gross));
    }

    [Fact]
    public void CashOnDeliveryComesFromFlagOrShippingName()
    {
        Order Shipped(string name, bool? cod = null)
        {
            var order = new Order { COD = cod };
            order.Positions.Add(Line(10, 1, PositionType.Shipping, name: name));
            return order;
        }
        // "COD" counts only as a separate word, "za Pobraniem" matches in any case, and an
        // explicit COD = false overrides a matching name.
        Assert.True(Shipped("Kurier COD").IsCashOnDelivery());
        Assert.False(Shipped("Kurier-COD").IsCashOnDelivery());
        Assert.True(Shipped("Paczka za Pobraniem").IsCashOnDelivery());
        Assert.False(Shipped("Paczka za pobraniem", false).IsCashOnDelivery());
    }

    // The legacy mode is the 32-bit .NET Framework string hash, so stored ids keep matching.
    [Theory]
    [InlineData("a", -842352705L)]
    [InlineData("abc", 536991770L)]
    [InlineData("abcd", 1594742810L)]
    [InlineData("abcdef", 392335469L)]
    [InlineData("AMZ-402-1234567-1234567", 1327063811L)]
    [InlineData(null, 0L)]
    public void SubIdLegacyHash(string sub_id, long expected)
    {
        Assert.Equal(expected, Order.ComputeSubIdHashCode(sub_id, Order.HashCodeModes.GetHashCode));
        // The mode with no argument must match the GetHashCode mode, and null gives 0.
        Assert.Equal(expected, Order.ComputeSubIdHashCode(sub_id));
    }

    [Fact]
    public void SubIdCrcHash() => Assert.Equal(0xCBF43926L, Order.ComputeSubIdHashCode("123456789", Order.HashCodeModes.CRC));

    [Fact]
    public void OrdersResultSurvivesXmlAndPostProcess()
    {
        // want_invoice should come back as the Faktura document type, and the spaced vat_id should
        // come back with dashes once the XML is read and post-processed.
        var order = new Order { id = 42, sub_id = "A-1", date = new DateTime(2024, 3, 5, 14, 7, 9), total = 123.45m, want_invoice = true,
            Status = new IdNamePair("2", "Nowe"), CustomerPayment = new Customer { name = "Firma", vat_id = " 123 456 78 90 " } };
        order.Positions.AddRange(new[] { Line(100, 1), Line(23.45m, 1, PositionType.Shipping) });
        order.attachments = new List<Order.Attachment> { new Order.Attachment { name = "a.pdf", data = new byte[] { 1, 2, 3 } } };
        var result = new GetOrdersCommandResult();
        result.Orders.AddRange(new[] { order, new Order { id = 7, CustomerPayment = null } });
        result.Errors.Add(new LineError { id = 7, error = "brak" });

        var xml = ToXml(result);
        // ToXml writes through Utf8StringWriter, so the declaration names utf-8.
        Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>", xml);
        var back = XmlHelper.Deserialize<GetOrdersCommandResult>(xml);
        // PostProcess receives the raw XML as well as the deserialized object.
        back.PostProcess(xml);

        var o = back.Orders[0];
        Assert.Equal((42L, "A-1", order.date, 123.45m, "2"), (o.id, o.sub_id, o.date, o.total, o.Status.id));
        Assert.Equal(Order.DocType.Faktura, o.DocumentType);
        Assert.Equal(new PositionType?[] { PositionType.Product, PositionType.Shipping }, o.Positions.Select(p => p.type));
        Assert.Equal(new byte[] { 1, 2, 3 }, o.attachments.Single().data);
        Assert.Equal("123-456-78-90", o.CustomerPayment.vat_id);
        // An order written with no payment customer must not gain an empty one.
        Assert.Null(back.Orders[1].CustomerPayment);
        Assert.Equal("brak", back.Errors.Single().error);

        // Listed ids move to the front and the rest keep their order: [42, 7] with {7} becomes [7,
        // 42].
        back.ReorderByIds(new long[] { 7 });
        Assert.Equal(new[] { 7L, 42L }, back.Orders.Select(x => x.id));
    }

    #endregion

    #region Products

    [Fact]
    public void ProductsTravelAsXmlAndListWithLongIds()
    {
        // The id is beyond int range, and the literal "&amp;" must survive the XML trip unchanged
        // until ReplaceHtmlEntities turns it into "&".
        var product = new Product { id = 3000000000L, symbol = "K-1", name = "Kubek &amp; spodek", is_pack = true,
            ProductStock = new List<ProductStock> { new ProductStock { store_id = 2, quantity = 5.5m } } };
        product.SetExtendedProperties_Json("color", "red");
        product.ExtendedProperties.Add(new XElement("ExtendedPrices", new XElement("IndividualPrice", new XElement("mark", "hurt"))));
        var command = new UpdateProductsCommand { update_price = true };
        command.Products.Add(product);
        command.IndividualPrices.Add(new IndividualPrice { customer_group = "Hurt", product_symbol = "K-1", price = 9.5m });

        var back = XmlHelper.Deserialize<UpdateProductsCommand>(ToXml(command));
        var p = back.Products.Single();
        Assert.True(back.update_price);
        Assert.Equal((2, 5.5m), (p.ProductStock.Single().store_id, p.ProductStock.Single().quantity));
        Assert.Equal("red", p.GetExtendedProperties_Json()["color"]);
        Assert.Equal("hurt", (string)p.ExtendedProperties.Element("ExtendedPrices").Element("IndividualPrice").Element("mark"));
        // The currency was never set, so PLN here is the default value.
        Assert.Equal(("K-1", 9.5m, "PLN"), (back.IndividualPrices.Single().product_symbol, back.IndividualPrices.Single().price, back.IndividualPrices.Single().currency));

        p.ReplaceHtmlEntities();
        var item = ProductListItem.FromProducts(new[] { p }).Single();
        Assert.Equal((3000000000L, "Kubek & spodek", true, false), (item.id, item.name, item.is_pack, item.is_variant));

        var variable = new VariableProduct();
        variable.variants.AddRange(new[] { new ProductVariant { id = 11 }, new ProductVariant { id = 12 } });
        // local_ids lists the variant ids in their order.
        Assert.Equal(new[] { 11L, 12L }, variable.local_ids);
    }

    #endregion

    #region Id/name pairs and mappings

    [Fact]
    public void PairsParseAndMappingsLookUp()
    {
        // Only the first " - " splits id from name. An id alone prints without a separator, and
        // equality looks only at the id, so a different name still compares equal.
        var pair = IdNamePair.Parse("5 - Magazyn - Główny");
        Assert.Equal(("5", "Magazyn - Główny"), (pair.id, pair.name));
        Assert.Equal("5 - Magazyn - Główny", pair.ToString());
        Assert.Equal("7", IdNamePair.Parse("7").ToString());
        Assert.Equal(new IdNamePair("5", "inna"), pair);

        var mapping = new IdNamePairMapping();
        mapping.Items.Add(new IdNamePairMapping.IdNamePairMappingItem(new IdNamePair("abc", "A"), new IdNamePair("1", "one")));
        mapping.Items.Add(new IdNamePairMapping.IdNamePairMappingItem(new IdNamePair("ABC", "B"), new IdNamePair("2", "two")));
        mapping.Items.Add(new IdNamePairMapping.IdNamePairMappingItem(new IdNamePair("x", "X"), null));
        // An exact-case key wins ("ABC" gives the second item). "Abc" has no exact match, so the
        // first case-insensitive match, "abc", is used. RemoveEmptyItems drops the item with no
        // value, leaving 2.
        Assert.Equal("2", mapping.GetValue("ABC").id);
        Assert.Equal("1", mapping.GetValue(new IdNamePair("Abc", "")).id);
        Assert.True(mapping.Contains("aBC"));
        Assert.Null(mapping.GetValue("none"));
        mapping.RemoveEmptyItems();
        Assert.Equal(2, mapping.Items.Count);
    }

    [Fact]
    public void StockMappingReadsItsSettingText()
    {
        // Items are split by "||" and fields by ";;" into id, name and stocks. Stocks are
        // comma-separated "id>name", and a stock without ">" uses its id as its name. An empty
        // string gives no items, and a missing stocks field throws.
        var mapping = StockMapping.DeserializeFromString("1;;Sklep;;2>Północ,3>Południe||4;;Outlet;;5");
        Assert.Equal("Sklep #1 - Sklep - 2 - Północ, 3 - Południe", mapping.Items[0].ToString());
        Assert.Equal(("5", "5"), (mapping.Items[1].stocks.Single().id, mapping.Items[1].stocks.Single().name));
        Assert.Empty(StockMapping.DeserializeFromString("").Items);
        Assert.Throws<ArgumentOutOfRangeException>(() => StockMapping.DeserializeFromString("1;;bez magazynów"));
    }

    #endregion

    #region VAT ids

    [Fact]
    public void VatIdFilterPicksTheConfiguredNumber()
    {
        const string both = "IČO: 12345678, DIČ: CZ12345678";
        Dictionary<VatIdFilter.VatNumberTypes, string> extra;
        using (new TempConfig(("VatFiltering", "1"), ("VatFiltering_CZ", "ICO - użyj numeru IČO"), ("VatFiltering_SK", "IC_DPH - użyj numeru IČ DPH")))
        {
            // The country code matches in any case. For CZ, configured as ICO, the IČO number is
            // returned and the other numbers come back in extra by type.
            Assert.Equal("12345678", VatIdFilter.FilterVatId(both, "cz", out extra));
            Assert.Equal("CZ12345678", extra[VatIdFilter.VatNumberTypes.DIC]);
            Assert.Equal("SK2020123456", VatIdFilter.FilterVatId("IČO: 1, IČ DPH: SK2020123456", "SK", out extra));
            // For SK, configured as IC_DPH, text without an IČ DPH number throws.
            Assert.Throws<Exception>(() => VatIdFilter.FilterVatId(both, "SK", out extra));
            // Text without labels is returned as it is. An unconfigured country returns the whole
            // text with an empty extra.
            Assert.Equal("CZ999", VatIdFilter.FilterVatId("CZ999", "CZ", out extra));
            Assert.Equal(both, VatIdFilter.FilterVatId(both, "PL", out extra));
            Assert.Empty(extra);
        }
        // With filtering off, nothing is changed even for a configured country.
        using (new TempConfig(("VatFiltering", "0")))
            Assert.Equal(both, VatIdFilter.FilterVatId(both, "CZ", out extra));
    }

    [Fact]
    public void VatIdFilteringControlOffersStorableChoices()
    {
        using (var control = new VatIdFilteringControl())
        {
            var panel = control.Controls["panel1"];
            // The panel stays disabled until the checkbox is ticked.
            Assert.False(panel.Enabled);
            ((CheckBox)control.Controls["checkBoxVatFiltering"]).Checked = true;
            Assert.True(panel.Enabled);
            // The host stores the chosen text under the combo's name; VatIdFilter reads its prefix as the enum.
            var choices = new[] { "CZ", "SK" }.Select(c => ((ComboBox)panel.Controls["comboBoxVatFiltering_" + c]).Items.Cast<string>()
                .Select(i => Enum.Parse(typeof(VatIdFilter.VatNumberTypes), Settings.ParsePrefixValue(i))));
            // The default choice comes first: DIC for CZ and IC_DPH for SK.
            Assert.Equal(new object[] { VatIdFilter.VatNumberTypes.DIC, VatIdFilter.VatNumberTypes.ICO }, choices.First());
            Assert.Equal(new object[] { VatIdFilter.VatNumberTypes.IC_DPH, VatIdFilter.VatNumberTypes.ICO }, choices.Last());
        }
    }

    #endregion

    #region Results and helpers

    [Fact]
    public void CommandResultsReportErrors()
    {
        var results = new CommandResults();
        results.Results.Add(new CommandResult { id = 12, success = true, message = "ok" });
        // HasErrors is true once any result has success false. Append brings in the results of
        // another set, and a failed result prints with the Błąd prefix.
        Assert.False(results.HasErrors());
        var more = new CommandResults();
        more.Results.Add(new CommandResult { id = 13, message = "brak" });
        results.Append(more);
        Assert.True(results.HasErrors());
        Assert.Equal(new[] { "#12: ok", "Błąd: #13: brak" }, results.Results.Select(r => r.ToString()));
    }

    [Fact]
    public void MultipartRequestCarriesFieldsAndFile()
    {
        byte[] body = null;
        string type = null;
        using (var server = new LocalServer(r => { body = ReadAll(r.InputStream); type = r.ContentType; return new byte[0]; }))
        {
            var request = MultipartHelper.CreateMultipartRequest(server.Url + "upload",
                new Dictionary<string, object> { ["token"] = "abc", ["image"] = Png, ["n"] = 5 }, out var debug);
            request.GetResponse().Close();
            // The boundary is everything after "boundary=" (9 characters) in the captured
            // Content-Type.
            var b = type.Substring(type.IndexOf("boundary=") + 9);
            var latin1 = Encoding.GetEncoding("iso-8859-1");
            // Latin-1 maps each byte to one character, so the binary part compares exactly. The
            // byte field gets a filename and content type derived from its content, and the other
            // values are written as text.
            Assert.Equal($"--{b}\r\nContent-Disposition: form-data; name=\"token\"\r\n\r\nabc\r\n"
                + $"--{b}\r\nContent-Disposition: form-data; name=\"image\"; filename=\"image.png\"\r\nContent-Type: image/png\r\n\r\n"
                + latin1.GetString(Png) + $"\r\n--{b}\r\nContent-Disposition: form-data; name=\"n\"\r\n\r\n5\r\n--{b}--\r\n", latin1.GetString(body));
            // The declared length must equal the bytes actually sent.
            Assert.Equal(request.ContentLength, body.Length);
            Assert.Contains("Type: ByteArray (Length: 10)", debug);
        }
        // Bytes that are not a supported image throw while the request is being built.
        Assert.Throws<UnsupportedFileTypeException>(() => MultipartHelper.CreateMultipartRequest("http://127.0.0.1:1/",
            new Dictionary<string, object> { ["gif"] = Encoding.ASCII.GetBytes("GIF89a") }, out _));
    }

    [Fact]
    public void StringHelpersAndSha1()
    {
        Assert.Equal("abc", StringHelper.Truncate("abcdef", 3));
        Assert.Equal("ab", StringHelper.Truncate("ab", 3));
        // null truncates to an empty string.
        Assert.Equal("", StringHelper.Truncate(null, 3));
        // ISO form with milliseconds and Z, with the colons percent-encoded.
        Assert.Equal("2020-01-02T03%3A04%3A05.006Z", new DateTime(2020, 1, 2, 3, 4, 5, 6, DateTimeKind.Utc).ToCustomEncodedString());
        // The type is looked up by name and called through reflection; the expected string is the
        // lowercase hex SHA-1 of "abc".
        var hash = typeof(StringHelper).Assembly.GetType("Broker.BrokerHelpers.SHA1").GetMethod("Hash");
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", hash.Invoke(null, new object[] { "abc" }));
    }

    [Fact]
    public void SerializableDictionaryRoundTrip()
    {
        var map = new SerializableDictionary<string, int> { ["a"] = 1, ["b"] = 2 };
        var xml = ToXml(map);
        // Each item element holds a key element followed by a value element.
        Assert.Equal(new[] { "key", "value" }, XDocument.Parse(xml).Root.Elements("item").First().Elements().Select(e => e.Name.LocalName));
        Assert.Equal(map, XmlHelper.Deserialize<SerializableDictionary<string, int>>(xml));
        // A root element with no items reads as an empty dictionary.
        Assert.Empty(XmlHelper.Deserialize<SerializableDictionary<string, int>>("<dictionary />"));
    }

    [Fact]
    public void ImageDownloaderAcceptsOnlyImages()
    {
        // Only /a.png answers with image bytes. Every other path returns HTML, which DownloadImage
        // rejects with InvalidDataException.
        using (var server = new LocalServer(r => r.Url.AbsolutePath == "/a.png" ? Png : Encoding.UTF8.GetBytes("<html/>")))
        {
            Assert.Equal(Png, ImageDownloader.DownloadImage(server.Url + "a.png"));
            Assert.Throws<InvalidDataException>(() => ImageDownloader.DownloadImage(server.Url + "page"));
        }
    }

    [Fact]
    public void CapabilitiesFollowTheProcessName()
    {
        // This guards the precondition that the test process name does not select the other
        // capability set.
        Assert.DoesNotContain("symsyncpro", Process.GetCurrentProcess().ProcessName.ToLower());
        Assert.Equal(ProductCapabilities.Capability.OrderExtraFields, ProductCapabilities.GetForCurrentProduct());
    }

    [Fact]
    public void HttpDebuggerPairsRequestAndResponse()
    {
        // LogFile is static, so it is saved here and restored in finally to keep other tests
        // unaffected.
        var saved = Broker.HttpDebugger.HttpDebugger.LogFile;
        var log = Broker.HttpDebugger.HttpDebugger.LogFile = Path.GetTempFileName();
        try
        {
            using (new TempConfig(("HttpDebug", "1")))
            using (var server = new LocalServer(r => Encoding.UTF8.GetBytes("pong")))
            {
                var request = (HttpWebRequest)WebRequest.Create(server.Url + "ping");
                // DebugRequest returns an id, and the matching response entry is written under the
                // same id.
                var id = Broker.HttpDebugger.HttpDebugger.DebugRequest(this, request, "ping body");
                using (var response = (HttpWebResponse)request.GetResponse())
                    Broker.HttpDebugger.HttpDebugger.DebugResponse(this, id, response, "pong");
                var id2 = Broker.HttpDebugger.HttpDebugger.DebugRequest(this, server.Url, new HttpRequestMessage(HttpMethod.Post, server.Url), "{}");
                // A null response is logged as "(no response)".
                Broker.HttpDebugger.HttpDebugger.DebugResponse(this, id2, null, null);

                Assert.NotEqual(id, id2);
                var text = File.ReadAllText(log);
                Assert.Contains($"#{id} request (BrokerTests)\r\nGET {server.Url}ping", text);
                Assert.Contains($"#{id} response (BrokerTests)\r\n200 OK", text);
                Assert.Contains($"#{id2} request (BrokerTests)\r\nPOST {server.Url}", text);
                Assert.Contains($"#{id2} response (BrokerTests)\r\n(no response)", text);
            }
            // With HttpDebug off, nothing is written to the log.
            using (new TempConfig(("HttpDebug", "0")))
                Broker.HttpDebugger.HttpDebugger.DebugRequest(this, "quiet", null, "quiet");
            Assert.DoesNotContain("quiet", File.ReadAllText(log));
        }
        finally
        {
            Broker.HttpDebugger.HttpDebugger.LogFile = saved;
            File.Delete(log);
        }
    }

    #endregion

    /// <summary>
    /// Only gross, quantity, type and VAT are set; net prices are left to the code under test.
    /// </summary>
    static OrderPosition Line(decimal gross, decimal quantity, PositionType type = PositionType.Product, decimal vat = 23, string name = null)
        => new OrderPosition { name = name, quantity = quantity, type = type, Price = new Price { vat_rate = vat, price_gross = gross } };

    static string ToXml<T>(T value)
    {
        using (var writer = new Utf8StringWriter())
        {
            // Serializing into a StringWriter that reports UTF-8 makes the declaration say utf-8.
            new XmlSerializer(typeof(T)).Serialize(writer, value);
            return writer.ToString();
        }
    }

    static byte[] ReadAll(Stream stream)
    {
        using (var memory = new MemoryStream())
        {
            stream.CopyTo(memory);
            return memory.ToArray();
        }
    }

    /// <summary>Answers every request on 127.0.0.1 and a free port with what handle returns.</summary>
    sealed class LocalServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Func<HttpListenerRequest, byte[]> handle;
        public readonly string Url;

        public LocalServer(Func<HttpListenerRequest, byte[]> handle)
        {
            this.handle = handle;
            // Port 0 lets the system choose a free port. The probe is stopped so HttpListener can
            // bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // Starts the accept loop; each Answer arms the next accept.
            listener.BeginGetContext(Answer, null);
        }

        void Answer(IAsyncResult pending)
        {
            try
            {
                var context = listener.EndGetContext(pending);
                // The next accept is armed before handling, so later requests are accepted even if
                // the handler throws.
                listener.BeginGetContext(Answer, null);
                var body = handle(context.Request);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch { }
        }

        public void Dispose() => listener.Close();
    }
}

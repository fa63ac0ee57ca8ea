/*
 * xUnit tests drive AllegroRESTClient, the settings form and broker commands against a local
 * Server seeded with a JSON object under the key "allegro". Seed builds that object, and Settings
 * runs a whole device authorization against the server: it posts with Basic client credentials,
 * answers the verification page with "allow" and returns configuration pairs that carry the tokens
 * it got. Each test then either puts such pairs in a TempConfig and calls a fresh client, or
 * queues named commands in an Exchange, runs one function and reads the JSON or CommandResults
 * back. Most tests also check the server's own state through server.Get<Allegro>() afterwards.
 */
using AllegroClient;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using StandIns;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class AllegroTests
{
    /// <summary>
    /// Gives client "app" the secret "secret" and gives account 1001 the login "sklep" at company
    /// "Firma"; later assertions such as "sklep (Firma)" and "1001" rest on these values. The
    /// properties of data are merged over the defaults, so a test only adds the tables it needs,
    /// such as offers or checkoutForms.
    /// </summary>
    static JObject Seed(object data = null)
    {
        var seed = JObject.FromObject(new { clients = new { app = "secret" }, user = new { id = "1001", login = "sklep", company = new { name = "Firma" } } });
        if (data != null)
            seed.Merge(JObject.FromObject(data));
        return new JObject { ["allegro"] = seed };
    }

    /// <summary>The user's answer ("allow" or "deny") on the verification page at verification_uri_complete, posted as its form posts it.</summary>
    static void Answer(string page, string answer)
    {
        // The code sent is whatever follows the last '=' in the page address, so
        // ".../skojarz-aplikacje?code=ABC" posts code "ABC"; an address whose last parameter is
        // something else would send the wrong value.
        using (var web = new WebClient())
            web.UploadValues(page, new NameValueCollection { ["code"] = page.Split('=').Last(), ["answer"] = answer });
    }

    /// <summary>Tokens of a device authorization the user allowed, asked for as the client asks.</summary>
    static (string key, string value)[] Settings(Server server, params (string, string)[] more)
    {
        // Every request carries HTTP Basic credentials built from the UTF-8 bytes of "app:secret",
        // which match the client in Seed; the reply body is parsed as JSON.
        JObject Post(string endpoint, NameValueCollection form)
        {
            using (var web = new WebClient())
            {
                web.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("app:secret"));
                return JObject.Parse(Encoding.UTF8.GetString(web.UploadValues(server.BaseUrl + "/allegro/auth/oauth/" + endpoint, form)));
            }
        }
        var device = Post("device", new NameValueCollection { ["client_id"] = "app" });
        Answer((string)device["verification_uri_complete"], "allow");
        // The token request is made once, only after the "allow" answer has been posted; it does
        // not poll.
        var tokens = Post("token", new NameValueCollection { ["grant_type"] = "urn:ietf:params:oauth:grant-type:device_code", ["device_code"] = (string)device["device_code"] });
        // Both token keys end in "Token", and tests rely on that: one test filters them out to
        // start unlinked, another reads their values in this order, access token first and refresh
        // token second. Pairs passed in more are appended last.
        return new[] { ("StorePlatform", "Allegro"), ("AllegroServerUrl", server.BaseUrl + "/allegro/"), ("AllegroAuthUrl", server.BaseUrl + "/allegro/auth/oauth"),
            ("AllegroClientId", "app"), ("AllegroClientSecret", "secret"), ("AllegroAccessToken", (string)tokens["access_token"]), ("AllegroRefreshToken", (string)tokens["refresh_token"]) }
            .Concat(more).ToArray();
    }

    static AllegroRESTClient Client() => new AllegroRESTClient(new Context(StorePlatform.Allegro, true));

    /// <summary>
    /// The search covers all child controls under form.Page, and Single throws when no control, or
    /// more than one, has the name. A renamed or duplicated control therefore fails the test at
    /// this point.
    /// </summary>
    static T Control<T>(SettingsForm form, string name) where T : Control => (T)form.Page.Controls.Find(name, true).Single();

    [Fact]
    public void PageLinksAccountThroughDeviceFlowAndSavesTokens()
    {
        // Settings(server) already completes one device flow here only to build the other keys;
        // dropping the two "Token" keys makes the form start out unlinked.
        using (var server = new Server(0, Seed()))
        using (var config = new TempConfig(Settings(server).Where(s => !s.key.EndsWith("Token")).ToArray()))
        using (var form = new SettingsForm())
        using (var closer = new Timer { Interval = 200 })
        {
            var boxes = "";
            // On every tick, any open form other than the settings form is closed and its title is
            // added to boxes. A dialog therefore cannot stall the test, and its title can still be
            // checked for "Błąd" afterwards.
            closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => { boxes += f.Text + ";"; f.Close(); });
            closer.Start();
            form.Show();
            // Runs on the thread pool because the UI thread is busy clicking and pumping. The task
            // polls every 100 ms until the server holds a user code from the form's request, then
            // answers "allow" for the first code; the loop has no time limit of its own.
            var confirm = Task.Run(async () =>
            {
                while (server.Get<Allegro>().PendingUserCodes().Length == 0)
                    await Task.Delay(100);
                Answer(server.BaseUrl + "/allegro/skojarz-aplikacje?code=" + server.Get<Allegro>().PendingUserCodes()[0], "allow");
            });
            Control<Button>(form, "buttonGetTokens").PerformClick();
            var access = Control<TextBox>(form, "textBoxAllegroAccessToken");
            // Pumps messages for up to 60 seconds until the access token box is filled and the
            // form is enabled again. On timeout the loop just ends, and the assertions below fail
            // instead of hanging.
            for (var until = DateTime.Now.AddSeconds(60); (access.Text == "" || !form.Enabled) && DateTime.Now < until;)
                Application.DoEvents();

            // If the task has completed, the form's own pending code was answered, and not merely
            // the one Settings used.
            Assert.True(confirm.IsCompleted);
            Assert.Equal("sklep (Firma)", Control<TextBox>(form, "textBoxAllegroLogin").Text);
            Assert.DoesNotContain("Błąd", boxes);
            // Save has to succeed, and the configuration file has to hold both tokens the form
            // received.
            Assert.True(form.Save());
            var saved = File.ReadAllText(config.Path);
            Assert.Contains(access.Text, saved);
            Assert.Contains(Control<TextBox>(form, "textBoxAllegroRefreshToken").Text, saved);
        }
    }

    [Fact]
    public void DeniedLinkingEndsTheTokenPoll()
    {
        // Only the auth address and the client credentials are configured, which is all the device
        // flow needs; no tokens are present.
        using (var server = new Server(0, Seed()))
        using (new TempConfig(("AllegroAuthUrl", server.BaseUrl + "/allegro/auth/oauth"), ("AllegroClientId", "app"), ("AllegroClientSecret", "secret")))
        {
            var client = Client();
            var device = client.GetDeviceFlowVerificationUrl();
            Answer(device.verification_uri_complete, "deny");
            // After "deny", fetching tokens must end with UnauthorizedAccessException rather than
            // keep waiting.
            Assert.Throws<UnauthorizedAccessException>(() => client.GetDeviceFlowAccessTokens(device));
        }
    }

    [Fact]
    public void PageDropDownsListAccountConditions()
    {
        var seed = Seed(new
        {
            shippingRates = new[] { new { id = "sr1", name = "Kurier" } },
            returnPolicies = new[] { new { id = "rp1", name = "14 dni" } },
            impliedWarranties = new[] { new { id = "iw1", name = "Rękojmia" } },
            warranties = new[] { new { id = "w1", name = "Gwarancja 2 lata" }, new { id = "w2", name = "Brak" } },
        });
        using (var server = new Server(0, seed))
        using (new TempConfig(Settings(server)))
        using (var form = new SettingsForm())
        {
            string Items(string name)
            {
                var combo = Control<ComboBox>(form, "comboBoxAllegroDefaults_" + name);
                // OnDropDown is protected on ComboBox, so it is invoked through reflection to act
                // as if the list were opened. The test expects the items to be loaded at that
                // moment, each shown as "id - name" in seed order and joined here with "|".
                typeof(ComboBox).GetMethod("OnDropDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
                return string.Join("|", combo.Items.Cast<object>());
            }
            Assert.Equal("sr1 - Kurier", Items("CennikDostawy"));
            Assert.Equal("rp1 - 14 dni", Items("WarunkiZwrotow"));
            Assert.Equal("iw1 - Rękojmia", Items("Reklamacje"));
            Assert.Equal("w1 - Gwarancja 2 lata|w2 - Brak", Items("Gwarancje"));
        }
    }

    [Fact]
    public void WrongClientCredentialsAreRefused()
    {
        using (var server = new Server(0, Seed()))
        using (new TempConfig(("AllegroAuthUrl", server.BaseUrl + "/allegro/auth/oauth"), ("AllegroClientId", "app"), ("AllegroClientSecret", "guess")))
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)Assert.Throws<WebException>(() => Client().GetDeviceFlowVerificationUrl()).Response).StatusCode);
    }

    [Fact]
    public void RunRenewsTokensNearExpiryIntoTokenFile()
    {
        // One seeded offer, so the products list is expected to hold exactly one entry.
        using (var server = new Server(0, Seed(new { offers = new[] { Offer("11", "A", 10, 1) } })))
        {
            var settings = Settings(server);
            var old = settings.Where(s => s.key.EndsWith("Token")).Select(s => s.value).ToArray();
            var file = Path.GetTempFileName();
            // The token file holds the access token on its first line and the refresh token on its
            // second, in the same order as Settings returns them.
            File.WriteAllText(file, string.Join("\r\n", old));
            using (var x = new Exchange(settings.Concat(new[] { ("AllegroUseTokenFile", "1"), ("AllegroTokenFilePath", file), ("AllegroTokenLifetimeSeconds", "86400") }).ToArray()))
            {
                x.Put("list", new GetProductsListCommand());
                Assert.True(x.Run(Function.products));
                Assert.Single(x.Json("list"));
                var renewed = File.ReadAllLines(file);
                // After the run, the first line of the file, the access token, must have changed,
                // and the new token must not appear in the configuration file; a renewal is
                // expected to go to the token file only.
                Assert.NotEqual(old[0], renewed[0]);
                Assert.DoesNotContain(renewed[0], File.ReadAllText(x.ConfigPath));
                // The refresh token used is spent.
                File.WriteAllText(file, string.Join("\r\n", old));
                x.Put("again", new GetProductsListCommand());
                Assert.False(x.Run(Function.products));
            }
            File.Delete(file);
        }
    }

    [Fact]
    public void ReadsAccountIdentityFromServiceAndToken()
    {
        using (var server = new Server(0, Seed()))
        using (new TempConfig(Settings(server)))
        {
            var client = Client();
            Assert.Equal("sklep", client.GetCurrentAccountLogin());
            Assert.Equal("1001", client.GetCurrentAccountID());
            // Expects the token to expire about 12 hours from now, within a margin of 0.1 h, which
            // is 6 minutes either way.
            Assert.InRange(AllegroRESTClient.GetTokenExpirationDate(client.token, Context.ServiceType.Production), DateTime.Now.AddHours(11.9), DateTime.Now.AddHours(12.1));
        }
    }

    /// <summary>
    /// A nonzero paid amount sets payment.finishedAt to boughtAt, and zero leaves it null. For
    /// example, Form("b", …, 0, 20, …) is unpaid with finishedAt null. The single line item carries
    /// the same boughtAt date.
    /// </summary>
    static object Form(string id, string status, string fulfillment, decimal paid, decimal total, string boughtAt) => new
    {
        id, status, fulfillment = new { status = fulfillment }, summary = new { totalToPay = new { amount = total } },
        payment = new { paidAmount = new { amount = paid }, finishedAt = paid > 0 ? boughtAt : null }, lineItems = new[] { new { boughtAt } },
    };

    /// <summary>
    /// A paid form with id "a", reused by the detail, status and invoice tests.
    /// </summary>
    static readonly object FormA = Form("a", "READY_FOR_PROCESSING", "NEW", 10, 10, "2024-01-01T10:00:00Z");

    [Fact]
    public void OrderListKeepsPaidFormsOfGivenStatusesNewestFirst()
    {
        var seed = Seed(new
        {
            checkoutForms = new[]
            {
                Form("a", "READY_FOR_PROCESSING", "NEW", 10, 10, "2024-01-01T10:00:00Z"), Form("b", "READY_FOR_PROCESSING", "NEW", 0, 20, "2024-01-03T10:00:00Z"),
                Form("c", "READY_FOR_PROCESSING", "PROCESSING", 30, 30, "2024-01-02T10:00:00Z"), Form("d", "READY_FOR_PROCESSING", "SENT", 5, 5, "2024-01-04T10:00:00Z"),
                Form("e", "BOUGHT", "NEW", 0, 0, "2024-01-05T10:00:00Z"),
            }
        });
        using (var server = new Server(0, seed))
        using (var x = new Exchange(Settings(server, ("AllegroOrderPaymentStatuses", "Paid"))))
        {
            // Traced: "a" (NEW, paid 10) and "c" (PROCESSING, paid 30) are kept. "b" is unpaid,
            // "d" is SENT, and "e" has nothing paid and status BOUGHT, so none of them are
            // expected. Of the two kept, "c" was bought on 2 January and "a" on 1 January, so
            // newest first gives c, a.
            x.Put("list", new GetOrderListCommand { order_statuses = { "NEW", "PROCESSING" }, limit = 10 });
            Assert.True(x.Run(Function.orders));
            Assert.Equal(new[] { "c", "a" }, x.Json("list").Select(f => (string)f["id"]));
        }
    }

    [Fact]
    public void ReadsOrderDetailShipmentsAndInvoices()
    {
        var seed = Seed(new
        {
            checkoutForms = new[] { FormA },
            shipments = new { a = new[] { new { id = "s1", waybill = "WB1", carrierId = "INPOST" } } },
            invoices = new { a = new[] { new { id = "i1", invoiceNumber = "FV/1" } } },
        });
        using (var server = new Server(0, seed))
        using (new TempConfig(Settings(server)))
        {
            var client = Client();
            Assert.Equal(10, client.GetOrder("a").payment.paidAmount.amount);
            Assert.Equal("WB1", client.GetOrderShipments("a").shipments.Single().waybill);
            Assert.Equal("FV/1", client.GetOrderInvoices("a").invoices.Single().invoiceNumber);
        }
    }

    [Fact]
    public void SetsFulfillmentStatusAndReportsRefusal()
    {
        using (var server = new Server(0, Seed(new { checkoutForms = new[] { FormA } })))
        using (var x = new Exchange(Settings(server)))
        {
            // Two flags for the same form: SENT is expected to pass and LOST to be refused with a
            // message. Because one fails, Run is expected to return false, and the form on the
            // server ends up SENT.
            x.Put("status", new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 1, sub_id = "a", status = "SENT" }, new OrderStatusFlag { order_id = 2, sub_id = "a", status = "LOST" } } });
            Assert.False(x.Run(Function.feedback));
            var results = x.Result<CommandResults>("status").Results;
            Assert.True(results[0].success);
            Assert.Equal("Nieprawidłowy status: LOST", results[1].message);
            Assert.Equal("SENT", (string)server.Get<Allegro>().CheckoutForms[0]["fulfillment"]["status"]);
        }
    }

    [Fact]
    public void UploadsInvoicePdf()
    {
        using (var server = new Server(0, Seed(new { checkoutForms = new[] { FormA } })))
        using (var x = new Exchange(Settings(server)))
        {
            var pdf = Encoding.ASCII.GetBytes("%PDF-1.4 faktura");
            x.Put("inv", new UploadInvoicesCommand { OrderInvoices = { new OrderInvoice { order_id = 1, sub_id = "a", local_id = 7, local_invoice_number = "FV/7", pdfInvoce = pdf } } });
            Assert.True(x.Run(Function.feedback));
            // The server keeps the invoice record under form "a" and the PDF bytes under the
            // invoice id, and the command's result message is expected to be that id.
            var invoice = server.Get<Allegro>().Invoices["a"].Single();
            Assert.Equal("FV/7", (string)invoice["invoiceNumber"]);
            Assert.Equal(pdf, server.Get<Allegro>().InvoiceFiles[(string)invoice["id"]]);
            Assert.Equal((string)invoice["id"], x.Result<CommandResults>("inv").Results.Single().message);
        }
    }

    [Fact]
    public void CreatesOfferFromProductWithDefaults()
    {
        using (var server = new Server(0, Seed()))
        using (var x = new Exchange(Settings(server, ("AllegroLimitQuantity", "5"), ("AllegroDefaults_CennikDostawy", "sr1 - Kurier"))))
        {
            // Product(null) has no EAN and must fail with "Pusty kod EAN", which makes Run return
            // false even though the first product succeeds. The quantity of 40 is expected to be
            // capped to 5 by AllegroLimitQuantity. VAT 23 must become "23.00", and the setting
            // "sr1 - Kurier" must give shipping rate id "sr1".
            Product Product(string ean) => new Product { local_id = 3, ean = ean, symbol = "S-3", name = "Kubek", quantity = 40, Price = new Price { price_gross = 19.90m, vat_rate = 23 } };
            x.Put("new", new CreateProductsCommand { Products = { Product("5901234123457"), Product(null) } });
            Assert.False(x.Run(Function.products));
            var results = x.Result<CommandResults>("new").Results;
            Assert.Equal("Pusty kod EAN", results[1].message);
            var offer = server.Get<Allegro>().Offers.Single();
            Assert.Equal((string)offer["id"], results[0].message);
            Assert.Equal("5901234123457", (string)offer["productSet"][0]["product"]["id"]);
            Assert.Equal("S-3", (string)offer["external"]["id"]);
            Assert.Equal(5, (int)offer["stock"]["available"]);
            Assert.Equal("23.00", (string)offer["taxSettings"]["rates"][0]["rate"]);
            Assert.Equal("sr1", (string)offer["delivery"]["shippingRates"]["id"]);
            Assert.Equal("INACTIVE", (string)offer["publication"]["status"]);
        }
    }

    /// <summary>
    /// Builds a BUY_NOW offer priced in PLN that starts INACTIVE; its external id is what
    /// GetSaleOffers searches by.
    /// </summary>
    static object Offer(string id, string external, decimal price, int stock) => new
    {
        id, name = "Oferta " + id, external = new { id = external }, sellingMode = new { format = "BUY_NOW", price = new { amount = price, currency = "PLN" } },
        stock = new { available = stock }, publication = new { status = "INACTIVE" },
    };

    [Fact]
    public void UpdateWaitsForQueuedPublication()
    {
        using (var server = new Server(0, Seed(new { offers = new[] { Offer("11", "A", 10, 0) } })))
        using (var x = new Exchange(Settings(server, ("AllegroOperationsLookup", "1"), ("AllegroOperationsTimeout", "1"))))
        {
            // The offer starts with stock 0 and INACTIVE. After the run, the test expects stock 4,
            // price 12.5, status ACTIVE and a success with no message.
            x.Put("upd", new UpdateProductsCommand { update_quantity = true, update_status = true, update_price = true, Products = { new Product { id = 11, local_id = 5, quantity = 4, Price = new Price { price_gross = 12.5m, vat_rate = 8 } } } });
            Assert.True(x.Run(Function.products));
            var result = x.Result<CommandResults>("upd").Results.Single();
            Assert.True(result.success);
            Assert.Null(result.message);
            var offer = server.Get<Allegro>().Offers.Single();
            Assert.Equal("ACTIVE", (string)offer["publication"]["status"]);
            Assert.Equal(4, (int)offer["stock"]["available"]);
            Assert.Equal(12.5m, (decimal)offer["sellingMode"]["price"]["amount"]);
        }
    }

    [Fact]
    public void ChangesPriceAndExternalId()
    {
        using (var server = new Server(0, Seed(new { offers = new[] { Offer("11", "A", 10, 1) } })))
        using (new TempConfig(Settings(server)))
        {
            var client = Client();
            client.UpdatePrice(11, 15.99m);
            client.SetOfferExternalId(11, "B");
            // Assert.Throws<Exception> only passes when the exact type Exception is thrown, not a
            // subclass.
            Assert.Equal("Cena musi być większa od zera", Assert.Throws<Exception>(() => client.UpdatePrice(11, 0)).Message);
            var offer = server.Get<Allegro>().Offers.Single();
            Assert.Equal(15.99m, (decimal)offer["sellingMode"]["price"]["amount"]);
            Assert.Equal("B", (string)offer["external"]["id"]);
        }
    }

    [Fact]
    public void ListsAndReadsOffers()
    {
        using (var server = new Server(0, Seed(new { offers = new[] { Offer("11", "A", 10, 1), Offer("12", "B", 20, 2), Offer("13", "C", 30, 3) } })))
        using (var x = new Exchange(Settings(server)))
        {
            x.Put("list", new GetProductsListCommand());
            x.Put("read", new GetProductsCommand { product_ids = { 12 } });
            Assert.True(x.Run(Function.products));
            // The list is expected in seed order. Reading product 12 gives price 20, and looking
            // up external ids A and C gives offers 11 and 13.
            Assert.Equal(new[] { "11", "12", "13" }, x.Json("list").Select(o => (string)o["id"]));
            Assert.Equal(20m, (decimal)x.Json("read")[0]["sellingMode"]["price"]["amount"]);
            var client = Client();
            Assert.Equal(new[] { "11", "13" }, client.GetSaleOffers(new[] { "A", "C" }.ToList()).Select(o => o.id));
            Assert.Equal(new[] { "Wybierz cennik dostawy" }, client.GetProductOfferValidationErrors("12"));
        }
    }

    [Fact]
    public void ListsCustomerReturnsWithOrdersNewestFirst()
    {
        // Random Guids, so that GetOrderReturn can look up a return by the id it was seeded with.
        var ids = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
        var seed = Seed(new
        {
            customerReturns = new object[]
            {
                new { id = ids[0], status = "DELIVERED", orderId = "a", createdAt = "2024-02-01T10:00:00Z" },
                new { id = ids[1], status = "DELIVERED", orderId = "b", createdAt = "2024-02-03T10:00:00Z" },
                new { id = ids[2], status = "DELIVERED", orderId = "", createdAt = "2024-02-04T10:00:00Z" },
            }
        });
        using (var server = new Server(0, seed))
        using (new TempConfig(Settings(server)))
        {
            var client = Client();
            // Newest first would put the third return (4 February) at the top, but its orderId is
            // empty and the test expects it to be left out. That leaves "b" (3 February) before
            // "a" (1 February), with more expected to be false.
            Assert.Equal(new[] { "b", "a" }, client.GetOrderReturnList(new[] { "DELIVERED" }, 10, out var more, null).Select(r => r.orderId));
            Assert.False(more);
            Assert.Equal("a", client.GetOrderReturn(ids[0]).orderId);
        }
    }
}

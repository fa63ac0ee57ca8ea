/*
 * Drives WfSync's IAI settings page and runs against a local server with two accounts: one under
 * /iai with an API key, and one under /iaihttp with a login, a password and two stocks. Config
 * writes a temporary config for the chosen API type, pointing the shop URL at /iaihttp for Http
 * and at /iai otherwise. Each test opens a SettingsForm on that config, works its controls by name
 * through Find, and reads saved values back from the file through Stored.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using StandIns;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class IAIHTTPTests
{
    /// <summary>
    /// These are the combo texts of the two API types; index 1 is Rest, as the value saved after
    /// choosing it shows.
    /// </summary>
    const string Http = "Http - HTTP Api", Rest = "Rest - REST Api (beta)";

    static Server Start() => new Server(0, new JObject
    {
        ["iai"] = new JObject { ["apiKey"] = "k1", ["shops"] = JArray.FromObject(new[] { new { shop_id = 1, shop_name = "Sklep" } }) },
        ["iaihttp"] = JObject.FromObject(new { login = "jan", password = "tajne", name = "Sklep", stocks = new[] { new { id = 1, name = "Główny" }, new { id = 2, name = "Outlet" } } }),
    });

    /// <summary>The IAI settings as WfSync's settings window would have stored them for the stand-in.</summary>
    static TempConfig Config(Server server, string apiType, params (string, string)[] more) => new TempConfig(new[] { ("StorePlatform", "IAI"), ("SelectApiType", apiType),
        ("IAI_ShopUrl", server.BaseUrl + (apiType == Http ? "/iaihttp" : "/iai")), ("IAI_UserName", "jan"), ("IAI_Password", Helper.MaskString("tajne", Settings.XorKey)), ("IAI_ApiKey", "k1") }.Concat(more).ToArray());

    static Control Find(SettingsForm form, string name) => form.Page.Controls.Find(name, true).Single();

    /// <summary>
    /// Reads the saved file directly rather than through the settings code; Single throws unless
    /// exactly one entry has the key.
    /// </summary>
    static string Stored(TempConfig config, string key) => XDocument.Load(config.Path).Descendants("add").Single(e => (string)e.Attribute("key") == key).Attribute("value").Value;

    [Fact]
    public void ApiTypeChoosesTheFieldsRequiredAndStored()
    {
        using (var server = Start())
        using (var config = Config(server, Http))
        using (var form = new SettingsForm())
        {
            form.Show();
            Assert.Equal(server.BaseUrl + "/iaihttp", Find(form, "textBoxIAI_ShopUrl").Text);
            Assert.True(Find(form, "textBoxIAI_UserName").Visible);
            // A blank password counts as missing, and no stock id is configured, so both fields
            // are listed as required.
            Find(form, "textBoxIAI_Password").Text = " ";
            Assert.Equal(new[] { "Połączenie ze sklepem > Hasło", "Połączenie ze sklepem > Identyfikator magazynu IAI" }, form.Page.CheckRequiredFields());

            ((ComboBox)Find(form, "comboBoxSelectApiType")).SelectedIndex = 1;
            // Index 1 switches to Rest, which hides the login fields, shows the API key and
            // requires only that key.
            Assert.False(Find(form, "textBoxIAI_UserName").Visible);
            Assert.True(Find(form, "textBoxIAI_ApiKey").Visible);
            Find(form, "textBoxIAI_ApiKey").Text = "";
            Assert.Equal(new[] { "Połączenie ze sklepem > Klucz API" }, form.Page.CheckRequiredFields());
            Find(form, "textBoxIAI_ApiKey").Text = "k2";
            Assert.True(form.Save());
            // The URL stays as it was: changing the API type doesn't move it to /iai.
            Assert.Equal((Rest, "k2", server.BaseUrl + "/iaihttp"), (Stored(config, "SelectApiType"), Stored(config, "IAI_ApiKey"), Stored(config, "IAI_ShopUrl")));
        }
    }

    [Fact]
    public void TestButtonAsksTheShopThroughTheChosenApi()
    {
        using (var server = Start())
        using (Config(server, Http))
        using (var form = new SettingsForm())
        {
            form.Show();
            var button = (Button)Find(form, "buttonTestujBroker");
            Assert.Equal("Sukces", WfSyncTests.CloseMessageBox(button.PerformClick));
            Find(form, "textBoxIAI_Password").Text = "zle";
            // The button uses the password as typed, without saving it, and the server refuses it.
            Assert.Equal("Błąd", WfSyncTests.CloseMessageBox(button.PerformClick));

            ((ComboBox)Find(form, "comboBoxSelectApiType")).SelectedIndex = 1;
            // REST needs the /iai URL, where the configured key k1 is accepted.
            Find(form, "textBoxIAI_ShopUrl").Text = server.BaseUrl + "/iai";
            Assert.Equal("Sukces", WfSyncTests.CloseMessageBox(button.PerformClick));
        }
    }

    [Fact]
    public void WarehouseListComesFromTheShopAndItsChoiceReachesTheRestClient()
    {
        using (var server = Start())
        using (var config = Config(server, Http))
        using (var form = new SettingsForm())
        {
            form.Show();
            var combo = (ComboBox)Find(form, "comboBoxIAI_StockId");
            // OnDropDown is protected, so reflection calls it to fill the list as opening the
            // drop-down would, with each item shown as id and name.
            typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "1 - Główny", "2 - Outlet" }, combo.Items.Cast<object>().Select(i => i.ToString()));
            combo.SelectedIndex = 1;
            Assert.True(form.Save());
            Assert.Equal("2 - Outlet", Stored(config, "IAI_StockId"));
            // The Rest context takes the stock id 2 from the saved id-and-name text.
            Assert.Equal(2, new IAI_Rest.Context(fromSettings: true).default_stock_id);
        }
    }

    [Fact]
    public void PricingWarningShowsUntilChangeTrackingIsOn()
    {
        using (var server = Start())
        {
            // Change tracking 0 shows the warning and 1 hides it; each config is disposed before
            // the next one is made.
            foreach (var (tracking, shown) in new[] { ("0", true), ("1", false) })
                using (Config(server, Rest, ("SledzenieZmian", tracking)))
                using (var form = new SettingsForm())
                {
                    form.Show();
                    Assert.Equal(shown, Find(form, "panelPricingWarning").Visible);
                }
        }
    }

    [Fact]
    public void RunsGoThroughTheRestClientAndTheHttpTypeRunsNoCommands()
    {
        using (var server = IAIRestTests.Start())
        {
            using (var x = IAIRestTests.Exchange(server, ("SelectApiType", Rest)))
            {
                x.Put("a", new GetStoresCommand());
                Assert.True(x.Run(Function.orders));
                Assert.Equal("Outlet", (string)x.Json("a")[1]["name"]);
            }
            // On the same server, the Http type runs no command: the run fails and the result
            // names the HTTP Api.
            using (var x = IAIRestTests.Exchange(server, ("SelectApiType", Http)))
            {
                x.Put("a", new GetStoresCommand());
                Assert.False(x.Run(Function.orders));
                Assert.Contains("HTTP Api", x.Result<CommandResult>("a").message);
            }
        }
    }
}

/*
 * Tests the WfSync program end to end against a local IAI REST server from IAIRestTests. Each
 * exchange test starts that server and an exchange folder, drops command files into the folder
 * with Put, runs a function, and then checks three things: the result files, the "done" folder,
 * and the runs saved through UserConsoleData. One test drives the settings window against a
 * temporary config, and the last one starts the built exe as a separate process.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using SOLVONIX;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using WfSync;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;

public class WfSyncTests
{
    /// <summary>WfSync.exe as the tests build it; the runs here keep their results file beside it.</summary>
    static readonly string exe = typeof(SyncRun).Assembly.Location;

    public WfSyncTests()
    {
        // xUnit builds a new instance for each test, so every test records its runs to
        // UserConsoleData.xml beside the exe.
        UserConsoleData.FileLocation = Path.Combine(Path.GetDirectoryName(exe), "UserConsoleData.xml");
    }

    /// <summary>Runs an action that shows a message box, closes the box and returns its caption.</summary>
    public static string CloseMessageBox(Action action)
    {
        string caption = null;
        // This is a Windows Forms timer, so it ticks only while messages are pumped, which the
        // modal box's own loop does inside action. It polls every 50 ms.
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                // A tick that finds no box keeps the caption already taken. The method returns
                // null if no box ever appeared.
                caption = box?.Text ?? caption;
                box?.Close();
            };
            timer.Start();
            action();
        }
        return caption;
    }

    [Fact]
    public void EachFunctionRunsItsCommandsAndRecordsTheRun()
    {
        using (var server = IAIRestTests.Start())
        using (var x = IAIRestTests.Exchange(server))
        {
            x.Put("o", new GetOrderStatusesCommand());
            x.Put("p", new GetProductsListCommand());
            x.Put("f", new SetOrderStatusCommand { OrderStatusFlags = { new OrderStatusFlag { order_id = 102, status = "ready" } } });
            Assert.True(x.Run(Function.orders));
            // The orders run takes only o.xml; ".result.xml" files are left out so that only
            // unprocessed commands count.
            Assert.Equal(new[] { "f.xml", "p.xml" }, Directory.GetFiles(x.Folder, "*.xml").Where(f => !f.EndsWith(".result.xml")).Select(Path.GetFileName).OrderBy(f => f));
            Assert.True(x.Run(Function.products));
            Assert.True(x.Run(Function.feedback));

            // After all three runs, each command file has been moved into "done".
            Assert.Equal(new[] { "f.xml", "o.xml", "p.xml" }, Directory.GetFiles(Path.Combine(x.Folder, "done")).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(3, x.Result<GetProductsListCommandResult>("p").ProductListItem.Count);
            // The feedback run sent f's status change for order 102, and the server now holds it
            // on the order at index 1.
            Assert.Equal("ready", (string)server.Get<StandIns.IAIRest>().Orders[1]["orderDetails"]["orderStatus"]);
            // Filtering by the config's file name keeps out runs saved by other tests.
            var saved = UserConsoleData.GetAllResults().results.Where(r => r.config_name == Path.GetFileNameWithoutExtension(x.ConfigPath));
            Assert.Equal(new[] { "orders OK 1", "products OK 1", "feedback OK 1" }, saved.Select(r => $"{r.function} {r.state} {r.items_processed}"));
            Assert.Contains($"feedback: start, config {x.ConfigPath}", File.ReadAllText(SOLVONIX.EventLog.GetAssemblyLocation() + ".log.txt"));
        }
    }

    [Fact]
    public void CommandWithoutAMethodIsAnsweredAndFailsTheRun()
    {
        using (var server = IAIRestTests.Start())
        using (var x = IAIRestTests.Exchange(server))
        {
            x.Put("c", new GetCategoriesCommand());
            // The products run fails because GetCategoriesCommand is not handled, yet it still
            // writes a result naming the command.
            Assert.False(x.Run(Function.products));
            var result = x.Result<CommandResult>("c");
            Assert.False(result.success);
            Assert.Contains("GetCategoriesCommand", result.message);
            Assert.Equal(UserConsoleData.State.Error, UserConsoleData.GetAllResults().results.Single(r => r.function == Function.products).state);
        }
    }

    [Fact]
    public void SettingsWindowLoadsAndSavesThePage()
    {
        using (var config = new TempConfig(("StorePlatform", "IAI"), ("SelectApiType", "Rest - REST Api (beta)"), ("IAI_ShopUrl", "http://127.0.0.1:1/sklep"), ("IAI_ApiKey", "k1")))
        using (var form = new SettingsForm())
        {
            form.Show();
            // Find searches nested controls, and [0] throws if the box is absent.
            var url = form.Page.Controls.Find("textBoxIAI_ShopUrl", true)[0];
            Assert.Equal("http://127.0.0.1:1/sklep", url.Text);
            url.Text = "http://127.0.0.1:2/sklep";
            // The stored keys drop the "textBox"/"checkBox" prefix, as Stored("Secret") and
            // Stored("On") show.
            form.Page.Controls.Add(new TextBox { Name = "textBoxSecret", UseSystemPasswordChar = true, Text = "tajne" });
            form.Page.Controls.Add(new CheckBox { Name = "checkBoxOn", Checked = true });
            form.Page.Controls.Add(new CheckBox { Name = "checkBoxOff" });
            Assert.True(form.Save());

            string Stored(string key) => XDocument.Load(config.Path).Descendants("add").Single(e => (string)e.Attribute("key") == key).Attribute("value").Value;
            // Checkboxes are stored as "1" or "0".
            Assert.Equal(("IAI", "http://127.0.0.1:2/sklep", "1", "0"), (Stored("StorePlatform"), Stored("IAI_ShopUrl"), Stored("On"), Stored("Off")));
            // Password-style boxes are stored masked and read back through GetStringMasked.
            Assert.NotEqual("tajne", Stored("Secret"));
            Assert.Equal("tajne", Settings.GetStringMasked("Secret"));

            // An empty API key makes Save show a message box and return false, leaving the stored
            // key as it was.
            form.Page.Controls.Find("textBoxIAI_ApiKey", true)[0].Text = "";
            var saved = true;
            Assert.NotNull(CloseMessageBox(() => saved = form.Save()));
            Assert.False(saved);
            Assert.Equal("k1", Stored("IAI_ApiKey"));
        }
    }

    [Fact]
    public void ConfigSwitchChoosesTheSettingsOfAStartedProgram()
    {
        using (var server = IAIRestTests.Start())
        using (var x = IAIRestTests.Exchange(server))
        {
            x.Put("s", new GetStoresCommand());
            // The program runs under mono with /orders and /config, so its settings come only from
            // the given file.
            var process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" /orders /config=\"{x.ConfigPath}\"") { UseShellExecute = false });
            Assert.True(process.WaitForExit(60000));
            Assert.Equal(0, process.ExitCode);
            // The store name in s's result comes from the server named in that config.
            Assert.Equal("Sklep", (string)x.Json("s")[0]["name"]);
        }
    }
}

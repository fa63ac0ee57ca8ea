/*
 * Exercises UserConsole's windows under Mono. ConfigForm saves choices to the registry and the Run
 * key, and tests balloons and email. MainForm turns results saved through UserConsoleData into
 * list rows, balloons and emails. Forms are shown with Open and driven by Pump, which processes
 * events until a condition holds or time runs out. Boxes closes the message boxes a click opens
 * and returns their captions. The static constructor moves Mono's HKCU store to a temp folder.
 * Each test clears the SOLVONIX and Run keys and gets its own results file, and Dispose closes
 * leftover windows and restores the path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SOLVONIX;
using StandIns;
using UserConsole;
using UserConsole.Helpers;
using Xunit;
using Function = SOLVONIX.UserConsoleData.Function;
using State = SOLVONIX.UserConsoleData.State;

public class UserConsoleTests : IDisposable
{
    /// <summary>
    /// Where the autostart entry is written.
    /// </summary>
    const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
    /// <summary>
    /// The results path from before the test, put back by Dispose.
    /// </summary>
    readonly string resultsFile = UserConsoleData.FileLocation;

    // Mono keeps HKCU in files under ~/.mono/registry and fixes that folder once per process: the tests move it
    // to a temp folder (forgetting the keys already opened), so they leave the user's own registry alone.
    static UserConsoleTests()
    {
        // A folder left by an earlier run is wiped, so each run starts with empty keys.
        string store = Path.Combine(Path.GetTempPath(), "UserConsoleTests.registry");
        if (Directory.Exists(store))
            Directory.Delete(store, true);
        // Reflection on the internal KeyHandler type and its private static fields, as Mono names
        // them.
        var handler = typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler");
        const BindingFlags statics = BindingFlags.NonPublic | BindingFlags.Static;
        handler.GetField("user_store", statics).SetValue(null, store);
        ((Hashtable)handler.GetField("key_to_handler", statics).GetValue(null)).Clear();
        ((Hashtable)handler.GetField("dir_to_handler", statics).GetValue(null)).Clear();
    }

    public UserConsoleTests()
    {
        // false makes a missing key no error, so the first test can start on an empty store.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLVONIX", false);
        Registry.CurrentUser.DeleteSubKeyTree(RunKey, false);
        // A fresh file per test, so results saved in one test never reach another test's MainForm.
        UserConsoleData.FileLocation = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
    }

    public void Dispose()
    {
        // Mono shows a balloon as a window of its own; none may outlive the test.
        foreach (var balloon in Application.OpenForms.Cast<Form>().ToList())
            balloon.Close();
        File.Delete(UserConsoleData.FileLocation);
        UserConsoleData.FileLocation = resultsFile;
    }

    [Fact]
    public void SettingsDialogSavesAndLoadsEveryChoiceAndAutostart()
    {
        using (var notifyIcon = new NotifyIcon())
        using (var form = Open(new ConfigForm(notifyIcon)))
        {
            // Ticks every enabled box, autostart included.
            foreach (var box in form.GetAllControls().OfType<CheckBox>().Where(b => b.Enabled))
                box.Checked = true;
            // The exact-type check leaves out controls derived from TextBox. Each plain box gets
            // its own name minus the 7-letter 'textBox' prefix, so a stored value can be matched
            // to its control.
            foreach (var text in form.GetAllControls().OfType<TextBox>().Where(t => t.GetType() == typeof(TextBox)))
                text.Text = text.Name.Substring(7);
            Find<ComboBox>(form, "comboBoxEmailSmtpPort").Text = "2525";
            Find<NumericUpDown>(form, "numericUpDownEmailMute").Value = 15;
            // OK must save without any message box.
            Assert.Empty(Boxes(() => Find<Button>(form, "buttonOk").PerformClick()));
        }

        var stored = SettingsRegistry.GetAll();
        var choices = new[] { "MinimizeToTray", "UseDefaultSystemTextEditor", "NotifyOk", "NotifyWarning", "NotifyError", "NotifyService",
            "NotifyOk_Instant", "NotifyWarning_Instant", "NotifyError_Instant", "EmailSuppress", "NotifyOk_Bulk", "NotifyWarning_Bulk",
            "NotifyError_Bulk", "EmailSmtpSSL", "EmailAccepyAnyCert" };
        // The keys are exactly the choices plus the text settings. Autostart goes to the Run key
        // instead.
        Assert.Equal(choices.Concat(new[] { "EmailMute", "EmailSender", "EmailSmtpServer", "EmailSmtpLogin", "EmailSmtpPassword",
            "EmailSmtpPort", "EmailSubject", "EmailReceivers" }).OrderBy(k => k), stored.Keys.OrderBy(k => k));
        Assert.All(choices, key => Assert.True(SettingsRegistry.Get<bool>(key)));
        Assert.Equal("15", stored["EmailMute"]);
        // The password is not stored as typed.
        Assert.NotEqual("EmailSmtpPassword", stored["EmailSmtpPassword"]);
        using (var run = Registry.CurrentUser.OpenSubKey(RunKey))
            Assert.EndsWith("\" /auto", (string)run.GetValue("SOLVONIX UserConsole"));

        using (var notifyIcon = new NotifyIcon())
        using (var form = Open(new ConfigForm(notifyIcon)))
        {
            // A second dialog must load every value back.
            Assert.All(form.GetAllControls().OfType<CheckBox>().Where(b => b.Enabled), box => Assert.True(box.Checked, box.Name));
            Assert.All(form.GetAllControls().OfType<TextBox>().Where(t => t.GetType() == typeof(TextBox)), text => Assert.Equal(text.Name.Substring(7), text.Text));
            Assert.Equal("2525", Find<ComboBox>(form, "comboBoxEmailSmtpPort").Text);
            Assert.Equal(15, Find<NumericUpDown>(form, "numericUpDownEmailMute").Value);
            // Unticking autostart must remove the Run value on save.
            Find<CheckBox>(form, "checkBoxAutostart").Checked = false;
            Assert.Empty(Boxes(() => Find<Button>(form, "buttonOk").PerformClick()));
        }
        using (var run = Registry.CurrentUser.OpenSubKey(RunKey))
            Assert.Null(run.GetValue("SOLVONIX UserConsole"));
    }

    [Fact]
    public void SettingsDialogTestsBalloonAndEmail()
    {
        using (var smtp = new SmtpStandIn(0) { Login = "konsola", Password = "tajne" })
        using (var notifyIcon = new NotifyIcon())
        using (var form = Open(new ConfigForm(notifyIcon)))
        {
            int balloons = 0;
            notifyIcon.BalloonTipShown += (s, e) => balloons++;
            Find<Button>(form, "buttonTest").PerformClick();
            // Waits until the test balloon has shown, for up to 10 seconds.
            Pump(() => balloons == 1);
            Assert.Equal(1, balloons);

            Find<TabControl>(form, "tabControl1").SelectedIndex = 2;
            Find<TextBox>(form, "textBoxEmailSender").Text = "konsola@sklep.pl";
            Find<TextBox>(form, "textBoxEmailSmtpServer").Text = "127.0.0.1";
            Find<ComboBox>(form, "comboBoxEmailSmtpPort").Text = smtp.Port.ToString();
            Find<TextBox>(form, "textBoxEmailSmtpLogin").Text = "konsola";
            Find<TextBox>(form, "textBoxEmailSmtpPassword").Text = "tajne";
            Find<TextBox>(form, "textBoxEmailSubject").Text = "Test konsoli";
            // A repeated address and a trailing line break still yield two distinct receivers.
            Find<TextBox>(form, "textBoxEmailReceivers").Text = "a@sklep.pl\r\nb@sklep.pl\r\na@sklep.pl\r\n";
            // A sent test email shows one box captioned 'Konfiguracja konsoli'.
            Assert.Equal(new[] { "Konfiguracja konsoli" }, Boxes(() => Find<Button>(form, "buttonTestEmail").PerformClick()));
            var message = Assert.Single(smtp.Messages);
            Assert.Equal("konsola@sklep.pl", message.From);
            Assert.Equal(new[] { "a@sklep.pl", "b@sklep.pl" }, message.To);
            Assert.Contains("Subject: Test konsoli", message.Data);

            Find<TextBox>(form, "textBoxEmailSmtpPassword").Text = "zle";
            // A wrong password fails the SMTP login: a 'Błąd' box appears and no second message
            // arrives.
            Assert.Equal(new[] { "Błąd" }, Boxes(() => Find<Button>(form, "buttonTestEmail").PerformClick()));
            Assert.Single(smtp.Messages);
        }
    }

    [Fact]
    public void NewResultShowsAndRaisesBalloonAndEmailByChoice()
    {
        // NotifyOk stays off, so an OK result neither balloons nor mails. An error balloons and,
        // being instant, mails at once.
        using (var smtp = Smtp(("NotifyError", true), ("NotifyWarning_Instant", true), ("NotifyError_Instant", true)))
        using (var form = Open(new MainForm(auto: true)))
        {
            Assert.False(form.Visible);
            var list = form.Controls.OfType<ListView>().Single();
            var notifyIcon = Balloons(form, out var balloons);
            // done is always false, so this just pumps for the full 3.5 seconds before the first
            // result is saved.
            Pump(() => false, 3500);

            Save(Function.orders, State.OK, 0);
            Pump(() => list.Items.Count == 1);
            // The row starts with the orders label and the processed count of 5 from Save.
            Assert.StartsWith("Zamówienia: przesłane 5", list.Items[0].Text);
            Assert.Equal(0, balloons());
            Assert.Empty(smtp.Messages);

            Save(Function.products, State.Warning | State.Error, 2);
            Pump(() => list.Items.Count == 2);
            Assert.Equal("Towary: przesłane 5, nieudane 2", list.Items[1].Text);
            // The fourth column shows config_name.
            Assert.Equal("Sklep A", list.Items[1].SubItems[3].Text);
            Assert.Equal(1, balloons());
            // The state includes Error, so the balloon takes the Error icon.
            Assert.Equal(ToolTipIcon.Error, notifyIcon.BalloonTipIcon);
            Assert.Contains("Sklep A", notifyIcon.BalloonTipText);
            var message = Assert.Single(smtp.Messages);
            Assert.Equal(new[] { "a@sklep.pl" }, message.To);
            Assert.Contains("Subject: Wyniki", message.Data);
        }
    }

    [Fact]
    public void AutoStartsInTheTrayAndDoubleClickShowsTheWindow()
    {
        // Set before the form is made, so it applies at start-up.
        SettingsRegistry.Set("MinimizeToTray", true);
        using (var form = Open(new MainForm(auto: true)))
        {
            Pump(() => false, 1000);
            Assert.False(OnScreen(form));
            // The protected OnDoubleClick raises DoubleClick as a user would.
            typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Balloons(form, out _), new object[] { EventArgs.Empty });
            Pump(() => OnScreen(form));
            Assert.True(OnScreen(form));
        }
    }

    [DllImport("libX11")]
    static extern IntPtr XOpenDisplay(IntPtr name);

    [DllImport("libX11")]
    static extern int XGetWindowAttributes(IntPtr display, IntPtr window, int[] attributes);

    /// <summary>Whether the X server shows the form's window: map_state (the 24th int of XWindowAttributes on x64) is IsViewable.</summary>
    static bool OnScreen(Form form)
    {
        // 40 ints exceed XWindowAttributes on x64. Index 23 is map_state, and 2 means IsViewable.
        var attributes = new int[40];
        XGetWindowAttributes(display, form.Handle, attributes);
        return attributes[23] == 2;
    }

    /// <summary>
    /// One connection to the default display, opened once and shared by every OnScreen call.
    /// </summary>
    static readonly IntPtr display = XOpenDisplay(IntPtr.Zero);

    [Fact]
    public void MuteAndSuppressHoldEmailsBack()
    {
        // EmailSuppress holds back an email that repeats the last result.
        using (var smtp = Smtp(("NotifyError", true), ("NotifyError_Instant", true), ("EmailSuppress", true)))
        using (var form = Open(new MainForm(auto: false)))
        {
            Balloons(form, out var balloons);
            Pump(() => false, 3500);
            // Failed counts run 2, 2, 3, 4. Emails after each run are 1, then 1 (the repeat is
            // held back), then 2 (products is new), then 2 (inside the mute time of 10).
            for (int i = 1; i <= 4; i++)
            {
                if (i == 4)
                    SettingsRegistry.Set("EmailMute", "10");
                // The second run repeats the first; the third tells something new; the fourth falls in the mute time.
                Save(i == 3 ? Function.products : Function.orders, State.Error, i == 1 ? 2 : i);
                Pump(() => balloons() == i);
                Assert.Equal(i, balloons());
                Assert.Equal(i == 1 ? 1 : i == 2 ? 1 : 2, smtp.Messages.Count);
            }
        }
    }

    static SmtpStandIn Smtp(params (string name, bool on)[] choices)
    {
        // The caller disposes the server.
        var smtp = new SmtpStandIn(0);
        foreach (var (name, on) in choices)
            SettingsRegistry.Set(name, on);
        foreach (var (name, value) in new[] { ("EmailSender", "konsola@sklep.pl"), ("EmailSmtpServer", "127.0.0.1"), ("EmailSmtpPort", smtp.Port.ToString()),
            ("EmailSubject", "Wyniki"), ("EmailReceivers", "a@sklep.pl") })
            SettingsRegistry.Set(name, value);
        return smtp;
    }

    static void Save(Function function, State state, int failed)
    {
        // Every result has 5 processed, the config 'Sklep A' and one description, so only
        // function, state and failed count differ.
        UserConsoleData.SaveResult(new UserConsoleData.Result { function = function, state = state, items_processed = 5, items_failed = failed,
            config_name = "Sklep A", descriptions = { "Zamówienie #12 pominięte" } });
    }

    static NotifyIcon Balloons(MainForm form, out Func<int> count)
    {
        // notifyIcon is private to MainForm, so it is read by reflection.
        var notifyIcon = (NotifyIcon)typeof(MainForm).GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        int balloons = 0;
        notifyIcon.BalloonTipShown += (s, e) => balloons++;
        // The closure reads the live counter, so later balloons are counted too.
        count = () => balloons;
        return notifyIcon;
    }

    static T Open<T>(T form) where T : Form
    {
        form.Show();
        // One DoEvents lets the shown form handle its first messages before the test touches it.
        Application.DoEvents();
        return form;
    }

    static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

    /// <summary>
    /// Returns when done holds or time runs out, without failing. Callers assert afterwards.
    /// </summary>
    static void Pump(Func<bool> done, int milliseconds = 10000)
    {
        var end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>Runs a click, closing the message boxes it opens; gives their captions.</summary>
    static List<string> Boxes(Action click)
    {
        var captions = new List<string>();
        // The timer ticks on the UI thread, inside a message box's modal loop. Each tick closes
        // whatever boxes are open by then.
        using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                // Forms whose type name contains 'MessageBox' count as message boxes. ToList
                // copies OpenForms before any is closed.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            click();
        }
        return captions;
    }
}

/*
 * Shows the newest result of each function in a list view and keeps it current by reading the
 * results file again whenever the file monitor reports a change to its content. The constructor
 * makes sure the file exists, loads and shows it, and only then enables the monitor. Each reload
 * keeps the previous array and compares it with the new one by function and timestamp. Every
 * result not seen before goes to Notify, which reduces its state to one level, may show a tray
 * balloon and may send an e-mail. The e-mail throttling lives in lastEmail and lastEmailText,
 * which persist across reloads, and the monitor and tray icon are released when the form closes.
 */
using SOLVONIX;
using SolvonixTools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UserConsole.Helpers;
using State = SOLVONIX.UserConsoleData.State;

namespace UserConsole
{
    /// <summary>
    /// The main window: the latest result of each function from the results file (UserConsoleData), read again
    /// whenever the file changes. A new OK, Warning or Error result raises a tray balloon (NotifyOk, NotifyWarning,
    /// NotifyError) and an instant e-mail (EmailNotificationSettings), no more often than every EmailMute minutes
    /// and, with EmailSuppress, not when it would repeat the last e-mail about the same function.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// When true, the form starts in the tray only; SetVisibleCore reads this on the first
        /// show.
        /// </summary>
        readonly bool auto;
        readonly NotifyIcon notifyIcon;
        readonly ListView listViewResults = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        readonly FileMonitor fileMonitor;
        /// <summary>
        /// Replaced as a whole on every reload, never changed in place, because ResultsChanged
        /// compares the old array with the new one to find what is new.
        /// </summary>
        UserConsoleData.Result[] results;
        /// <summary>
        /// Starts at MinValue, so the first e-mail is never held back by the mute interval. It is
        /// set only after a send succeeds.
        /// </summary>
        DateTime lastEmail = DateTime.MinValue;
        /// <summary>
        /// Body of the last e-mail sent successfully for each function, compared with the new text
        /// when EmailSuppress is on. It holds one entry per function and is never cleared.
        /// </summary>
        readonly Dictionary<UserConsoleData.Function, string> lastEmailText = new Dictionary<UserConsoleData.Function, string>();

        public MainForm(bool auto)
        {
            this.auto = auto;
            Text = "Konsola Użytkownika";
            Icon = Properties.Resources.DialogGroup_5846;
            ClientSize = new Size(800, 250);
            Menu = new MainMenu(new[] { new MenuItem("Konfiguracja...", (s, e) => ShowConfig()) });
            notifyIcon = new NotifyIcon { Icon = Icon, Text = Text, Visible = true };
            notifyIcon.ContextMenu = new ContextMenu(new[] { new MenuItem("Pokaż", (s, e) => ShowWindow()),
                new MenuItem("Konfiguracja...", (s, e) => ShowConfig()), new MenuItem("Zakończ", (s, e) => Close()) });
            notifyIcon.DoubleClick += (s, e) => ShowWindow();
            foreach (var (column, width) in new[] { ("Wynik", 220), ("Stan", 70), ("Czas", 120), ("Konfiguracja", 100), ("Opis", 290) })
                listViewResults.Columns.Add(column, width);
            Controls.Add(listViewResults);

            // The file must exist before it is read and before the monitor starts watching its
            // path.
            UserConsoleData.CreateFileIfNotExists();
            // The first load is shown but not passed to Notify, so results already in the file at
            // start-up raise no balloon and no e-mail.
            results = UserConsoleData.GetAllResults().results;
            ShowResults();
            fileMonitor = new FileMonitor(UserConsoleData.FileLocation, FileMonitor.Mode.ContentModification);
            fileMonitor.FileModified += (s, file) => ResultsChanged();
            // Enabled only after results holds the first load, so ResultsChanged always has a
            // previous array to compare against.
            fileMonitor.enabled = true;
        }

        protected override void SetVisibleCore(bool value)
        {
            // With /auto the window is never shown until ShowWindow asks for it: hiding it after it was shown
            // leaves it on screen under Mono. Its handle is made all the same, for the results and the tray.
            if (auto && !IsHandleCreated)
            {
                CreateHandle();
                value = false;
            }
            base.SetVisibleCore(value);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The setting is read on every resize, so a change made in the configuration applies
            // without a restart.
            if (WindowState == FormWindowState.Minimized && SettingsRegistry.Get<bool>("MinimizeToTray"))
                this.HideWindow();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The monitor is disposed first, so no reload runs while the form is closing, and the
            // tray icon is removed explicitly.
            fileMonitor.Dispose();
            notifyIcon.Dispose();
            base.OnFormClosed(e);
        }

        void ShowWindow()
        {
            // Sets every property that makes the window visible and in front, whatever way it was
            // hidden.
            Opacity = 1;
            ShowInTaskbar = true;
            Visible = true;
            WindowState = FormWindowState.Normal;
            Activate();
        }

        void ShowConfig()
        {
            // A hidden window is not used as the owner, so the dialog opened from the tray menu
            // stands on its own.
            using (var form = new ConfigForm(notifyIcon))
                form.ShowDialog(Visible ? this : null);
        }

        void ShowResults()
        {
            // The list is rebuilt from scratch, and each row follows the order of the five columns
            // added in the constructor.
            listViewResults.Items.Clear();
            foreach (var result in results)
                listViewResults.Items.Add(new ListViewItem(new[] { result.ToString(), result.state.ToString(), result.ts.ToString("g"),
                    result.config_name, string.Join("; ", result.descriptions) }));
        }

        void ResultsChanged()
        {
            var previous = results;
            results = UserConsoleData.GetAllResults().results;
            ShowResults();
            // A result is new when no earlier entry has the same function and the same ts. For
            // example, (orders, 10:00) replaced by (orders, 10:05) is notified. A rewrite that
            // keeps the same ts but changes the state is not notified.
            foreach (var result in results.Where(r => !previous.Any(p => p.function == r.function && p.ts == r.ts)))
                Notify(result);
        }

        void Notify(UserConsoleData.Result result)
        {
            // A combined state counts as its worst part; None and Running tell nothing.
            var state = new[] { State.Error, State.Warning, State.OK }.FirstOrDefault(s => result.state.HasFlag(s));
            if (state == State.None)
                return;
            // The first line is the result and its chosen state, followed by the configuration
            // name and the descriptions, with null or empty parts dropped. The same text is the
            // balloon body, the e-mail body and the value EmailSuppress compares.
            var text = string.Join(Environment.NewLine, new[] { $"{result} ({state})", result.config_name }.Concat(result.descriptions).Where(t => !string.IsNullOrEmpty(t)));

            // The setting name is built from the state: Warning gives "NotifyWarning" and Error
            // gives "NotifyError". OK is spelled out because its enum name would give "NotifyOK".
            if (SettingsRegistry.Get<bool>(state == State.OK ? "NotifyOk" : "Notify" + state))
            {
                notifyIcon.BalloonTipIcon = state == State.Error ? ToolTipIcon.Error : state == State.Warning ? ToolTipIcon.Warning : ToolTipIcon.Info;
                notifyIcon.BalloonTipTitle = Text;
                notifyIcon.BalloonTipText = text;
                // The timeout is 30000 ms.
                notifyIcon.ShowBalloonTip(30000);
            }

            bool instant = state == State.OK ? EmailNotificationSettings.NotifyOk_Instant
                : state == State.Warning ? EmailNotificationSettings.NotifyWarning_Instant : EmailNotificationSettings.NotifyError_Instant;
            // The e-mail is skipped when instant sending is off for this state, or when it falls
            // within EmailMute minutes of the last successful send to any function (e.g. mute 15,
            // last send 10:00, nothing before 10:15), or when EmailSuppress is on and the text
            // matches this function's last e-mail.
            if (!instant || DateTime.Now < lastEmail.AddMinutes(SettingsRegistry.Get<double>("EmailMute"))
                || SettingsRegistry.Get<bool>("EmailSuppress") && lastEmailText.TryGetValue(result.function, out var last) && last == text)
                return;
            try
            {
                EmailClient.SendMessage(
                    receivers: Setting("EmailReceivers").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).Distinct(),
                    sender: Setting("EmailSender"),
                    serverAddress: Setting("EmailSmtpServer"),
                    login: Setting("EmailSmtpLogin"),
                    password: Setting("EmailSmtpPassword").UnmaskString(),
                    portNumber: SettingsRegistry.Get<int>("EmailSmtpPort"),
                    enabledSSL: SettingsRegistry.Get<bool>("EmailSmtpSSL"),
                    subject: Setting("EmailSubject"),
                    body: text,
                    validateCertificateRevocation: !SettingsRegistry.Get<bool>("EmailAccepyAnyCert"),
                    fromName: null,
                    replyTo: null);
                // Both markers are updated only after a successful send, so a failed send neither
                // mutes nor suppresses the next attempt.
                lastEmail = DateTime.Now;
                lastEmailText[result.function] = text;
            }
            catch (Exception e)
            {
                // The failure is logged and swallowed, so a mail problem never interrupts
                // refreshing the list.
                EventLog.Write(e, "UserConsole: e-mail notification");
            }
        }

        /// <summary>
        /// A missing setting becomes an empty string, so Split and the mail call never receive
        /// null.
        /// </summary>
        static string Setting(string name) => SettingsRegistry.Get<string>(name) ?? "";
    }
}

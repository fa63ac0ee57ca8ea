/*
 * Shows a settings dialog that maps its input controls to named settings and to a logon autostart
 * entry. On Load, LoadSettings gathers every TextBox, ComboBox, CheckBox and NumericUpDown inside
 * the tab pages and group boxes, turns each control name into a key with TrimName, and fills the
 * control from SettingsRegistry.GetAll. OK writes the autostart entry and then the same controls
 * back through SettingsRegistry.Set before closing with DialogResult.OK. Three disabled summary
 * checkboxes only mirror whether any box in their group is checked, and a test button sends one
 * email using the values currently typed, without saving them.
 */
using Microsoft.Win32;
using SolvonixTools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UserConsole.Helpers;

namespace UserConsole
{
    public class ConfigForm : Form
    {
        /// <summary>
        /// Registry path under HKEY_CURRENT_USER whose values Windows runs at logon; opened
        /// read-only in IsStartupEnabled and created or opened for writing in SetStartupEnabled.
        /// </summary>
        static string StartupKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// Value name of the autostart entry; both registry methods compare it with an exact,
        /// case-sensitive string match.
        /// </summary>
        private const string SOLVONIX_UserConsoleKeyName = "SOLVONIX UserConsole";

        private NotifyIcon notifyIcon;
        private IContainer components;
        private Button buttonOk;
        private Button buttonCancel;
        private CheckBox checkBoxMinimizeToTray;
        private CheckBox checkBoxAutostart;
        private GroupBox groupBox1;
        private CheckBox checkBoxShowNotifications;
        private CheckBox checkBoxNotifyError;
        private CheckBox checkBoxNotifyWarning;
        private CheckBox checkBoxNotifyOk;
        private CheckBox checkBoxNotifyService;
        private Button buttonTest;
        private TabControl tabControl1;
        private TabPage tabPageInterface;
        private TabPage tabPageEmail1;
        private TabPage tabPageEmail2;
        private GroupBox groupBox2;
        private CheckBox checkBoxNotifyError_Instant;
        private CheckBox checkBoxNotifyWarning_Instant;
        private CheckBox checkBoxNotifyOk_Instant;
        private CheckBox checkBoxInstant;
        private GroupBox groupBox3;
        private CheckBox checkBoxNotifyError_Bulk;
        private CheckBox checkBoxNotifyWarning_Bulk;
        private CheckBox checkBoxNotifyOk_Bulk;
        private CheckBox checkBoxBulk;
        private DateTimePicker dateTimePickerTime;
        private Label label1;
        private GroupBox groupBox4;
        private ComboBox comboBoxEmailSmtpPort;
        private CheckBox checkBoxEmailAccepyAnyCert;
        private Label label34;
        private TextBox textBoxEmailSender;
        private Label label35;
        private TextBox textBoxEmailSmtpServer;
        private Label label41;
        private TextBox textBoxEmailSmtpLogin;
        private Button buttonTestEmail;
        private Label label44;
        private TextBox textBoxEmailSubject;
        private TextBox textBoxEmailSmtpPassword;
        private Label label46;
        private Label label45;
        private CheckBox checkBoxEmailSmtpSSL;
        private TextBox textBoxEmailReceivers;
        private Label label2;
        private Label label4;
        private NumericUpDown numericUpDownEmailMute;
        private Label label3;
        private CheckBox checkBoxEmailSuppress;
        private CheckBox checkBoxUseDefaultSystemTextEditor;

        /// <summary>
        /// Keeps the tray icon so buttonTest_Click can show a sample balloon through it.
        /// </summary>
        public ConfigForm(NotifyIcon notifyIcon)
        {
            InitializeComponent();

            this.notifyIcon = notifyIcon;

            // UKRYCIE przycisku TEST
            Controls.Remove(buttonTest);
        }

        /// <summary>
        /// checkBoxShowNotifications has AutoCheck off and is disabled, so only this handler sets
        /// it: checked when any of the four tray-notification boxes is checked. Being disabled and
        /// tagged NotSerializable, its state is derived each time and never stored.
        /// </summary>
        private void checkBoxNotify_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxShowNotifications.Checked = checkBoxNotifyOk.Checked
                || checkBoxNotifyWarning.Checked
                || checkBoxNotifyError.Checked
                || checkBoxNotifyService.Checked;
        }

        private void ConfigForm_Load(object sender, EventArgs ea)
        {
            try
            {
                LoadSettings();
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex);
                SOLVONIX.Helper.ErrorBox(this, ex);
            }

            // Loading sets Checked values that fire these handlers, but a value that doesn't
            // change fires nothing, and loading can stop on an exception; calling all three here
            // makes the summary boxes and the time picker's Enabled state match in every case.
            checkBoxNotify_CheckedChanged(null, null);
            checkBoxNotify_Instant_CheckedChanged(null, null);
            checkBoxNotify_Bulk_CheckedChanged(null, null);
        }

        /// <summary>
        /// Returns false when the Run key is missing; returns true only when a value with the exact
        /// entry name exists, whatever command it holds.
        /// </summary>
        bool IsStartupEnabled()
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(StartupKeyPath))
            {
                if (rk == null) { return false; }
                string[] valueNames = rk.GetValueNames();
                foreach (string valueName in valueNames)
                {
                    if (valueName == SOLVONIX_UserConsoleKeyName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// chk starts as the requested state and becomes false once the entry is found, so an
        /// existing entry is never rewritten. Outcomes: enable with no entry writes it; enable with
        /// an entry keeps the old command as is; disable with an entry deletes it; disable with no
        /// entry does nothing.
        /// </summary>
        void SetStartupEnabled(bool enabled)
        {
            bool chk = enabled;

            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(StartupKeyPath))
            {
                var binDir = SOLVONIX.EventLog.GetAssemblyLocation();

                string[] valueNames = rk.GetValueNames();
                foreach (string valueName in valueNames)
                {
                    if (valueName == SOLVONIX_UserConsoleKeyName)
                    {
                        chk = false;
                        if (enabled == false)
                        {
                            rk.DeleteValue(valueName);
                        }
                    }
                }

                if (chk == true)
                {
                    // The stored command is the quoted path from GetAssemblyLocation followed by
                    // the /auto argument.
                    rk.SetValue(SOLVONIX_UserConsoleKeyName, $"\"{binDir}\" /auto", RegistryValueKind.String);
                }
            }
        }

        /// <summary>
        /// Autostart is written before the settings, so if SaveSettings throws, the Run entry has
        /// already changed. On any exception DialogResult is left unset and the dialog stays open
        /// after the error is logged and shown.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs ea)
        {
            try
            {
                SetStartupEnabled(checkBoxAutostart.Checked);
                SaveSettings();

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex);
                SOLVONIX.Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// DateTimePicker is not in the type list, so dateTimePickerTime is neither saved nor
        /// loaded by this loop.
        /// </summary>
        private void SaveSettings()
        {
            foreach (Control ctl in GetAllControls(this, new Type[] { typeof(TextBox), typeof(ComboBox), typeof(CheckBox), typeof(NumericUpDown) }))
            {
                // Skipping disabled and NotSerializable controls leaves out the autostart box and
                // the three summary boxes. Enabled is independent of Visible, so the bulk boxes in
                // the hidden groupBox3 are still saved.
                if (!ctl.Enabled) continue;
                if (ctl.Tag?.ToString() == "NotSerializable") continue;

                if (ctl is CheckBox)
                {
                    SettingsRegistry.Set(TrimName(ctl), (ctl as CheckBox).Checked);
                }
                if (ctl is TextBox)
                {
                    var x = TrimName(ctl);
                    var txt = (ctl as TextBox);
                    // Password boxes pass through MaskString here and UnmaskString in
                    // LoadSettings, so the two calls must stay paired.
                    var val = txt.UseSystemPasswordChar ? txt.Text.MaskString() : txt.Text;

                    SettingsRegistry.Set(x, val);
                }
                if (ctl is ComboBox)
                {
                    var x = TrimName(ctl);
                    var cbx = (ctl as ComboBox);
                    SettingsRegistry.Set(x, cbx.Text);
                }
                if (ctl is NumericUpDown)
                {
                    var x = TrimName(ctl);
                    NumericUpDown nud = (ctl as NumericUpDown);
                    // decimal.ToString follows the current culture, so a comma separator is
                    // swapped for a dot, e.g. "2,5" becomes "2.5"; LoadSettings does the same swap
                    // before converting.
                    SettingsRegistry.Set(x, nud.Value.ToString().Replace(',', '.'));
                }
            }
        }

        /// <summary>
        /// Only controls whose key exists in the settings are changed; others keep their designer
        /// defaults. Each conversion sits in an empty catch, so one bad value leaves that control
        /// unchanged and the rest still load.
        /// </summary>
        private void LoadSettings()
        {
            var controls = GetAllControls(this, new Type[] { typeof(TextBox), typeof(ComboBox), typeof(CheckBox), typeof(NumericUpDown) });
            var settings = SettingsRegistry.GetAll();
            foreach (Control ctl in controls)
            {
                if (!ctl.Enabled) continue;
                if (ctl.Tag?.ToString() == "NotSerializable") continue;

                if (ctl is CheckBox || ctl is TextBox || ctl is ComboBox || ctl is NumericUpDown)
                {
                    var n = TrimName(ctl);
                    if (settings.ContainsKey(n))
                    {
                        try
                        {
                            // Convert.ChangeType accepts a stored bool or text such as "True" or
                            // "False"; anything else throws and is swallowed.
                            if (ctl is CheckBox)
                            {
                                (ctl as CheckBox).Checked = (bool)Convert.ChangeType(settings[n], typeof(bool));
                            }
                            if (ctl is TextBox)
                            {
                                var txt = (ctl as TextBox);

                                if (txt.UseSystemPasswordChar)
                                {
                                    txt.Text = (settings[n]?.ToString() ?? "").UnmaskString();
                                }
                                else
                                {
                                    txt.Text = settings[n]?.ToString() ?? "";
                                }
                            }
                            // The text is set first, then a matching item is selected. If nothing
                            // matches and the box is editable (DropDown style, the default for the
                            // port box), the value is appended and selected; e.g. a stored "2525"
                            // adds a fourth item after 25, 465 and 587.
                            if (ctl is ComboBox)
                            {
                                var cbx = (ctl as ComboBox);
                                var text = settings[n]?.ToString() ?? "";
                                cbx.Text = text;
                                bool found = false;
                                // The loop does not break, so with duplicate items the last match
                                // is selected.
                                for (int ix = 0; ix < cbx.Items.Count; ix++)
                                {
                                    if (cbx.Items[ix].ToString() == text)
                                    {
                                        cbx.SelectedIndex = ix;
                                        found = true;
                                    }
                                }
                                if (!found && cbx.DropDownStyle == ComboBoxStyle.DropDown)
                                {
                                    cbx.SelectedIndex = cbx.Items.Add(text);
                                }
                            }
                            if (ctl is NumericUpDown)
                            {
                                var nud = (ctl as NumericUpDown);
                                try
                                {
                                    // A null setting converts to 0. A value above the Maximum of
                                    // 1440 throws from the Value setter, and the inner catch keeps
                                    // the previous value.
                                    nud.Value = Convert.ToDecimal(settings[n]?.ToString()?.Replace(',', '.'));
                                }
                                catch { }
                            }
                        }
                        catch { }
                    }
                }
            }

            // Autostart comes from the Run key, not from the settings store.
            checkBoxAutostart.Checked = IsStartupEnabled();
        }

        /// <summary>
        /// Strips the control's type name, first letter lower-cased, from the start of Name:
        /// CheckBox gives "checkBox", so "checkBoxNotifyOk" becomes "NotifyOk" and
        /// "numericUpDownEmailMute" becomes "EmailMute". Names without that prefix are used whole.
        /// Renaming a control therefore changes its settings key.
        /// </summary>
        private static string TrimName(Control control)
        {
            StringBuilder str1 = new StringBuilder(control.GetType().Name);
            str1[0] = Char.ToLower(str1[0]);

            if (control.Name.StartsWith(str1.ToString()))
            {
                return control.Name.Substring(str1.Length);
            }
            else
                return control.Name;
        }

        /// <summary>
        /// Recurses only into TabControl pages and GroupBox children; controls in other containers
        /// are not found. Matching uses the exact runtime type, so subclasses of the listed types
        /// are left out. A container's children are added before the container itself.
        /// </summary>
        IEnumerable<Control> GetAllControls(Control parent, Type[] types)
        {
            List<Control> lst = new List<Control>();
            foreach (Control ctl in parent.Controls)
            {
                if (ctl is TabControl)
                {
                    foreach (TabPage page in ((TabControl)ctl).TabPages)
                    {
                        lst.AddRange(GetAllControls(page, types));
                    }
                }

                if (ctl is GroupBox)
                {
                    lst.AddRange(GetAllControls(ctl, types));
                }

                if (types.Contains(ctl.GetType()))
                {
                    lst.Add(ctl);
                }
            }
            return lst;
        }

        /// <summary>
        /// Shows a fixed sample balloon through the tray icon passed to the constructor.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            notifyIcon.ShowBalloonTip(30, "Tytuł", "Tekst", ToolTipIcon.Info);
        }

        private void checkBoxNotify_Instant_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxInstant.Checked = checkBoxNotifyOk_Instant.Checked
                || checkBoxNotifyWarning_Instant.Checked
                || checkBoxNotifyError_Instant.Checked;
        }

        /// <summary>
        /// Same rule as the tray summary. It also enables the daily time picker only while any bulk
        /// option is checked.
        /// </summary>
        private void checkBoxNotify_Bulk_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxBulk.Checked = checkBoxNotifyOk_Bulk.Checked
                || checkBoxNotifyWarning_Bulk.Checked
                || checkBoxNotifyError_Bulk.Checked;
            dateTimePickerTime.Enabled = checkBoxBulk.Checked;
        }

        private void buttonTestEmail_Click(object sender, EventArgs ea)
        {
            try
            {
                // Uses the unsaved values on screen. Receivers are split on '\n' and trimmed,
                // which also drops the '\r' of each line break, then de-duplicated; e.g.
                // "a@x\r\nb@x\r\na@x" gives a@x and b@x. Non-numeric port text makes
                // Convert.ToInt32 throw, and the catch shows it. The certificate flag is inverted:
                // checking the box turns off revocation checking.
                EmailClient.SendMessage(
                    receivers: textBoxEmailReceivers.Text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).Distinct(),
                    sender: textBoxEmailSender.Text,
                    serverAddress: textBoxEmailSmtpServer.Text,
                    login: textBoxEmailSmtpLogin.Text,
                    password: textBoxEmailSmtpPassword.Text,
                    portNumber: Convert.ToInt32(comboBoxEmailSmtpPort.Text),
                    enabledSSL: checkBoxEmailSmtpSSL.Checked,
                    subject: textBoxEmailSubject.Text,
                    body: "Testowa wiadomość z Konsoli Użytkownika",
                    validateCertificateRevocation: !checkBoxEmailAccepyAnyCert.Checked,
                    fromName: null,
                    replyTo: null
                    );
                SOLVONIX.Helper.MessageBox(this, "Wiadomość została wysłana", MessageBoxIcon: MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Unlike the Load and OK handlers, this catch only shows the error and does not
                // write it to the event log.
                SOLVONIX.Helper.ErrorBox(this, ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout for the dialog. Three settings rules are set here: each control's Name becomes
        /// its settings key through TrimName, a Tag of "NotSerializable" keeps a control out of the
        /// save and load loops, and the CheckedChanged wiring drives the summary handlers. Cancel
        /// is the form's CancelButton with DialogResult.Cancel, so it closes without saving
        /// anything.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxMinimizeToTray = new System.Windows.Forms.CheckBox();
            this.checkBoxAutostart = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxNotifyService = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyError = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyWarning = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyOk = new System.Windows.Forms.CheckBox();
            this.checkBoxShowNotifications = new System.Windows.Forms.CheckBox();
            this.buttonTest = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageInterface = new System.Windows.Forms.TabPage();
            this.tabPageEmail1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxNotifyError_Bulk = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyWarning_Bulk = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyOk_Bulk = new System.Windows.Forms.CheckBox();
            this.checkBoxBulk = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxEmailSuppress = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownEmailMute = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxNotifyError_Instant = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyWarning_Instant = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyOk_Instant = new System.Windows.Forms.CheckBox();
            this.checkBoxInstant = new System.Windows.Forms.CheckBox();
            this.tabPageEmail2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBoxEmailReceivers = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxEmailSender = new System.Windows.Forms.TextBox();
            this.buttonTestEmail = new System.Windows.Forms.Button();
            this.checkBoxEmailAccepyAnyCert = new System.Windows.Forms.CheckBox();
            this.comboBoxEmailSmtpPort = new System.Windows.Forms.ComboBox();
            this.checkBoxEmailSmtpSSL = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.textBoxEmailSmtpPassword = new System.Windows.Forms.TextBox();
            this.textBoxEmailSubject = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.textBoxEmailSmtpLogin = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.textBoxEmailSmtpServer = new System.Windows.Forms.TextBox();
            this.checkBoxUseDefaultSystemTextEditor = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageInterface.SuspendLayout();
            this.tabPageEmail1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEmailMute)).BeginInit();
            this.tabPageEmail2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(483, 500);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(564, 500);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Anuluj";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxMinimizeToTray
            // 
            this.checkBoxMinimizeToTray.AutoSize = true;
            this.checkBoxMinimizeToTray.Location = new System.Drawing.Point(6, 6);
            this.checkBoxMinimizeToTray.Name = "checkBoxMinimizeToTray";
            this.checkBoxMinimizeToTray.Size = new System.Drawing.Size(142, 17);
            this.checkBoxMinimizeToTray.TabIndex = 2;
            this.checkBoxMinimizeToTray.Tag = "";
            this.checkBoxMinimizeToTray.Text = "Minimalizuj do zasobnika";
            this.checkBoxMinimizeToTray.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutostart
            // 
            this.checkBoxAutostart.AutoSize = true;
            this.checkBoxAutostart.Location = new System.Drawing.Point(6, 29);
            this.checkBoxAutostart.Name = "checkBoxAutostart";
            this.checkBoxAutostart.Size = new System.Drawing.Size(234, 17);
            this.checkBoxAutostart.TabIndex = 3;
            this.checkBoxAutostart.Tag = "NotSerializable";
            this.checkBoxAutostart.Text = "Uruchamiaj automatycznie przy zalogowaniu";
            this.checkBoxAutostart.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxNotifyService);
            this.groupBox1.Controls.Add(this.buttonTest);
            this.groupBox1.Controls.Add(this.checkBoxNotifyError);
            this.groupBox1.Controls.Add(this.checkBoxNotifyWarning);
            this.groupBox1.Controls.Add(this.checkBoxNotifyOk);
            this.groupBox1.Controls.Add(this.checkBoxShowNotifications);
            this.groupBox1.Location = new System.Drawing.Point(6, 52);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(607, 119);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "                                                                   ";
            // 
            // checkBoxNotifyService
            // 
            this.checkBoxNotifyService.AutoSize = true;
            this.checkBoxNotifyService.Location = new System.Drawing.Point(14, 92);
            this.checkBoxNotifyService.Name = "checkBoxNotifyService";
            this.checkBoxNotifyService.Size = new System.Drawing.Size(122, 17);
            this.checkBoxNotifyService.TabIndex = 4;
            this.checkBoxNotifyService.Text = "Zmiana stanu usługi";
            this.checkBoxNotifyService.UseVisualStyleBackColor = true;
            this.checkBoxNotifyService.CheckedChanged += new System.EventHandler(this.checkBoxNotify_CheckedChanged);
            // 
            // checkBoxNotifyError
            // 
            this.checkBoxNotifyError.AutoSize = true;
            this.checkBoxNotifyError.Location = new System.Drawing.Point(14, 69);
            this.checkBoxNotifyError.Name = "checkBoxNotifyError";
            this.checkBoxNotifyError.Size = new System.Drawing.Size(177, 17);
            this.checkBoxNotifyError.TabIndex = 3;
            this.checkBoxNotifyError.Text = "Gdy akcja ukończona z błędem";
            this.checkBoxNotifyError.UseVisualStyleBackColor = true;
            this.checkBoxNotifyError.CheckedChanged += new System.EventHandler(this.checkBoxNotify_CheckedChanged);
            // 
            // checkBoxNotifyWarning
            // 
            this.checkBoxNotifyWarning.AutoSize = true;
            this.checkBoxNotifyWarning.Location = new System.Drawing.Point(14, 46);
            this.checkBoxNotifyWarning.Name = "checkBoxNotifyWarning";
            this.checkBoxNotifyWarning.Size = new System.Drawing.Size(204, 17);
            this.checkBoxNotifyWarning.TabIndex = 2;
            this.checkBoxNotifyWarning.Text = "Gdy akcja ukończona z ostrzeżeniami";
            this.checkBoxNotifyWarning.UseVisualStyleBackColor = true;
            this.checkBoxNotifyWarning.CheckedChanged += new System.EventHandler(this.checkBoxNotify_CheckedChanged);
            // 
            // checkBoxNotifyOk
            // 
            this.checkBoxNotifyOk.AutoSize = true;
            this.checkBoxNotifyOk.Location = new System.Drawing.Point(14, 23);
            this.checkBoxNotifyOk.Name = "checkBoxNotifyOk";
            this.checkBoxNotifyOk.Size = new System.Drawing.Size(179, 17);
            this.checkBoxNotifyOk.TabIndex = 1;
            this.checkBoxNotifyOk.Text = "Gdy akcja ukończona pomyślnie";
            this.checkBoxNotifyOk.UseVisualStyleBackColor = true;
            this.checkBoxNotifyOk.CheckedChanged += new System.EventHandler(this.checkBoxNotify_CheckedChanged);
            // 
            // checkBoxShowNotifications
            // 
            this.checkBoxShowNotifications.AutoCheck = false;
            this.checkBoxShowNotifications.AutoSize = true;
            this.checkBoxShowNotifications.Enabled = false;
            this.checkBoxShowNotifications.Location = new System.Drawing.Point(6, 0);
            this.checkBoxShowNotifications.Name = "checkBoxShowNotifications";
            this.checkBoxShowNotifications.Size = new System.Drawing.Size(199, 17);
            this.checkBoxShowNotifications.TabIndex = 0;
            this.checkBoxShowNotifications.Tag = "NotSerializable";
            this.checkBoxShowNotifications.Text = "Pokazuj powiadomienia w zasobniku";
            this.checkBoxShowNotifications.UseVisualStyleBackColor = true;
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(461, 88);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(136, 23);
            this.buttonTest.TabIndex = 5;
            this.buttonTest.Text = "Testuj powiadomienie";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageInterface);
            this.tabControl1.Controls.Add(this.tabPageEmail1);
            this.tabControl1.Controls.Add(this.tabPageEmail2);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(627, 482);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPageInterface
            // 
            this.tabPageInterface.Controls.Add(this.checkBoxUseDefaultSystemTextEditor);
            this.tabPageInterface.Controls.Add(this.checkBoxMinimizeToTray);
            this.tabPageInterface.Controls.Add(this.checkBoxAutostart);
            this.tabPageInterface.Controls.Add(this.groupBox1);
            this.tabPageInterface.Location = new System.Drawing.Point(4, 22);
            this.tabPageInterface.Name = "tabPageInterface";
            this.tabPageInterface.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInterface.Size = new System.Drawing.Size(619, 456);
            this.tabPageInterface.TabIndex = 0;
            this.tabPageInterface.Text = "Interfejs";
            this.tabPageInterface.UseVisualStyleBackColor = true;
            // 
            // tabPageEmail1
            // 
            this.tabPageEmail1.Controls.Add(this.groupBox3);
            this.tabPageEmail1.Controls.Add(this.groupBox2);
            this.tabPageEmail1.Location = new System.Drawing.Point(4, 22);
            this.tabPageEmail1.Name = "tabPageEmail1";
            this.tabPageEmail1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEmail1.Size = new System.Drawing.Size(619, 456);
            this.tabPageEmail1.TabIndex = 1;
            this.tabPageEmail1.Text = "Powiadomienia e-mail (1)";
            this.tabPageEmail1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dateTimePickerTime);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.checkBoxNotifyError_Bulk);
            this.groupBox3.Controls.Add(this.checkBoxNotifyWarning_Bulk);
            this.groupBox3.Controls.Add(this.checkBoxNotifyOk_Bulk);
            this.groupBox3.Controls.Add(this.checkBoxBulk);
            this.groupBox3.Location = new System.Drawing.Point(6, 162);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(607, 153);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "                                                                                 ";
            this.groupBox3.Visible = false;
            // 
            // dateTimePickerTime
            // 
            this.dateTimePickerTime.CustomFormat = "HH:mm";
            this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTime.Location = new System.Drawing.Point(130, 115);
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            this.dateTimePickerTime.ShowUpDown = true;
            this.dateTimePickerTime.Size = new System.Drawing.Size(105, 20);
            this.dateTimePickerTime.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Codziennie o godzinie:";
            // 
            // checkBoxNotifyError_Bulk
            // 
            this.checkBoxNotifyError_Bulk.AutoSize = true;
            this.checkBoxNotifyError_Bulk.Location = new System.Drawing.Point(14, 69);
            this.checkBoxNotifyError_Bulk.Name = "checkBoxNotifyError_Bulk";
            this.checkBoxNotifyError_Bulk.Size = new System.Drawing.Size(177, 17);
            this.checkBoxNotifyError_Bulk.TabIndex = 3;
            this.checkBoxNotifyError_Bulk.Text = "Gdy akcja ukończona z błędem";
            this.checkBoxNotifyError_Bulk.UseVisualStyleBackColor = true;
            this.checkBoxNotifyError_Bulk.CheckedChanged += new System.EventHandler(this.checkBoxNotify_Bulk_CheckedChanged);
            // 
            // checkBoxNotifyWarning_Bulk
            // 
            this.checkBoxNotifyWarning_Bulk.AutoSize = true;
            this.checkBoxNotifyWarning_Bulk.Location = new System.Drawing.Point(14, 46);
            this.checkBoxNotifyWarning_Bulk.Name = "checkBoxNotifyWarning_Bulk";
            this.checkBoxNotifyWarning_Bulk.Size = new System.Drawing.Size(204, 17);
            this.checkBoxNotifyWarning_Bulk.TabIndex = 2;
            this.checkBoxNotifyWarning_Bulk.Text = "Gdy akcja ukończona z ostrzeżeniami";
            this.checkBoxNotifyWarning_Bulk.UseVisualStyleBackColor = true;
            this.checkBoxNotifyWarning_Bulk.CheckedChanged += new System.EventHandler(this.checkBoxNotify_Bulk_CheckedChanged);
            // 
            // checkBoxNotifyOk_Bulk
            // 
            this.checkBoxNotifyOk_Bulk.AutoSize = true;
            this.checkBoxNotifyOk_Bulk.Location = new System.Drawing.Point(14, 23);
            this.checkBoxNotifyOk_Bulk.Name = "checkBoxNotifyOk_Bulk";
            this.checkBoxNotifyOk_Bulk.Size = new System.Drawing.Size(179, 17);
            this.checkBoxNotifyOk_Bulk.TabIndex = 1;
            this.checkBoxNotifyOk_Bulk.Text = "Gdy akcja ukończona pomyślnie";
            this.checkBoxNotifyOk_Bulk.UseVisualStyleBackColor = true;
            this.checkBoxNotifyOk_Bulk.CheckedChanged += new System.EventHandler(this.checkBoxNotify_Bulk_CheckedChanged);
            // 
            // checkBoxBulk
            // 
            this.checkBoxBulk.AutoCheck = false;
            this.checkBoxBulk.AutoSize = true;
            this.checkBoxBulk.Enabled = false;
            this.checkBoxBulk.Location = new System.Drawing.Point(6, 0);
            this.checkBoxBulk.Name = "checkBoxBulk";
            this.checkBoxBulk.Size = new System.Drawing.Size(209, 17);
            this.checkBoxBulk.TabIndex = 0;
            this.checkBoxBulk.Tag = "NotSerializable";
            this.checkBoxBulk.Text = "Włącz powiadomienia e-mail (zbiorcze)";
            this.checkBoxBulk.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxEmailSuppress);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.numericUpDownEmailMute);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.checkBoxNotifyError_Instant);
            this.groupBox2.Controls.Add(this.checkBoxNotifyWarning_Instant);
            this.groupBox2.Controls.Add(this.checkBoxNotifyOk_Instant);
            this.groupBox2.Controls.Add(this.checkBoxInstant);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(607, 150);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "                                                                                 ";
            // 
            // checkBoxEmailSuppress
            // 
            this.checkBoxEmailSuppress.AutoSize = true;
            this.checkBoxEmailSuppress.Location = new System.Drawing.Point(14, 115);
            this.checkBoxEmailSuppress.Name = "checkBoxEmailSuppress";
            this.checkBoxEmailSuppress.Size = new System.Drawing.Size(279, 17);
            this.checkBoxEmailSuppress.TabIndex = 7;
            this.checkBoxEmailSuppress.Text = "Nie powielaj powiadomień o tych samych zdarzeniach";
            this.checkBoxEmailSuppress.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(199, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "min.";
            // 
            // numericUpDownEmailMute
            // 
            this.numericUpDownEmailMute.Location = new System.Drawing.Point(115, 90);
            this.numericUpDownEmailMute.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numericUpDownEmailMute.Name = "numericUpDownEmailMute";
            this.numericUpDownEmailMute.Size = new System.Drawing.Size(78, 20);
            this.numericUpDownEmailMute.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Nie częściej niż co:";
            // 
            // checkBoxNotifyError_Instant
            // 
            this.checkBoxNotifyError_Instant.AutoSize = true;
            this.checkBoxNotifyError_Instant.Location = new System.Drawing.Point(14, 69);
            this.checkBoxNotifyError_Instant.Name = "checkBoxNotifyError_Instant";
            this.checkBoxNotifyError_Instant.Size = new System.Drawing.Size(177, 17);
            this.checkBoxNotifyError_Instant.TabIndex = 3;
            this.checkBoxNotifyError_Instant.Text = "Gdy akcja ukończona z błędem";
            this.checkBoxNotifyError_Instant.UseVisualStyleBackColor = true;
            this.checkBoxNotifyError_Instant.CheckedChanged += new System.EventHandler(this.checkBoxNotify_Instant_CheckedChanged);
            // 
            // checkBoxNotifyWarning_Instant
            // 
            this.checkBoxNotifyWarning_Instant.AutoSize = true;
            this.checkBoxNotifyWarning_Instant.Location = new System.Drawing.Point(14, 46);
            this.checkBoxNotifyWarning_Instant.Name = "checkBoxNotifyWarning_Instant";
            this.checkBoxNotifyWarning_Instant.Size = new System.Drawing.Size(204, 17);
            this.checkBoxNotifyWarning_Instant.TabIndex = 2;
            this.checkBoxNotifyWarning_Instant.Text = "Gdy akcja ukończona z ostrzeżeniami";
            this.checkBoxNotifyWarning_Instant.UseVisualStyleBackColor = true;
            this.checkBoxNotifyWarning_Instant.CheckedChanged += new System.EventHandler(this.checkBoxNotify_Instant_CheckedChanged);
            // 
            // checkBoxNotifyOk_Instant
            // 
            this.checkBoxNotifyOk_Instant.AutoSize = true;
            this.checkBoxNotifyOk_Instant.Location = new System.Drawing.Point(14, 23);
            this.checkBoxNotifyOk_Instant.Name = "checkBoxNotifyOk_Instant";
            this.checkBoxNotifyOk_Instant.Size = new System.Drawing.Size(179, 17);
            this.checkBoxNotifyOk_Instant.TabIndex = 1;
            this.checkBoxNotifyOk_Instant.Text = "Gdy akcja ukończona pomyślnie";
            this.checkBoxNotifyOk_Instant.UseVisualStyleBackColor = true;
            this.checkBoxNotifyOk_Instant.CheckedChanged += new System.EventHandler(this.checkBoxNotify_Instant_CheckedChanged);
            // 
            // checkBoxInstant
            // 
            this.checkBoxInstant.AutoCheck = false;
            this.checkBoxInstant.AutoSize = true;
            this.checkBoxInstant.Enabled = false;
            this.checkBoxInstant.Location = new System.Drawing.Point(6, 0);
            this.checkBoxInstant.Name = "checkBoxInstant";
            this.checkBoxInstant.Size = new System.Drawing.Size(246, 17);
            this.checkBoxInstant.TabIndex = 0;
            this.checkBoxInstant.Tag = "NotSerializable";
            this.checkBoxInstant.Text = "Włącz powiadomienia e-mail (natychmiastowe)";
            this.checkBoxInstant.UseVisualStyleBackColor = true;
            // 
            // tabPageEmail2
            // 
            this.tabPageEmail2.Controls.Add(this.groupBox4);
            this.tabPageEmail2.Location = new System.Drawing.Point(4, 22);
            this.tabPageEmail2.Name = "tabPageEmail2";
            this.tabPageEmail2.Size = new System.Drawing.Size(619, 456);
            this.tabPageEmail2.TabIndex = 2;
            this.tabPageEmail2.Text = "Powiadomienia e-mail (2)";
            this.tabPageEmail2.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBoxEmailReceivers);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.textBoxEmailSender);
            this.groupBox4.Controls.Add(this.buttonTestEmail);
            this.groupBox4.Controls.Add(this.checkBoxEmailAccepyAnyCert);
            this.groupBox4.Controls.Add(this.comboBoxEmailSmtpPort);
            this.groupBox4.Controls.Add(this.checkBoxEmailSmtpSSL);
            this.groupBox4.Controls.Add(this.label45);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.textBoxEmailSmtpPassword);
            this.groupBox4.Controls.Add(this.textBoxEmailSubject);
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.label44);
            this.groupBox4.Controls.Add(this.textBoxEmailSmtpLogin);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.textBoxEmailSmtpServer);
            this.groupBox4.Location = new System.Drawing.Point(3, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(611, 305);
            this.groupBox4.TabIndex = 25;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Ustawienia konta pocztowego";
            // 
            // textBoxEmailReceivers
            // 
            this.textBoxEmailReceivers.Location = new System.Drawing.Point(125, 177);
            this.textBoxEmailReceivers.Multiline = true;
            this.textBoxEmailReceivers.Name = "textBoxEmailReceivers";
            this.textBoxEmailReceivers.Size = new System.Drawing.Size(480, 89);
            this.textBoxEmailReceivers.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 70);
            this.label2.TabIndex = 14;
            this.label2.Text = "Odbiorcy wiadomości:\r\n(Jeden adres w jednym wierszu)";
            // 
            // textBoxEmailSender
            // 
            this.textBoxEmailSender.Location = new System.Drawing.Point(125, 20);
            this.textBoxEmailSender.Name = "textBoxEmailSender";
            this.textBoxEmailSender.Size = new System.Drawing.Size(480, 20);
            this.textBoxEmailSender.TabIndex = 0;
            // 
            // buttonTestEmail
            // 
            this.buttonTestEmail.Location = new System.Drawing.Point(530, 272);
            this.buttonTestEmail.Name = "buttonTestEmail";
            this.buttonTestEmail.Size = new System.Drawing.Size(75, 23);
            this.buttonTestEmail.TabIndex = 13;
            this.buttonTestEmail.Text = "Testuj";
            this.buttonTestEmail.UseVisualStyleBackColor = true;
            this.buttonTestEmail.Click += new System.EventHandler(this.buttonTestEmail_Click);
            // 
            // checkBoxEmailAccepyAnyCert
            // 
            this.checkBoxEmailAccepyAnyCert.AutoSize = true;
            this.checkBoxEmailAccepyAnyCert.Location = new System.Drawing.Point(284, 128);
            this.checkBoxEmailAccepyAnyCert.Name = "checkBoxEmailAccepyAnyCert";
            this.checkBoxEmailAccepyAnyCert.Size = new System.Drawing.Size(140, 17);
            this.checkBoxEmailAccepyAnyCert.TabIndex = 9;
            this.checkBoxEmailAccepyAnyCert.Text = "Ignoruj błędy certyfikatu";
            this.checkBoxEmailAccepyAnyCert.UseVisualStyleBackColor = true;
            // 
            // comboBoxEmailSmtpPort
            // 
            this.comboBoxEmailSmtpPort.FormattingEnabled = true;
            this.comboBoxEmailSmtpPort.Items.AddRange(new object[] {
            "25",
            "465",
            "587"});
            this.comboBoxEmailSmtpPort.Location = new System.Drawing.Point(125, 124);
            this.comboBoxEmailSmtpPort.Name = "comboBoxEmailSmtpPort";
            this.comboBoxEmailSmtpPort.Size = new System.Drawing.Size(77, 21);
            this.comboBoxEmailSmtpPort.TabIndex = 7;
            // 
            // checkBoxEmailSmtpSSL
            // 
            this.checkBoxEmailSmtpSSL.AutoSize = true;
            this.checkBoxEmailSmtpSSL.Location = new System.Drawing.Point(207, 128);
            this.checkBoxEmailSmtpSSL.Name = "checkBoxEmailSmtpSSL";
            this.checkBoxEmailSmtpSSL.Size = new System.Drawing.Size(71, 17);
            this.checkBoxEmailSmtpSSL.TabIndex = 8;
            this.checkBoxEmailSmtpSSL.Text = "SSL/TLS";
            this.checkBoxEmailSmtpSSL.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 129);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(62, 13);
            this.label45.TabIndex = 8;
            this.label45.Text = "Port SMTP:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 23);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(113, 13);
            this.label34.TabIndex = 0;
            this.label34.Text = "Adres e-mail nadawcy:";
            // 
            // textBoxEmailSmtpPassword
            // 
            this.textBoxEmailSmtpPassword.Location = new System.Drawing.Point(125, 98);
            this.textBoxEmailSmtpPassword.Name = "textBoxEmailSmtpPassword";
            this.textBoxEmailSmtpPassword.Size = new System.Drawing.Size(480, 20);
            this.textBoxEmailSmtpPassword.TabIndex = 3;
            this.textBoxEmailSmtpPassword.UseSystemPasswordChar = true;
            // 
            // textBoxEmailSubject
            // 
            this.textBoxEmailSubject.Location = new System.Drawing.Point(125, 151);
            this.textBoxEmailSubject.Name = "textBoxEmailSubject";
            this.textBoxEmailSubject.Size = new System.Drawing.Size(480, 20);
            this.textBoxEmailSubject.TabIndex = 4;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(6, 154);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(98, 13);
            this.label46.TabIndex = 11;
            this.label46.Text = "Temat wiadomości:";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(6, 101);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(72, 13);
            this.label44.TabIndex = 6;
            this.label44.Text = "Hasło SMTP:";
            // 
            // textBoxEmailSmtpLogin
            // 
            this.textBoxEmailSmtpLogin.Location = new System.Drawing.Point(125, 72);
            this.textBoxEmailSmtpLogin.Name = "textBoxEmailSmtpLogin";
            this.textBoxEmailSmtpLogin.Size = new System.Drawing.Size(480, 20);
            this.textBoxEmailSmtpLogin.TabIndex = 2;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(6, 75);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(69, 13);
            this.label41.TabIndex = 4;
            this.label41.Text = "Login SMTP:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 49);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(76, 13);
            this.label35.TabIndex = 2;
            this.label35.Text = "Serwer SMTP:";
            // 
            // textBoxEmailSmtpServer
            // 
            this.textBoxEmailSmtpServer.Location = new System.Drawing.Point(125, 46);
            this.textBoxEmailSmtpServer.Name = "textBoxEmailSmtpServer";
            this.textBoxEmailSmtpServer.Size = new System.Drawing.Size(480, 20);
            this.textBoxEmailSmtpServer.TabIndex = 1;
            // 
            // checkBoxUseDefaultSystemTextEditor
            // 
            this.checkBoxUseDefaultSystemTextEditor.AutoSize = true;
            this.checkBoxUseDefaultSystemTextEditor.Location = new System.Drawing.Point(6, 177);
            this.checkBoxUseDefaultSystemTextEditor.Name = "checkBoxUseDefaultSystemTextEditor";
            this.checkBoxUseDefaultSystemTextEditor.Size = new System.Drawing.Size(304, 17);
            this.checkBoxUseDefaultSystemTextEditor.TabIndex = 5;
            this.checkBoxUseDefaultSystemTextEditor.Text = "Użyj domyślnej aplikacji do przeglądania plików tekstowych";
            this.checkBoxUseDefaultSystemTextEditor.UseVisualStyleBackColor = true;
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(652, 534);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::UserConsole.Properties.Resources.DialogGroup_5846;
            this.MaximizeBox = false;
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Konfiguracja konsoli";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageInterface.ResumeLayout(false);
            this.tabPageInterface.PerformLayout();
            this.tabPageEmail1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEmailMute)).EndInit();
            this.tabPageEmail2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

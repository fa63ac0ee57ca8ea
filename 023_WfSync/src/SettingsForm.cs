/*
 * Lets the user pick a platform and edit its settings, writing them back to the running domain's
 * config file. Picking a platform replaces the page: ShowPage disposes the old one, asks the
 * platform's connector for a new page and fills its controls from Settings. Save checks the page's
 * required fields, then writes the platform and every keyed control. Loading and saving both walk
 * the page's whole control tree and use Key to link each control to a setting, so the two agree on
 * names. The constructor selects the stored platform, which triggers the first ShowPage.
 */
using BrariVio;
using Broker.BrokerTypes;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace WfSync
{
    /// <summary>
    /// The settings window: the platform choice and that platform's settings page. Each control of the page is
    /// loaded from and saved to the config file under its name less its type prefix (textBoxX -> X); password
    /// boxes are stored masked, check boxes as "1"/"0".
    /// </summary>
    public class SettingsForm : Form
    {
        readonly ComboBox comboBoxStorePlatform = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        readonly Panel panelPage = new Panel { Dock = DockStyle.Fill };
        public ConfigPage Page { get; private set; }

        public SettingsForm()
        {
            Text = "WfSync - konfiguracja";
            ClientSize = new System.Drawing.Size(570, 500);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            var buttonCancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            var buttonOk = new Button { Text = "OK" };
            buttonOk.Click += (s, e) => { if (Save()) Close(); };
            buttonCancel.Click += (s, e) => Close();
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOk });
            Controls.AddRange(new Control[] { panelPage, comboBoxStorePlatform, buttons });
            CancelButton = buttonCancel;

            // The items are the platforms of every connector, in connector order.
            comboBoxStorePlatform.Items.AddRange(Connector.All().SelectMany(c => c.Platforms).Cast<object>().ToArray());
            // Setting SelectedItem in the constructor raises this handler, so the first page loads
            // before the form is shown.
            comboBoxStorePlatform.SelectedIndexChanged += (s, e) => ShowPage((StorePlatform)comboBoxStorePlatform.SelectedItem);
            var platform = Settings.GetEnum("StorePlatform", default(StorePlatform));
            // A stored platform that no connector offers falls back to the first item.
            comboBoxStorePlatform.SelectedItem = comboBoxStorePlatform.Items.Contains(platform) ? platform : comboBoxStorePlatform.Items.Cast<object>().FirstOrDefault();
        }

        void ShowPage(StorePlatform platform)
        {
            // Disposing the old page also removes it from the panel before the new one is added.
            Page?.Dispose();
            Page = Connector.For(platform).CreatePage();
            Page.storePlatform = platform;
            panelPage.Controls.Add(Page);
            foreach (var control in AllControls(Page))
            {
                var key = Key(control);
                // Controls without a key, or whose key has no stored value, keep the page's
                // defaults.
                if (key == null || !Settings.Exists(key))
                    continue;
                if (control is TextBox textBox)
                    textBox.Text = IsPassword(textBox) ? Settings.GetStringMasked(key) : Settings.GetString(key);
                else if (control is CheckBox checkBox)
                    checkBox.Checked = Settings.GetBool(key);
                else if (control is NumericUpDown numeric)
                    numeric.Value = Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, Settings.GetDecimal(key)));
                else
                    control.Text = Settings.GetString(key);
            }
            // This runs after every value is set, so the page sees the loaded values.
            Page.OnSettingsLoaded(this);
            // The window grows to show the whole page (pages are wider than the panel, more so under Mono's fonts).
            ClientSize += new System.Drawing.Size(Math.Max(0, Page.Width - panelPage.Width), Math.Max(0, Page.Height - panelPage.Height));
        }

        /// <summary>Saves the page when its required fields are filled; otherwise tells what is missing.</summary>
        public bool Save()
        {
            // A null list from the page counts as nothing missing.
            var missing = Page.CheckRequiredFields()?.ToList() ?? new List<string>();
            if (missing.Count > 0)
            {
                Helper.MessageBox(this, string.Join(Environment.NewLine, missing), null, MessageBoxIcon.Warning);
                return false;
            }

            // Writes go to the domain's config file, the same one that Program may have switched
            // to with /config, so the settings land where later runs read them.
            var config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = (string)AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE") }, ConfigurationUserLevel.None);
            void Set(string key, string value)
            {
                // Remove followed by Add either replaces an existing value or creates a missing
                // key.
                config.AppSettings.Settings.Remove(key);
                config.AppSettings.Settings.Add(key, value);
            }
            Set("StorePlatform", Page.storePlatform.ToString());
            // Every keyed control is written, even unchanged ones. A ComboBox falls to the last
            // branch and saves its text.
            foreach (var control in AllControls(Page).Where(c => Key(c) != null))
            {
                if (control is TextBox textBox)
                    Set(Key(control), IsPassword(textBox) ? Helper.MaskString(textBox.Text, Settings.XorKey) : textBox.Text);
                else if (control is CheckBox checkBox)
                    Set(Key(control), checkBox.Checked ? "1" : "0");
                else if (control is NumericUpDown numeric)
                    Set(Key(control), numeric.Value.ToString(CultureInfo.InvariantCulture));
                else
                    Set(Key(control), control.Text);
            }
            config.Save(ConfigurationSaveMode.Modified);
            DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// Either password flag marks a box, and such boxes are unmasked when loaded and masked
        /// when saved.
        /// </summary>
        static bool IsPassword(TextBox textBox) => textBox.UseSystemPasswordChar || textBox.PasswordChar != '\0';

        /// <summary>The settings key of a stored control (TextBox, ComboBox, CheckBox, NumericUpDown), or null.</summary>
        static string Key(Control control)
        {
            if (!(control is TextBox || control is ComboBox || control is CheckBox || control is NumericUpDown))
                return null;
            var type = control.GetType();
            // This climbs from a custom subclass to its Windows Forms base, so a derived text box
            // still uses the textBox prefix.
            while (type.Namespace != typeof(Control).Namespace)
                type = type.BaseType;
            var prefix = char.ToLowerInvariant(type.Name[0]) + type.Name.Substring(1);
            // For example, textBoxShopUrl gives ShopUrl. A name that lacks the prefix, or is only
            // the prefix, gives null, and the control is not stored.
            return control.Name.StartsWith(prefix) && control.Name.Length > prefix.Length ? control.Name.Substring(prefix.Length) : null;
        }

        static IEnumerable<Control> AllControls(Control parent)
        {
            // Controls are listed depth-first, each parent before its children, so controls nested
            // in panels or group boxes are included.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }
    }
}

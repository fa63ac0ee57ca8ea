/*
 * Hosts the settings page for an Allegro store connection: the linked account, its access and
 * refresh tokens, the sandbox switch, an optional token file, default parameters for new offers
 * and a few order and shipping options. Every network action first builds a fresh Context snapshot
 * from the current control values through GetBrokerContext, which marshals onto the UI thread when
 * called from another thread. Linking an account runs the device-flow login on a BackgroundWorker
 * while the page is locked, and renewing tokens runs on the UI thread. When the token file is
 * enabled, tokens are read from it after settings load and whenever its path changes, and written
 * back when the page's handle is destroyed. CheckRequiredFields reports which values are still
 * missing or invalid.
 */
using AllegroClient.REST_Types;
using Broker.BrokerTypes;
using BrariVio;
using SolvonixTools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static AllegroClient.Context;

namespace AllegroClient.Config
{
    // ============================================================
    public class ConnectionSettings : ConfigPage
    {
        // ------------------------------------------------------------
        List<Control> locked_controls;

        private Label label1;
        /// <summary>
        /// Read-only; it is filled only with the account display name returned after linking or
        /// renewing.
        /// </summary>
        private TextBox textBoxAllegroLogin;
        private Button buttonGetTokens;
        /// <summary>
        /// Read-only; it is filled by the device flow, by renewal or from the token file, and each
        /// change re-evaluates whether the renew button is enabled.
        /// </summary>
        private TextBox textBoxAllegroAccessToken;
        private Label label2;
        private TextBox textBoxAllegroRefreshToken;
        private Label label3;
        private Button buttonRenewTokens;
        private CheckBox checkBoxAllegroSandbox;
        private Label labelWait;
        private CheckBox checkBoxAllegroUseTokenFile;
        private TextBox textBoxAllegroTokenFilePath;
        private Button buttonBrowse;
        /// <summary>
        /// Used only to pick a token-file path; the designer turns off the overwrite prompt, so
        /// choosing an existing file raises no warning.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private TextBox textBoxAllegroShopNotes;
        private TabControl tabControl1;
        private TabPage tabPageConnection;
        private TabPage tabPageProducts;
        private ComboBox comboBoxAllegroDefaults_FakturaVat;
        private Label label5;
        private ComboBox comboBoxAllegroDefaults_Stan;
        private Label label7;
        private ComboBox comboBoxAllegroDefaults_PrzedmiotOferty;
        private Label label6;
        private ComboBox comboBoxAllegroDefaults_CzasWysylki;
        private Label label9;
        private ComboBox comboBoxAllegroDefaults_CennikDostawy;
        private Label label8;
        private ComboBox comboBoxAllegroDefaults_Gwarancje;
        private Label label12;
        private ComboBox comboBoxAllegroDefaults_Reklamacje;
        private Label label11;
        private ComboBox comboBoxAllegroDefaults_WarunkiZwrotow;
        private Label label10;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private CheckBox checkBoxAllegroOperationsLookup;
        private Label label13;
        private Label label14;
        private Panel panel1;
        /// <summary>
        /// Free text that CheckRequiredFields parses as a whole number of minutes, and only while
        /// the operations-lookup box is checked.
        /// </summary>
        private TextBox textBoxAllegroOperationsTimeout;
        private TabPage tabPageOtherSettings;
        private Label label15;
        private ComboBox comboBoxAllegroOrderListNoteSource;
        private Panel panelVatRate;
        /// <summary>
        /// Free text that CheckRequiredFields parses as a decimal, and only while shipping tax mode
        /// index 0 is selected.
        /// </summary>
        private TextBox textBoxAllegroDefaultShippingVatRate;
        private Label label16;
        private ComboBox comboBoxAllegroShippingTaxMode;
        private Label label17;
        private CheckBox checkBoxDoNotRefreshTokens;
        private ComboBox comboBoxAllegroReturnablePackagingMode;
        private Label label4;
        private Panel panelPackagingMode;
        private TextBox textBoxAllegroReturnablePackagingSymbol;
        private Label label18;
        private System.ComponentModel.IContainer components = null;

        // ------------------------------------------------------------
        public ConnectionSettings()
        {
            // Must run first: every combo box filled below is created here.
            InitializeComponent();

            // The option order returned here fixes what SelectedIndex 0 means, and index 0 is what
            // turns on the VAT-rate panel and its validation.
            comboBoxAllegroShippingTaxMode.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(Context.ShippingTaxMode)));
            comboBoxAllegroOrderListNoteSource.Items.AddRange(EnumExtensions.GetOptionsWithLabels(typeof(Context.OrderListNoteSources)));
            comboBoxAllegroReturnablePackagingMode.Items
            .AddRange(EnumExtensions.GetOptionsWithLabels(typeof(Context.ReturnablePackagingMode)));

            // Closing the page destroys its handle, which is when tokens are flushed to the token
            // file.
            this.HandleDestroyed += ConnectionSettings_HandleDestroyed;
            SettingsLoaded       += ConnectionSettings_SettingsLoaded;
        }
        // ------------------------------------------------------------
        private void ConnectionSettings_SettingsLoaded(object sender, EventArgs e)
        {
            // The values are loaded by assignment, which raises CheckedChanged or
            // SelectedIndexChanged only if a value actually changed, so the dependent enable and
            // visible states are recomputed here explicitly; the handlers ignore their arguments,
            // which is why null can be passed.
            checkBoxTokenFile_CheckedChanged(sender, e);
            checkBoxAllegroOperationsLookup_CheckedChanged(null, null);
            comboBoxReturnablePackagingMode_SelectedIndexChanged(null, null);
            // The token file can hold newer tokens than the stored settings, so with the file
            // enabled its tokens replace the text boxes; any read failure leaves the loaded values
            // in place.
            if ( checkBoxAllegroUseTokenFile.Checked )
            {
                try
                {
                    Context ctx = GetBrokerContext();
                    ctx.ReadTokensFromTokenFile();
                    textBoxAllegroAccessToken.Text = ctx.access_token;
                    textBoxAllegroRefreshToken.Text = ctx.refresh_token;
                }
                catch { }
            }
            // An empty rate would fail the decimal check in CheckRequiredFields when index 0 is
            // selected, so it starts at 23.
            if ( string.IsNullOrEmpty(textBoxAllegroDefaultShippingVatRate.Text) )
            {
                textBoxAllegroDefaultShippingVatRate.Text = "23";
            }
        }
        // ------------------------------------------------------------
        private void ConnectionSettings_HandleDestroyed(object sender, EventArgs e)
        {
            // Writes the tokens currently in the text boxes, including ones obtained or renewed in
            // this session, to the file path in the path box.
            if ( checkBoxAllegroUseTokenFile.Checked )
            {
                Context ctx = GetBrokerContext();
                ctx.SaveTokensToTokenFile();
            }
        }
        // ------------------------------------------------------------
        private void LockAndWaitForAuth()
        {
            // Only direct children of this page are walked; in the designer layout that is the tab
            // control alone, so disabling it disables every tab beneath it.
            labelWait.Visible = true;
            locked_controls = new List<Control>();
            foreach ( Control ctrl in this.Controls )
            {
                if ( ctrl is Label )
                    continue;
                if ( ctrl.Enabled )
                    locked_controls.Add(ctrl);
                ctrl.Enabled = false;
            }
            // The parent form is disabled as well, so the user cannot close or otherwise use it
            // while authorization is pending; ParentForm must be non-null here.
            this.ParentForm.UseWaitCursor = true;
            this.ParentForm.Enabled = false;
        }
        // ------------------------------------------------------------
        private void Unlock()
        {
            // Assumes LockAndWaitForAuth ran first; otherwise locked_controls is null and the loop
            // throws.
            labelWait.Visible = false;
            foreach ( Control ctrl in locked_controls )
            {
                ctrl.Enabled = true;
            }
            this.ParentForm.Enabled = true;
            this.ParentForm.UseWaitCursor = false;
        }
        // ------------------------------------------------------------
        public Context GetBrokerContext()
        {
            // метод должен вернуть корректный экземпляр контекста, даже если мы пытаемся получить его до закрытия формы
            // для этого замораживаем форму и обращаемся к ней другим методом
            Context ctx = null;
            // Reading control properties off the UI thread is not allowed, so a worker call blocks
            // in Invoke until the UI thread has built the context, and the lambda's assignment to
            // ctx is visible once Invoke returns.
            if ( this.ParentForm.InvokeRequired ) // работаем опосредованно через диспетчер
            {
                this.ParentForm.Invoke( (Action)(() => { ctx = _GetBrokerContext(); }) );
            }
            else
            {
                ctx = _GetBrokerContext();
            }
            return ctx;
        }
        // ------------------------------------------------------------
        private Context _GetBrokerContext()
        {
            // A new Context is built on every call, so later edits to the controls do not affect a
            // context already handed out.
            return new Context(StorePlatform.Allegro, false)
            {
                access_token = textBoxAllegroAccessToken.Text,
                refresh_token = textBoxAllegroRefreshToken.Text,
                login = textBoxAllegroLogin.Text,
                serviceType = checkBoxAllegroSandbox.Checked ? ServiceType.Sandbox : ServiceType.Production,
                useTokenFile = checkBoxAllegroUseTokenFile.Checked,
                tokenFile = textBoxAllegroTokenFilePath.Text
            };
        }
        // ------------------------------------------------------------
        private void buttonGetTokens_Click(object sender, EventArgs ea)
        {
            // The page is locked before the worker starts, so a second click cannot start a
            // parallel login.
            LockAndWaitForAuth();

            // Разместить код получения токенов в отдельном потоке
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += BwGetTokens_DoWork;
            bw.RunWorkerCompleted += BwGetTokens_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }
        // ------------------------------------------------------------
        private void BwGetTokens_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unlock runs only once DoWork, including its calls to the UI thread, has returned,
            // whether the login succeeded or failed.
            this.ParentForm.BeginInvoke((Action)(() =>
            {
                Unlock();
            }));
        }
        // ------------------------------------------------------------
        private void BwGetTokens_DoWork(object sender, DoWorkEventArgs ea)
        {
            // The device-flow login runs on the worker thread. Only the browser start and the
            // updates of controls and message boxes are passed to the UI thread.
            try
            {
                // GetBrokerContext is called here from the worker thread, so it takes the Invoke
                // path; the client is disposed when the block ends, including on exception.
                using ( AllegroRESTClient client = new AllegroRESTClient(GetBrokerContext()) )
                {
                    DeviceFlowAuthResult devFlowAuth = client.GetDeviceFlowVerificationUrl();
                    // The verification link is opened on the UI thread through a blocking Invoke,
                    // so the browser is launched before the token request starts.
                    this.ParentForm.Invoke((Action)(() => { Helper.OpenURLInDefaultBrowser(devFlowAuth.verification_uri_complete); }));

                    // However long this call takes is spent on the worker thread, so the locked
                    // form keeps repainting.
                    var tokens = client.GetDeviceFlowAccessTokens(devFlowAuth);
                    // The new access token is passed explicitly because the client was built from
                    // the context taken before login, when the token box was still empty or stale.
                    string login = client.GetCurrentAccountDisplayName(tokens.access_token);

                    // Invoke, not BeginInvoke: the text boxes are filled before DoWork returns,
                    // and therefore before Unlock runs.
                    this.ParentForm.Invoke((Action)(() =>
                    {
                        textBoxAllegroAccessToken.Text = tokens.access_token;
                        textBoxAllegroRefreshToken.Text = tokens.refresh_token;
                        textBoxAllegroLogin.Text = login;

                        Helper.MessageBox(this.ParentForm, "Tokeny pobrane pomyślnie", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                    }));
                }
            }
            catch ( Exception ex )
            {
                // An exception from any step, whether getting the URL, opening the browser, the
                // token request or the account lookup, lands here and is shown over the form.
                this.ParentForm.Invoke((Action)(() => { Helper.ErrorBox(this.ParentForm, ex); }));
            }
        }
        // ------------------------------------------------------------
        private void textBoxAllegroAccessToken_TextChanged(object sender, EventArgs e)
        {
            // An empty token box disables renewal, since refreshing needs the existing tokens; any
            // non-empty text enables it.
            buttonRenewTokens.Enabled = !string.IsNullOrEmpty(textBoxAllegroAccessToken.Text);
        }
        // ------------------------------------------------------------
        private void buttonRenewTokens_Click(object sender, EventArgs ea)
        {
            // BeginInvoke queues the work to run after the click handler returns, still on the UI
            // thread, so GetBrokerContext takes its direct path and the form stays unresponsive
            // during the network calls.
            this.ParentForm.BeginInvoke((Action)(() =>
            {
                try
                {
                    using ( AllegroRESTClient client = new AllegroRESTClient(GetBrokerContext()) )
                    {
                        // The fresh tokens are read back from the client after RefreshToken; the
                        // login is also re-fetched with the new access token.
                        client.RefreshToken();
                        textBoxAllegroAccessToken.Text = client.token;
                        textBoxAllegroRefreshToken.Text = client.refresh_token;
                        textBoxAllegroLogin.Text = client.GetCurrentAccountDisplayName(client.token);
                        Helper.MessageBox(this.ParentForm, "Tokeny pobrane pomyślnie", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                    }
                }
                catch ( Exception ex )
                {
                    Helper.ErrorBox(this.ParentForm, ex);
                }
            }));
        }
        // ------------------------------------------------------------
        public override IEnumerable<string> CheckRequiredFields()
        {
            // An empty list means the page is valid; each entry is a readable path to the
            // offending field.
            List<string> missingFields = new List<string>();
            if ( string.IsNullOrEmpty(textBoxAllegroAccessToken.Text) )
                missingFields.Add("Połączenie ze sklepem > Access Token");
            if ( string.IsNullOrEmpty(textBoxAllegroRefreshToken.Text) )
                missingFields.Add("Połączenie ze sklepem > Refresh Token");
            if ( checkBoxAllegroUseTokenFile.Checked )
            {
                if ( string.IsNullOrWhiteSpace(textBoxAllegroTokenFilePath.Text) )
                {
                    missingFields.Add("Połączenie ze sklepem > Plik tokenów");
                }
            }
            if ( checkBoxAllegroOperationsLookup.Checked )
            {
                if ( string.IsNullOrWhiteSpace(textBoxAllegroOperationsTimeout.Text) )
                {
                    missingFields.Add("Połączenie ze sklepem > " + tabPageProducts.Text + " > " + groupBox2.Text + " > Nie dłużej niż N min.");
                }
                else
                {
                    int value;
                    // A failed parse leaves value at 0, so "abc", "0" and "-5" all produce the
                    // error, while "10" passes.
                    int.TryParse(textBoxAllegroOperationsTimeout.Text, out value);
                    if ( value <= 0 )
                    {
                        missingFields.Add("Połączenie ze sklepem > " + tabPageProducts.Text + " > " + groupBox2.Text + " > Nie dłużej niż N min.: Podaj wartość liczbową większą od 0");
                    }
                }
            }
            // The rate is checked only in the mode where its panel is shown; decimal.Parse uses
            // the current culture, so whether "23,5" or "23.5" is accepted depends on it, and an
            // empty box throws and is reported as well.
            if ( comboBoxAllegroShippingTaxMode.SelectedIndex == 0 )
            {
                try
                {
                    decimal.Parse(textBoxAllegroDefaultShippingVatRate.Text);
                }
                catch
                {
                    missingFields.Add("Połączenie ze sklepem > " + label17.Text);
                }
            }
            return missingFields;
        }
        // ------------------------------------------------------------
        private void checkBoxTokenFile_CheckedChanged(object sender, EventArgs e)
        {
            textBoxAllegroTokenFilePath.Enabled = checkBoxAllegroUseTokenFile.Checked;
            buttonBrowse.Enabled = checkBoxAllegroUseTokenFile.Checked;
            // While a token file is used, both token boxes carry the DoNotExport tag; unchecking
            // the box clears the tag back to null.
            textBoxAllegroAccessToken.Tag = checkBoxAllegroUseTokenFile.Checked ? "DoNotExport" : null;
            textBoxAllegroRefreshToken.Tag = checkBoxAllegroUseTokenFile.Checked ? "DoNotExport" : null;
        }
        // ------------------------------------------------------------
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // An existing file pre-fills the dialog; a missing or blank path falls back to the
            // default file name.
            if ( !string.IsNullOrWhiteSpace(textBoxAllegroTokenFilePath.Text) && System.IO.File.Exists(textBoxAllegroTokenFilePath.Text) )
            {
                saveFileDialog1.FileName = textBoxAllegroTokenFilePath.Text;
            }
            else
            {
                saveFileDialog1.FileName = "allegro.token";
            }
            DialogResult dr = saveFileDialog1.ShowDialog(this.ParentForm);
            if ( dr == DialogResult.OK )
            {
                if ( !string.IsNullOrEmpty(saveFileDialog1.FileName) )
                {
                    // Setting the path raises TextChanged, which immediately tries to load tokens
                    // from the chosen file.
                    textBoxAllegroTokenFilePath.Text = saveFileDialog1.FileName;
                }
            }
        }
        // ------------------------------------------------------------
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Failure to open the browser is ignored.
                Helper.OpenURLInDefaultBrowser("https://solvonix.pl/redir/?go=allegro-plik-tokenow");
            }
            catch { }
        }
        // ------------------------------------------------------------
        private void textBoxAllegroTokenFilePath_TextChanged(object sender, EventArgs ea)
        {
            try
            {
                // Runs on every edit of the path, including each keystroke, so reads of partial or
                // missing paths simply fail into the outer catch and change nothing.
                if ( checkBoxAllegroUseTokenFile.Checked )
                {
                    Context ctx = GetBrokerContext();
                    ctx.ReadTokensFromTokenFile();

                    // If the in-memory token is empty or its expiry cannot be determined, this
                    // date ten years back makes any readable file token win.
                    DateTime memory_dt = DateTime.Now.AddYears((-10));
                    try {
                         memory_dt = AllegroRESTClient.GetTokenExpirationDate(textBoxAllegroAccessToken.Text, ctx.serviceType); 
                    } catch { }

                    DateTime tokenfile_dt = AllegroRESTClient.GetTokenExpirationDate(ctx.access_token, ctx.serviceType);
                    // Only a strictly later expiry replaces both tokens; for example, if the
                    // memory token expires at 10:00 and the file token at 22:00, the file pair is
                    // copied, while equal dates keep the memory pair.
                    if ( tokenfile_dt > memory_dt )
                    {
                        textBoxAllegroAccessToken.Text = ctx.access_token;
                        textBoxAllegroRefreshToken.Text = ctx.refresh_token;
                    }
                }
            }
            catch { }
        }
        // ------------------------------------------------------------
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Lists each available shop-note key with its description, one per line.
            Helper.MessageBox(this.ParentForm, "Dostępne pola:\r\n" + string.Join("\r\n", Context.available_shop_notes.Select(d => d.Key + " - " + d.Value)), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }
        // ------------------------------------------------------------
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Helper.OpenURLInDefaultBrowser("https://solvonix.pl/redir/?go=allegro-tryb-eksportu-towarow");
            }
            catch { }
        }
        // ------------------------------------------------------------
        private void comboBoxAllegroDefaults_CennikDostawy_DropDown(object sender, EventArgs ea)
        {
            try
            {
                // DropDown fires on the UI thread, so the private builder is called directly; the
                // list is fetched again on every opening.
                using ( AllegroRESTClient client = new AllegroRESTClient(_GetBrokerContext()) )
                {
                    // Cleared before fetching so repeated openings do not duplicate entries; if
                    // the request then fails, the list stays empty.
                    comboBoxAllegroDefaults_CennikDostawy.Items.Clear();
                    GetShippingRatesResult shippingrates = client.GetShippingRates();
                    comboBoxAllegroDefaults_CennikDostawy.Items.AddRange(shippingrates.shippingRates.Select(item => new IdNamePair(item.id, item.name)).ToArray());
                }
            }
            catch ( Exception ex )
            {
                Helper.ErrorBox(this.ParentForm, ex);
            }
        }
        // ------------------------------------------------------------
        private void comboBoxAllegroDefaults_WarunkiZwrotow_DropDown(object sender, EventArgs ea)
        {
            try
            {
                using ( AllegroRESTClient client = new AllegroRESTClient(_GetBrokerContext()) )
                {
                    // Same pattern as the shipping-rate list: clear, fetch the return policies,
                    // then add id and name pairs.
                    comboBoxAllegroDefaults_WarunkiZwrotow.Items.Clear();
                    GetReturnPoliciesResult result = client.GetReturnPolicies();
                    comboBoxAllegroDefaults_WarunkiZwrotow.Items.AddRange(result.returnPolicies.Select(item => new IdNamePair(item.id, item.name)).ToArray());
                }
            }
            catch ( Exception ex )
            {
                Helper.ErrorBox(this.ParentForm, ex);
            }
        }
        // ------------------------------------------------------------
        private void comboBoxAllegroDefaults_Reklamacje_DropDown(object sender, EventArgs ea)
        {
            try
            {
                using ( AllegroRESTClient client = new AllegroRESTClient(_GetBrokerContext()) )
                {
                    // Same clear, fetch and fill pattern, here for implied warranties.
                    comboBoxAllegroDefaults_Reklamacje.Items.Clear();
                    GetImpliedWarrantiesResult result = client.GetImpliedWarranties();
                    comboBoxAllegroDefaults_Reklamacje.Items.AddRange(result.impliedWarranties.Select(item => new IdNamePair(item.id, item.name)).ToArray());
                }
            }
            catch ( Exception ex )
            {
                Helper.ErrorBox(this.ParentForm, ex);
            }
        }
        // ------------------------------------------------------------
        private void comboBoxAllegroDefaults_Gwarancje_DropDown(object sender, EventArgs ea)
        {
            try
            {
                using ( AllegroRESTClient client = new AllegroRESTClient(_GetBrokerContext()) )
                {
                    // Same clear, fetch and fill pattern, here for warranties.
                    comboBoxAllegroDefaults_Gwarancje.Items.Clear();
                    GetWarrantiesResult result = client.GetWarranties();
                    comboBoxAllegroDefaults_Gwarancje.Items.AddRange(result.warranties.Select(item => new IdNamePair(item.id, item.name)).ToArray());
                }
            }
            catch ( Exception ex )
            {
                Helper.ErrorBox(this.ParentForm, ex);
            }
        }
        // ------------------------------------------------------------
        private void checkBoxAllegroOperationsLookup_CheckedChanged(object sender, EventArgs e)
        {
            // The timeout box inside panel1 matters only while lookup is on, which matches the
            // condition CheckRequiredFields uses.
            panel1.Enabled = checkBoxAllegroOperationsLookup.Checked;
        }
        // ------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components, hence the
            // check.
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        // ------------------------------------------------------------
        private void comboBoxAllegroShippingTaxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 shows and enables the rate panel; any other index, including -1 when nothing
            // is selected, hides it.
            panelVatRate.Visible = ( comboBoxAllegroShippingTaxMode.SelectedIndex == 0 );
            panelVatRate.Enabled = ( comboBoxAllegroShippingTaxMode.SelectedIndex == 0 );
        }
        //-------------------------------------------------------------
        private void ConnectionSettings_Load(object sender, EventArgs e)
        {
            // Same default as in the SettingsLoaded handler, applied when the control first loads.
            if ( string.IsNullOrEmpty(textBoxAllegroDefaultShippingVatRate.Text) )
            {
                textBoxAllegroDefaultShippingVatRate.Text = "23";
            }
        }

        // ------------------------------------------------------------
        private void comboBoxReturnablePackagingMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's text is parsed back into the enum with Skip passed as the
            // fallback, which covers the case where nothing is selected and SelectedItem is null.
            ReturnablePackagingMode mode = EnumExtensions.ParseEnum<ReturnablePackagingMode>(comboBoxAllegroReturnablePackagingMode.SelectedItem?.ToString(), ReturnablePackagingMode.Skip, true);
            // The symbol box is shown and enabled only in SetSymbol mode.
            panelPackagingMode.Visible = (mode == ReturnablePackagingMode.SetSymbol);
            panelPackagingMode.Enabled = (mode == ReturnablePackagingMode.SetSymbol);
        }

        // ------------------------------------------------------------
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            textBoxAllegroLogin = new System.Windows.Forms.TextBox();
            buttonGetTokens = new System.Windows.Forms.Button();
            textBoxAllegroAccessToken = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            textBoxAllegroRefreshToken = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            buttonRenewTokens = new System.Windows.Forms.Button();
            checkBoxAllegroSandbox = new System.Windows.Forms.CheckBox();
            labelWait = new System.Windows.Forms.Label();
            checkBoxAllegroUseTokenFile = new System.Windows.Forms.CheckBox();
            textBoxAllegroTokenFilePath = new System.Windows.Forms.TextBox();
            buttonBrowse = new System.Windows.Forms.Button();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            linkLabel1 = new System.Windows.Forms.LinkLabel();
            linkLabel2 = new System.Windows.Forms.LinkLabel();
            textBoxAllegroShopNotes = new System.Windows.Forms.TextBox();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPageConnection = new System.Windows.Forms.TabPage();
            checkBoxDoNotRefreshTokens = new System.Windows.Forms.CheckBox();
            tabPageProducts = new System.Windows.Forms.TabPage();
            groupBox2 = new System.Windows.Forms.GroupBox();
            panel1 = new System.Windows.Forms.Panel();
            textBoxAllegroOperationsTimeout = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            checkBoxAllegroOperationsLookup = new System.Windows.Forms.CheckBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label7 = new System.Windows.Forms.Label();
            comboBoxAllegroDefaults_Gwarancje = new System.Windows.Forms.ComboBox();
            label5 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            comboBoxAllegroDefaults_FakturaVat = new System.Windows.Forms.ComboBox();
            comboBoxAllegroDefaults_Reklamacje = new System.Windows.Forms.ComboBox();
            label6 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            comboBoxAllegroDefaults_PrzedmiotOferty = new System.Windows.Forms.ComboBox();
            comboBoxAllegroDefaults_WarunkiZwrotow = new System.Windows.Forms.ComboBox();
            comboBoxAllegroDefaults_Stan = new System.Windows.Forms.ComboBox();
            label10 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            comboBoxAllegroDefaults_CzasWysylki = new System.Windows.Forms.ComboBox();
            comboBoxAllegroDefaults_CennikDostawy = new System.Windows.Forms.ComboBox();
            label9 = new System.Windows.Forms.Label();
            tabPageOtherSettings = new System.Windows.Forms.TabPage();
            panelPackagingMode = new System.Windows.Forms.Panel();
            textBoxAllegroReturnablePackagingSymbol = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            comboBoxAllegroReturnablePackagingMode = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            panelVatRate = new System.Windows.Forms.Panel();
            textBoxAllegroDefaultShippingVatRate = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            comboBoxAllegroShippingTaxMode = new System.Windows.Forms.ComboBox();
            label17 = new System.Windows.Forms.Label();
            comboBoxAllegroOrderListNoteSource = new System.Windows.Forms.ComboBox();
            label15 = new System.Windows.Forms.Label();
            tabControl1.SuspendLayout();
            tabPageConnection.SuspendLayout();
            tabPageProducts.SuspendLayout();
            groupBox2.SuspendLayout();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            tabPageOtherSettings.SuspendLayout();
            panelPackagingMode.SuspendLayout();
            panelVatRate.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(92, 13);
            label1.TabIndex = 0;
            label1.Text = "Powiązane konto:";
            // 
            // textBoxAllegroLogin
            // 
            textBoxAllegroLogin.Location = new System.Drawing.Point(127, 9);
            textBoxAllegroLogin.Name = "textBoxAllegroLogin";
            textBoxAllegroLogin.ReadOnly = true;
            textBoxAllegroLogin.Size = new System.Drawing.Size(372, 20);
            textBoxAllegroLogin.TabIndex = 1;
            // 
            // buttonGetTokens
            // 
            buttonGetTokens.Location = new System.Drawing.Point(260, 122);
            buttonGetTokens.Name = "buttonGetTokens";
            buttonGetTokens.Size = new System.Drawing.Size(239, 23);
            buttonGetTokens.TabIndex = 2;
            buttonGetTokens.Text = "Powiąż konto...";
            buttonGetTokens.UseVisualStyleBackColor = true;
            buttonGetTokens.Click += buttonGetTokens_Click;
            // 
            // textBoxAllegroAccessToken
            // 
            textBoxAllegroAccessToken.Location = new System.Drawing.Point(127, 35);
            textBoxAllegroAccessToken.Name = "textBoxAllegroAccessToken";
            textBoxAllegroAccessToken.ReadOnly = true;
            textBoxAllegroAccessToken.Size = new System.Drawing.Size(372, 20);
            textBoxAllegroAccessToken.TabIndex = 4;
            textBoxAllegroAccessToken.TextChanged += textBoxAllegroAccessToken_TextChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 38);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(79, 13);
            label2.TabIndex = 3;
            label2.Text = "Access Token:";
            // 
            // textBoxAllegroRefreshToken
            // 
            textBoxAllegroRefreshToken.Location = new System.Drawing.Point(127, 61);
            textBoxAllegroRefreshToken.Name = "textBoxAllegroRefreshToken";
            textBoxAllegroRefreshToken.ReadOnly = true;
            textBoxAllegroRefreshToken.Size = new System.Drawing.Size(372, 20);
            textBoxAllegroRefreshToken.TabIndex = 6;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 64);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(81, 13);
            label3.TabIndex = 5;
            label3.Text = "Refresh Token:";
            // 
            // buttonRenewTokens
            // 
            buttonRenewTokens.Location = new System.Drawing.Point(260, 151);
            buttonRenewTokens.Name = "buttonRenewTokens";
            buttonRenewTokens.Size = new System.Drawing.Size(239, 23);
            buttonRenewTokens.TabIndex = 7;
            buttonRenewTokens.Text = "Odnów tokeny";
            buttonRenewTokens.UseVisualStyleBackColor = true;
            buttonRenewTokens.Click += buttonRenewTokens_Click;
            // 
            // checkBoxAllegroSandbox
            // 
            checkBoxAllegroSandbox.AutoSize = true;
            checkBoxAllegroSandbox.Location = new System.Drawing.Point(127, 87);
            checkBoxAllegroSandbox.Name = "checkBoxAllegroSandbox";
            checkBoxAllegroSandbox.Size = new System.Drawing.Size(172, 17);
            checkBoxAllegroSandbox.TabIndex = 8;
            checkBoxAllegroSandbox.Text = "Środowisko testowe (Sandbox)";
            checkBoxAllegroSandbox.UseVisualStyleBackColor = true;
            // 
            // labelWait
            // 
            labelWait.AutoSize = true;
            labelWait.Location = new System.Drawing.Point(87, 193);
            labelWait.Name = "labelWait";
            labelWait.Size = new System.Drawing.Size(347, 13);
            labelWait.TabIndex = 9;
            labelWait.Text = "Oczekiwanie na autoryzację - proszę czekać, to może chwilę potrwać....";
            labelWait.Visible = false;
            // 
            // checkBoxAllegroUseTokenFile
            // 
            checkBoxAllegroUseTokenFile.AutoSize = true;
            checkBoxAllegroUseTokenFile.Location = new System.Drawing.Point(9, 237);
            checkBoxAllegroUseTokenFile.Name = "checkBoxAllegroUseTokenFile";
            checkBoxAllegroUseTokenFile.Size = new System.Drawing.Size(87, 17);
            checkBoxAllegroUseTokenFile.TabIndex = 10;
            checkBoxAllegroUseTokenFile.Text = "Plik tokenów";
            checkBoxAllegroUseTokenFile.UseVisualStyleBackColor = true;
            checkBoxAllegroUseTokenFile.CheckedChanged += checkBoxTokenFile_CheckedChanged;
            // 
            // textBoxAllegroTokenFilePath
            // 
            textBoxAllegroTokenFilePath.Location = new System.Drawing.Point(127, 235);
            textBoxAllegroTokenFilePath.Name = "textBoxAllegroTokenFilePath";
            textBoxAllegroTokenFilePath.Size = new System.Drawing.Size(328, 20);
            textBoxAllegroTokenFilePath.TabIndex = 11;
            textBoxAllegroTokenFilePath.TextChanged += textBoxAllegroTokenFilePath_TextChanged;
            // 
            // buttonBrowse
            // 
            buttonBrowse.Location = new System.Drawing.Point(461, 233);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new System.Drawing.Size(38, 23);
            buttonBrowse.TabIndex = 12;
            buttonBrowse.Text = "...";
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += buttonBrowse_Click;
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.DefaultExt = "json";
            saveFileDialog1.Filter = "Plik allegro.token|allegro.token";
            saveFileDialog1.OverwritePrompt = false;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new System.Drawing.Point(501, 237);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(13, 13);
            linkLabel1.TabIndex = 13;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "?";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.Location = new System.Drawing.Point(3, 9);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new System.Drawing.Size(146, 13);
            linkLabel2.TabIndex = 61;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "Zawartość pola {shop_notes}";
            linkLabel2.LinkClicked += linkLabel2_LinkClicked;
            // 
            // textBoxAllegroShopNotes
            // 
            textBoxAllegroShopNotes.Location = new System.Drawing.Point(167, 6);
            textBoxAllegroShopNotes.Multiline = true;
            textBoxAllegroShopNotes.Name = "textBoxAllegroShopNotes";
            textBoxAllegroShopNotes.Size = new System.Drawing.Size(341, 75);
            textBoxAllegroShopNotes.TabIndex = 60;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPageConnection);
            tabControl1.Controls.Add(tabPageProducts);
            tabControl1.Controls.Add(tabPageOtherSettings);
            tabControl1.Location = new System.Drawing.Point(3, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(531, 406);
            tabControl1.TabIndex = 65;
            // 
            // tabPageConnection
            // 
            tabPageConnection.Controls.Add(checkBoxDoNotRefreshTokens);
            tabPageConnection.Controls.Add(label1);
            tabPageConnection.Controls.Add(textBoxAllegroLogin);
            tabPageConnection.Controls.Add(buttonGetTokens);
            tabPageConnection.Controls.Add(label2);
            tabPageConnection.Controls.Add(textBoxAllegroAccessToken);
            tabPageConnection.Controls.Add(label3);
            tabPageConnection.Controls.Add(linkLabel1);
            tabPageConnection.Controls.Add(textBoxAllegroRefreshToken);
            tabPageConnection.Controls.Add(buttonBrowse);
            tabPageConnection.Controls.Add(buttonRenewTokens);
            tabPageConnection.Controls.Add(textBoxAllegroTokenFilePath);
            tabPageConnection.Controls.Add(checkBoxAllegroSandbox);
            tabPageConnection.Controls.Add(checkBoxAllegroUseTokenFile);
            tabPageConnection.Controls.Add(labelWait);
            tabPageConnection.Location = new System.Drawing.Point(4, 22);
            tabPageConnection.Name = "tabPageConnection";
            tabPageConnection.Padding = new System.Windows.Forms.Padding(3);
            tabPageConnection.Size = new System.Drawing.Size(523, 380);
            tabPageConnection.TabIndex = 0;
            tabPageConnection.Text = "Dane połączenia";
            tabPageConnection.UseVisualStyleBackColor = true;
            // 
            // checkBoxDoNotRefreshTokens
            // 
            checkBoxDoNotRefreshTokens.AutoSize = true;
            checkBoxDoNotRefreshTokens.Location = new System.Drawing.Point(9, 260);
            checkBoxDoNotRefreshTokens.Name = "checkBoxDoNotRefreshTokens";
            checkBoxDoNotRefreshTokens.Size = new System.Drawing.Size(221, 17);
            checkBoxDoNotRefreshTokens.TabIndex = 14;
            checkBoxDoNotRefreshTokens.Text = "Nie odnawiaj tokenów na tym stanowisku";
            checkBoxDoNotRefreshTokens.UseVisualStyleBackColor = true;
            // 
            // tabPageProducts
            // 
            tabPageProducts.Controls.Add(groupBox2);
            tabPageProducts.Controls.Add(groupBox1);
            tabPageProducts.Location = new System.Drawing.Point(4, 22);
            tabPageProducts.Name = "tabPageProducts";
            tabPageProducts.Padding = new System.Windows.Forms.Padding(3);
            tabPageProducts.Size = new System.Drawing.Size(523, 380);
            tabPageProducts.TabIndex = 1;
            tabPageProducts.Text = "Ustawienia eksportu towarów";
            tabPageProducts.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(panel1);
            groupBox2.Controls.Add(checkBoxAllegroOperationsLookup);
            groupBox2.Location = new System.Drawing.Point(6, 259);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(508, 73);
            groupBox2.TabIndex = 81;
            groupBox2.TabStop = false;
            groupBox2.Text = "Aktualizacja ofert";
            // 
            // panel1
            // 
            panel1.Controls.Add(textBoxAllegroOperationsTimeout);
            panel1.Controls.Add(label14);
            panel1.Controls.Add(label13);
            panel1.Location = new System.Drawing.Point(0, 37);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(216, 26);
            panel1.TabIndex = 4;
            // 
            // textBoxAllegroOperationsTimeout
            // 
            textBoxAllegroOperationsTimeout.Location = new System.Drawing.Point(80, 0);
            textBoxAllegroOperationsTimeout.Name = "textBoxAllegroOperationsTimeout";
            textBoxAllegroOperationsTimeout.Size = new System.Drawing.Size(64, 20);
            textBoxAllegroOperationsTimeout.TabIndex = 5;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(150, 3);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(26, 13);
            label14.TabIndex = 3;
            label14.Text = "min.";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(3, 3);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(71, 13);
            label13.TabIndex = 1;
            label13.Text = "Nie dłużej niż";
            // 
            // checkBoxAllegroOperationsLookup
            // 
            checkBoxAllegroOperationsLookup.AutoSize = true;
            checkBoxAllegroOperationsLookup.Location = new System.Drawing.Point(9, 19);
            checkBoxAllegroOperationsLookup.Name = "checkBoxAllegroOperationsLookup";
            checkBoxAllegroOperationsLookup.Size = new System.Drawing.Size(182, 17);
            checkBoxAllegroOperationsLookup.TabIndex = 0;
            checkBoxAllegroOperationsLookup.Text = "Czekaj na wynik aktualizacji ofert";
            checkBoxAllegroOperationsLookup.UseVisualStyleBackColor = true;
            checkBoxAllegroOperationsLookup.CheckedChanged += checkBoxAllegroOperationsLookup_CheckedChanged;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(comboBoxAllegroDefaults_Gwarancje);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label12);
            groupBox1.Controls.Add(comboBoxAllegroDefaults_FakturaVat);
            groupBox1.Controls.Add(comboBoxAllegroDefaults_Reklamacje);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(comboBoxAllegroDefaults_PrzedmiotOferty);
            groupBox1.Controls.Add(comboBoxAllegroDefaults_WarunkiZwrotow);
            groupBox1.Controls.Add(comboBoxAllegroDefaults_Stan);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(comboBoxAllegroDefaults_CzasWysylki);
            groupBox1.Controls.Add(comboBoxAllegroDefaults_CennikDostawy);
            groupBox1.Controls.Add(label9);
            groupBox1.Location = new System.Drawing.Point(6, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(508, 247);
            groupBox1.TabIndex = 80;
            groupBox1.TabStop = false;
            groupBox1.Text = "Domyślne parametry nowych ofert";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 23);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(29, 13);
            label7.TabIndex = 69;
            label7.Text = "Stan";
            // 
            // comboBoxAllegroDefaults_Gwarancje
            // 
            comboBoxAllegroDefaults_Gwarancje.FormattingEnabled = true;
            comboBoxAllegroDefaults_Gwarancje.Location = new System.Drawing.Point(115, 209);
            comboBoxAllegroDefaults_Gwarancje.Name = "comboBoxAllegroDefaults_Gwarancje";
            comboBoxAllegroDefaults_Gwarancje.Size = new System.Drawing.Size(372, 21);
            comboBoxAllegroDefaults_Gwarancje.TabIndex = 78;
            comboBoxAllegroDefaults_Gwarancje.DropDown += comboBoxAllegroDefaults_Gwarancje_DropDown;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 50);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(67, 13);
            label5.TabIndex = 65;
            label5.Text = "Faktura VAT";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(6, 212);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(58, 13);
            label12.TabIndex = 79;
            label12.Text = "Gwarancje";
            // 
            // comboBoxAllegroDefaults_FakturaVat
            // 
            comboBoxAllegroDefaults_FakturaVat.FormattingEnabled = true;
            comboBoxAllegroDefaults_FakturaVat.Items.AddRange(new object[] { "NO_INVOICE - nie wystawiam faktury", "VAT - faktura VAT", "VAT_MARGIN - faktura VAT-marża", "WITHOUT_VAT - faktura bez VAT" });
            comboBoxAllegroDefaults_FakturaVat.Location = new System.Drawing.Point(115, 47);
            comboBoxAllegroDefaults_FakturaVat.Name = "comboBoxAllegroDefaults_FakturaVat";
            comboBoxAllegroDefaults_FakturaVat.Size = new System.Drawing.Size(372, 21);
            comboBoxAllegroDefaults_FakturaVat.TabIndex = 2;
            // 
            // comboBoxAllegroDefaults_Reklamacje
            // 
            comboBoxAllegroDefaults_Reklamacje.FormattingEnabled = true;
            comboBoxAllegroDefaults_Reklamacje.Location = new System.Drawing.Point(115, 182);
            comboBoxAllegroDefaults_Reklamacje.Name = "comboBoxAllegroDefaults_Reklamacje";
            comboBoxAllegroDefaults_Reklamacje.Size = new System.Drawing.Size(372, 21);
            comboBoxAllegroDefaults_Reklamacje.TabIndex = 76;
            comboBoxAllegroDefaults_Reklamacje.DropDown += comboBoxAllegroDefaults_Reklamacje_DropDown;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(6, 77);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(82, 13);
            label6.TabIndex = 67;
            label6.Text = "Przedmiot oferty";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(6, 185);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(63, 13);
            label11.TabIndex = 77;
            label11.Text = "Reklamacje";
            // 
            // comboBoxAllegroDefaults_PrzedmiotOferty
            // 
            comboBoxAllegroDefaults_PrzedmiotOferty.FormattingEnabled = true;
            comboBoxAllegroDefaults_PrzedmiotOferty.Items.AddRange(new object[] { "GOODS - Towar" });
            comboBoxAllegroDefaults_PrzedmiotOferty.Location = new System.Drawing.Point(115, 74);
            comboBoxAllegroDefaults_PrzedmiotOferty.Name = "comboBoxAllegroDefaults_PrzedmiotOferty";
            comboBoxAllegroDefaults_PrzedmiotOferty.Size = new System.Drawing.Size(372, 21);
            comboBoxAllegroDefaults_PrzedmiotOferty.TabIndex = 3;
            // 
            // comboBoxAllegroDefaults_WarunkiZwrotow
            // 
            comboBoxAllegroDefaults_WarunkiZwrotow.FormattingEnabled = true;
            comboBoxAllegroDefaults_WarunkiZwrotow.Location = new System.Drawing.Point(115, 155);
            comboBoxAllegroDefaults_WarunkiZwrotow.Name = "comboBoxAllegroDefaults_WarunkiZwrotow";
            comboBoxAllegroDefaults_WarunkiZwrotow.Size = new System.Drawing.Size(372, 21);
            comboBoxAllegroDefaults_WarunkiZwrotow.TabIndex = 74;
            comboBoxAllegroDefaults_WarunkiZwrotow.DropDown += comboBoxAllegroDefaults_WarunkiZwrotow_DropDown;
            // 
            // comboBoxAllegroDefaults_Stan
            // 
            comboBoxAllegroDefaults_Stan.FormattingEnabled = true;
            comboBoxAllegroDefaults_Stan.Items.AddRange(new object[] { "11323_1 - nowe", "11323_2 - używane", "11323_246466 - bieżnikowane", "11323_238070 - niepełny komplet", "11323_246510 - nowe bez metki", "11323_246514 - nowe z defektem", "11323_238066 - po zwrocie", "11323_238058 - powystawowe", "11323_246462 - regenerowane", "11323_238062 - uszkodzone", "11323_246534 - odnowione przez producenta", "11323_246538 - odnowione przez sprzedawcę", "11323_253798 - do renowacji", "11323_253802 - po renowacji", "11323_253806 - niewymagające renowacji" });
            comboBoxAllegroDefaults_Stan.Location = new System.Drawing.Point(115, 20);
            comboBoxAllegroDefaults_Stan.Name = "comboBoxAllegroDefaults_Stan";
            comboBoxAllegroDefaults_Stan.Size = new System.Drawing.Size(372, 21);
            comboBoxAllegroDefaults_Stan.TabIndex = 1;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(6, 158);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(89, 13);
            label10.TabIndex = 75;
            label10.Text = "Warunki zwrotów";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(6, 104);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(82, 13);
            label8.TabIndex = 71;
            label8.Text = "Cennik dostawy";
            // 
            // comboBoxAllegroDefaults_CzasWysylki
            // 
            comboBoxAllegroDefaults_CzasWysylki.FormattingEnabled = true;
            comboBoxAllegroDefaults_CzasWysylki.Items.AddRange(new object[] { "PT0S - natychmiast", "PT24H - 1 dzień", "PT48H - 2 dni", "PT72H - 3 dni", "PT96H - 4 dni", "PT120H - 5 dni", "PT168H - 7 dni", "PT240H - 10 dni", "PT336H - 14 dni", "PT504H - 21 dni", "PT720H - 30 dni", "PT1440H - 60 dni" });
            comboBoxAllegroDefaults_CzasWysylki.Location = new System.Drawing.Point(115, 128);
            comboBoxAllegroDefaults_CzasWysylki.Name = "comboBoxAllegroDefaults_CzasWysylki";
            comboBoxAllegroDefaults_CzasWysylki.Size = new System.Drawing.Size(372, 21);
            comboBoxAllegroDefaults_CzasWysylki.TabIndex = 72;
            // 
            // comboBoxAllegroDefaults_CennikDostawy
            // 
            comboBoxAllegroDefaults_CennikDostawy.FormattingEnabled = true;
            comboBoxAllegroDefaults_CennikDostawy.Location = new System.Drawing.Point(115, 101);
            comboBoxAllegroDefaults_CennikDostawy.Name = "comboBoxAllegroDefaults_CennikDostawy";
            comboBoxAllegroDefaults_CennikDostawy.Size = new System.Drawing.Size(372, 21);
            comboBoxAllegroDefaults_CennikDostawy.TabIndex = 70;
            comboBoxAllegroDefaults_CennikDostawy.DropDown += comboBoxAllegroDefaults_CennikDostawy_DropDown;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(6, 131);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(68, 13);
            label9.TabIndex = 73;
            label9.Text = "Czas wysyłki";
            // 
            // tabPageOtherSettings
            // 
            tabPageOtherSettings.Controls.Add(panelPackagingMode);
            tabPageOtherSettings.Controls.Add(comboBoxAllegroReturnablePackagingMode);
            tabPageOtherSettings.Controls.Add(label4);
            tabPageOtherSettings.Controls.Add(panelVatRate);
            tabPageOtherSettings.Controls.Add(comboBoxAllegroShippingTaxMode);
            tabPageOtherSettings.Controls.Add(label17);
            tabPageOtherSettings.Controls.Add(comboBoxAllegroOrderListNoteSource);
            tabPageOtherSettings.Controls.Add(label15);
            tabPageOtherSettings.Controls.Add(linkLabel2);
            tabPageOtherSettings.Controls.Add(textBoxAllegroShopNotes);
            tabPageOtherSettings.Location = new System.Drawing.Point(4, 22);
            tabPageOtherSettings.Name = "tabPageOtherSettings";
            tabPageOtherSettings.Padding = new System.Windows.Forms.Padding(3);
            tabPageOtherSettings.Size = new System.Drawing.Size(523, 380);
            tabPageOtherSettings.TabIndex = 2;
            tabPageOtherSettings.Text = "Pozostałe";
            tabPageOtherSettings.UseVisualStyleBackColor = true;
            // 
            // panelPackagingMode
            // 
            panelPackagingMode.Controls.Add(textBoxAllegroReturnablePackagingSymbol);
            panelPackagingMode.Controls.Add(label18);
            panelPackagingMode.Location = new System.Drawing.Point(13, 202);
            panelPackagingMode.Name = "panelPackagingMode";
            panelPackagingMode.Size = new System.Drawing.Size(495, 37);
            panelPackagingMode.TabIndex = 74;
            // 
            // textBoxAllegroReturnablePackagingSymbol
            // 
            textBoxAllegroReturnablePackagingSymbol.Location = new System.Drawing.Point(206, 3);
            textBoxAllegroReturnablePackagingSymbol.Name = "textBoxAllegroReturnablePackagingSymbol";
            textBoxAllegroReturnablePackagingSymbol.Size = new System.Drawing.Size(260, 20);
            textBoxAllegroReturnablePackagingSymbol.TabIndex = 1;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(137, 6);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(44, 13);
            label18.TabIndex = 2;
            label18.Text = "Symbol:";
            // 
            // comboBoxAllegroReturnablePackagingMode
            // 
            comboBoxAllegroReturnablePackagingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxAllegroReturnablePackagingMode.FormattingEnabled = true;
            comboBoxAllegroReturnablePackagingMode.Location = new System.Drawing.Point(167, 175);
            comboBoxAllegroReturnablePackagingMode.Name = "comboBoxAllegroReturnablePackagingMode";
            comboBoxAllegroReturnablePackagingMode.Size = new System.Drawing.Size(341, 21);
            comboBoxAllegroReturnablePackagingMode.TabIndex = 72;
            comboBoxAllegroReturnablePackagingMode.SelectedIndexChanged += comboBoxReturnablePackagingMode_SelectedIndexChanged;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 178);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(152, 13);
            label4.TabIndex = 73;
            label4.Text = "Obsługa opakowań zwrotnych";
            // 
            // panelVatRate
            // 
            panelVatRate.Controls.Add(textBoxAllegroDefaultShippingVatRate);
            panelVatRate.Controls.Add(label16);
            panelVatRate.Location = new System.Drawing.Point(13, 141);
            panelVatRate.Name = "panelVatRate";
            panelVatRate.Size = new System.Drawing.Size(495, 28);
            panelVatRate.TabIndex = 71;
            // 
            // textBoxAllegroDefaultShippingVatRate
            // 
            textBoxAllegroDefaultShippingVatRate.Location = new System.Drawing.Point(206, 4);
            textBoxAllegroDefaultShippingVatRate.Name = "textBoxAllegroDefaultShippingVatRate";
            textBoxAllegroDefaultShippingVatRate.Size = new System.Drawing.Size(137, 20);
            textBoxAllegroDefaultShippingVatRate.TabIndex = 0;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(137, 7);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(63, 13);
            label16.TabIndex = 0;
            label16.Text = "Stawka (%):";
            // 
            // comboBoxAllegroShippingTaxMode
            // 
            comboBoxAllegroShippingTaxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxAllegroShippingTaxMode.FormattingEnabled = true;
            comboBoxAllegroShippingTaxMode.Location = new System.Drawing.Point(167, 114);
            comboBoxAllegroShippingTaxMode.Name = "comboBoxAllegroShippingTaxMode";
            comboBoxAllegroShippingTaxMode.Size = new System.Drawing.Size(341, 21);
            comboBoxAllegroShippingTaxMode.TabIndex = 69;
            comboBoxAllegroShippingTaxMode.SelectedIndexChanged += comboBoxAllegroShippingTaxMode_SelectedIndexChanged;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(6, 117);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(125, 13);
            label17.TabIndex = 70;
            label17.Text = "Stawka VAT za transport";
            // 
            // comboBoxAllegroOrderListNoteSource
            // 
            comboBoxAllegroOrderListNoteSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxAllegroOrderListNoteSource.FormattingEnabled = true;
            comboBoxAllegroOrderListNoteSource.Location = new System.Drawing.Point(167, 87);
            comboBoxAllegroOrderListNoteSource.Name = "comboBoxAllegroOrderListNoteSource";
            comboBoxAllegroOrderListNoteSource.Size = new System.Drawing.Size(341, 21);
            comboBoxAllegroOrderListNoteSource.TabIndex = 63;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(6, 90);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(132, 13);
            label15.TabIndex = 62;
            label15.Text = "Notatki na liście zamówień";
            // 
            // ConnectionSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Name = "ConnectionSettings";
            Size = new System.Drawing.Size(542, 451);
            Load += ConnectionSettings_Load;
            tabControl1.ResumeLayout(false);
            tabPageConnection.ResumeLayout(false);
            tabPageConnection.PerformLayout();
            tabPageProducts.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabPageOtherSettings.ResumeLayout(false);
            tabPageOtherSettings.PerformLayout();
            panelPackagingMode.ResumeLayout(false);
            panelPackagingMode.PerformLayout();
            panelVatRate.ResumeLayout(false);
            panelVatRate.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}

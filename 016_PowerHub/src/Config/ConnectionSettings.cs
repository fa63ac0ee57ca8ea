/*
 * Settings page for a PowerHub connection: it collects the environment, access token, default
 * price list, stocks to update and the shipping VAT rule, and can test the connection against the
 * service. Checked stocks persist through the hidden textBoxPowerHubStocks as a JSON array:
 * CheckRequiredFields writes it, and ConnectionSettings_SettingsLoaded rebuilds the list from it.
 * GetBrokerContext turns the form into a Context, which both the test button and the stock reload
 * use, and it moves onto the UI thread when needed.
 */
namespace PowerHub.Config
{
    using Broker.BrokerTypes;
    using Newtonsoft.Json;
    using PowerHub.Client;
    using BrariVio;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class ConnectionSettings : ConfigPage
    {
        public ConnectionSettings()
        {
            InitializeComponent();
            storePlatform = StorePlatform.PowerHub;
            this.linkLabelReload.Click += LinkLabelReload_Click;
            // Fills the price list choices with the PriceFields names in declaration order, so
            // index 0 is "default".
            comboBoxPowerHubPriceField.Items.AddRange(Enum.GetValues(typeof(Context.PriceFields)).Cast<Context.PriceFields>().Select(c => c.ToString("F")).ToArray());
            this.SettingsLoaded += ConnectionSettings_SettingsLoaded;
        }

        /// <summary>
        /// The hidden box only ever holds the stocks that were checked, so every restored item is
        /// checked again; bad JSON is ignored and leaves the list as it was.
        /// </summary>
        private void ConnectionSettings_SettingsLoaded(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(textBoxPowerHubStocks.Text))
            {
                try
                {
                    var data = JsonConvert.DeserializeObject<IdNamePair[]>(textBoxPowerHubStocks.Text);
                    if (data != null ? data.Any() : false)
                    {
                        checkedListBoxPowerHubStocks.Items.AddRange(data.ToArray());
                        for (int i = 0; i < checkedListBoxPowerHubStocks.Items.Count; i++)
                        {
                            checkedListBoxPowerHubStocks.SetItemChecked(i, true);
                        }

                    }
                }
                catch { }
            }

            // An empty rate box is filled with the shared default of 23, formatted in the current
            // culture.
            if (String.IsNullOrEmpty(textBoxPowerHubShippingTaxRate.Text))
            {
                textBoxPowerHubShippingTaxRate.Text = Context.default_vat_rate.ToString();
            }
        }

        private void LinkLabelReload_Click(object sender, EventArgs ea)
        {
            try
            {
                LoadStocks();
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        private void buttonTest_Click(object sender, EventArgs ea)
        {
            try
            {
                var ctx = GetBrokerContext();
                var client = new PowerHubClient(ctx);
                // If Test throws, the stock reload is skipped and the error is shown; if the
                // reload fails after a successful test, that error is swallowed so the success
                // message still appears.
                client.Test();
                try
                {
                    LoadStocks();
                }
                catch { }
                Helper.MessageBox(this.ParentForm, "Połączenie prawidłowe");
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        /// <summary>
        /// Returns one message per missing or invalid field, each prefixed with the page path; an
        /// empty result means the page is valid.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<string> CheckRequiredFields()
        {
            List<string> errors = new List<string>();
            if (string.IsNullOrEmpty(textBoxPowerHubAccessToken.Text)) errors.Add("Połączenie ze sklepem > " + label2.Text);

            var stocks = checkedListBoxPowerHubStocks.CheckedItems.Cast<IdNamePair>();
            if (!stocks.Any()) errors.Add("Połączenie ze sklepem > " + label4.Text);
            // Writes the checked stocks back as JSON even when none are checked (giving "[]"),
            // which keeps the hidden box in step with the list.
            textBoxPowerHubStocks.Text = JsonConvert.SerializeObject(stocks);

            // Index 0 is "Fixed", the only mode that uses a typed rate; decimal.Parse follows the
            // current culture, so "23" passes while "" or "abc" adds an error.
            if (comboBoxPowerHubShippingTaxMode.SelectedIndex == 0)
            {
                try
                {
                    decimal.Parse(textBoxPowerHubShippingTaxRate.Text);
                }
                catch
                {
                    errors.Add("Połączenie ze sklepem > " + label8.Text + " > " + label9.Text);
                }
            }



            return errors;
        }

        /// <summary>
        /// It reads controls, so when called from another thread it runs _GetBrokerContext on the
        /// UI thread through ParentForm.Invoke; it needs a parent form.
        /// </summary>
        public Context GetBrokerContext()
        {
            Context ctx = null;
            if (this.ParentForm.InvokeRequired)
            {
                this.ParentForm.Invoke(new Action(() =>
                {
                    ctx = _GetBrokerContext();
                }));
            }
            else
            {
                ctx = _GetBrokerContext();
            }
            return ctx;
        }

        private Context _GetBrokerContext()
        {
            var ctx = new Context();
            // Only the environment and token come from the form, and the other fields keep the
            // Context defaults. Any index but 0, including -1 for no selection, means Dev.
            ctx.current_env = comboBoxPowerHubEnv.SelectedIndex == 0 ? Context.Environments.Production : Context.Environments.Dev;
            ctx.access_token = textBoxPowerHubAccessToken.Text;
            return ctx;
        }

        void LoadStocks()
        {
            // Checked stocks are remembered, then re-checked on the fresh list by a
            // case-insensitive id match; stocks the service no longer returns are dropped. The
            // list is cleared before the call, so a failing GetStocks leaves it empty.
            var stateStocks = checkedListBoxPowerHubStocks.CheckedItems.Cast<IdNamePair>().ToArray();
            checkedListBoxPowerHubStocks.Items.Clear();

            var ctx = GetBrokerContext();
            var client = new PowerHubClient(ctx);
            var items = client.GetStocks().Select(item => new IdNamePair(item.id, item.name)).ToArray();
            checkedListBoxPowerHubStocks.Items.AddRange(items);
            for (int i = 0; i < checkedListBoxPowerHubStocks.Items.Count; i++)
            {
                var item = checkedListBoxPowerHubStocks.Items[i] as IdNamePair;
                if (stateStocks.Where(ci => string.Compare(ci.id, item.id, true) == 0).Any())
                {
                    checkedListBoxPowerHubStocks.SetItemChecked(i, true);
                }
            }
        }

        private void comboBoxPowerHubShippingTaxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The rate panel is shown and usable only for Fixed.
            panel1.Visible = comboBoxPowerHubShippingTaxMode.SelectedIndex == 0;
            panel1.Enabled = comboBoxPowerHubShippingTaxMode.SelectedIndex == 0;
        }
    }

}

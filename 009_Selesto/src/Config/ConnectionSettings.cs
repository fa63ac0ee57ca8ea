/*
 * Settings page for the Selesto connection: it edits the shop address, API key and shipping tax
 * mode and rate, tests the connection and lists invalid fields. The rate box sits in panel1, which
 * is visible and enabled only while the mode combo is at index 0 (Fixed), and CheckRequiredFields
 * checks the rate only then. The Test button turns the form into a Context through
 * GetBrokerContext and passes it to SelestoClient.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Broker;
using Broker.BrokerTypes;

using Selesto.Client;

namespace Selesto.Config {
    public partial class ConnectionSettings : ConfigPage {

        public ConnectionSettings() {
            InitializeComponent();
            this.storePlatform = StorePlatform.Selesto;

            SettingsLoaded += ConnectionSettings_SettingsLoaded;
        }

        private void ConnectionSettings_SettingsLoaded(object sender, EventArgs e) {
            // An empty rate box is filled with Context.default_vat_rate as text, which is "23"
            // unless that static value has been changed.
            if (string.IsNullOrEmpty(this.textBoxSelestoShippingTaxRate.Text)) {
                this.textBoxSelestoShippingTaxRate.Text = Selesto.Context.default_vat_rate.ToString();
            }
        }

        void LinkLabelReload_Click(object sender, EventArgs ea) {
        }

        void buttonTest_Click(object sender, EventArgs ea) {
            try {
                var ctx = GetBrokerContext();
                // Blank fields are rejected before a client is made. These throws, and any failure
                // from Test, end in the catch and are shown by ErrorBox.
                if (string.IsNullOrWhiteSpace(ctx.shop_url))
                    throw new Exception("Adres sklepu nie może być pusty.");
                if (string.IsNullOrWhiteSpace(ctx.api_key))
                    throw new Exception("Klucz API nie może być pusty.");
                var client = new SelestoClient(ctx);
                client.Test();
                Helper.MessageBox(this.ParentForm, "Połączenie prawidłowe");
            } catch (Exception e) {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        public override IEnumerable<string> CheckRequiredFields() {
            var l = new List<string>();
            if (string.IsNullOrEmpty(this.textBoxSelestoShopUrl.Text)) {
                l.Add("Połączenie ze sklepem > " + this.label1.Text);
            }
            if (string.IsNullOrEmpty(this.textBoxSelestoApiKey.Text)) {
                l.Add("Połączenie ze sklepem > " + this.label2.Text);
            }
            // decimal.Parse uses the current culture, so whether "8.5" or "8,5" is accepted
            // depends on it.
            if (this.comboBoxSelestoShippingTaxMode.SelectedIndex == 0) {
                try {
                    decimal.Parse(this.textBoxSelestoShippingTaxRate.Text);
                } catch {
                    l.Add("Połączenie ze sklepem > " + this.label8.Text + " > " + this.label9.Text);
                }
            }
            return l;
        }

        public Context GetBrokerContext() {
            Context ctx = null;
            // The text boxes are read on the UI thread. From another thread, the blocking Invoke
            // does the read before ctx is returned.
            if (this.ParentForm.InvokeRequired) {
                this.ParentForm.Invoke(new Action(() => {
                    ctx = _GetBrokerContext();
                }));
            } else {
                ctx = _GetBrokerContext();
            }
            return ctx;
        }

        private Context _GetBrokerContext() {
            var ctx = new Context();
            ctx.shop_url = this.textBoxSelestoShopUrl.Text;
            ctx.api_key = this.textBoxSelestoApiKey.Text;
            return ctx;
        }

        private void comboBoxSelestoShippingTaxMode_SelectedIndexChanged(object sender, EventArgs e) {
            this.panel1.Visible = (this.comboBoxSelestoShippingTaxMode.SelectedIndex == 0 ? true : false);
            this.panel1.Enabled = (this.comboBoxSelestoShippingTaxMode.SelectedIndex == 0 ? true : false);
        }
    }
}

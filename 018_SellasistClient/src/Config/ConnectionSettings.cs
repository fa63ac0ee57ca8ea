/*
 * Provides the settings page for the Sellasist store connection. It turns the shop address, API
 * key and shipping tax rate typed here into a broker Context, and reports which required fields
 * are missing or invalid. It also calls the shop through SellasistRestClient to test the
 * connection and to fill the extra-field combos when they drop down. Each REST call builds a fresh
 * Context through GetBrokerContext, so it uses what is typed at that moment, not the saved
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Broker;
using Broker.BrokerTypes;

namespace SellasistClient.Config
{
    public partial class ConnectionSettings : ConfigPage
    {
        public ConnectionSettings()
        {
            InitializeComponent();

            // Without the OrderExtraFields capability, the failure-field label and combo are removed, so that
            // setting cannot be chosen.
            if (!ProductCapabilities.GetForCurrentProduct().HasFlag(ProductCapabilities.Capability.OrderExtraFields))
            {
                this.Controls.Remove(label7);
                this.Controls.Remove(comboBoxSellasist_FailerOrderExtraField);
            }

            // The handler fills a box only while it is still empty, so a value already loaded into
            // it is never overwritten.
            this.SettingsLoaded += ConnectionSettings_SettingsLoaded;
        }

        /// <summary>
        /// Writes Context's static defaults into blank boxes only; a box holding any text, even
        /// invalid text, is left for CheckRequiredFields to judge.
        /// </summary>
        private void ConnectionSettings_SettingsLoaded(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxSellasist_DefaultShippingTaxRate.Text))
            {
                textBoxSellasist_DefaultShippingTaxRate.Text = Context.default_shipping_tax_rate.ToString();
            }

            if (string.IsNullOrEmpty(textBoxSellasist_OrdersDateOffset.Text))
            {
                textBoxSellasist_OrdersDateOffset.Text = Context.default_orders_date_offset.ToString();
            }
        }

        /// <summary>
        /// Off the UI thread the build is marshalled to the parent form with Invoke, which blocks
        /// until the delegate has run, so context is assigned before it is returned.
        /// </summary>
        public Context GetBrokerContext()
        {
            Context context = null;

            if (this.ParentForm.InvokeRequired)
            {
                this.ParentForm.Invoke((Action)(() =>
                {
                    context = _GetBrokerContext();
                }));
            }
            else
            {
                context = _GetBrokerContext();
            }

            return context;
        }

        private Context _GetBrokerContext()
        {
            var context = new Context(StorePlatform.Sellasist, false);

            context.shop_url = textBoxSellasist_ShopUrl.Text;
            context.api_key = textBoxSellasist_ApiKey.Text;
            context.storePlatform = StorePlatform.Sellasist;

            // The typed rate is used whatever shipping tax mode is selected; Convert.ToDecimal
            // parses with the current culture, and an empty or non-numeric box such as "abc"
            // throws, so the rate becomes 23.
            try
            {
                context.shipping_tax_rate = Convert.ToDecimal(textBoxSellasist_DefaultShippingTaxRate.Text);
            }
            catch
            {
                context.shipping_tax_rate = 23;
            }

            return context;
        }

        public override IEnumerable<string> CheckRequiredFields()
        {
            var list = new List<string>();

            if (string.IsNullOrEmpty(textBoxSellasist_ShopUrl.Text))
                list.Add("Połączenie ze sklepem > Adres sklepu");

            if (string.IsNullOrEmpty(textBoxSellasist_ApiKey.Text))
                list.Add("Połączenie ze sklepem > Klucz API");

            // Only the fixed mode shows the rate panel, so only then is the rate checked; an empty
            // box or "abc" adds the VAT message.
            if (comboBoxSellasist_ShippingTaxMode.SelectedIndex == 0) // STAŁA
            {
                try
                {
                    var taxRate = decimal.Parse(textBoxSellasist_DefaultShippingTaxRate.Text);
                }
                catch
                {
                    list.Add("Połączenie ze sklepem > Stawka VAT (%)");
                }
            }

            // TryParse leaves 0 on failure, so empty or non-numeric text is rejected just like
            // zero or a negative number of days; the message reuses label4's caption.
            int orders_date_offset;
            int.TryParse(textBoxSellasist_OrdersDateOffset.Text, out orders_date_offset);

            if (orders_date_offset <= 0)
            {
                list.Add("Połączenie ze sklepem > " + this.label4.Text);
            }

            return list;
        }

        /// <summary>
        /// Any exception, from building the context, creating the client or Test, goes to the error
        /// box instead of the success message.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs ea)
        {
            try
            {
                var context = GetBrokerContext();

                using (var client = new SellasistRestClient(context))
                {
                    client.Test();
                }

                Helper.MessageBox(this.ParentForm, "Połączenie ze sklepem poprawne!", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        /// <summary>
        /// The list is rebuilt on every drop-down, so it shows the shop's current fields, and it is
        /// cleared before the request, so a failed call leaves it empty rather than stale.
        /// </summary>
        private void comboBoxSellasist_PDFOrderField_DropDown(object sender, EventArgs ea)
        {
            comboBoxSellasist_PDFOrderField.Items.Clear();

            try
            {
                var context = GetBrokerContext();

                using (var client = new SellasistRestClient(context))
                {                         // pozwala na przechowywanie pliku pdf i pole wykorzystywane w faktura
                    var list = client.GetOrdersFields()?.Where(f => (f.type == REST.Types.OrdersFields.TYPE_FILE && f.file_type == REST.Types.OrdersFields.TYPE_FILE_TYPE) || (f.type == REST.Types.OrdersFields.TYPE_SALE_DOCUMENT_TYPE))
                     .Select(f => new IdNamePair(f.id.ToString(), f.name));

                    // The query is lazy, so Any here and ToArray below each run the filter. A null
                    // field list and no matching field both lead to the prompt; Yes creates one
                    // field and offers only it, No leaves the combo empty.
                    if (!(list?.Any() ?? false))
                    {
                        var answer = Helper.MessageBox(this.ParentForm, "Nie istnieje żadne pole dodatkowe które umożliwia przechowywanie dokumentu PDF. Czy chcesz utworzyć takie pole teraz?", null, MessageBoxIcon.Question, MessageBoxButtons.YesNo);

                        if (answer == DialogResult.Yes)
                        {
                            var field = client.CreateInvoiceAdditionalField();

                            list = new[] { new IdNamePair(field.id.ToString(), field.name) };
                        }
                    }

                    if (list?.Any() ?? false)
                        comboBoxSellasist_PDFOrderField.Items.AddRange(list.ToArray());

                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        /// <summary>
        /// Index 0 is the fixed mode, the only one that uses the typed rate.
        /// </summary>
        private void comboBoxSellasist_ShippingTaxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            panel1.Visible = comboBoxSellasist_ShippingTaxMode.SelectedIndex == 0;
            panel1.Enabled = comboBoxSellasist_ShippingTaxMode.SelectedIndex == 0;
        }

        /// <summary>
        /// Offers text-type order fields only, and unlike the PDF combos never offers to create
        /// one; with no match the combo stays empty.
        /// </summary>
        private void comboBoxSellasist_FailerOrderExtraField_DropDown(object sender, EventArgs ea)
        {
            try
            {
                comboBoxSellasist_FailerOrderExtraField.Items.Clear();

                var context = GetBrokerContext();

                using (var client = new SellasistRestClient(context))
                {
                    var list = client.GetOrdersFields()
                        .Where(f => f.type == REST.Types.OrdersFields.TYPE_TEXT)
                        .Select(f => new IdNamePair { id = f.id.ToString(), name = f.name })
                        .ToArray();

                    comboBoxSellasist_FailerOrderExtraField.Items.AddRange(list);
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        /// <summary>
        /// Works like the PDF order-field combo but drops sale-document fields and creates its
        /// field through CreateOrderReturnAdditionalField.
        /// </summary>
        private void comboBoxSellasist_PDFOrderReturnField_DropDown(object sender, EventArgs e)
        {
            comboBoxSellasist_PDFOrderReturnField.Items.Clear();

            try
            {
                var context = GetBrokerContext();

                using (var client = new SellasistRestClient(context))
                {                         // pozwala na przechowywanie pliku pdf
                    var list = client.GetOrdersFields()?.Where(f => (f.type == REST.Types.OrdersFields.TYPE_FILE && f.file_type == REST.Types.OrdersFields.TYPE_FILE_TYPE))
                     .Select(f => new IdNamePair(f.id.ToString(), f.name));

                    if (!(list?.Any() ?? false))
                    {
                        var answer = Helper.MessageBox(this.ParentForm, "Nie istnieje żadne pole dodatkowe które umożliwia przechowywanie dokumentu zwrotu PDF. Czy chcesz utworzyć takie pole teraz?", null, MessageBoxIcon.Question, MessageBoxButtons.YesNo);

                        if (answer == DialogResult.Yes)
                        {
                            var field = client.CreateOrderReturnAdditionalField();

                            list = new[] { new IdNamePair(field.id.ToString(), field.name) };
                        }
                    }

                    if (list?.Any() ?? false)
                        comboBoxSellasist_PDFOrderReturnField.Items.AddRange(list.ToArray());

                }
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this.ParentForm, ex);
            }
        }
    }
}

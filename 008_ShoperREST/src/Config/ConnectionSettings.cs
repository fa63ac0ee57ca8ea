/*
 * A WinForms settings page that turns the shop connection fields into a broker Context and uses
 * that context to test the connection and fill two dropdowns with data from the shop.
 * GetBrokerContext reads the controls on the UI thread and _GetBrokerContext copies their values
 * into a new Context. The Test button and both DropDown handlers each build a context, open a
 * fresh ShoperRESTClient inside a using block and show any exception through Helper.ErrorBox.
 * CheckRequiredFields reports missing or invalid entries as readable paths. The product-state mode
 * combo decides whether the inactive-status combo is required and enabled.
 */
using Broker.BrokerTypes;
using ShoperREST.Shoper;
using ShoperREST.Shoper.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ShoperREST.Config
{
    public partial class ConnectionSettings : ConfigPage
    {

        public ConnectionSettings()
        {
            InitializeComponent();
            base.SettingsLoaded += ConnectionSettings_SettingsLoaded;
        }

        private void ConnectionSettings_SettingsLoaded(object sender, EventArgs e)
        {
        }

        private void buttonTestujBroker_Click(object sender, EventArgs ea)
        {
            try
            {
                var ctx = GetBrokerContext();

                // The success message appears only when Open returns without throwing. Any
                // exception, including a bad request rate thrown while building the context, goes
                // to the catch and is shown as an error box.
                using (var client = new ShoperRESTClient(GetBrokerContext()))
                {
                    client.Open();
                    Helper.MessageBox(ParentForm, "Połączenie z serwerem nawiązane pomyślnie.", "Sukces", MessageBoxIcon.Information, MessageBoxButtons.OK);
                }

            } catch(Exception e)
            {
                Helper.ErrorBox(ParentForm, e);
            }
        }


        /// <summary>
        /// Controls may only be read on the thread that created them, so a call from another thread
        /// is sent through ParentForm.Invoke. Invoke blocks until the lambda has run, so
        /// brokerContext is assigned before it is returned. ParentForm must be set, meaning the
        /// page is hosted on a form, or the first check throws NullReferenceException.
        /// </summary>
        public Context GetBrokerContext()
        {
            Context brokerContext = null;

            if (ParentForm.InvokeRequired)
                ParentForm.Invoke(new Action(() =>
                {
                    brokerContext = _GetBrokerContext();
                }));
            else
            {
                brokerContext = _GetBrokerContext();
            }

            return brokerContext;
        }

        /// <summary>
        /// request_rate is assigned only when the box has text, so an empty box leaves the
        /// Context's own value. Non-numeric text such as "abc" makes Convert.ToInt32 throw
        /// FormatException here.
        /// </summary>
        private Context _GetBrokerContext()
        {
            var ctx = new Context(StorePlatform.Shoper);
            ctx.endpointUrl = textBoxShoperUrl.Text;
            ctx.api_user = textBoxShoperUser.Text;
            ctx.api_password = textBoxShoperPassword.Text;
            ctx.storePlatform = StorePlatform.Shoper;
            ctx.enable_allegro_payments = checkBoxShoperEnableAllegroPayments.Checked;

            if (!String.IsNullOrEmpty(textBoxShoperRequestRate.Text))
                ctx.request_rate = Convert.ToInt32(textBoxShoperRequestRate.Text);

            return ctx;
        }

        /// <summary>
        /// Returns "section &gt; field" strings, and an empty result means every required entry is
        /// present and valid. The inactive-status combo is required only in State mode.
        /// </summary>
        public override IEnumerable<string> CheckRequiredFields()
        {
            var missingFields = new List<string>();

            if (string.IsNullOrEmpty(textBoxShoperUrl.Text)) missingFields.Add("Połączenie ze sklepem > Adres sklepu");

            if (string.IsNullOrEmpty(textBoxShoperUser.Text)) missingFields.Add("Połączenie ze sklepem > Nazwa użytkownika");

            if (string.IsNullOrEmpty(textBoxShoperPassword.Text)) missingFields.Add("Połączenie ze sklepem > Hasło");

            if (GetProductStateMode() == Context.ProductStateModes.State)
            {
                if (string.IsNullOrEmpty(comboBoxShoperProductStatus_Inactive.Text)) missingFields.Add("Połączenie ze sklepem > " + groupBox1.Text + " > " + label5.Text);
            }

            // A negative rate is thrown on purpose so that it shares the catch with parse
            // failures. "-5" and "abc" both add the same invalid-value message, while "0" and an
            // empty box pass.
            if (!string.IsNullOrEmpty(textBoxShoperRequestRate.Text))
                try
                {
                    int requestRate = Convert.ToInt32(textBoxShoperRequestRate.Text);
                    if (requestRate < 0) throw new ArgumentOutOfRangeException();
                }
                catch
                {
                    missingFields.Add("Połączenie ze sklepem > Limit zapytań (n/sec): nieprawidłowa wartość");
                }

            return missingFields;
        }

        private void ConnectionSettings_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The warning appears on every click, whether the box is being checked or cleared, and it
        /// does not undo the change.
        /// </summary>
        private void checkBoxShoperEnableAllegroPayments_Click(object sender, EventArgs e)
        {
            Helper.MessageBox(ParentForm, "Zmiana tego ustawienia wymaga ponownego zmapowania metod płatności", "Shoper", MessageBoxIcon.Warning, MessageBoxButtons.OK);
        }

        /// <summary>
        /// The list is rebuilt each time it opens. It is cleared first, then filled with
        /// availabilities whose can_buy converts to 0 and whose from is null, each shown as an
        /// IdNamePair with its Polish name. If the request fails, the list stays empty.
        /// </summary>
        private void comboBoxShoperProductStatus_DropDown(object sender, EventArgs ea)
        {
            if (sender == null || !(sender is ComboBox)) return;

            var cbSender = (ComboBox)sender;
            cbSender.Items.Clear();

            try
            {
                Context brokerContext = GetBrokerContext();
                using (var client = new ShoperREST.Shoper.ShoperRESTClient(GetBrokerContext()))
                {
                    client.Open();
                    IEnumerable<ShoperREST.Shoper.Types.Availabilities.List> availabilities = client.GetAvailabilities();

                    cbSender.Items.AddRange(availabilities.Where(a => Convert.ToInt32(a.can_buy) == 0 && a.from == null).Select(a => new IdNamePair(a.availability_id, a.translations.pl_PL.name)).ToArray());
                }

            }
            catch (Exception e)
            {
                Helper.ErrorBox(ParentForm, e);
            }
        }

        /// <summary>
        /// This follows the same clear-then-fetch pattern. It keeps only active additional fields
        /// of checkbox type and shows each name in the context's default_lang.
        /// </summary>
        private void comboBoxShoperWantInvoiceField_DropDown(object sender, EventArgs ea)
        {
            var cbSender = comboBoxShoperWantInvoiceField;
            cbSender.Items.Clear();

            try
            {
                Context brokerContext = GetBrokerContext();
                using (var client = new ShoperREST.Shoper.ShoperRESTClient(GetBrokerContext()))
                {
                    client.Open();
                    cbSender.Items.AddRange(client.AdditionalFields.Value.Where(f => f.active == 1 && f.type == ShoperREST.Shoper.Types.AdditionalFields.Type.checkbox)
                        .Select(f => f.translations[brokerContext.default_lang].name).ToArray());

                }

            }
            catch (Exception e)
            {
                Helper.ErrorBox(ParentForm, e);
            }
        }

        /// <summary>
        /// The inactive-status label and combo can be used only in State mode, which matches the
        /// condition in CheckRequiredFields.
        /// </summary>
        private void comboBoxShoperProductStateMode_SelectedIndexChanged(object sender, EventArgs ea)
        {
            var productStateMode = GetProductStateMode();
            label5.Enabled = productStateMode == Context.ProductStateModes.State;
            comboBoxShoperProductStatus_Inactive.Enabled = productStateMode == Context.ProductStateModes.State;
        }

        /// <summary>
        /// If the combo text gives no id, or an id that is not a member of the enum, the mode falls
        /// back to State. An empty selection therefore counts as State.
        /// </summary>
        private Context.ProductStateModes GetProductStateMode()
        {
            IdNamePair mode = IdNamePair.Parse(comboBoxShoperProductStateMode.Text ?? "");
            if (!Enum.TryParse<Context.ProductStateModes>(mode.id ?? "", out Context.ProductStateModes productStateMode))
                productStateMode = Context.ProductStateModes.State;
            return productStateMode;
        }
    }
}

/*
 * Provides the settings page where the store connection is configured: API token, request limit,
 * API address, sandbox choice, order sorting, shipping VAT, invoice type and dispatch time. The
 * constructor fills three drop-down lists from enums as "id - name" items, and the SettingsLoaded
 * handler then selects each list's saved value, or its default. _GetBrokerContext turns the
 * current control values into a Context, falling back to defaults for blank or invalid entries.
 * GetBrokerContext runs that read on the UI thread, and the Test button uses the result for a live
 * request. CheckRequiredFields reports missing or out-of-range inputs as readable messages.
 */
using Broker.BrokerTypes;
using ErliClient;
using ErliClient.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace ErliClient.Config
{
    public partial class ConnectionSettings : ConfigPage
    {

        public ConnectionSettings() : base()
        {
            InitializeComponent();

            // The lists must be filled here, before SettingsLoaded fires, because SetEnumComboBox
            // can only select an item that already exists.
            BindEnumComboBox<Context.OrderSortMode>(comboBoxErliOrderSort, Context.DefaultOrderSortModeOption, GetDescription<Context.OrderSortMode>);
            BindEnumComboBox<Context.ShippingTaxMode>(comboBoxErliTransportVat, Context.DefaultShippingTaxModeOption, GetDescription<Context.ShippingTaxMode>);
            BindEnumComboBox<Context.InvoiceType>(comboBoxErliInvoiceType, Context.DefaultInvoiceType, GetDescription<Context.InvoiceType>);


            // Saved selections are applied only when the base page raises SettingsLoaded, not at
            // construction time.
            SettingsLoaded += ConnectionSettings_SettingsLoaded;
        }

        private void ConnectionSettings_SettingsLoaded(object sender, EventArgs e)
        {
            // Each call may change the selection. For the transport VAT list, that runs
            // ComboBoxErliTransportVat_SelectedIndexChanged and shows or hides the fixed-rate
            // panel.
            SetEnumComboBox<Context.OrderSortMode>(comboBoxErliOrderSort, Context.DefaultOrderSortModeOption);
            SetEnumComboBox<Context.ShippingTaxMode>(comboBoxErliTransportVat, Context.DefaultShippingTaxModeOption);
            SetEnumComboBox<Context.InvoiceType>(comboBoxErliInvoiceType, Context.DefaultInvoiceType);

            // Defaults are written only into blank boxes, so a value that was loaded is never
            // overwritten.
            if (String.IsNullOrWhiteSpace(textBoxErliMaxRequestRate.Text))
            {
                textBoxErliMaxRequestRate.Text = Context.DefaultMaxRequestRate.ToString();
            }

            if (String.IsNullOrWhiteSpace(textBoxErliFixedTransportVat.Text))
            {
                textBoxErliFixedTransportVat.Text = Context.DefaultShippingTaxRate.ToString();
            }
        }

        /// <summary>
        /// Any failure is caught and shown in connectionStatusLabel, including building the
        /// context, the protocol setup or the test request. This matters because an async void
        /// handler has no caller to receive the exception.
        /// </summary>
        private async void buttonTestujBroker_Click(object sender, EventArgs ea)
        {
            try
            {
                Context context = GetBrokerContext();
                using (ErliHTTPClient client = new ErliHTTPClient(context))
                {
                    try
                    {
                        // If the combined protocol value is rejected with NotSupportedException,
                        // the catch falls back to TLS 1.2 alone. The setting is process-wide.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | (SecurityProtocolType)12288;
                    }
                    catch (NotSupportedException notSupEx)
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    }
                    await client.TestAsync();
                    MessageHelper.SetLabelText(connectionStatusLabel, MessageHelper.MsgType.Success, $"Połączenie z serwerem nawiązane pomyślnie.");
                }

            }
            catch (Exception ex)
            {
                MessageHelper.SetLabelText(connectionStatusLabel, MessageHelper.MsgType.Error, ex.Message);
            }

        }

        private void ComboBoxErliTransportVat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the first enum value in Enum.GetValues order, as bound by
            // BindEnumComboBox. Only that mode uses the fixed rate typed in
            // textBoxErliFixedTransportVat.
            panelFixedTransportVat.Visible = comboBoxErliTransportVat.SelectedIndex == 0;
            panelFixedTransportVat.Enabled = comboBoxErliTransportVat.SelectedIndex == 0;
        }

        private void ConnectionSettings_Load(object sender, EventArgs e)
        {

        }

        public void Test()
        {
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | (System.Net.SecurityProtocolType)12288;
            }
            catch (NotSupportedException notSupEx)
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            }
        }

        public Context GetBrokerContext()
        {
            Context context = null;
            // Control values must be read on the UI thread. Invoke is synchronous, so context is
            // assigned before it is returned.
            if (ParentForm.InvokeRequired)
            {
                ParentForm.Invoke(new Action(() =>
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

        /// <summary>
        /// Returns an empty list when everything is valid. Otherwise each entry is a message
        /// describing one missing or invalid field.
        /// </summary>
        public override IEnumerable<string> CheckRequiredFields()
        {
            List<string> required = new List<string>();

            if (String.IsNullOrEmpty(textBoxErliToken.Text))
                required.Add("Połączenie ze sklepem > Token");


            // The rate is checked only in fixed-rate mode. decimal.Parse uses the current culture,
            // and the rate must be in [0, 100). For example, "23" passes, "100" adds the range
            // message, and "abc" throws and adds the field name.
            if (comboBoxErliTransportVat.SelectedIndex == 0)
            {
                try
                {
                    var stawkaVat = decimal.Parse(textBoxErliFixedTransportVat.Text);
                    if (stawkaVat < 0 || stawkaVat >= 100)
                    {
                        required.Add($"Stawka VAT za trasport została zdefiniowana niepoprawnie. Wpisz liczbę od 0 do 99.");
                    }
                }
                catch
                {
                    required.Add("Połączenie ze sklepem > Stawka VAT (%)");
                }

            }

            var message = "Limit zapytań został zdefiniowany niepoprawnie. Wpisz liczbę od 0 do 100.";
            if (string.IsNullOrWhiteSpace(textBoxErliMaxRequestRate.Text))
            {
                required.Add("Połączenie ze sklepem > Limit zapytań (n/min)");
            }
            else if (int.TryParse(textBoxErliMaxRequestRate.Text, out var rate))
            {
                // Only 1 to 100 is accepted. For example, "0" or "150" adds the message, while
                // "60" passes.
                if (rate <= 0 || rate > 100)
                {
                    required.Add(message);
                }
            }
            else
            {
                required.Add(message);
            }



            return required;
        }




        private Context _GetBrokerContext()
        {
            // The URL box takes priority when it is not blank: it is trimmed and its trailing
            // slashes are removed, so "abc//" becomes "abc". Otherwise the sandbox checkbox
            // chooses between the two default URIs. MaxRequestRate uses the same 1 to 100 rule as
            // CheckRequiredFields, so "150" falls back to the default. ShippingTaxRate gets no
            // range check here. DispatchTime falls back to its default when no dispatch time is
            // selected, because the empty text does not parse.
            var ctx = new Context(StorePlatform.Erli, false)
            {
                AccessToken = textBoxErliToken.Text,
                ErliUrl = !string.IsNullOrWhiteSpace(textBoxErliUrl.Text) ? textBoxErliUrl.Text.Trim().TrimEnd('/')
                        : checkBoxErliSandbox.Checked ? Context.DefaultSandboxUri : Context.DefaultProdUri,
                OrderSortModeOption = ParseEnum<Context.OrderSortMode>(comboBoxErliOrderSort, Context.DefaultOrderSortModeOption),
                ShippingTaxModeOption = ParseEnum<Context.ShippingTaxMode>(comboBoxErliTransportVat, Context.DefaultShippingTaxModeOption),
                InvoiceMode = ParseEnum<Context.InvoiceType>(comboBoxErliInvoiceType, Context.DefaultInvoiceType),
                MaxRequestRate = !string.IsNullOrWhiteSpace(textBoxErliMaxRequestRate.Text) && int.TryParse(textBoxErliMaxRequestRate.Text, out int mr) && mr > 0 && mr <= 100
                        ? mr
                        : Context.DefaultMaxRequestRate,
                ShippingTaxRate = !string.IsNullOrWhiteSpace(textBoxErliFixedTransportVat.Text) && decimal.TryParse(textBoxErliFixedTransportVat.Text, out decimal sr)
                        ? sr
                        : Context.DefaultShippingTaxRate,
                DispatchTime = int.TryParse(comboBoxErliDeliveryTime.Text, out int dt) ? dt : Context.DefaultDispatchTime,
            };


            return ctx;
        }

        private static T ParseEnum<T>(ComboBox comboBox, T defValue) where T : struct, Enum
        {
            // Falls back to defValue when nothing is selected or the selected id does not parse as
            // T. Items are "id - name" strings.
            var idString = comboBox.SelectedItem is string item ? IdNamePair.Parse(item).id : null;

            // The id is the enum member name written by BindEnumComboBox. A null id makes TryParse
            // fail.
            return Enum.TryParse(idString, out T result) ? result : defValue;
        }


        private void SetEnumComboBox<TEnum>(
         ComboBox comboBox,
         TEnum defaultValue
        ) where TEnum : struct, Enum
        {
            // The setting key comes from the control name, so comboBoxErliOrderSort reads
            // "ErliOrderSort". Renaming the control changes the key.
            var settingName = comboBox.Name.Replace("comboBox", "");

            var savedCatParameter = BrariVio.Settings.GetPrefixValue(settingName);


            var parsed = comboBox.Items.Cast<string>()
                           .Select(s => IdNamePair.Parse(s))
                           .FirstOrDefault(i => i.id == savedCatParameter);


            // When the saved id matches no item, for example because nothing was saved yet, the
            // default value's member name is matched instead.
            if (parsed == null)
            {
                parsed = comboBox.Items.Cast<string>()
                          .Select(s => IdNamePair.Parse(s))
                          .FirstOrDefault(i => i.id == defaultValue.ToString());
            }

            // The item text is rebuilt in the same "id - name" form BindEnumComboBox writes. If
            // neither match succeeded, the current selection is left unchanged.
            if (parsed != null)
                comboBox.SelectedItem = parsed.id + " - " + parsed.name;

        }

        private void BindEnumComboBox<TEnum>(
          ComboBox comboBox,
          TEnum defaultValue,
          Func<TEnum, string> getDisplay = null
         ) where TEnum : struct, Enum
        {

            // Without a display function, the name part repeats the member name, so member Foo
            // becomes "Foo - Foo".
            if (getDisplay == null)
                getDisplay = (e) => e.ToString();


            var pairs = Enum.GetValues(typeof(TEnum))
                            .Cast<TEnum>()
                            .Select(e => new IdNamePair(e.ToString(), getDisplay(e)))
                            .ToList();


            // Clearing first means binding the same list again replaces its items instead of
            // duplicating them.
            comboBox.Items.Clear();
            comboBox.Items.AddRange(
                pairs.Select(r => r.id + " - " + r.name)
                     .ToArray()
            );
        }


        private static string GetDescription<TEnum>(TEnum value) where TEnum : struct, Enum
        {
            // Values that are not a single named member, such as combined flags, have no matching
            // field. For these, the plain ToString text is used, as it is for members without a
            // Description attribute.
            var fi = typeof(TEnum).GetField(value.ToString());
            return fi?.GetCustomAttribute<DescriptionAttribute>()?.Description
                   ?? value.ToString();  
        }


    }


}

/*
 * Settings page for the shop address and API key. GetBrokerContext copies both text boxes into a
 * new Context on the UI thread. The Test button hands that context to a client: if Test returns, a
 * success box appears, and if it throws, an error box shows the message. CheckRequiredFields lists
 * each of the two fields left empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Broker.BrokerTypes;

namespace IAI_Rest.Config
{
    public partial class ConnectionSettings : ConfigPage
    {
        public ConnectionSettings()
        {
            InitializeComponent();
        }

        private void buttonTest_Click(object s, EventArgs ea)
        {
            try
            {
                // Built inside the try, so a failure while reading the fields is also caught and
                // shown in the error box.
                var Context = GetBrokerContext();
                // The using block disposes the client even when Test throws, before the catch
                // shows the message.
                using (var IAI_Client = new IAI_RestClient(Context))
                {
                    IAI_Client.Test();    // wystąpi wyjątek gdy coś nie pasuje
                    Helper.MessageBox(this.ParentForm, "Połączenie z serwerem nawiązane pomyślnie.", "Sukces",
                        MessageBoxIcon.Information, MessageBoxButtons.OK);
                }

            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this.ParentForm, ex);
            }
        }

        public Context GetBrokerContext()
        {
            Context result = null;

            // Controls must be read on the thread that owns them. Invoke runs the read there and
            // blocks until it finishes, so result is set before it is returned.
            if (this.ParentForm.InvokeRequired)
            {
                this.ParentForm.Invoke(new Action(() => { result = _GetBrokerContext(); }));
            }
            else
            {
                result = _GetBrokerContext();
            }

            return result;
        }

        private Context _GetBrokerContext()
        {
            var context = new Context(false);
            context.shop_url = textBoxIAI_ShopUrl.Text;
            context.api_key = textBoxIAI_ApiKey.Text;
            return context;
        }

        public override IEnumerable<string> CheckRequiredFields()
        {
            List<string> result = new List<string>();

            // Whitespace-only text passes this check. Each entry prefixes the field's label text
            // with a section path, and the list is empty when both fields have text.
            if (string.IsNullOrEmpty(textBoxIAI_ShopUrl.Text)) result.Add("Połączenie ze sklepem > " + label1.Text);
            if (string.IsNullOrEmpty(textBoxIAI_ApiKey.Text)) result.Add("Połączenie ze sklepem > " + label2.Text);
            return result;
        }

        private void ConnectionSettings_Load(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Settings page for the shop connection: it collects the shop address, API identifier, secret,
 * default warehouse and default category for new products. GetBrokerContext builds a Context from
 * what is currently typed, running the read on the UI thread. That Context is handed to
 * BrarivanClient to test the connection, to refill the warehouse list each time it drops down, and
 * to open the category picker. The picker's choice comes back through its FormClosing event into a
 * hidden text box, which CheckRequiredFields then checks along with the other fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Broker.BrokerTypes;
using Brarivan.Client;
using Brarivan.Config.ProductCategory;
using static Broker.BrokerTypes.Enums;

namespace Brarivan.Config
{
    public partial class ConnectionSettings : ConfigPage
    {
        public ConnectionSettings()
        {
            InitializeComponent();

            // storePlatform is not declared in this class, so it is inherited; it marks this page
            // as the Brarivan one.
            storePlatform = StorePlatform.Brarivan;
        }

        private void buttonTest_Click(object sender, EventArgs ea)
        {
            try
            {
                // The context is built from the controls rather than saved settings, so values can
                // be tested before they are saved.
                Context ctx = GetBrokerContext();

                BrarivanClient shoper = new BrarivanClient(ctx);

                // If Test throws, for example on wrong credentials, the catch below shows the
                // error. The success box is reached only when Test returns normally.
                shoper.Test();

                Helper.MessageBox(ParentForm, "Połączenie prawidłowe");
            }
            catch (Exception e)
            {
                Helper.ErrorBox(ParentForm, e);
            }
        }

        /// <summary>
        /// Returns one entry per empty field, each prefixed with "Połączenie ze sklepem &gt; " and
        /// the field's label text. An empty list means every field is filled. Whitespace-only text
        /// counts as filled, since only IsNullOrEmpty is checked.
        /// </summary>
        public override IEnumerable<string> CheckRequiredFields()
        {
            List<string> emptyFields = new List<string>();
            if (string.IsNullOrEmpty(textBoxBrarivanURL.Text))
            {
                emptyFields.Add($"Połączenie ze sklepem > {label1.Text}");
            }

            if (string.IsNullOrEmpty(textBoxBrarivanApiID.Text))
            {
                emptyFields.Add($"Połączenie ze sklepem > {label2.Text}");
            }

            if (string.IsNullOrEmpty(textBoxBrarivanApiSecret.Text))
            {
                emptyFields.Add($"Połączenie ze sklepem > {label3.Text}");
            }

            // The combo's Text is checked, not its SelectedItem, so a value typed by hand also
            // passes.
            if (string.IsNullOrEmpty(comboBoxBrarivanDefaultWarehouseId.Text))
            {
                emptyFields.Add($"Połączenie ze sklepem > {label4.Text}");
            }

            // This hidden box is only filled by CategoryForm_FormClosing, so it stays empty until
            // the picker has been opened and closed.
            if (string.IsNullOrEmpty(textBoxBrarivanShopNewProductDefaultCategoryId.Text))
            {
                emptyFields.Add($"Połączenie ze sklepem > {linkLabelOpenSelectDefaultCategoryForm.Text}");
            }


            return emptyFields;
        }

        /// <summary>
        /// Controls may only be read on the UI thread. From another thread the read is marshalled
        /// through ParentForm.Invoke, which waits for the lambda to finish, so ctx is set before it
        /// is returned.
        /// </summary>
        public Context GetBrokerContext()
        {
            Context ctx = null;
            if (ParentForm.InvokeRequired)
            {
                ParentForm.Invoke(new Action(() => { ctx = _GetBrokerContext(); }));
            }
            else
            {
                ctx = _GetBrokerContext();
            }

            return ctx;
        }

        private Context _GetBrokerContext()
        {
            // Only the three connection fields come from the controls. Every other property keeps
            // the constructor defaults, because fromSettings is false.
            Context ctx = new Context(false);
            ctx.shop_url = textBoxBrarivanURL.Text;
            ctx.api_id = textBoxBrarivanApiID.Text;
            ctx.api_secret = textBoxBrarivanApiSecret.Text;

            return ctx;
        }

        private void comboBoxBrarivanDefaultWarehouseId_DropDown(object sender, EventArgs ea)
        {
            // The list is cleared before the request, so a failed fetch leaves it empty rather
            // than showing stale warehouses.
            comboBoxBrarivanDefaultWarehouseId.Items.Clear();

            try
            {
                Context ctx = GetBrokerContext();

                BrarivanClient client = new BrarivanClient(ctx);

                var warehouses = client.GetWarehouses();

                comboBoxBrarivanDefaultWarehouseId.Items.AddRange(warehouses.Select(w => new IdNamePair(w.warehouse_id.ToString(), w.name)).ToArray());
            }
            catch (Exception e)
            {
                Helper.ErrorBox(ParentForm, e);
            }
        }

        private void linkLabelOpenSelectDefaultCategoryForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only one picker is kept open. If one already exists it is restored and brought
            // forward instead of creating a second.
            var categoryConfigForm = Application.OpenForms.OfType<ProductCategoryConfigForm>().FirstOrDefault();

            if (categoryConfigForm != null)
            {
                categoryConfigForm.WindowState = FormWindowState.Normal;
                // Switching TopMost on and then off brings the window to the front without leaving
                // it always on top.
                categoryConfigForm.TopMost = true;
                categoryConfigForm.TopMost = false;
            }
            else
            {
                var context = GetBrokerContext();
                var selectedCategoryId = textBoxBrarivanShopNewProductDefaultCategoryId.Text;
                // The current id is passed so the picker can preselect it.
                var form = new ProductCategoryConfigForm(context, selectedCategoryId);
                form.Show();

                form.TopMost = true;
                form.TopMost = false;
                form.FormClosing += CategoryForm_FormClosing;
            }
        }

        private void CategoryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var form = (ProductCategoryConfigForm)sender;
            // The picker changes SelectedCategoryId only on save, so cancelling or closing the
            // window keeps the id passed in. Saving with nothing selected gives null, which leaves
            // the box empty.
            textBoxBrarivanShopNewProductDefaultCategoryId.Text = form.SelectedCategoryId;
            // The picker is shown modelessly with Show, so it is disposed here once its value has
            // been read.
            form.Dispose();
        }
    }
}

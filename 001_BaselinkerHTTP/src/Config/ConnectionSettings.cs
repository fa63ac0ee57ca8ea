/*
 * Implements the BaseLinker connection page: it turns what the user entered into a Context, builds
 * a BaselinkerHTTPClient from that Context, and uses the client to test the connection and to fill
 * the drop-downs and checked lists with data from the API. The chosen warehouses and price groups
 * are kept as JSON in two hidden text boxes. SettingsLoaded rebuilds the checked lists from that
 * JSON, and the check handlers write the JSON back. A shared flag stops that write-back while a
 * list is being filled from code. The Advanced tab loads or builds the product map file and shows
 * a summary of the current map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using Broker;
using SolvonixTools;
using BrariVio;
using Broker.BrokerTypes;
using BaselinkerHTTP.Baselinker;

namespace BaselinkerHTTP.Config
{
    public partial class ConnectionSettings : ConfigPage
    {
        /// <summary>
        /// Cached result of the return extra fields call. It stays null until one fetch succeeds,
        /// and LoadBrokerOrderReturnSettings uses that null to decide whether to call the API
        /// again.
        /// </summary>
        IdNamePair[] _returnExtraFields;
        bool suspend_clb_events;
        /// <summary>
        /// While true, UpdateCheckedItems does nothing, so lists that are being filled or
        /// re-checked from code do not overwrite the JSON in the hidden text boxes.
        /// </summary>
        bool suspend_UpdateCheckedItems;

        public ConnectionSettings()
        {
            // Set before InitializeComponent so that check events raised during setup and settings
            // loading cannot replace the stored JSON. The flag stays set until the end of
            // ConnectionSettings_SettingsLoaded.
            suspend_UpdateCheckedItems = true;

            InitializeComponent();

            suspend_clb_events = false;

            ProductCapabilities.Capability cap = ProductCapabilities.GetForCurrentProduct();

            // Controls for features the current product lacks are removed from the page, not
            // hidden. Code that reads them still works, because the control objects themselves
            // remain.
            if (!cap.HasFlag(ProductCapabilities.Capability.OrderReturns))
            {
                tabPageBL1.Controls.Remove(groupBoxBrokerOrderReturnsSettings);
            }

            if (!cap.HasFlag(ProductCapabilities.Capability.OrderExtraFields))
            {
                tabPageBL1.Controls.Remove(label4);
                tabPageBL1.Controls.Remove(comboBoxBaselinker_FailerOrderExtraField);
            }

            // The hidden JSON boxes can only be turned into list items after the settings have
            // been written into them, so this rebuild runs on SettingsLoaded rather than in the
            // constructor.
            this.SettingsLoaded += ConnectionSettings_SettingsLoaded;
        }

        /// <summary>
        /// Rebuilds both checked lists from the JSON in the hidden text boxes and checks every
        /// restored item, because only checked items are ever serialized. Empty numeric boxes get
        /// the Context defaults, and updates are re-enabled last. JSON that fails to parse is
        /// ignored, and that list stays empty.
        /// </summary>
        void ConnectionSettings_SettingsLoaded(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxBaselinker_Warehouses.Text))
            {
                try
                {
                    IdNamePair[] warehouses = JsonConvert.DeserializeObject<IdNamePair[]>(textBoxBaselinker_Warehouses.Text);

                    this.checkedListBoxBaselinker_Warehouses.Items.AddRange(warehouses);

                    for (int i = 0; i < checkedListBoxBaselinker_Warehouses.Items.Count; i++)
                    {
                        // SetItemChecked raises ItemCheck, which would call UpdateCheckedItems.
                        // The suspend flag is still true here, so the JSON being read is not
                        // rewritten halfway through.
                        checkedListBoxBaselinker_Warehouses.SetItemChecked(i, true);
                    }
                }
                catch { }
            }
            if (!string.IsNullOrEmpty(textBoxBaselinker_PriceGroups.Text))
            {
                try
                {
                    IdNamePair[] priceGroups = JsonConvert.DeserializeObject<IdNamePair[]>(textBoxBaselinker_PriceGroups.Text);

                    this.checkedListBoxBaselinker_PriceGroups.Items.AddRange(priceGroups);

                    for (int i = 0; i < checkedListBoxBaselinker_PriceGroups.Items.Count; i++)
                    {
                        checkedListBoxBaselinker_PriceGroups.SetItemChecked(i, true);
                    }
                }
                catch { }
            }

            if (string.IsNullOrEmpty(this.textBoxBaselinkerMaxRequestRate.Text))
            {
                this.textBoxBaselinkerMaxRequestRate.Text = Context.defaultMaxRequestRate.ToString();
            }
            if (string.IsNullOrEmpty(this.textBoxBaselinkerDaysOffset.Text))
            {
                this.textBoxBaselinkerDaysOffset.Text = Context.defaultDaysOffset.ToString();
            }

            if (string.IsNullOrEmpty(this.textBoxBaselinkerDeliveryTaxRate.Text))
            {
                this.textBoxBaselinkerDeliveryTaxRate.Text = Context.defaultDeliveryTaxRate.ToString();
            }

            // From here on, user checks in either list are written back to the hidden text boxes.
            suspend_UpdateCheckedItems = false;
        }

        /// <summary>
        /// Builds a client from the current, unsaved field values and calls Test. Any failure,
        /// including a bad token, ends in the error box rather than the success message.
        /// </summary>
        void buttonTestujBroker_Click(object sender, EventArgs ea)
        {
            try
            {
                Context context = this.GetBrokerContext();
                using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                {
                    // TLS 1.3 (12288) together with TLS 1.2
                    try{ System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)12288 | System.Net.SecurityProtocolType.Tls12; }
                    catch(NotSupportedException)
                    { System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12; }                    
                    
                    client.Test();
                    Helper.MessageBox(this.ParentForm,
                        "Połączenie z serwerem nawiązane pomyślnie.", "Sukces",
                        MessageBoxIcon.Information, MessageBoxButtons.OK);
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        public Context GetBrokerContext()
        {
            Context context = null;
            // The context is read from controls, so a call from a worker thread is marshalled onto
            // the UI thread with a blocking Invoke. The lambda assigns the local variable before
            // Invoke returns. This needs ParentForm to be set, meaning the page must already be
            // placed on a form.
            if(this.ParentForm.InvokeRequired)
            {
                this.ParentForm.Invoke(new Action(() => { context = _GetBrokerContext(); }));
            }
            else
            {
                context = _GetBrokerContext();
            }
            return context;
        }

        /// <summary>
        /// Builds a new Context from the current control values each time it is called, so it
        /// reflects unsaved edits.
        /// </summary>
        Context _GetBrokerContext()
        {
            Context context = new Context(StorePlatform.Baselinker, false);
            context.token = this.textBoxBaselinkerToken.Text;
            context.storePlatform = StorePlatform.Baselinker;
            context.shop_notes = this.textBoxBaselinkerShopNotes.Text;
            context.get_unconfirmed_orders = this.checkBoxBaselinker_GetUnconfirmedOrders.Checked;
            context.inventory = IdNamePair.Parse(this.comboBoxBaselinker_Inventory.Text);
            // Cast is deferred: these sequences enumerate the lists' CheckedItems collections at
            // the time they are consumed.
            context.price_groups = this.checkedListBoxBaselinker_PriceGroups.CheckedItems.Cast<IdNamePair>();
            context.warehouses = this.checkedListBoxBaselinker_Warehouses.CheckedItems.Cast<IdNamePair>();

            // Left unset when the combo box is empty, so an unconfigured field is not parsed.
            if (!string.IsNullOrEmpty(this.comboBoxBaselinker_FailerOrderExtraField.Text))
            {
                context.failed_order_extra_field = IdNamePair.Parse(this.comboBoxBaselinker_FailerOrderExtraField.Text);
            }

            try
            {
                // Text that Convert cannot parse falls back to a fixed value. For example, "abc"
                // or "" gives 100 requests per minute, and a bad day count below gives 10.
                context.maxRequestRate = Convert.ToInt32(this.textBoxBaselinkerMaxRequestRate.Text);                
            }
            catch
            {
                context.maxRequestRate = 100;
            }

            try
            {
                context.days_offset = Convert.ToInt32(this.textBoxBaselinkerDaysOffset.Text);
            }
            catch
            {
                context.days_offset = 10;
            }

            try
            {
                // Convert uses the current culture, so the decimal separator the user types must
                // match it. For example, "23,5" and "23.5" are read differently under a comma
                // culture.
                context.deliveryTaxRate = Convert.ToDecimal(this.textBoxBaselinkerDeliveryTaxRate.Text);
            }
            catch
            {
                context.deliveryTaxRate = Context.defaultDeliveryTaxRate;
            }

            context.use_product_map = this.checkBoxBaselinker_UseProductMap.Checked;

            // The API address is not on the page: the stored setting points it elsewhere, empty keeps the built-in one.
            if (!string.IsNullOrEmpty(Settings.GetString("Baselinker_Endpoint")))
            {
                context.endpoint = Settings.GetString("Baselinker_Endpoint");
            }

            return context;
        }

        /// <summary>
        /// Returns one "section &gt; field" label per problem; an empty list means the page is
        /// complete. Blank token, request limit and day count are checked for presence only, not
        /// for being numbers.
        /// </summary>
        public override IEnumerable<string> CheckRequiredFields()
        {
            List<string> errors = new List<string>();

            if (string.IsNullOrEmpty(this.textBoxBaselinkerToken.Text)) errors.Add("Połączenie ze sklepem > Token");
            if (string.IsNullOrEmpty(this.textBoxBaselinkerMaxRequestRate.Text)) errors.Add("Połączenie ze sklepem > Limit zapytań (n/min)");
            if (string.IsNullOrEmpty(this.textBoxBaselinkerDaysOffset.Text)) errors.Add("Połączenie ze sklepem > Laduj zamówienia nie starsze niż X dni");

            // The delivery rate box is only checked when the Fixed mode (index 0) is selected,
            // which matches when panel1 is shown. Other modes take the rate from the order lines.
            if (this.comboBoxBaselinkerShippingTaxMode.SelectedIndex == 0) // fixed tax rate
            {
                try
                {
                    Decimal.Parse(this.textBoxBaselinkerDeliveryTaxRate.Text);
                }
                catch { errors.Add("Połączenie ze sklepem > Stawka VAT (%)"); } //wrong rate
            }

            // At least one checked price group and one checked warehouse are required. Items that
            // exist but are unchecked do not count.
            if (string.IsNullOrWhiteSpace(this.comboBoxBaselinker_Inventory.Text)) errors.Add("Połączenie ze sklepem > Katalog");
            if (this.checkedListBoxBaselinker_PriceGroups.CheckedItems.Count < 1) errors.Add("Połączenie ze sklepem > Grupy cenowe");
            if (this.checkedListBoxBaselinker_Warehouses.CheckedItems.Count < 1) errors.Add("Połączenie ze sklepem > Magazyny");

            return errors;
        }

        void ConnectionSettings_Load(object sender, EventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Lists every placeholder from Context.available_shop_notes as "key - value", one per
            // line.
            Helper.MessageBox(this.ParentForm, "Dostępne pola:\r\n" + string.Join("\r\n", Context.available_shop_notes.Select(d => d.Key + " - " + d.Value)),
                null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Refills the list from the API on every drop-down, replacing the fixed items set in the
        /// designer. Only series of type "INVOICE" are kept, each shown as "id - name". For
        /// example, id 7 named FV becomes "7 - FV".
        /// </summary>
        private void comboBoxInvoiceSeries_DropDown(object sender, EventArgs ea)
        {
            try
            {
                this.comboBoxInvoiceSeries.Items.Clear();
                Context context = GetBrokerContext();

                using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                {
                    this.comboBoxInvoiceSeries.Items.AddRange(client.GetInvoiceSeries().Where(r => r.type == "INVOICE").Select(r => r.id + " - " + r.name).ToArray());
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        private void comboBoxBaselinkerShippingTaxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Visible and Enabled follow the same test, so the fixed-rate input is only shown and
            // editable for the Fixed mode.
            this.panel1.Visible = this.comboBoxBaselinkerShippingTaxMode.SelectedIndex == 0;
            this.panel1.Enabled = this.comboBoxBaselinkerShippingTaxMode.SelectedIndex == 0;
        }

        private void comboBoxBaselinker_Inventory_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadWarehouseDetails();
        }

        private void comboBoxBaselinker_Inventory_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            LoadWarehouseDetails();
        }

        private void comboBoxBaselinker_Inventory_DropDown(object sender, EventArgs ea)
        {
            // Cleared before the request, so a failed call leaves the list empty instead of
            // showing stale inventories.
            this.comboBoxBaselinker_Inventory.Items.Clear();

            try
            {
                Context context = this.GetBrokerContext();
                using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                {
                    this.comboBoxBaselinker_Inventory.Items.AddRange(client.GetInventories().Select(w => new IdNamePair(w.inventory_id, w.name)).ToArray());
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }
        /// <summary>
        /// Reloads the warehouse and price group lists for the inventory named in the combo box,
        /// while keeping the user's checks. Checked ids are saved first, both lists are rebuilt
        /// from the API, and items whose id was checked before are checked again. Text whose parsed
        /// id is blank makes the method return without changing anything.
        /// </summary>
        void LoadWarehouseDetails()
        {
            // Suspended for the whole rebuild, because clearing and re-checking items raises
            // ItemCheck. The finally block re-enables updates even when the API call or the lookup
            // throws.
            suspend_UpdateCheckedItems = true;
            try
            {
                string inventory_id = IdNamePair.Parse(this.comboBoxBaselinker_Inventory.Text).id;
                if (!string.IsNullOrWhiteSpace(inventory_id))
                {
                    // remember checked items
                    string[] checked_Warehouses = this.checkedListBoxBaselinker_Warehouses.CheckedItems.Cast<IdNamePair>().Select(item => item.id).Where(i => i != null).ToArray();
                    // Ids are taken before the lists are cleared below, since Clear would lose the
                    // checked state.
                    string[] checked_PriceGroups = this.checkedListBoxBaselinker_PriceGroups.CheckedItems.Cast<IdNamePair>().Select(item => item.id).Where(i => i != null).ToArray();

                    Context context = this.GetBrokerContext();

                    // The lists are emptied before the client is created and called, so if the
                    // request fails they stay empty.
                    this.checkedListBoxBaselinker_Warehouses.Items.Clear();
                    this.checkedListBoxBaselinker_PriceGroups.Items.Clear();

                    using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                    {
                        var inventories = client.GetInventories();
                        var all_warehouses = client.GetInventoryWarehouses();
                        var all_price_groups = client.GetInventoryPriceGroups();

                        var inventory = inventories
                            .Where(i => i.inventory_id == inventory_id)
                            .FirstOrDefault();

                        // An id typed by hand that matches no inventory ends here. The error goes
                        // to the error box through the catch below, and both lists stay empty.
                        if (inventory == null)
                        {
                            throw new ArgumentException("Nieprawidłowy ID katalogu");
                        }

                        // An inventory lists its warehouses with a "bl_" prefix, but warehouse
                        // records carry the bare id. For example, warehouse_id "12" matches the
                        // entry "bl_12". Price groups below are matched by id directly.
                        var warehouses = all_warehouses
                            .Where(w => inventory.warehouses.Contains("bl_" + w.warehouse_id));

                        var price_groups = all_price_groups
                            .Where(pg => inventory.price_groups.Contains(pg.price_group_id));

                        this.checkedListBoxBaselinker_Warehouses.Items
                            .AddRange(warehouses.Select(w => new IdNamePair(w.warehouse_id, w.name)).ToArray());

                        this.checkedListBoxBaselinker_PriceGroups.Items
                            .AddRange(price_groups.Select(pg => new IdNamePair(pg.price_group_id, pg.name)).ToArray());

                        // reselect checked items
                        for (int i = 0; i < checkedListBoxBaselinker_Warehouses.Items.Count; i++)
                        {
                            // Matching is by id, not by object, because the rebuilt items are new
                            // IdNamePair instances.
                            IdNamePair item = (IdNamePair)checkedListBoxBaselinker_Warehouses.Items[i];
                            bool check = checked_Warehouses.Contains(item.id);
                            checkedListBoxBaselinker_Warehouses.SetItemChecked(i, check);
                        }
                        for (int i = 0; i < checkedListBoxBaselinker_PriceGroups.Items.Count; i++)
                        {
                            IdNamePair item = (IdNamePair)checkedListBoxBaselinker_PriceGroups.Items[i];
                            bool check = checked_PriceGroups.Contains(item.id);
                            checkedListBoxBaselinker_PriceGroups.SetItemChecked(i, check);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
            finally
            {
                suspend_UpdateCheckedItems = false;
            }
        }

        /// <summary>
        /// ItemCheck is raised before the new check state is applied, so the KeyUp and MouseUp
        /// overloads below run again after the change to store the final state.
        /// </summary>
        private void checkedListBoxBaselinker_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            UpdateCheckedItems();
        }

        private void checkedListBoxBaselinker_Click(object sender, EventArgs e)
        {
            UpdateCheckedItems();
        }

        /// <summary>
        /// Serializes the checked items of both lists into the hidden text boxes, whichever list
        /// raised the event. These boxes are what SettingsLoaded reads back later.
        /// </summary>
        private void UpdateCheckedItems()
        {
            if (!suspend_UpdateCheckedItems)
            {
                IEnumerable<IdNamePair> whlist = this.checkedListBoxBaselinker_Warehouses.CheckedItems.Cast<IdNamePair>();
                IEnumerable<IdNamePair> pglist = this.checkedListBoxBaselinker_PriceGroups.CheckedItems.Cast<IdNamePair>();
                this.textBoxBaselinker_Warehouses.Text = JsonConvert.SerializeObject(whlist);
                this.textBoxBaselinker_PriceGroups.Text = JsonConvert.SerializeObject(pglist);
            }
        }

        private void checkedListBoxBaselinker_ItemCheck(object sender, KeyEventArgs e)
        {
            UpdateCheckedItems();
        }

        private void checkedListBoxBaselinker_Click(object sender, MouseEventArgs e)
        {
            UpdateCheckedItems();
        }

        /// <summary>
        /// Refreshes the lists for the current inventory, then opens the inventory drop-down.
        /// Opening it raises DropDown, which reloads the inventories from the API.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            LoadWarehouseDetails();
            comboBoxBaselinker_Inventory.DroppedDown = true;
        }

        private void checkBoxBaselinkerUseProductMap_CheckedChanged(object sender, EventArgs e)
        {
            // The map controls are usable only while the option is on. The summary label is
            // refreshed either way, and GetProductMapDetails leaves it empty when the option is
            // off.
            this.panelProductMap.Enabled = checkBoxBaselinker_UseProductMap.Checked;
            GetProductMapDetails();
        }

        private void tabPageBL3_Enter(object sender, EventArgs e)
        {
            // Called with null arguments because the handler ignores them. It only syncs the panel
            // state and the summary when the tab is shown.
            checkBoxBaselinkerUseProductMap_CheckedChanged(null, null);
        }

        /// <summary>
        /// The export URL depends on the token and the inventory. Both are checked first, and all
        /// missing items are combined into one exception so the error box lists them together.
        /// </summary>
        private void linkLabelCreateProductMap_LinkClicked(object sender, LinkLabelLinkClickedEventArgs ea)
        {
            try
            {
                List<string> errors = new List<string>();
                if (string.IsNullOrWhiteSpace(this.textBoxBaselinkerToken.Text))
                {
                    errors.Add("Uzupełnij token BaseLinker i przetestuj połączenie");
                }
                if (string.IsNullOrWhiteSpace(this.comboBoxBaselinker_Inventory.Text))
                {
                    errors.Add("Uzupełnij pole \"Katalog\"");
                }
                if (errors.Count > 0)
                {
                    throw new Exception(string.Join("\r\n", errors));
                }

                Context context = this.GetBrokerContext();
                using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                {
                    string url = client.CreateProductMapXmlUrl();
                    BrariVio.Helper.OpenURLInDefaultBrowser(url);
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }
        /// <summary>
        /// Shows the state of the map file in labelProductMap: empty when the option is off, a
        /// notice when no file exists, otherwise the file's last write time and the number of
        /// variant identifiers. Load errors are shown in the label, not in a message box.
        /// </summary>
        void GetProductMapDetails()
        {
            this.labelProductMap.Text = "";

            Context context = GetBrokerContext();
            if (context.use_product_map)
            {
                if (!System.IO.File.Exists(context.product_map_path))
                {
                    this.labelProductMap.Text = "Plik z mapą nie został jeszcze załadowany";
                }
                else
                {
                    try
                    {
                        using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                        {
                            var map = client.LoadProductMap();
                            DateTime dt = new FileInfo(context.product_map_path).LastWriteTime;

                            // Products with null variants add nothing. Each variant becomes a
                            // (SKU, EAN) pair.
                            var list = map.product
                                .SelectMany(p => (p.variants ?? new Baselinker.Types.ProductMapXml.productsProductVariant[0]).Select(v => new Tuple<string, string>(v.variant_sku, v.variant_ean)));
                            // Only the identifier that matches the configured product id field is
                            // counted, and empty values are skipped. For example, three variants
                            // with SKUs but no EANs give 3 under SKU and 0 otherwise.
                            int prod_count = context.productIdField == Context.ProductIdField.SKU
                                ? list.Count(s => !string.IsNullOrEmpty(s.Item1))
                                : list.Count(s => !string.IsNullOrEmpty(s.Item2));

                            this.labelProductMap.Text = string.Format("Data: {0}, symboli: {1}", dt, prod_count);
                        }
                    }
                    catch (Exception e)
                    {
                        this.labelProductMap.Text = "Błąd: " + e.Message;
                    }
                }
            }

        }

        private void buttonLoadProductMap_Click(object sender, EventArgs ea)
        {
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.RestoreDirectory = true;
                    dialog.Filter = "Pliki XML systemu BaseLinker|*.xml";
                    if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK && !string.IsNullOrWhiteSpace(dialog.FileName))
                    {
                        Context context = this.GetBrokerContext();
                        using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                        {
                            // The chosen file is loaded before the current map is deleted. If
                            // LoadProductMap throws, the existing map file is left as it was.
                            var map = client.LoadProductMap(dialog.FileName);

                            if (File.Exists(context.product_map_path))
                            {
                                // File.Copy without the overwrite flag throws when the target
                                // exists, so the old map is deleted first.
                                File.Delete(context.product_map_path);
                            }
                            File.Copy(dialog.FileName, context.product_map_path);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
            finally
            {
                // Runs after success, cancel or failure, so the label always shows the file that
                // is now on disk.
                GetProductMapDetails();
            }
        }

        private void linkLabelProductMapViaAPI_LinkClicked(object sender, LinkLabelLinkClickedEventArgs ea)
        {
            try
            {
                Context context = this.GetBrokerContext();
                using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                {
                    // The form is given this client and shown modally while the using block still
                    // owns the client.
                    var form = new CreateProductMapForm(client);
                    DialogResult dr = form.ShowDialog(this.ParentForm);

                    if (dr == System.Windows.Forms.DialogResult.OK && form.map != null)
                    {
                        // The map object is serialized to XML in memory first. The old file is
                        // deleted only after serialization returns, and the text is then written
                        // to the map path.
                        var serializer = new System.Xml.Serialization.XmlSerializer(form.map.GetType());
                        StringWriter stringWriter = new StringWriter();
                        using (var writer = System.Xml.XmlWriter.Create(stringWriter))
                        {
                            serializer.Serialize(writer, form.map);
                            if (File.Exists(context.product_map_path))
                            {
                                File.Delete(context.product_map_path);
                            }
                            File.WriteAllText(context.product_map_path, stringWriter.ToString());
                        }
                    }
                    else
                    {
                        // A cancelled or failed build is turned into an exception: the form's own
                        // error if it has one, otherwise a generic one. This makes it appear in
                        // the error box below.
                        if (form.error != null) throw form.error;
                        else throw new Exception("Operacja przerwana");
                    }
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
            finally
            {
                GetProductMapDetails();
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Failures while opening the manual link are ignored.
                BrariVio.Helper.OpenURLInDefaultBrowser(Context.fast_updates_manual);
            }
            catch { }
        }

        /// <summary>
        /// Fills the correction number combo box once per page. After a successful fetch, later
        /// drop-downs return immediately. A failed fetch leaves the cache null, so the next
        /// drop-down tries again.
        /// </summary>
        void LoadBrokerOrderReturnSettings()
        {
            if (_returnExtraFields != null)
            {
                return;
            }

            this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField.Items.Clear();

            try
            {
                Context context = this.GetBrokerContext();
                using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                {
                    _returnExtraFields = client.GetOrderReturnExtraFieldsCommand();
                }

                // The first entry uses id "0" and is labelled as not setting the extra field. It
                // sits above the fields returned by the API.
                IdNamePair emptyExtraFied = new IdNamePair()
                {
                    id = "0",
                    name = "Nie ustawiaj pola dodatkowego"
                };
                this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField.Items.Add(emptyExtraFied);
                this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField.Items.AddRange(_returnExtraFields);
            }
            catch (Exception e)
            {
                Helper.ErrorBox(this.ParentForm, e);
            }
        }

        private void comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField_DropDown(object sender, EventArgs e)
        {
            LoadBrokerOrderReturnSettings();
        }

        /// <summary>
        /// Refetched on every drop-down. Only extra fields with editor type "text" are offered,
        /// because label4 places failure information in this field.
        /// </summary>
        private void comboBoxBaselinker_FailerOrderExtraField_DropDown(object sender, EventArgs e)
        {
            try
            {
                this.comboBoxBaselinker_FailerOrderExtraField.Items.Clear();
                Context context = this.GetBrokerContext();
                using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                {
                    var extra_fields = client.order_extra_fields.Value
                        .Where(f => f.editor_type == "text")
                        .Select(f => new IdNamePair()
                        {
                            id = f.extra_field_id,
                            name = f.name
                        })
                        .ToArray();

                    this.comboBoxBaselinker_FailerOrderExtraField.Items.AddRange(extra_fields);
                }
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this.ParentForm, ex);
            }
        }

        /// <summary>
        /// Refetched on every drop-down. Only return extra fields with editor type "file" are
        /// listed, since this setting chooses where the correction PDF is uploaded.
        /// </summary>
        private void comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField_DropDown(object sender, EventArgs e)
        {
            try
            {
                this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField.Items.Clear();
                Context context = this.GetBrokerContext();
                using (BaselinkerHTTPClient client = new BaselinkerHTTPClient(context))
                {
                    var extra_fields = client.order_return_file_extra_fields.Value
                        .Where(f => f.editor_type == "file")
                        .Select(f => new IdNamePair()
                        {
                            id = f.extra_field_id,
                            name = f.name
                        })
                        .ToArray();

                    this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField.Items.AddRange(extra_fields);
                }
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this.ParentForm, ex);
            }
        }




    }
}

/*
 * Hosts the shop connection settings page, where the user picks the HTTP or REST API, fills in the
 * matching credentials, tests the connection and picks a warehouse. The constructor builds the API
 * type list and pre-fills both shop URL boxes from saved settings. Picking a type shows one panel
 * and re-attaches its URL box. _apiType decides which fields CheckRequiredFields demands and which
 * client the test button builds. The context getters copy the current box values into the context
 * object each client needs, and a link in the warning panel jumps to a change-tracking checkbox
 * elsewhere on the parent form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Broker.BrokerTypes;
using BrariVio;
using IAIHTTP.IAI;

namespace IAIHTTP.Config {
    public partial class ConnectionSettings : ConfigPage {
        /// <summary>
        /// Name given to both shop URL boxes in setup, so whichever box is attached carries it.
        /// </summary>
        const string TextBoxIAI_ShopUrl = "textBoxIAI_ShopUrl";

        /// <summary>
        /// Member names double as the combo item ids: choosing "REST Api (beta)" gives id "Rest",
        /// which Enum.Parse turns into Rest.
        /// </summary>
        private enum ApiType {
            Http = 0,
            Rest = 1
        }
        
        /// <summary>
        /// Starts as Http, the enum default, until the combo's selection changes.
        /// </summary>
        private ApiType _apiType;
        
        /// <summary>
        /// Aliases for textBoxOldApi and textBoxNewApi, detached in setup and re-added to their
        /// panel only while their API type is selected.
        /// </summary>
        private Control _oldApiInputControl;
        private Control _newApiInputControl;

        public ConnectionSettings() {
            InitializeComponent();

            SetupApiTypeInputControls();
        }

        /// <summary>
        /// Success is shown only when Test returns without throwing; any exception from building
        /// the client or testing has its message shown instead.
        /// </summary>
        private void buttonTestujBroker_Click(object sender, EventArgs ea) {
            try {
                
                if (_apiType == ApiType.Http) {
                    Context context = GetBrokerContext();
                    using (IAIHTTPClient iai = new IAIHTTPClient(context)) {
                        iai.Test();
                    }
                }
                else {
                    using (var restBrokerClient = new IAI_Rest.IAI_RestClient(GetRestBrokerContext())) {
                        restBrokerClient.Test();
                    }
                }
                
                
                Helper.MessageBox(
                    ParentForm,
                    "Połączenie z serwerem nawiązane pomyślnie.",
                    "Sukces",
                    MessageBoxIcon.Information,
                    MessageBoxButtons.OK
                );
            }
            catch (Exception e) {
                Helper.ErrorBox(ParentForm, e);
            }
        }

        /// <summary>
        /// Control text must be read on the UI thread, so from a worker thread the build runs
        /// through the synchronous Invoke, which fills context before returning.
        /// </summary>
        public Context GetBrokerContext() {
            Context context = null;
            if (ParentForm.InvokeRequired) {
                ParentForm.Invoke(new Action(() => {
                    context = _GetBrokerContext();
                }));
            }
            else {
                context = _GetBrokerContext();
            }
            return context;
        }

        private Context _GetBrokerContext() {
            Context context = new Context(StorePlatform.IAI, false) {
                shop_url = textBoxOldApi.Text,
                user_name = textBoxIAI_UserName.Text,
                password = textBoxIAI_Password.Text,
                storePlatform = StorePlatform.IAI
            };
            return context;
        }
        
        /// <summary>
        /// Reads the REST boxes directly, without the thread marshaling done in GetBrokerContext.
        /// </summary>
        public IAI_Rest.Context GetRestBrokerContext() {
            IAI_Rest.Context context = new IAI_Rest.Context(false) { 
                shop_url = textBoxNewApi.Text,
                api_key = textBoxIAI_ApiKey.Text
            };
            return context;
        }

        /// <summary>
        /// Returns the label of each empty field, prefixed with the section name, and an empty list
        /// means every field is filled. For example, HTTP mode with no password and no warehouse
        /// gives two entries. The REST branch tests only for null or empty, so a value of spaces
        /// counts as filled.
        /// </summary>
        public override IEnumerable<string> CheckRequiredFields() {
            List<string> required = new List<string>();
            
            if (_apiType == ApiType.Http) {
                if (string.IsNullOrWhiteSpace(_oldApiInputControl.Text))
                    required.Add("Połączenie ze sklepem > " + labelShopUrl.Text);
                if (string.IsNullOrWhiteSpace(textBoxIAI_UserName.Text))
                    required.Add("Połączenie ze sklepem > " + labelUserName.Text);
                if (string.IsNullOrWhiteSpace(textBoxIAI_Password.Text))
                    required.Add("Połączenie ze sklepem > " + labelPassword.Text);
                if (string.IsNullOrWhiteSpace(comboBoxIAI_StockId.Text))
                    required.Add("Połączenie ze sklepem > " + labelWarehouseId.Text);

                return required;
            }
            else {
                if (string.IsNullOrEmpty(_newApiInputControl.Text))
                    required.Add("Połączenie ze sklepem > " + labelShopUrlRest.Text);
                if (string.IsNullOrEmpty(textBoxIAI_ApiKey.Text)) 
                    required.Add("Połączenie ze sklepem > " + labelApiKey.Text);
                
                return required;
            }
            
        }

        /// <summary>
        /// Reloads the warehouse list from the HTTP API each time the list opens, using the current
        /// box values; on failure the list stays cleared and the error is shown.
        /// </summary>
        private void comboBoxIAI_StockId_DropDown(object sender, EventArgs ea) {
            try {

                comboBoxIAI_StockId.Items.Clear();

                Context context = GetBrokerContext();

                using (IAIHTTPClient iai = new IAIHTTPClient(context)) {

                    IEnumerable<IdNamePair> warehouses = iai.GetStocks();
                    comboBoxIAI_StockId.Items.AddRange(warehouses.ToArray());

                }
            }
            catch (Exception e) {
                Helper.ErrorBox(ParentForm, e);
            }
        }
        
        private void comboBoxSelectApiType_SelectedIndexChanged(object sender, EventArgs e) {
            // A null selection gives a null id, which Enum.Parse rejects with an exception.
            _apiType = (ApiType)Enum.Parse(typeof(ApiType), ((IdNamePair)comboBoxSelectApiType.SelectedItem)?.id);
            if (_apiType == ApiType.Rest) {
                SetRestApiInputBoxControl();
            }
            else
                SetHttpApiInputBoxControl();
        }

        private void SetHttpApiInputBoxControl() {
            // The URL box moves between panels, so it leaves the hidden one and joins the shown
            // one; BringToFront matters because both panels share one location.
            panelNewApiConfig.Controls.Remove(_newApiInputControl);

            // ustaw widocznosc
            panelNewApiConfig.Visible = false;
            panelOldApiConfig.Visible = true;

            panelOldApiConfig.BringToFront();

            panelOldApiConfig.Controls.Add(_oldApiInputControl);
        }

        private void SetRestApiInputBoxControl() {
            // Mirror of SetHttpApiInputBoxControl for the REST panel.
            panelOldApiConfig.Controls.Remove(_oldApiInputControl);
            
            // ustaw widocznosc
            panelOldApiConfig.Visible = false;
            panelNewApiConfig.Visible = true;
            
            panelNewApiConfig.BringToFront();

            panelNewApiConfig.Controls.Add(_newApiInputControl);
        }

        private void SetupApiTypeInputControls() {
            comboBoxSelectApiType.Items.AddRange(
                new[] {
                    new IdNamePair() {
                        id = $"{ApiType.Http}",
                        name = "HTTP Api"
                    },
                    new IdNamePair() {
                        id = $"{ApiType.Rest}",
                        name = "REST Api (beta)"
                    }
                }
            );
            
            _oldApiInputControl = textBoxOldApi;
            _newApiInputControl = textBoxNewApi;

            // Both URL boxes start with the same saved shop URL.
            var shopUrl = BrariVio.Settings.GetString("IAI_ShopUrl");
            
            _oldApiInputControl.Text = shopUrl;
            _newApiInputControl.Text = shopUrl;
            
            // After this, neither URL box is on screen until a type is selected.
            panelOldApiConfig.Controls.Remove(_oldApiInputControl);
            panelNewApiConfig.Controls.Remove(_newApiInputControl);

            // Gdzieś zmiena w którymś pakienie dostała inny identyfiaktor, podmieńmy więc na ten, który 
            // używany jest w pakiecie solvonix_iai
            if (_oldApiInputControl.Name != TextBoxIAI_ShopUrl) {
                _oldApiInputControl.Name = TextBoxIAI_ShopUrl;
            }
            if (_newApiInputControl.Name != TextBoxIAI_ShopUrl) {
                _newApiInputControl.Name = TextBoxIAI_ShopUrl;
            }

            // Shown only when the change-tracking setting is off, and read once at construction.
            panelPricingWarning.Visible = !Settings.GetBool("SledzenieZmian");
        }
        
        /// <summary>
        /// Depth-first search that returns the first CheckBox with this name, or null; it descends
        /// into every control, matching or not.
        /// </summary>
        private CheckBox FindCheckBoxSledzenieZmian(Control parentControl) {
            // Searching all controls in parent
            foreach (Control control in parentControl.Controls) {
                if (control is CheckBox t && t.Name == "checkBoxSledzenieZmian") {
                    return t;
                }

                // Recursively search child controls
                CheckBox withName = FindCheckBoxSledzenieZmian(control);
                if (withName != null) {
                    return withName;
                }
            }

            return null; // Not found
        }

        private CheckBox SearchForCheckBoxSledzenieZmian() {
            var form = GetParentForm();
            if (form != null) {
                return FindCheckBoxSledzenieZmian(form);
            }
                
            return null;
        }

        /// <summary>
        /// Nearest TabControl ancestor, or null.
        /// </summary>
        private TabControl GetParentTabControl(Control c) {
            Control parent = c.Parent;
            while (parent != null) {
                if (parent is TabControl t) {
                    return t;
                }

                parent = parent.Parent;
            }

            return null;
        }
        
        private TabPage GetParentTabPage(Control c) {
            Control parent = c.Parent;
            while (parent != null) {
                if (parent is TabPage t) {
                    return t;
                }

                parent = parent.Parent;
            }

            return null;
        }

        /// <summary>
        /// Walks up from this page to the nearest Form, giving null while the page is not hosted in
        /// one.
        /// </summary>
        private Form GetParentForm() {
            Control parent = Parent;
            while (parent != null) {
                if (parent is Form t) {
                    return t;
                }

                parent = parent.Parent;
            }

            return null;
        }

        /// <summary>
        /// Does nothing unless the checkbox is found inside a tab page of a tab control; then that
        /// page is selected and the checkbox blinks green.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            var control = SearchForCheckBoxSledzenieZmian();
            if (control != null) {
                var form = GetParentForm();
                var tab = GetParentTabControl(control);
                if (tab != null) {
                    var page = GetParentTabPage(control);
                    if (page != null) {
                        tab.SelectedTab = page;
                        SolvonixTools.FormTools.BlinkControlGreen(control);
                    }
                }
            }
        }
    }
}

namespace BaselinkerHTTP.Config
{
    partial class ConnectionSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionSettings));
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxBaselinkerToken = new System.Windows.Forms.TextBox();
            this.buttonTestujBroker = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxBaselinkerMaxRequestRate = new System.Windows.Forms.TextBox();
            this.textBoxBaselinkerShopNotes = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.comboBoxBaselinkerShippingTaxMode = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxBaselinkerDaysOffset = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxInvoiceSeries = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxBaselinkerDeliveryTaxRate = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxBaselinker_GetUnconfirmedOrders = new System.Windows.Forms.CheckBox();
            this.tabControlBL1 = new System.Windows.Forms.TabControl();
            this.tabPageBL1 = new System.Windows.Forms.TabPage();
            this.comboBoxBaselinker_FailerOrderExtraField = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxBrokerOrderReturnsSettings = new System.Windows.Forms.GroupBox();
            this.labelOrderReturnOptionalPdfFieldInfo = new SolvonixTools.Controls.InfoPopupControl();
            this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBoxBaseLinker_GetOnlyConfirmedReturns = new System.Windows.Forms.CheckBox();
            this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField = new System.Windows.Forms.ComboBox();
            this.labelSetCorrectionNumberToShopReturnExtraField = new System.Windows.Forms.Label();
            this.tabPageBL2 = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxBaselinker_Warehouses = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxBaselinker_PriceGroups = new System.Windows.Forms.TextBox();
            this.comboBoxBaselinker_Inventory = new System.Windows.Forms.ComboBox();
            this.checkedListBoxBaselinker_Warehouses = new System.Windows.Forms.CheckedListBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.checkedListBoxBaselinker_PriceGroups = new System.Windows.Forms.CheckedListBox();
            this.tabPageBL3 = new System.Windows.Forms.TabPage();
            this.checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku = new System.Windows.Forms.CheckBox();
            this.vatIdFilteringControl1 = new Broker.BrokerTypes.VatIdFilteringControl();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.checkBoxBaselinker_FastUpdates = new System.Windows.Forms.CheckBox();
            this.panelProductMap = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabelProductMapViaAPI = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelCreateProductMap = new System.Windows.Forms.LinkLabel();
            this.labelProductMap = new System.Windows.Forms.Label();
            this.buttonLoadProductMap = new System.Windows.Forms.Button();
            this.checkBoxBaselinker_UseProductMap = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.tabControlBL1.SuspendLayout();
            this.tabPageBL1.SuspendLayout();
            this.groupBoxBrokerOrderReturnsSettings.SuspendLayout();
            this.tabPageBL2.SuspendLayout();
            this.tabPageBL3.SuspendLayout();
            this.panelProductMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label27.Location = new System.Drawing.Point(9, 9);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(58, 13);
            this.label27.TabIndex = 48;
            this.label27.Text = "Token API";
            this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxBaselinkerToken
            // 
            this.textBoxBaselinkerToken.Location = new System.Drawing.Point(161, 6);
            this.textBoxBaselinkerToken.Name = "textBoxBaselinkerToken";
            this.textBoxBaselinkerToken.Size = new System.Drawing.Size(378, 20);
            this.textBoxBaselinkerToken.TabIndex = 0;
            // 
            // buttonTestujBroker
            // 
            this.buttonTestujBroker.Location = new System.Drawing.Point(161, 32);
            this.buttonTestujBroker.Name = "buttonTestujBroker";
            this.buttonTestujBroker.Size = new System.Drawing.Size(75, 23);
            this.buttonTestujBroker.TabIndex = 2;
            this.buttonTestujBroker.Text = "Testuj";
            this.buttonTestujBroker.UseVisualStyleBackColor = true;
            this.buttonTestujBroker.Click += new System.EventHandler(this.buttonTestujBroker_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(9, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 56;
            this.label3.Text = "Limit zapytań (n/min)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxBaselinkerMaxRequestRate
            // 
            this.textBoxBaselinkerMaxRequestRate.Location = new System.Drawing.Point(161, 61);
            this.textBoxBaselinkerMaxRequestRate.Name = "textBoxBaselinkerMaxRequestRate";
            this.textBoxBaselinkerMaxRequestRate.Size = new System.Drawing.Size(75, 20);
            this.textBoxBaselinkerMaxRequestRate.TabIndex = 6;
            // 
            // textBoxBaselinkerShopNotes
            // 
            this.textBoxBaselinkerShopNotes.Location = new System.Drawing.Point(161, 87);
            this.textBoxBaselinkerShopNotes.Multiline = true;
            this.textBoxBaselinkerShopNotes.Name = "textBoxBaselinkerShopNotes";
            this.textBoxBaselinkerShopNotes.Size = new System.Drawing.Size(341, 75);
            this.textBoxBaselinkerShopNotes.TabIndex = 7;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(9, 90);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(146, 13);
            this.linkLabel1.TabIndex = 59;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Zawartość pola {shop_notes}";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // comboBoxBaselinkerShippingTaxMode
            // 
            this.comboBoxBaselinkerShippingTaxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaselinkerShippingTaxMode.FormattingEnabled = true;
            this.comboBoxBaselinkerShippingTaxMode.Items.AddRange(new object[] {
            "Fixed - stała",
            "Highest - najwyższa stawka za towar z zamówienia",
            "Lowest - najniższa stawka za towar z zamówienia",
            "Last - stawka z ostatniej pozycji na zamówieniu"});
            this.comboBoxBaselinkerShippingTaxMode.Location = new System.Drawing.Point(161, 168);
            this.comboBoxBaselinkerShippingTaxMode.Name = "comboBoxBaselinkerShippingTaxMode";
            this.comboBoxBaselinkerShippingTaxMode.Size = new System.Drawing.Size(378, 21);
            this.comboBoxBaselinkerShippingTaxMode.TabIndex = 9;
            this.comboBoxBaselinkerShippingTaxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaselinkerShippingTaxMode_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 171);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 13);
            this.label5.TabIndex = 62;
            this.label5.Text = "Stawka VAT za transport";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(9, 252);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(161, 13);
            this.label6.TabIndex = 65;
            this.label6.Text = "Ładuj zamówienia nie starsze niż";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxBaselinkerDaysOffset
            // 
            this.textBoxBaselinkerDaysOffset.Location = new System.Drawing.Point(175, 249);
            this.textBoxBaselinkerDaysOffset.Name = "textBoxBaselinkerDaysOffset";
            this.textBoxBaselinkerDaysOffset.Size = new System.Drawing.Size(75, 20);
            this.textBoxBaselinkerDaysOffset.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.Location = new System.Drawing.Point(256, 252);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 13);
            this.label7.TabIndex = 66;
            this.label7.Text = "dni";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBoxInvoiceSeries
            // 
            this.comboBoxInvoiceSeries.FormattingEnabled = true;
            this.comboBoxInvoiceSeries.Items.AddRange(new object[] {
            "Fixed - stała (23%)",
            "Highest - najwyższa stawka za towar z zamówienia",
            "Lowest - najniższa stawka za towar z zamówienia",
            "Last - stawka z ostatniej pozycji na zamówieniu"});
            this.comboBoxInvoiceSeries.Location = new System.Drawing.Point(161, 223);
            this.comboBoxInvoiceSeries.Name = "comboBoxInvoiceSeries";
            this.comboBoxInvoiceSeries.Size = new System.Drawing.Size(378, 21);
            this.comboBoxInvoiceSeries.TabIndex = 10;
            this.comboBoxInvoiceSeries.DropDown += new System.EventHandler(this.comboBoxInvoiceSeries_DropDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 226);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 13);
            this.label8.TabIndex = 67;
            this.label8.Text = "Seria numeracji faktur";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxBaselinkerDeliveryTaxRate);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new System.Drawing.Point(1, 192);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(538, 28);
            this.panel1.TabIndex = 68;
            // 
            // textBoxBaselinkerDeliveryTaxRate
            // 
            this.textBoxBaselinkerDeliveryTaxRate.Location = new System.Drawing.Point(206, 4);
            this.textBoxBaselinkerDeliveryTaxRate.Name = "textBoxBaselinkerDeliveryTaxRate";
            this.textBoxBaselinkerDeliveryTaxRate.Size = new System.Drawing.Size(137, 20);
            this.textBoxBaselinkerDeliveryTaxRate.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(137, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Stawka (%):";
            // 
            // checkBoxBaselinker_GetUnconfirmedOrders
            // 
            this.checkBoxBaselinker_GetUnconfirmedOrders.AutoSize = true;
            this.checkBoxBaselinker_GetUnconfirmedOrders.Location = new System.Drawing.Point(12, 279);
            this.checkBoxBaselinker_GetUnconfirmedOrders.Name = "checkBoxBaselinker_GetUnconfirmedOrders";
            this.checkBoxBaselinker_GetUnconfirmedOrders.Size = new System.Drawing.Size(202, 17);
            this.checkBoxBaselinker_GetUnconfirmedOrders.TabIndex = 69;
            this.checkBoxBaselinker_GetUnconfirmedOrders.Text = "Pobieraj niepotwierdzone zamówienia";
            this.checkBoxBaselinker_GetUnconfirmedOrders.UseVisualStyleBackColor = true;
            // 
            // tabControlBL1
            // 
            this.tabControlBL1.Controls.Add(this.tabPageBL1);
            this.tabControlBL1.Controls.Add(this.tabPageBL2);
            this.tabControlBL1.Controls.Add(this.tabPageBL3);
            this.tabControlBL1.Location = new System.Drawing.Point(3, 3);
            this.tabControlBL1.Name = "tabControlBL1";
            this.tabControlBL1.SelectedIndex = 0;
            this.tabControlBL1.Size = new System.Drawing.Size(557, 513);
            this.tabControlBL1.TabIndex = 72;
            // 
            // tabPageBL1
            // 
            this.tabPageBL1.Controls.Add(this.comboBoxBaselinker_FailerOrderExtraField);
            this.tabPageBL1.Controls.Add(this.label4);
            this.tabPageBL1.Controls.Add(this.groupBoxBrokerOrderReturnsSettings);
            this.tabPageBL1.Controls.Add(this.textBoxBaselinkerToken);
            this.tabPageBL1.Controls.Add(this.buttonTestujBroker);
            this.tabPageBL1.Controls.Add(this.label27);
            this.tabPageBL1.Controls.Add(this.checkBoxBaselinker_GetUnconfirmedOrders);
            this.tabPageBL1.Controls.Add(this.panel1);
            this.tabPageBL1.Controls.Add(this.comboBoxInvoiceSeries);
            this.tabPageBL1.Controls.Add(this.textBoxBaselinkerMaxRequestRate);
            this.tabPageBL1.Controls.Add(this.label8);
            this.tabPageBL1.Controls.Add(this.label3);
            this.tabPageBL1.Controls.Add(this.label7);
            this.tabPageBL1.Controls.Add(this.textBoxBaselinkerShopNotes);
            this.tabPageBL1.Controls.Add(this.label6);
            this.tabPageBL1.Controls.Add(this.linkLabel1);
            this.tabPageBL1.Controls.Add(this.textBoxBaselinkerDaysOffset);
            this.tabPageBL1.Controls.Add(this.comboBoxBaselinkerShippingTaxMode);
            this.tabPageBL1.Controls.Add(this.label5);
            this.tabPageBL1.Location = new System.Drawing.Point(4, 22);
            this.tabPageBL1.Name = "tabPageBL1";
            this.tabPageBL1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBL1.Size = new System.Drawing.Size(549, 487);
            this.tabPageBL1.TabIndex = 0;
            this.tabPageBL1.Text = "Podstawowe";
            this.tabPageBL1.UseVisualStyleBackColor = true;
            // 
            // comboBoxBaselinker_FailerOrderExtraField
            // 
            this.comboBoxBaselinker_FailerOrderExtraField.FormattingEnabled = true;
            this.comboBoxBaselinker_FailerOrderExtraField.Items.AddRange(new object[] {
            "Fixed - stała (23%)",
            "Highest - najwyższa stawka za towar z zamówienia",
            "Lowest - najniższa stawka za towar z zamówienia",
            "Last - stawka z ostatniej pozycji na zamówieniu"});
            this.comboBoxBaselinker_FailerOrderExtraField.Location = new System.Drawing.Point(161, 321);
            this.comboBoxBaselinker_FailerOrderExtraField.Name = "comboBoxBaselinker_FailerOrderExtraField";
            this.comboBoxBaselinker_FailerOrderExtraField.Size = new System.Drawing.Size(378, 21);
            this.comboBoxBaselinker_FailerOrderExtraField.TabIndex = 75;
            this.comboBoxBaselinker_FailerOrderExtraField.DropDown += new System.EventHandler(this.comboBoxBaselinker_FailerOrderExtraField_DropDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 305);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(465, 13);
            this.label4.TabIndex = 76;
            this.label4.Text = "W przypadku błędu importu lub realizacji zamówienia, umieść informację w tym polu dodatkowym:";
            // 
            // groupBoxBrokerOrderReturnsSettings
            // 
            this.groupBoxBrokerOrderReturnsSettings.Controls.Add(this.labelOrderReturnOptionalPdfFieldInfo);
            this.groupBoxBrokerOrderReturnsSettings.Controls.Add(this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField);
            this.groupBoxBrokerOrderReturnsSettings.Controls.Add(this.label10);
            this.groupBoxBrokerOrderReturnsSettings.Controls.Add(this.checkBoxBaseLinker_GetOnlyConfirmedReturns);
            this.groupBoxBrokerOrderReturnsSettings.Controls.Add(this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField);
            this.groupBoxBrokerOrderReturnsSettings.Controls.Add(this.labelSetCorrectionNumberToShopReturnExtraField);
            this.groupBoxBrokerOrderReturnsSettings.Location = new System.Drawing.Point(3, 359);
            this.groupBoxBrokerOrderReturnsSettings.Name = "groupBoxBrokerOrderReturnsSettings";
            this.groupBoxBrokerOrderReturnsSettings.Size = new System.Drawing.Size(543, 112);
            this.groupBoxBrokerOrderReturnsSettings.TabIndex = 74;
            this.groupBoxBrokerOrderReturnsSettings.TabStop = false;
            this.groupBoxBrokerOrderReturnsSettings.Text = "Zwroty";
            // 
            // labelOrderReturnOptionalPdfFieldInfo
            // 
            this.labelOrderReturnOptionalPdfFieldInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelOrderReturnOptionalPdfFieldInfo.BackgroundColor = System.Drawing.Color.White;
            this.labelOrderReturnOptionalPdfFieldInfo.BorderColor = System.Drawing.Color.AliceBlue;
            this.labelOrderReturnOptionalPdfFieldInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelOrderReturnOptionalPdfFieldInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelOrderReturnOptionalPdfFieldInfo.Location = new System.Drawing.Point(520, 82);
            this.labelOrderReturnOptionalPdfFieldInfo.Name = "labelOrderReturnOptionalPdfFieldInfo";
            this.labelOrderReturnOptionalPdfFieldInfo.Size = new System.Drawing.Size(23, 13);
            this.labelOrderReturnOptionalPdfFieldInfo.TabIndex = 79;
            this.labelOrderReturnOptionalPdfFieldInfo.Text = "Podczas przesyłania PDF zwrotów do BaseLinker, bedzie użyte wybrane pole dodatkowe zwrotu, zamiast dedykowanego pola na PDF korekt.";
            this.labelOrderReturnOptionalPdfFieldInfo.TextColor = System.Drawing.Color.Black;
            // 
            // comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField
            // 
            this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField.FormattingEnabled = true;
            this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField.Location = new System.Drawing.Point(249, 78);
            this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField.Name = "comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField";
            this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField.Size = new System.Drawing.Size(264, 21);
            this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField.TabIndex = 78;
            this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField.DropDown += new System.EventHandler(this.comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField_DropDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.Location = new System.Drawing.Point(9, 80);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(200, 13);
            this.label10.TabIndex = 77;
            this.label10.Text = "Pole dodatkowe dla plików PDF zwrotów";
            // 
            // checkBoxBaseLinker_GetOnlyConfirmedReturns
            // 
            this.checkBoxBaseLinker_GetOnlyConfirmedReturns.AutoSize = true;
            this.checkBoxBaseLinker_GetOnlyConfirmedReturns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxBaseLinker_GetOnlyConfirmedReturns.Location = new System.Drawing.Point(12, 24);
            this.checkBoxBaseLinker_GetOnlyConfirmedReturns.Name = "checkBoxBaseLinker_GetOnlyConfirmedReturns";
            this.checkBoxBaseLinker_GetOnlyConfirmedReturns.Size = new System.Drawing.Size(168, 17);
            this.checkBoxBaseLinker_GetOnlyConfirmedReturns.TabIndex = 76;
            this.checkBoxBaseLinker_GetOnlyConfirmedReturns.Text = "Pobieraj tylko zaakceptowane";
            this.checkBoxBaseLinker_GetOnlyConfirmedReturns.UseVisualStyleBackColor = true;
            // 
            // comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField
            // 
            this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField.FormattingEnabled = true;
            this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField.Location = new System.Drawing.Point(249, 51);
            this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField.Name = "comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField";
            this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField.Size = new System.Drawing.Size(287, 21);
            this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField.TabIndex = 75;
            this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField.DropDown += new System.EventHandler(this.comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField_DropDown);
            // 
            // labelSetCorrectionNumberToShopReturnExtraField
            // 
            this.labelSetCorrectionNumberToShopReturnExtraField.AutoSize = true;
            this.labelSetCorrectionNumberToShopReturnExtraField.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSetCorrectionNumberToShopReturnExtraField.Location = new System.Drawing.Point(9, 54);
            this.labelSetCorrectionNumberToShopReturnExtraField.Name = "labelSetCorrectionNumberToShopReturnExtraField";
            this.labelSetCorrectionNumberToShopReturnExtraField.Size = new System.Drawing.Size(219, 13);
            this.labelSetCorrectionNumberToShopReturnExtraField.TabIndex = 74;
            this.labelSetCorrectionNumberToShopReturnExtraField.Text = "Pole dodatkowe do wpisania numeru korekty";
            // 
            // tabPageBL2
            // 
            this.tabPageBL2.Controls.Add(this.button1);
            this.tabPageBL2.Controls.Add(this.textBoxBaselinker_Warehouses);
            this.tabPageBL2.Controls.Add(this.label11);
            this.tabPageBL2.Controls.Add(this.textBoxBaselinker_PriceGroups);
            this.tabPageBL2.Controls.Add(this.comboBoxBaselinker_Inventory);
            this.tabPageBL2.Controls.Add(this.checkedListBoxBaselinker_Warehouses);
            this.tabPageBL2.Controls.Add(this.label12);
            this.tabPageBL2.Controls.Add(this.label13);
            this.tabPageBL2.Controls.Add(this.checkedListBoxBaselinker_PriceGroups);
            this.tabPageBL2.Location = new System.Drawing.Point(4, 22);
            this.tabPageBL2.Name = "tabPageBL2";
            this.tabPageBL2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBL2.Size = new System.Drawing.Size(549, 464);
            this.tabPageBL2.TabIndex = 1;
            this.tabPageBL2.Text = "Konfiguracja magazynów";
            this.tabPageBL2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(496, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxBaselinker_Warehouses
            // 
            this.textBoxBaselinker_Warehouses.Location = new System.Drawing.Point(9, 185);
            this.textBoxBaselinker_Warehouses.Name = "textBoxBaselinker_Warehouses";
            this.textBoxBaselinker_Warehouses.Size = new System.Drawing.Size(100, 20);
            this.textBoxBaselinker_Warehouses.TabIndex = 8;
            this.textBoxBaselinker_Warehouses.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(46, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Katalog:";
            // 
            // textBoxBaselinker_PriceGroups
            // 
            this.textBoxBaselinker_PriceGroups.Location = new System.Drawing.Point(9, 159);
            this.textBoxBaselinker_PriceGroups.Name = "textBoxBaselinker_PriceGroups";
            this.textBoxBaselinker_PriceGroups.Size = new System.Drawing.Size(100, 20);
            this.textBoxBaselinker_PriceGroups.TabIndex = 7;
            this.textBoxBaselinker_PriceGroups.Visible = false;
            // 
            // comboBoxBaselinker_Inventory
            // 
            this.comboBoxBaselinker_Inventory.FormattingEnabled = true;
            this.comboBoxBaselinker_Inventory.Location = new System.Drawing.Point(148, 11);
            this.comboBoxBaselinker_Inventory.Name = "comboBoxBaselinker_Inventory";
            this.comboBoxBaselinker_Inventory.Size = new System.Drawing.Size(342, 21);
            this.comboBoxBaselinker_Inventory.TabIndex = 0;
            this.comboBoxBaselinker_Inventory.DropDown += new System.EventHandler(this.comboBoxBaselinker_Inventory_DropDown);
            this.comboBoxBaselinker_Inventory.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaselinker_Inventory_SelectedIndexChanged);
            this.comboBoxBaselinker_Inventory.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxBaselinker_Inventory_MouseDoubleClick);
            // 
            // checkedListBoxBaselinker_Warehouses
            // 
            this.checkedListBoxBaselinker_Warehouses.CheckOnClick = true;
            this.checkedListBoxBaselinker_Warehouses.FormattingEnabled = true;
            this.checkedListBoxBaselinker_Warehouses.Location = new System.Drawing.Point(148, 123);
            this.checkedListBoxBaselinker_Warehouses.Name = "checkedListBoxBaselinker_Warehouses";
            this.checkedListBoxBaselinker_Warehouses.Size = new System.Drawing.Size(378, 79);
            this.checkedListBoxBaselinker_Warehouses.TabIndex = 3;
            this.checkedListBoxBaselinker_Warehouses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxBaselinker_ItemCheck);
            this.checkedListBoxBaselinker_Warehouses.Click += new System.EventHandler(this.checkedListBoxBaselinker_Click);
            this.checkedListBoxBaselinker_Warehouses.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkedListBoxBaselinker_ItemCheck);
            this.checkedListBoxBaselinker_Warehouses.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkedListBoxBaselinker_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 40);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Grupy cenowe:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 125);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(58, 13);
            this.label13.TabIndex = 5;
            this.label13.Text = "Magazyny:";
            // 
            // checkedListBoxBaselinker_PriceGroups
            // 
            this.checkedListBoxBaselinker_PriceGroups.CheckOnClick = true;
            this.checkedListBoxBaselinker_PriceGroups.FormattingEnabled = true;
            this.checkedListBoxBaselinker_PriceGroups.Location = new System.Drawing.Point(148, 38);
            this.checkedListBoxBaselinker_PriceGroups.Name = "checkedListBoxBaselinker_PriceGroups";
            this.checkedListBoxBaselinker_PriceGroups.Size = new System.Drawing.Size(378, 79);
            this.checkedListBoxBaselinker_PriceGroups.TabIndex = 2;
            this.checkedListBoxBaselinker_PriceGroups.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkedListBoxBaselinker_ItemCheck);
            this.checkedListBoxBaselinker_PriceGroups.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkedListBoxBaselinker_Click);
            // 
            // tabPageBL3
            // 
            this.tabPageBL3.Controls.Add(this.checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku);
            this.tabPageBL3.Controls.Add(this.vatIdFilteringControl1);
            this.tabPageBL3.Controls.Add(this.linkLabel2);
            this.tabPageBL3.Controls.Add(this.checkBoxBaselinker_FastUpdates);
            this.tabPageBL3.Controls.Add(this.panelProductMap);
            this.tabPageBL3.Controls.Add(this.checkBoxBaselinker_UseProductMap);
            this.tabPageBL3.Location = new System.Drawing.Point(4, 22);
            this.tabPageBL3.Name = "tabPageBL3";
            this.tabPageBL3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBL3.Size = new System.Drawing.Size(549, 464);
            this.tabPageBL3.TabIndex = 2;
            this.tabPageBL3.Text = "Zaawansowane";
            this.tabPageBL3.UseVisualStyleBackColor = true;
            this.tabPageBL3.Enter += new System.EventHandler(this.tabPageBL3_Enter);
            // 
            // checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku
            // 
            this.checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku.AutoSize = true;
            this.checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku.Location = new System.Drawing.Point(6, 301);
            this.checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku.Name = "checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku";
            this.checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku.Size = new System.Drawing.Size(433, 17);
            this.checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku.TabIndex = 5;
            this.checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku.Text = "Podczas aktualizacji produktu w sklepie przesyłaj symbol produktu ERP jako kod SKU";
            this.checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku.UseVisualStyleBackColor = true;
            // 
            // vatIdFilteringControl1
            // 
            this.vatIdFilteringControl1.Location = new System.Drawing.Point(3, 207);
            this.vatIdFilteringControl1.Name = "vatIdFilteringControl1";
            this.vatIdFilteringControl1.Size = new System.Drawing.Size(409, 88);
            this.vatIdFilteringControl1.TabIndex = 3;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(299, 7);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(13, 13);
            this.linkLabel2.TabIndex = 1;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "?";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // checkBoxBaselinker_FastUpdates
            // 
            this.checkBoxBaselinker_FastUpdates.AutoSize = true;
            this.checkBoxBaselinker_FastUpdates.Location = new System.Drawing.Point(6, 6);
            this.checkBoxBaselinker_FastUpdates.Name = "checkBoxBaselinker_FastUpdates";
            this.checkBoxBaselinker_FastUpdates.Size = new System.Drawing.Size(256, 17);
            this.checkBoxBaselinker_FastUpdates.TabIndex = 0;
            this.checkBoxBaselinker_FastUpdates.Text = "Użyj mechanizmu szybkiej aktualizacji produktów";
            this.checkBoxBaselinker_FastUpdates.UseVisualStyleBackColor = true;
            // 
            // panelProductMap
            // 
            this.panelProductMap.Controls.Add(this.label2);
            this.panelProductMap.Controls.Add(this.linkLabelProductMapViaAPI);
            this.panelProductMap.Controls.Add(this.label1);
            this.panelProductMap.Controls.Add(this.linkLabelCreateProductMap);
            this.panelProductMap.Controls.Add(this.labelProductMap);
            this.panelProductMap.Controls.Add(this.buttonLoadProductMap);
            this.panelProductMap.Location = new System.Drawing.Point(0, 50);
            this.panelProductMap.Name = "panelProductMap";
            this.panelProductMap.Size = new System.Drawing.Size(549, 151);
            this.panelProductMap.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Wolniejsze; bez ograniczeń";
            // 
            // linkLabelProductMapViaAPI
            // 
            this.linkLabelProductMapViaAPI.AutoSize = true;
            this.linkLabelProductMapViaAPI.Location = new System.Drawing.Point(6, 79);
            this.linkLabelProductMapViaAPI.Name = "linkLabelProductMapViaAPI";
            this.linkLabelProductMapViaAPI.Size = new System.Drawing.Size(170, 13);
            this.linkLabelProductMapViaAPI.TabIndex = 2;
            this.linkLabelProductMapViaAPI.TabStop = true;
            this.linkLabelProductMapViaAPI.Text = "Utwórz mapę produktów przez API";
            this.linkLabelProductMapViaAPI.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelProductMapViaAPI_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(370, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Szybsze; BaseLinker ogranicza liczbę eksportów do 20 na każde 24 godziny.";
            // 
            // linkLabelCreateProductMap
            // 
            this.linkLabelCreateProductMap.AutoSize = true;
            this.linkLabelCreateProductMap.Location = new System.Drawing.Point(6, 39);
            this.linkLabelCreateProductMap.Name = "linkLabelCreateProductMap";
            this.linkLabelCreateProductMap.Size = new System.Drawing.Size(223, 13);
            this.linkLabelCreateProductMap.TabIndex = 1;
            this.linkLabelCreateProductMap.TabStop = true;
            this.linkLabelCreateProductMap.Text = "Pobierz mapę produktów z panelu BaseLinker";
            this.linkLabelCreateProductMap.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateProductMap_LinkClicked);
            // 
            // labelProductMap
            // 
            this.labelProductMap.AutoSize = true;
            this.labelProductMap.Location = new System.Drawing.Point(261, 8);
            this.labelProductMap.Name = "labelProductMap";
            this.labelProductMap.Size = new System.Drawing.Size(0, 13);
            this.labelProductMap.TabIndex = 1;
            // 
            // buttonLoadProductMap
            // 
            this.buttonLoadProductMap.Location = new System.Drawing.Point(6, 3);
            this.buttonLoadProductMap.Name = "buttonLoadProductMap";
            this.buttonLoadProductMap.Size = new System.Drawing.Size(249, 23);
            this.buttonLoadProductMap.TabIndex = 0;
            this.buttonLoadProductMap.Text = "Załaduj plik mapy";
            this.buttonLoadProductMap.UseVisualStyleBackColor = true;
            this.buttonLoadProductMap.Click += new System.EventHandler(this.buttonLoadProductMap_Click);
            // 
            // checkBoxBaselinker_UseProductMap
            // 
            this.checkBoxBaselinker_UseProductMap.AutoSize = true;
            this.checkBoxBaselinker_UseProductMap.Location = new System.Drawing.Point(6, 27);
            this.checkBoxBaselinker_UseProductMap.Name = "checkBoxBaselinker_UseProductMap";
            this.checkBoxBaselinker_UseProductMap.Size = new System.Drawing.Size(266, 17);
            this.checkBoxBaselinker_UseProductMap.TabIndex = 2;
            this.checkBoxBaselinker_UseProductMap.Text = "Użyj pliku mapowania dla produktów wariantowych";
            this.checkBoxBaselinker_UseProductMap.UseVisualStyleBackColor = true;
            this.checkBoxBaselinker_UseProductMap.CheckedChanged += new System.EventHandler(this.checkBoxBaselinkerUseProductMap_CheckedChanged);
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlBL1);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(563, 519);
            this.Load += new System.EventHandler(this.ConnectionSettings_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControlBL1.ResumeLayout(false);
            this.tabPageBL1.ResumeLayout(false);
            this.tabPageBL1.PerformLayout();
            this.groupBoxBrokerOrderReturnsSettings.ResumeLayout(false);
            this.groupBoxBrokerOrderReturnsSettings.PerformLayout();
            this.tabPageBL2.ResumeLayout(false);
            this.tabPageBL2.PerformLayout();
            this.tabPageBL3.ResumeLayout(false);
            this.tabPageBL3.PerformLayout();
            this.panelProductMap.ResumeLayout(false);
            this.panelProductMap.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxBaselinkerToken;
        private System.Windows.Forms.Button buttonTestujBroker;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxBaselinkerMaxRequestRate;
        private System.Windows.Forms.TextBox textBoxBaselinkerShopNotes;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.ComboBox comboBoxBaselinkerShippingTaxMode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxBaselinkerDaysOffset;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxInvoiceSeries;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxBaselinkerDeliveryTaxRate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxBaselinker_GetUnconfirmedOrders;
        private System.Windows.Forms.TabControl tabControlBL1;
        private System.Windows.Forms.TabPage tabPageBL1;
        private System.Windows.Forms.TabPage tabPageBL2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxBaselinker_Inventory;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckedListBox checkedListBoxBaselinker_PriceGroups;
        private System.Windows.Forms.CheckedListBox checkedListBoxBaselinker_Warehouses;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxBaselinker_Warehouses;
        private System.Windows.Forms.TextBox textBoxBaselinker_PriceGroups;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabPageBL3;
        private System.Windows.Forms.CheckBox checkBoxBaselinker_UseProductMap;
        private System.Windows.Forms.Panel panelProductMap;
        private System.Windows.Forms.Button buttonLoadProductMap;
        private System.Windows.Forms.Label labelProductMap;
        private System.Windows.Forms.LinkLabel linkLabelCreateProductMap;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabelProductMapViaAPI;
        private System.Windows.Forms.CheckBox checkBoxBaselinker_FastUpdates;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private Broker.BrokerTypes.VatIdFilteringControl vatIdFilteringControl1;
        private System.Windows.Forms.GroupBox groupBoxBrokerOrderReturnsSettings;
        private System.Windows.Forms.CheckBox checkBoxBaseLinker_GetOnlyConfirmedReturns;
        private System.Windows.Forms.ComboBox comboBoxBaseLinker_SetCorrectionNumberToShopReturnExtraField;
        private System.Windows.Forms.Label labelSetCorrectionNumberToShopReturnExtraField;
        private System.Windows.Forms.ComboBox comboBoxBaselinker_FailerOrderExtraField;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxBaselinker_UpdateProductActionSetErpProductSymbolAsStoreSku;
        private System.Windows.Forms.ComboBox comboBoxBaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField;
        private System.Windows.Forms.Label label10;
        private SolvonixTools.Controls.InfoPopupControl labelOrderReturnOptionalPdfFieldInfo;
    }
}

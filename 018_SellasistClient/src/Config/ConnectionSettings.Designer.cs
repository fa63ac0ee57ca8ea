namespace SellasistClient.Config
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSellasist_ShopUrl = new System.Windows.Forms.TextBox();
            this.textBoxSellasist_ApiKey = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxSellasist_PDFOrderField = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled = new System.Windows.Forms.CheckBox();
            this.checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled = new System.Windows.Forms.CheckBox();
            this.comboBoxSellasist_FailerOrderExtraField = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Sellasist_ReplaceDocumentNumber = new System.Windows.Forms.CheckBox();
            this.vatIdFilteringControl1 = new Broker.BrokerTypes.VatIdFilteringControl();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxSellasist_OrdersDateOffset = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxSellasist_DefaultShippingTaxRate = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxSellasist_ShippingTaxMode = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxSellasist_PDFOrderReturnField = new System.Windows.Forms.ComboBox();
            this.groupBoxPdfExtraFields = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxPdfExtraFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Adres panelu sklepu:";
            // 
            // textBoxSellasist_ShopUrl
            // 
            this.textBoxSellasist_ShopUrl.Location = new System.Drawing.Point(153, 15);
            this.textBoxSellasist_ShopUrl.Name = "textBoxSellasist_ShopUrl";
            this.textBoxSellasist_ShopUrl.Size = new System.Drawing.Size(380, 20);
            this.textBoxSellasist_ShopUrl.TabIndex = 0;
            // 
            // textBoxSellasist_ApiKey
            // 
            this.textBoxSellasist_ApiKey.Location = new System.Drawing.Point(153, 41);
            this.textBoxSellasist_ApiKey.Name = "textBoxSellasist_ApiKey";
            this.textBoxSellasist_ApiKey.Size = new System.Drawing.Size(380, 20);
            this.textBoxSellasist_ApiKey.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Klucz API:";
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(458, 67);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 2;
            this.buttonTest.Text = "Testuj";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Zamówienia:";
            // 
            // comboBoxSellasist_PDFOrderField
            // 
            this.comboBoxSellasist_PDFOrderField.FormattingEnabled = true;
            this.comboBoxSellasist_PDFOrderField.Location = new System.Drawing.Point(153, 18);
            this.comboBoxSellasist_PDFOrderField.Name = "comboBoxSellasist_PDFOrderField";
            this.comboBoxSellasist_PDFOrderField.Size = new System.Drawing.Size(380, 21);
            this.comboBoxSellasist_PDFOrderField.TabIndex = 0;
            this.comboBoxSellasist_PDFOrderField.DropDown += new System.EventHandler(this.comboBoxSellasist_PDFOrderField_DropDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxSellasist_ShopUrl);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.buttonTest);
            this.groupBox1.Controls.Add(this.textBoxSellasist_ApiKey);
            this.groupBox1.Location = new System.Drawing.Point(6, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(582, 100);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dane sklepu";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled);
            this.groupBox2.Controls.Add(this.checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled);
            this.groupBox2.Controls.Add(this.comboBoxSellasist_FailerOrderExtraField);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.Sellasist_ReplaceDocumentNumber);
            this.groupBox2.Controls.Add(this.vatIdFilteringControl1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textBoxSellasist_OrdersDateOffset);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.comboBoxSellasist_ShippingTaxMode);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(6, 198);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(582, 327);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pozostałe";
            // 
            // checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled
            // 
            this.checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled.AutoSize = true;
            this.checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled.Location = new System.Drawing.Point(9, 287);
            this.checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled.Name = "checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled";
            this.checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled.Size = new System.Drawing.Size(165, 17);
            this.checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled.TabIndex = 80;
            this.checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled.Text = "Usuwaj myślniki z nazwy firmy";
            this.checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled.UseVisualStyleBackColor = true;
            // 
            // checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled
            // 
            this.checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled.AutoSize = true;
            this.checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled.Location = new System.Drawing.Point(9, 264);
            this.checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled.Name = "checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled";
            this.checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled.Size = new System.Drawing.Size(195, 17);
            this.checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled.TabIndex = 79;
            this.checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled.Text = "Usuwaj myślniki z imienia i nazwiska";
            this.checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled.UseVisualStyleBackColor = true;
            // 
            // comboBoxSellasist_FailerOrderExtraField
            // 
            this.comboBoxSellasist_FailerOrderExtraField.FormattingEnabled = true;
            this.comboBoxSellasist_FailerOrderExtraField.Items.AddRange(new object[] {
            "Fixed - stała (23%)",
            "Highest - najwyższa stawka za towar z zamówienia",
            "Lowest - najniższa stawka za towar z zamówienia",
            "Last - stawka z ostatniej pozycji na zamówieniu"});
            this.comboBoxSellasist_FailerOrderExtraField.Location = new System.Drawing.Point(158, 237);
            this.comboBoxSellasist_FailerOrderExtraField.Name = "comboBoxSellasist_FailerOrderExtraField";
            this.comboBoxSellasist_FailerOrderExtraField.Size = new System.Drawing.Size(378, 21);
            this.comboBoxSellasist_FailerOrderExtraField.TabIndex = 77;
            this.comboBoxSellasist_FailerOrderExtraField.DropDown += new System.EventHandler(this.comboBoxSellasist_FailerOrderExtraField_DropDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 221);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(465, 13);
            this.label7.TabIndex = 78;
            this.label7.Text = "W przypadku błędu importu lub realizacji zamówienia, umieść informację w tym polu dodatkowym:";
            // 
            // Sellasist_ReplaceDocumentNumber
            // 
            this.Sellasist_ReplaceDocumentNumber.AutoSize = true;
            this.Sellasist_ReplaceDocumentNumber.Location = new System.Drawing.Point(9, 195);
            this.Sellasist_ReplaceDocumentNumber.Name = "checkBoxSellasist_ReplaceDocumentNumber";
            this.Sellasist_ReplaceDocumentNumber.Size = new System.Drawing.Size(355, 17);
            this.Sellasist_ReplaceDocumentNumber.TabIndex = 76;
            this.Sellasist_ReplaceDocumentNumber.Text = "Zamień numer dokumentu na numer faktury podczas przesyłania PDF";
            this.Sellasist_ReplaceDocumentNumber.UseVisualStyleBackColor = true;
            // 
            // vatIdFilteringControl1
            // 
            this.vatIdFilteringControl1.Location = new System.Drawing.Point(6, 115);
            this.vatIdFilteringControl1.Name = "vatIdFilteringControl1";
            this.vatIdFilteringControl1.Size = new System.Drawing.Size(409, 80);
            this.vatIdFilteringControl1.TabIndex = 75;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(290, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 13);
            this.label6.TabIndex = 74;
            this.label6.Text = "dni";
            // 
            // textBoxSellasist_OrdersDateOffset
            // 
            this.textBoxSellasist_OrdersDateOffset.Location = new System.Drawing.Point(184, 89);
            this.textBoxSellasist_OrdersDateOffset.Name = "textBoxSellasist_OrdersDateOffset";
            this.textBoxSellasist_OrdersDateOffset.Size = new System.Drawing.Size(100, 20);
            this.textBoxSellasist_OrdersDateOffset.TabIndex = 73;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(172, 13);
            this.label4.TabIndex = 72;
            this.label4.Text = "Pobieraj zamówienia nie starsze niż";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxSellasist_DefaultShippingTaxRate);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new System.Drawing.Point(9, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(527, 28);
            this.panel1.TabIndex = 71;
            // 
            // textBoxSellasist_DefaultShippingTaxRate
            // 
            this.textBoxSellasist_DefaultShippingTaxRate.Location = new System.Drawing.Point(206, 4);
            this.textBoxSellasist_DefaultShippingTaxRate.Name = "textBoxSellasist_DefaultShippingTaxRate";
            this.textBoxSellasist_DefaultShippingTaxRate.Size = new System.Drawing.Size(137, 20);
            this.textBoxSellasist_DefaultShippingTaxRate.TabIndex = 0;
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
            // comboBoxSellasist_ShippingTaxMode
            // 
            this.comboBoxSellasist_ShippingTaxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSellasist_ShippingTaxMode.FormattingEnabled = true;
            this.comboBoxSellasist_ShippingTaxMode.Items.AddRange(new object[] {
            "Fixed - stała",
            "Highest - najwyższa stawka za towar z zamówienia",
            "Lowest - najniższa stawka za towar z zamówienia",
            "Last - stawka z ostatniej pozycji na zamówieniu"});
            this.comboBoxSellasist_ShippingTaxMode.Location = new System.Drawing.Point(158, 18);
            this.comboBoxSellasist_ShippingTaxMode.Name = "comboBoxSellasist_ShippingTaxMode";
            this.comboBoxSellasist_ShippingTaxMode.Size = new System.Drawing.Size(378, 21);
            this.comboBoxSellasist_ShippingTaxMode.TabIndex = 69;
            this.comboBoxSellasist_ShippingTaxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxSellasist_ShippingTaxMode_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 13);
            this.label5.TabIndex = 70;
            this.label5.Text = "Stawka VAT za transport";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 82;
            this.label8.Text = " Zwroty:";
            // 
            // comboBoxSellasist_PDFOrderReturnField
            // 
            this.comboBoxSellasist_PDFOrderReturnField.FormattingEnabled = true;
            this.comboBoxSellasist_PDFOrderReturnField.Location = new System.Drawing.Point(153, 45);
            this.comboBoxSellasist_PDFOrderReturnField.Name = "comboBoxSellasist_PDFOrderReturnField";
            this.comboBoxSellasist_PDFOrderReturnField.Size = new System.Drawing.Size(380, 21);
            this.comboBoxSellasist_PDFOrderReturnField.TabIndex = 81;
            this.comboBoxSellasist_PDFOrderReturnField.DropDown += new System.EventHandler(this.comboBoxSellasist_PDFOrderReturnField_DropDown);
            // 
            // groupBoxPdfExtraFields
            // 
            this.groupBoxPdfExtraFields.Controls.Add(this.comboBoxSellasist_PDFOrderReturnField);
            this.groupBoxPdfExtraFields.Controls.Add(this.label8);
            this.groupBoxPdfExtraFields.Controls.Add(this.comboBoxSellasist_PDFOrderField);
            this.groupBoxPdfExtraFields.Controls.Add(this.label3);
            this.groupBoxPdfExtraFields.Location = new System.Drawing.Point(6, 111);
            this.groupBoxPdfExtraFields.Name = "groupBoxPdfExtraFields";
            this.groupBoxPdfExtraFields.Size = new System.Drawing.Size(582, 79);
            this.groupBoxPdfExtraFields.TabIndex = 83;
            this.groupBoxPdfExtraFields.TabStop = false;
            this.groupBoxPdfExtraFields.Text = "Pole dodatkowe zamówienia dla dokumentów PDF:";
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxPdfExtraFields);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(597, 535);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxPdfExtraFields.ResumeLayout(false);
            this.groupBoxPdfExtraFields.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxSellasist_ShopUrl;
        private System.Windows.Forms.TextBox textBoxSellasist_ApiKey;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxSellasist_PDFOrderField;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxSellasist_DefaultShippingTaxRate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxSellasist_ShippingTaxMode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxSellasist_OrdersDateOffset;
        private System.Windows.Forms.Label label4;
        private Broker.BrokerTypes.VatIdFilteringControl vatIdFilteringControl1;
        private System.Windows.Forms.CheckBox Sellasist_ReplaceDocumentNumber;
        private System.Windows.Forms.ComboBox comboBoxSellasist_FailerOrderExtraField;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxSellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled;
        private System.Windows.Forms.CheckBox checkBoxSellasist_IsRemoveInvalidCompanyNameCharactersEnabled;
        private System.Windows.Forms.GroupBox groupBoxPdfExtraFields;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxSellasist_PDFOrderReturnField;
    }
}

namespace ErliClient.Config
{
    partial class ConnectionSettings
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionSettings));
            this.groupBoxProductExport = new System.Windows.Forms.GroupBox();
            this.comboBoxErliInvoiceType = new System.Windows.Forms.ComboBox();
            this.labelInvoiceType = new System.Windows.Forms.Label();
            this.comboBoxErliDeliveryTime = new System.Windows.Forms.ComboBox();
            this.labelDeliveryTime = new System.Windows.Forms.Label();
            this.groupBoxOrderParameters = new System.Windows.Forms.GroupBox();
            this.textBoxErliFixedTransportVat = new System.Windows.Forms.TextBox();
            this.labelTransportTax = new System.Windows.Forms.Label();
            this.comboBoxErliOrderSort = new System.Windows.Forms.ComboBox();
            this.labelOrderSort = new System.Windows.Forms.Label();
            this.groupBoxMainSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxErliSandbox = new System.Windows.Forms.CheckBox();
            this.textBoxErliToken = new System.Windows.Forms.TextBox();
            this.buttonTestujBroker = new System.Windows.Forms.Button();
            this.connectionStatusLabel = new System.Windows.Forms.Label();
            this.labelErliToken = new System.Windows.Forms.Label();
            this.textBoxErliMaxRequestRate = new System.Windows.Forms.TextBox();
            this.labelMaxRequestRate = new System.Windows.Forms.Label();
            this.textBoxErliUrl = new System.Windows.Forms.TextBox();
            this.labelErliUrl = new System.Windows.Forms.Label();
            this.panelFixedTransportVat = new System.Windows.Forms.Panel();
            this.labelErliTransportRate = new System.Windows.Forms.Label();
            this.comboBoxErliTransportVat = new System.Windows.Forms.ComboBox();
            this.groupBoxProductExport.SuspendLayout();
            this.groupBoxOrderParameters.SuspendLayout();
            this.groupBoxMainSettings.SuspendLayout();
            this.panelFixedTransportVat.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMainSettings
            // 
            this.groupBoxMainSettings.Controls.Add(this.checkBoxErliSandbox);
            this.groupBoxMainSettings.Controls.Add(this.textBoxErliToken);
            this.groupBoxMainSettings.Controls.Add(this.buttonTestujBroker);
            this.groupBoxMainSettings.Controls.Add(this.connectionStatusLabel);
            this.groupBoxMainSettings.Controls.Add(this.labelErliToken);
            this.groupBoxMainSettings.Controls.Add(this.textBoxErliMaxRequestRate);
            this.groupBoxMainSettings.Controls.Add(this.labelMaxRequestRate);
            this.groupBoxMainSettings.Controls.Add(this.textBoxErliUrl);
            this.groupBoxMainSettings.Controls.Add(this.labelErliUrl);
            this.groupBoxMainSettings.Location = new System.Drawing.Point(10, 10);
            this.groupBoxMainSettings.Name = "groupBoxMainSettings";
            this.groupBoxMainSettings.Size = new System.Drawing.Size(543, 214);
            this.groupBoxMainSettings.TabIndex = 84;
            this.groupBoxMainSettings.TabStop = false;
            this.groupBoxMainSettings.Text = "Dane połączenia";
            this.groupBoxMainSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // 
            // checkBoxErliSandbox
            // 
            this.checkBoxErliSandbox.AutoSize = true;
            this.checkBoxErliSandbox.Location = new System.Drawing.Point(213, 52);
            this.checkBoxErliSandbox.Name = "checkBoxErliSandbox";
            this.checkBoxErliSandbox.Size = new System.Drawing.Size(187, 19);
            this.checkBoxErliSandbox.TabIndex = 85;
            this.checkBoxErliSandbox.Text = "Srodowisko testowe (Sandbox)";
            this.checkBoxErliSandbox.UseVisualStyleBackColor = true;
            // 
            // labelErliToken
            // 
            this.labelErliToken.AutoSize = true;
            this.labelErliToken.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelErliToken.Location = new System.Drawing.Point(12, 27);
            this.labelErliToken.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelErliToken.Name = "labelErliToken";
            this.labelErliToken.Size = new System.Drawing.Size(93, 15);
            this.labelErliToken.TabIndex = 82;
            this.labelErliToken.Text = "Klucz API sklepu";
            this.labelErliToken.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxErliToken
            // 
            this.textBoxErliToken.Location = new System.Drawing.Point(213, 23);
            this.textBoxErliToken.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.textBoxErliToken.Name = "textBoxErliToken";
            this.textBoxErliToken.Size = new System.Drawing.Size(321, 23);
            this.textBoxErliToken.TabIndex = 79;
            // 
            // buttonTestujBroker
            // 
            this.buttonTestujBroker.Location = new System.Drawing.Point(213, 77);
            this.buttonTestujBroker.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.buttonTestujBroker.Name = "buttonTestujBroker";
            this.buttonTestujBroker.Size = new System.Drawing.Size(103, 31);
            this.buttonTestujBroker.TabIndex = 80;
            this.buttonTestujBroker.Text = "Testuj";
            this.buttonTestujBroker.UseVisualStyleBackColor = true;
            this.buttonTestujBroker.Click += new System.EventHandler(this.buttonTestujBroker_Click);
            // 
            // labelMaxRequestRate
            // 
            this.labelMaxRequestRate.AutoSize = true;
            this.labelMaxRequestRate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMaxRequestRate.Location = new System.Drawing.Point(12, 148);
            this.labelMaxRequestRate.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMaxRequestRate.Name = "labelMaxRequestRate";
            this.labelMaxRequestRate.Size = new System.Drawing.Size(122, 15);
            this.labelMaxRequestRate.TabIndex = 83;
            this.labelMaxRequestRate.Text = "Limit zapytań (n/min)";
            this.labelMaxRequestRate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxErliMaxRequestRate
            // 
            this.textBoxErliMaxRequestRate.Location = new System.Drawing.Point(213, 144);
            this.textBoxErliMaxRequestRate.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.textBoxErliMaxRequestRate.Name = "textBoxErliMaxRequestRate";
            this.textBoxErliMaxRequestRate.Size = new System.Drawing.Size(75, 23);
            this.textBoxErliMaxRequestRate.TabIndex = 81;
            // 
            // labelErliUrl
            // 
            this.labelErliUrl.AutoSize = true;
            this.labelErliUrl.Location = new System.Drawing.Point(12, 179);
            this.labelErliUrl.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelErliUrl.Name = "labelErliUrl";
            this.labelErliUrl.Size = new System.Drawing.Size(122, 15);
            this.labelErliUrl.TabIndex = 87;
            this.labelErliUrl.Text = "Adres API (puste = domyślny)";
            // 
            // textBoxErliUrl
            // 
            this.textBoxErliUrl.Location = new System.Drawing.Point(213, 175);
            this.textBoxErliUrl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.textBoxErliUrl.Name = "textBoxErliUrl";
            this.textBoxErliUrl.Size = new System.Drawing.Size(321, 23);
            this.textBoxErliUrl.TabIndex = 86;
            // 
            // groupBoxOrderParameters
            // 
            this.groupBoxOrderParameters.Controls.Add(this.comboBoxErliTransportVat);
            this.groupBoxOrderParameters.Controls.Add(this.panelFixedTransportVat);
            this.groupBoxOrderParameters.Controls.Add(this.labelTransportTax);
            this.groupBoxOrderParameters.Controls.Add(this.comboBoxErliOrderSort);
            this.groupBoxOrderParameters.Controls.Add(this.labelOrderSort);
            this.groupBoxOrderParameters.Location = new System.Drawing.Point(10, 234);
            this.groupBoxOrderParameters.Name = "groupBoxOrderParameters";
            this.groupBoxOrderParameters.Size = new System.Drawing.Size(543, 127);
            this.groupBoxOrderParameters.TabIndex = 85;
            this.groupBoxOrderParameters.TabStop = false;
            this.groupBoxOrderParameters.Text = "Ustawienia zamówień";
            this.groupBoxOrderParameters.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // 
            // labelOrderSort
            // 
            this.labelOrderSort.AutoSize = true;
            this.labelOrderSort.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelOrderSort.Location = new System.Drawing.Point(12, 28);
            this.labelOrderSort.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelOrderSort.Name = "labelOrderSort";
            this.labelOrderSort.Size = new System.Drawing.Size(147, 15);
            this.labelOrderSort.TabIndex = 66;
            this.labelOrderSort.Text = "Sortowanie listy zamówień";
            // 
            // comboBoxErliOrderSort
            // 
            this.comboBoxErliOrderSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxErliOrderSort.FormattingEnabled = true;
            this.comboBoxErliOrderSort.Location = new System.Drawing.Point(213, 24);
            this.comboBoxErliOrderSort.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.comboBoxErliOrderSort.Name = "comboBoxErliOrderSort";
            this.comboBoxErliOrderSort.Size = new System.Drawing.Size(321, 23);
            this.comboBoxErliOrderSort.TabIndex = 65;
            // 
            // labelTransportTax
            // 
            this.labelTransportTax.AutoSize = true;
            this.labelTransportTax.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTransportTax.Location = new System.Drawing.Point(12, 60);
            this.labelTransportTax.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTransportTax.Name = "labelTransportTax";
            this.labelTransportTax.Size = new System.Drawing.Size(132, 15);
            this.labelTransportTax.TabIndex = 88;
            this.labelTransportTax.Text = "Stawka VAT za transport:";
            // 
            // comboBoxErliTransportVat
            // 
            this.comboBoxErliTransportVat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxErliTransportVat.FormattingEnabled = true;
            this.comboBoxErliTransportVat.Location = new System.Drawing.Point(213, 57);
            this.comboBoxErliTransportVat.Name = "comboBoxErliTransportVat";
            this.comboBoxErliTransportVat.Size = new System.Drawing.Size(321, 23);
            this.comboBoxErliTransportVat.TabIndex = 92;
            this.comboBoxErliTransportVat.SelectedIndexChanged += new System.EventHandler(this.ComboBoxErliTransportVat_SelectedIndexChanged);
            // 
            // panelFixedTransportVat
            // 
            this.panelFixedTransportVat.Controls.Add(this.textBoxErliFixedTransportVat);
            this.panelFixedTransportVat.Controls.Add(this.labelErliTransportRate);
            this.panelFixedTransportVat.Location = new System.Drawing.Point(104, 88);
            this.panelFixedTransportVat.Name = "panelFixedTransportVat";
            this.panelFixedTransportVat.Size = new System.Drawing.Size(249, 29);
            this.panelFixedTransportVat.TabIndex = 91;
            // 
            // labelErliTransportRate
            // 
            this.labelErliTransportRate.Location = new System.Drawing.Point(13, 3);
            this.labelErliTransportRate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelErliTransportRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelErliTransportRate.Name = "labelErliTransportRate";
            this.labelErliTransportRate.Size = new System.Drawing.Size(104, 23);
            this.labelErliTransportRate.TabIndex = 95;
            this.labelErliTransportRate.Text = "Stawka (%)";
            this.labelErliTransportRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxErliFixedTransportVat
            // 
            this.textBoxErliFixedTransportVat.Location = new System.Drawing.Point(109, 3);
            this.textBoxErliFixedTransportVat.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.textBoxErliFixedTransportVat.Name = "textBoxErliFixedTransportVat";
            this.textBoxErliFixedTransportVat.Size = new System.Drawing.Size(136, 23);
            this.textBoxErliFixedTransportVat.TabIndex = 94;
            // 
            // groupBoxProductExport
            // 
            this.groupBoxProductExport.Controls.Add(this.comboBoxErliInvoiceType);
            this.groupBoxProductExport.Controls.Add(this.labelInvoiceType);
            this.groupBoxProductExport.Controls.Add(this.comboBoxErliDeliveryTime);
            this.groupBoxProductExport.Controls.Add(this.labelDeliveryTime);
            this.groupBoxProductExport.Location = new System.Drawing.Point(10, 372);
            this.groupBoxProductExport.Name = "groupBoxProductExport";
            this.groupBoxProductExport.Size = new System.Drawing.Size(543, 94);
            this.groupBoxProductExport.TabIndex = 86;
            this.groupBoxProductExport.TabStop = false;
            this.groupBoxProductExport.Text = "Eksport towarów";
            this.groupBoxProductExport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // 
            // labelDeliveryTime
            // 
            this.labelDeliveryTime.AutoSize = true;
            this.labelDeliveryTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDeliveryTime.Location = new System.Drawing.Point(12, 28);
            this.labelDeliveryTime.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDeliveryTime.Name = "labelDeliveryTime";
            this.labelDeliveryTime.Size = new System.Drawing.Size(72, 15);
            this.labelDeliveryTime.TabIndex = 70;
            this.labelDeliveryTime.Text = "Czas wysyłki";
            // 
            // comboBoxErliDeliveryTime
            // 
            this.comboBoxErliDeliveryTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxErliDeliveryTime.FormattingEnabled = true;
            this.comboBoxErliDeliveryTime.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.comboBoxErliDeliveryTime.Location = new System.Drawing.Point(213, 24);
            this.comboBoxErliDeliveryTime.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.comboBoxErliDeliveryTime.Name = "comboBoxErliDeliveryTime";
            this.comboBoxErliDeliveryTime.Size = new System.Drawing.Size(322, 23);
            this.comboBoxErliDeliveryTime.TabIndex = 69;
            // 
            // labelInvoiceType
            // 
            this.labelInvoiceType.AutoSize = true;
            this.labelInvoiceType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelInvoiceType.Location = new System.Drawing.Point(12, 60);
            this.labelInvoiceType.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelInvoiceType.Name = "labelInvoiceType";
            this.labelInvoiceType.Size = new System.Drawing.Size(66, 15);
            this.labelInvoiceType.TabIndex = 84;
            this.labelInvoiceType.Text = "Typ faktury";
            // 
            // comboBoxErliInvoiceType
            // 
            this.comboBoxErliInvoiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxErliInvoiceType.FormattingEnabled = true;
            this.comboBoxErliInvoiceType.Location = new System.Drawing.Point(213, 56);
            this.comboBoxErliInvoiceType.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.comboBoxErliInvoiceType.Name = "comboBoxErliInvoiceType";
            this.comboBoxErliInvoiceType.Size = new System.Drawing.Size(322, 23);
            this.comboBoxErliInvoiceType.TabIndex = 83;
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.AutoSize = true;
            this.connectionStatusLabel.Location = new System.Drawing.Point(213, 117);
            this.connectionStatusLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            this.connectionStatusLabel.Size = new System.Drawing.Size(37, 15);
            this.connectionStatusLabel.TabIndex = 76;
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxProductExport);
            this.Controls.Add(this.groupBoxOrderParameters);
            this.Controls.Add(this.groupBoxMainSettings);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(563, 526);
            this.groupBoxProductExport.ResumeLayout(false);
            this.groupBoxProductExport.PerformLayout();
            this.groupBoxOrderParameters.ResumeLayout(false);
            this.groupBoxOrderParameters.PerformLayout();
            this.panelFixedTransportVat.ResumeLayout(false);
            this.panelFixedTransportVat.PerformLayout();
            this.groupBoxMainSettings.ResumeLayout(false);
            this.groupBoxMainSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxProductExport;
        private System.Windows.Forms.ComboBox comboBoxErliInvoiceType;
        private System.Windows.Forms.Label labelInvoiceType;
        private System.Windows.Forms.ComboBox comboBoxErliDeliveryTime;
        private System.Windows.Forms.Label labelDeliveryTime;
        private System.Windows.Forms.GroupBox groupBoxOrderParameters;
        private System.Windows.Forms.TextBox textBoxErliFixedTransportVat;
        private System.Windows.Forms.Label labelTransportTax;
        private System.Windows.Forms.ComboBox comboBoxErliOrderSort;
        private System.Windows.Forms.Label labelOrderSort;
        private System.Windows.Forms.GroupBox groupBoxMainSettings;
        private System.Windows.Forms.TextBox textBoxErliUrl;
        private System.Windows.Forms.Label labelErliUrl;
        private System.Windows.Forms.TextBox textBoxErliToken;
        private System.Windows.Forms.Button buttonTestujBroker;
        private System.Windows.Forms.Label connectionStatusLabel;
        private System.Windows.Forms.Label labelErliToken;
        private System.Windows.Forms.TextBox textBoxErliMaxRequestRate;
        private System.Windows.Forms.Label labelMaxRequestRate;
        private System.Windows.Forms.Panel panelFixedTransportVat;
        private System.Windows.Forms.Label labelErliTransportRate;
        private System.Windows.Forms.ComboBox comboBoxErliTransportVat;
        private System.Windows.Forms.CheckBox checkBoxErliSandbox;
    }
}

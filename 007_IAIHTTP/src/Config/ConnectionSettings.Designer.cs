namespace IAIHTTP.Config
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
        private void InitializeComponent() {
            this.buttonTestujBroker = new System.Windows.Forms.Button();
            this.comboBoxSelectApiType = new System.Windows.Forms.ComboBox();
            this.labelSelectApiType = new System.Windows.Forms.Label();
            this.panelOldApiConfig = new System.Windows.Forms.Panel();
            this.comboBoxIAI_StockId = new System.Windows.Forms.ComboBox();
            this.labelWarehouseId = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxIAI_Password = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxIAI_UserName = new System.Windows.Forms.TextBox();
            this.labelShopUrl = new System.Windows.Forms.Label();
            this.textBoxOldApi = new System.Windows.Forms.TextBox();
            this.panelNewApiConfig = new System.Windows.Forms.Panel();
            this.textBoxIAI_ApiKey = new System.Windows.Forms.TextBox();
            this.labelApiKey = new System.Windows.Forms.Label();
            this.textBoxNewApi = new System.Windows.Forms.TextBox();
            this.labelShopUrlRest = new System.Windows.Forms.Label();
            this.panelPricingWarning = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelOldApiConfig.SuspendLayout();
            this.panelNewApiConfig.SuspendLayout();
            this.panelPricingWarning.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonTestujBroker
            // 
            this.buttonTestujBroker.Location = new System.Drawing.Point(160, 173);
            this.buttonTestujBroker.Name = "buttonTestujBroker";
            this.buttonTestujBroker.Size = new System.Drawing.Size(75, 23);
            this.buttonTestujBroker.TabIndex = 45;
            this.buttonTestujBroker.Text = "Testuj";
            this.buttonTestujBroker.UseVisualStyleBackColor = true;
            this.buttonTestujBroker.Click += new System.EventHandler(this.buttonTestujBroker_Click);
            // 
            // comboBoxSelectApiType
            // 
            this.comboBoxSelectApiType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectApiType.FormattingEnabled = true;
            this.comboBoxSelectApiType.Location = new System.Drawing.Point(160, 3);
            this.comboBoxSelectApiType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSelectApiType.Name = "comboBoxSelectApiType";
            this.comboBoxSelectApiType.Size = new System.Drawing.Size(149, 21);
            this.comboBoxSelectApiType.TabIndex = 55;
            this.comboBoxSelectApiType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectApiType_SelectedIndexChanged);
            // 
            // labelSelectApiType
            // 
            this.labelSelectApiType.AutoSize = true;
            this.labelSelectApiType.Location = new System.Drawing.Point(3, 3);
            this.labelSelectApiType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSelectApiType.Name = "labelSelectApiType";
            this.labelSelectApiType.Size = new System.Drawing.Size(96, 13);
            this.labelSelectApiType.TabIndex = 56;
            this.labelSelectApiType.Text = "Wybierz rodzaj API";
            // 
            // panelOldApiConfig
            // 
            this.panelOldApiConfig.Controls.Add(this.comboBoxIAI_StockId);
            this.panelOldApiConfig.Controls.Add(this.labelWarehouseId);
            this.panelOldApiConfig.Controls.Add(this.labelPassword);
            this.panelOldApiConfig.Controls.Add(this.textBoxIAI_Password);
            this.panelOldApiConfig.Controls.Add(this.labelUserName);
            this.panelOldApiConfig.Controls.Add(this.textBoxIAI_UserName);
            this.panelOldApiConfig.Controls.Add(this.labelShopUrl);
            this.panelOldApiConfig.Controls.Add(this.textBoxOldApi);
            this.panelOldApiConfig.Location = new System.Drawing.Point(5, 32);
            this.panelOldApiConfig.Margin = new System.Windows.Forms.Padding(2);
            this.panelOldApiConfig.Name = "panelOldApiConfig";
            this.panelOldApiConfig.Size = new System.Drawing.Size(596, 130);
            this.panelOldApiConfig.TabIndex = 57;
            // 
            // comboBoxIAI_StockId
            // 
            this.comboBoxIAI_StockId.FormattingEnabled = true;
            this.comboBoxIAI_StockId.Location = new System.Drawing.Point(155, 99);
            this.comboBoxIAI_StockId.Name = "comboBoxIAI_StockId";
            this.comboBoxIAI_StockId.Size = new System.Drawing.Size(420, 21);
            this.comboBoxIAI_StockId.TabIndex = 62;
            this.comboBoxIAI_StockId.DropDown += new System.EventHandler(this.comboBoxIAI_StockId_DropDown);
            // 
            // labelWarehouseId
            // 
            this.labelWarehouseId.AutoSize = true;
            this.labelWarehouseId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelWarehouseId.Location = new System.Drawing.Point(17, 101);
            this.labelWarehouseId.Name = "labelWarehouseId";
            this.labelWarehouseId.Size = new System.Drawing.Size(132, 13);
            this.labelWarehouseId.TabIndex = 61;
            this.labelWarehouseId.Text = "Identyfikator magazynu IAI";
            this.labelWarehouseId.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPassword.Location = new System.Drawing.Point(17, 75);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(36, 13);
            this.labelPassword.TabIndex = 60;
            this.labelPassword.Text = "Hasło";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxIAI_Password
            // 
            this.textBoxIAI_Password.Location = new System.Drawing.Point(155, 73);
            this.textBoxIAI_Password.Name = "textBoxIAI_Password";
            this.textBoxIAI_Password.Size = new System.Drawing.Size(420, 20);
            this.textBoxIAI_Password.TabIndex = 59;
            this.textBoxIAI_Password.UseSystemPasswordChar = true;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelUserName.Location = new System.Drawing.Point(17, 49);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(102, 13);
            this.labelUserName.TabIndex = 58;
            this.labelUserName.Text = "Nazwa użytkownika";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxIAI_UserName
            // 
            this.textBoxIAI_UserName.Location = new System.Drawing.Point(155, 47);
            this.textBoxIAI_UserName.Name = "textBoxIAI_UserName";
            this.textBoxIAI_UserName.Size = new System.Drawing.Size(420, 20);
            this.textBoxIAI_UserName.TabIndex = 57;
            // 
            // labelShopUrl
            // 
            this.labelShopUrl.AutoSize = true;
            this.labelShopUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelShopUrl.Location = new System.Drawing.Point(17, 23);
            this.labelShopUrl.Name = "labelShopUrl";
            this.labelShopUrl.Size = new System.Drawing.Size(68, 13);
            this.labelShopUrl.TabIndex = 56;
            this.labelShopUrl.Text = "Adres sklepu";
            this.labelShopUrl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxOldApi
            // 
            this.textBoxOldApi.Location = new System.Drawing.Point(155, 21);
            this.textBoxOldApi.Name = "textBoxOldApi";
            this.textBoxOldApi.Size = new System.Drawing.Size(420, 20);
            this.textBoxOldApi.TabIndex = 55;
            // 
            // panelNewApiConfig
            // 
            this.panelNewApiConfig.Controls.Add(this.textBoxIAI_ApiKey);
            this.panelNewApiConfig.Controls.Add(this.labelApiKey);
            this.panelNewApiConfig.Controls.Add(this.textBoxNewApi);
            this.panelNewApiConfig.Controls.Add(this.labelShopUrlRest);
            this.panelNewApiConfig.Location = new System.Drawing.Point(5, 32);
            this.panelNewApiConfig.Margin = new System.Windows.Forms.Padding(2);
            this.panelNewApiConfig.Name = "panelNewApiConfig";
            this.panelNewApiConfig.Size = new System.Drawing.Size(596, 77);
            this.panelNewApiConfig.TabIndex = 57;
            // 
            // textBoxIAI_ApiKey
            // 
            this.textBoxIAI_ApiKey.Location = new System.Drawing.Point(155, 47);
            this.textBoxIAI_ApiKey.Name = "textBoxIAI_ApiKey";
            this.textBoxIAI_ApiKey.Size = new System.Drawing.Size(420, 20);
            this.textBoxIAI_ApiKey.TabIndex = 7;
            // 
            // labelApiKey
            // 
            this.labelApiKey.AutoSize = true;
            this.labelApiKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelApiKey.Location = new System.Drawing.Point(17, 50);
            this.labelApiKey.Name = "labelApiKey";
            this.labelApiKey.Size = new System.Drawing.Size(53, 13);
            this.labelApiKey.TabIndex = 6;
            this.labelApiKey.Text = "Klucz API";
            // 
            // textBoxNewApi
            // 
            this.textBoxNewApi.Location = new System.Drawing.Point(155, 21);
            this.textBoxNewApi.Name = "textBoxNewApi";
            this.textBoxNewApi.Size = new System.Drawing.Size(420, 20);
            this.textBoxNewApi.TabIndex = 5;
            // 
            // labelShopUrlRest
            // 
            this.labelShopUrlRest.AutoSize = true;
            this.labelShopUrlRest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelShopUrlRest.Location = new System.Drawing.Point(17, 23);
            this.labelShopUrlRest.Name = "labelShopUrlRest";
            this.labelShopUrlRest.Size = new System.Drawing.Size(68, 13);
            this.labelShopUrlRest.TabIndex = 4;
            this.labelShopUrlRest.Text = "Adres sklepu";
            // 
            // panelPricingWarning
            // 
            this.panelPricingWarning.BackColor = System.Drawing.Color.AntiqueWhite;
            this.panelPricingWarning.Controls.Add(this.linkLabel1);
            this.panelPricingWarning.Controls.Add(this.label1);
            this.panelPricingWarning.Location = new System.Drawing.Point(5, 204);
            this.panelPricingWarning.Name = "panelPricingWarning";
            this.panelPricingWarning.Size = new System.Drawing.Size(620, 58);
            this.panelPricingWarning.TabIndex = 58;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(3, 36);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(190, 13);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Przejdź do konfiguracji śledzenia zmian";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(617, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ostrzeżenie: IdoSell może naliczyć dodatkowe opłaty na korzystanie z API sklepu.\r\nZ" +
    "alecamy włączenie śledzenia zmian. Pozwala to na znaczne ograniczenie ilości odpy" +
    "tań API.";
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPricingWarning);
            this.Controls.Add(this.panelNewApiConfig);
            this.Controls.Add(this.panelOldApiConfig);
            this.Controls.Add(this.labelSelectApiType);
            this.Controls.Add(this.comboBoxSelectApiType);
            this.Controls.Add(this.buttonTestujBroker);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(628, 280);
            this.panelOldApiConfig.ResumeLayout(false);
            this.panelOldApiConfig.PerformLayout();
            this.panelNewApiConfig.ResumeLayout(false);
            this.panelNewApiConfig.PerformLayout();
            this.panelPricingWarning.ResumeLayout(false);
            this.panelPricingWarning.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Button buttonTestujBroker;
        private System.Windows.Forms.ComboBox comboBoxSelectApiType;
        private System.Windows.Forms.Label labelSelectApiType;
        private System.Windows.Forms.Panel panelOldApiConfig;
        private System.Windows.Forms.ComboBox comboBoxIAI_StockId;
        private System.Windows.Forms.Label labelWarehouseId;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxIAI_Password;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textBoxIAI_UserName;
        private System.Windows.Forms.Label labelShopUrl;
        private System.Windows.Forms.TextBox textBoxOldApi;
        private System.Windows.Forms.Panel panelNewApiConfig;
        private System.Windows.Forms.TextBox textBoxIAI_ApiKey;
        private System.Windows.Forms.Label labelApiKey;
        private System.Windows.Forms.TextBox textBoxNewApi;
        private System.Windows.Forms.Label labelShopUrlRest;
        private System.Windows.Forms.Panel panelPricingWarning;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}

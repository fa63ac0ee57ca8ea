namespace ShoperREST.Config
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
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxShoperUrl = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.buttonTestujBroker = new System.Windows.Forms.Button();
            this.textBoxShoperPassword = new System.Windows.Forms.TextBox();
            this.textBoxShoperUser = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxShoperRequestRate = new System.Windows.Forms.TextBox();
            this.checkBoxShoperEnableAllegroPayments = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxShoperAttributesMode = new System.Windows.Forms.ComboBox();
            this.checkBoxShoperRecalculateVariantPrices = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxShoperProductStatus_Inactive = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxShoperWantInvoiceField = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxShoperProductStateMode = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label27.Location = new System.Drawing.Point(15, 6);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(68, 13);
            this.label27.TabIndex = 48;
            this.label27.Text = "Adres sklepu";
            this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxShoperUrl
            // 
            this.textBoxShoperUrl.Location = new System.Drawing.Point(132, 3);
            this.textBoxShoperUrl.Name = "textBoxShoperUrl";
            this.textBoxShoperUrl.Size = new System.Drawing.Size(413, 20);
            this.textBoxShoperUrl.TabIndex = 0;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label24.Location = new System.Drawing.Point(15, 58);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(36, 13);
            this.label24.TabIndex = 47;
            this.label24.Text = "Hasło";
            this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonTestujBroker
            // 
            this.buttonTestujBroker.Location = new System.Drawing.Point(132, 107);
            this.buttonTestujBroker.Name = "buttonTestujBroker";
            this.buttonTestujBroker.Size = new System.Drawing.Size(75, 23);
            this.buttonTestujBroker.TabIndex = 4;
            this.buttonTestujBroker.Text = "Testuj";
            this.buttonTestujBroker.UseVisualStyleBackColor = true;
            this.buttonTestujBroker.Click += new System.EventHandler(this.buttonTestujBroker_Click);
            // 
            // textBoxShoperPassword
            // 
            this.textBoxShoperPassword.Location = new System.Drawing.Point(132, 55);
            this.textBoxShoperPassword.Name = "textBoxShoperPassword";
            this.textBoxShoperPassword.Size = new System.Drawing.Size(413, 20);
            this.textBoxShoperPassword.TabIndex = 2;
            this.textBoxShoperPassword.UseSystemPasswordChar = true;
            // 
            // textBoxShoperUser
            // 
            this.textBoxShoperUser.Location = new System.Drawing.Point(132, 29);
            this.textBoxShoperUser.Name = "textBoxShoperUser";
            this.textBoxShoperUser.Size = new System.Drawing.Size(413, 20);
            this.textBoxShoperUser.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label11.Location = new System.Drawing.Point(15, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(102, 13);
            this.label11.TabIndex = 46;
            this.label11.Text = "Nazwa użytkownika";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 50;
            this.label1.Text = "Limit zapytań (n/sec)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxShoperRequestRate
            // 
            this.textBoxShoperRequestRate.Location = new System.Drawing.Point(132, 81);
            this.textBoxShoperRequestRate.Name = "textBoxShoperRequestRate";
            this.textBoxShoperRequestRate.Size = new System.Drawing.Size(138, 20);
            this.textBoxShoperRequestRate.TabIndex = 3;
            // 
            // checkBoxShoperEnableAllegroPayments
            // 
            this.checkBoxShoperEnableAllegroPayments.AutoSize = true;
            this.checkBoxShoperEnableAllegroPayments.Location = new System.Drawing.Point(9, 20);
            this.checkBoxShoperEnableAllegroPayments.Name = "checkBoxShoperEnableAllegroPayments";
            this.checkBoxShoperEnableAllegroPayments.Size = new System.Drawing.Size(182, 17);
            this.checkBoxShoperEnableAllegroPayments.TabIndex = 0;
            this.checkBoxShoperEnableAllegroPayments.Text = "Włącz obsługę płatności Allegro";
            this.checkBoxShoperEnableAllegroPayments.UseVisualStyleBackColor = true;
            this.checkBoxShoperEnableAllegroPayments.Click += new System.EventHandler(this.checkBoxShoperEnableAllegroPayments_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 52;
            this.label2.Text = "Obsługa atrybutów";
            // 
            // comboBoxShoperAttributesMode
            // 
            this.comboBoxShoperAttributesMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShoperAttributesMode.FormattingEnabled = true;
            this.comboBoxShoperAttributesMode.Items.AddRange(new object[] {
            "Text - Pole tekstowe",
            "Select - Pole wyboru - select"});
            this.comboBoxShoperAttributesMode.Location = new System.Drawing.Point(207, 109);
            this.comboBoxShoperAttributesMode.Name = "comboBoxShoperAttributesMode";
            this.comboBoxShoperAttributesMode.Size = new System.Drawing.Size(329, 21);
            this.comboBoxShoperAttributesMode.TabIndex = 2;
            // 
            // checkBoxShoperRecalculateVariantPrices
            // 
            this.checkBoxShoperRecalculateVariantPrices.AutoSize = true;
            this.checkBoxShoperRecalculateVariantPrices.Location = new System.Drawing.Point(9, 89);
            this.checkBoxShoperRecalculateVariantPrices.Name = "checkBoxShoperRecalculateVariantPrices";
            this.checkBoxShoperRecalculateVariantPrices.Size = new System.Drawing.Size(471, 17);
            this.checkBoxShoperRecalculateVariantPrices.TabIndex = 1;
            this.checkBoxShoperRecalculateVariantPrices.Text = "Przeliczaj ceny produktów głównych na podstawie cen wariantów (dla towarów wariantowych)";
            this.checkBoxShoperRecalculateVariantPrices.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxShoperProductStateMode);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBoxShoperProductStatus_Inactive);
            this.groupBox1.Controls.Add(this.comboBoxShoperAttributesMode);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.checkBoxShoperRecalculateVariantPrices);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(18, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(542, 156);
            this.groupBox1.TabIndex = 56;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Praca na towarach";
            // 
            // comboBoxShoperProductStatus_Inactive
            // 
            this.comboBoxShoperProductStatus_Inactive.FormattingEnabled = true;
            this.comboBoxShoperProductStatus_Inactive.Location = new System.Drawing.Point(207, 43);
            this.comboBoxShoperProductStatus_Inactive.Name = "comboBoxShoperProductStatus_Inactive";
            this.comboBoxShoperProductStatus_Inactive.Size = new System.Drawing.Size(329, 21);
            this.comboBoxShoperProductStatus_Inactive.TabIndex = 0;
            this.comboBoxShoperProductStatus_Inactive.DropDown += new System.EventHandler(this.comboBoxShoperProductStatus_DropDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(151, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Status produktu nieaktywnego";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxShoperWantInvoiceField);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.checkBoxShoperEnableAllegroPayments);
            this.groupBox2.Location = new System.Drawing.Point(18, 298);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(542, 99);
            this.groupBox2.TabIndex = 57;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Praca na zamówieniach";
            // 
            // comboBoxShoperWantInvoiceField
            // 
            this.comboBoxShoperWantInvoiceField.FormattingEnabled = true;
            this.comboBoxShoperWantInvoiceField.Location = new System.Drawing.Point(192, 42);
            this.comboBoxShoperWantInvoiceField.Name = "comboBoxShoperWantInvoiceField";
            this.comboBoxShoperWantInvoiceField.Size = new System.Drawing.Size(344, 21);
            this.comboBoxShoperWantInvoiceField.TabIndex = 1;
            this.comboBoxShoperWantInvoiceField.DropDown += new System.EventHandler(this.comboBoxShoperWantInvoiceField_DropDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(157, 13);
            this.label3.TabIndex = 56;
            this.label3.Text = "Pole dodatkowe \"chcę fakturę\"";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 53;
            this.label4.Text = "Tryb włączania i wyłączania produktów";
            // 
            // comboBoxShoperProductStateMode
            // 
            this.comboBoxShoperProductStateMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShoperProductStateMode.FormattingEnabled = true;
            this.comboBoxShoperProductStateMode.Items.AddRange(new object[] {
            "State - stan aktywności produktu (lista rozwijana)",
            "Activity - przełącznik \"Aktywność\""});
            this.comboBoxShoperProductStateMode.Location = new System.Drawing.Point(207, 16);
            this.comboBoxShoperProductStateMode.Name = "comboBoxShoperProductStateMode";
            this.comboBoxShoperProductStateMode.Size = new System.Drawing.Size(329, 21);
            this.comboBoxShoperProductStateMode.TabIndex = 54;
            this.comboBoxShoperProductStateMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxShoperProductStateMode_SelectedIndexChanged);
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxShoperRequestRate);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.textBoxShoperUrl);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.buttonTestujBroker);
            this.Controls.Add(this.textBoxShoperPassword);
            this.Controls.Add(this.textBoxShoperUser);
            this.Controls.Add(this.label11);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(597, 438);
            this.Load += new System.EventHandler(this.ConnectionSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxShoperUrl;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button buttonTestujBroker;
        private System.Windows.Forms.TextBox textBoxShoperPassword;
        private System.Windows.Forms.TextBox textBoxShoperUser;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxShoperRequestRate;
        private System.Windows.Forms.CheckBox checkBoxShoperEnableAllegroPayments;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxShoperAttributesMode;
        private System.Windows.Forms.CheckBox checkBoxShoperRecalculateVariantPrices;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxShoperProductStatus_Inactive;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBoxShoperWantInvoiceField;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxShoperProductStateMode;
    }
}

namespace Selesto.Config {
    partial class ConnectionSettings {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.textBoxSelestoApiKey = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxSelestoShippingTaxRate = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxSelestoShippingTaxMode = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxSelestoShopUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxSelestoApiKey
            // 
            this.textBoxSelestoApiKey.Location = new System.Drawing.Point(167, 36);
            this.textBoxSelestoApiKey.Name = "textBoxSelestoApiKey";
            this.textBoxSelestoApiKey.Size = new System.Drawing.Size(351, 20);
            this.textBoxSelestoApiKey.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(3, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Klucz API:";
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(443, 88);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 2;
            this.buttonTest.Text = "Testuj";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxSelestoShippingTaxRate);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new System.Drawing.Point(7, 362);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(375, 28);
            this.panel1.TabIndex = 74;
            // 
            // textBoxSelestoShippingTaxRate
            // 
            this.textBoxSelestoShippingTaxRate.Location = new System.Drawing.Point(206, 4);
            this.textBoxSelestoShippingTaxRate.Name = "textBoxSelestoShippingTaxRate";
            this.textBoxSelestoShippingTaxRate.Size = new System.Drawing.Size(137, 20);
            this.textBoxSelestoShippingTaxRate.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label9.Location = new System.Drawing.Point(137, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Stawka (%):";
            // 
            // comboBoxSelestoShippingTaxMode
            // 
            this.comboBoxSelestoShippingTaxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelestoShippingTaxMode.FormattingEnabled = true;
            this.comboBoxSelestoShippingTaxMode.Items.AddRange(new object[] {
            "Fixed - stała",
            "Highest - najwyższa stawka za towar z zamówienia",
            "Lowest - najniższa stawka za towar z zamówienia",
            "Last - stawka z ostatniej pozycji na zamówieniu"});
            this.comboBoxSelestoShippingTaxMode.Location = new System.Drawing.Point(167, 338);
            this.comboBoxSelestoShippingTaxMode.Name = "comboBoxSelestoShippingTaxMode";
            this.comboBoxSelestoShippingTaxMode.Size = new System.Drawing.Size(351, 21);
            this.comboBoxSelestoShippingTaxMode.TabIndex = 72;
            this.comboBoxSelestoShippingTaxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelestoShippingTaxMode_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 341);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(128, 13);
            this.label8.TabIndex = 73;
            this.label8.Text = "Stawka VAT za transport:";
            // 
            // textBoxSelestoShopUrl
            // 
            this.textBoxSelestoShopUrl.Location = new System.Drawing.Point(167, 10);
            this.textBoxSelestoShopUrl.Name = "textBoxSelestoShopUrl";
            this.textBoxSelestoShopUrl.Size = new System.Drawing.Size(351, 20);
            this.textBoxSelestoShopUrl.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 76;
            this.label1.Text = "Adres sklepu:";
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxSelestoShopUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBoxSelestoShippingTaxMode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.textBoxSelestoApiKey);
            this.Controls.Add(this.label2);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(521, 404);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxSelestoApiKey;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxSelestoShippingTaxRate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxSelestoShippingTaxMode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxSelestoShopUrl;
        private System.Windows.Forms.Label label1;
    }
}

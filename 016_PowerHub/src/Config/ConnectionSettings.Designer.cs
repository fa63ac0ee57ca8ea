namespace PowerHub.Config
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPowerHubAccessToken = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.comboBoxPowerHubEnv = new System.Windows.Forms.ComboBox();
            this.comboBoxPowerHubPriceField = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkedListBoxPowerHubStocks = new System.Windows.Forms.CheckedListBox();
            this.linkLabelReload = new System.Windows.Forms.LinkLabel();
            this.textBoxPowerHubStocks = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxPowerHubShippingTaxRate = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxPowerHubShippingTaxMode = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Środowisko PowerHub";
            // 
            // textBoxPowerHubAccessToken
            // 
            this.textBoxPowerHubAccessToken.Location = new System.Drawing.Point(167, 36);
            this.textBoxPowerHubAccessToken.Name = "textBoxPowerHubAccessToken";
            this.textBoxPowerHubAccessToken.Size = new System.Drawing.Size(351, 20);
            this.textBoxPowerHubAccessToken.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(3, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Access token";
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
            // comboBoxPowerHubEnv
            // 
            this.comboBoxPowerHubEnv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPowerHubEnv.FormattingEnabled = true;
            this.comboBoxPowerHubEnv.Items.AddRange(new object[] {
            "Production - Środowisko produkcyjne",
            "Dev - Środowisko testowe"});
            this.comboBoxPowerHubEnv.Location = new System.Drawing.Point(167, 10);
            this.comboBoxPowerHubEnv.Name = "comboBoxPowerHubEnv";
            this.comboBoxPowerHubEnv.Size = new System.Drawing.Size(351, 21);
            this.comboBoxPowerHubEnv.TabIndex = 0;
            // 
            // comboBoxPowerHubPriceField
            // 
            this.comboBoxPowerHubPriceField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPowerHubPriceField.FormattingEnabled = true;
            this.comboBoxPowerHubPriceField.Location = new System.Drawing.Point(167, 129);
            this.comboBoxPowerHubPriceField.Name = "comboBoxPowerHubPriceField";
            this.comboBoxPowerHubPriceField.Size = new System.Drawing.Size(351, 21);
            this.comboBoxPowerHubPriceField.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Domyślny cennik";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(3, 173);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Aktualizuj ilości w magazynach";
            // 
            // checkedListBoxPowerHubStocks
            // 
            this.checkedListBoxPowerHubStocks.CheckOnClick = true;
            this.checkedListBoxPowerHubStocks.FormattingEnabled = true;
            this.checkedListBoxPowerHubStocks.Location = new System.Drawing.Point(167, 173);
            this.checkedListBoxPowerHubStocks.Name = "checkedListBoxPowerHubStocks";
            this.checkedListBoxPowerHubStocks.Size = new System.Drawing.Size(351, 139);
            this.checkedListBoxPowerHubStocks.TabIndex = 6;
            // 
            // linkLabelReload
            // 
            this.linkLabelReload.AutoSize = true;
            this.linkLabelReload.Location = new System.Drawing.Point(164, 315);
            this.linkLabelReload.Name = "linkLabelReload";
            this.linkLabelReload.Size = new System.Drawing.Size(68, 13);
            this.linkLabelReload.TabIndex = 7;
            this.linkLabelReload.TabStop = true;
            this.linkLabelReload.Text = "Odśwież listę";
            // 
            // textBoxPowerHubStocks
            // 
            this.textBoxPowerHubStocks.Location = new System.Drawing.Point(18, 189);
            this.textBoxPowerHubStocks.Name = "textBoxPowerHubStocks";
            this.textBoxPowerHubStocks.Size = new System.Drawing.Size(100, 20);
            this.textBoxPowerHubStocks.TabIndex = 8;
            this.textBoxPowerHubStocks.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxPowerHubShippingTaxRate);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new System.Drawing.Point(7, 362);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(375, 28);
            this.panel1.TabIndex = 74;
            // 
            // textBoxPowerHubShippingTaxRate
            // 
            this.textBoxPowerHubShippingTaxRate.Location = new System.Drawing.Point(206, 4);
            this.textBoxPowerHubShippingTaxRate.Name = "textBoxPowerHubShippingTaxRate";
            this.textBoxPowerHubShippingTaxRate.Size = new System.Drawing.Size(137, 20);
            this.textBoxPowerHubShippingTaxRate.TabIndex = 0;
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
            // comboBoxPowerHubShippingTaxMode
            // 
            this.comboBoxPowerHubShippingTaxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPowerHubShippingTaxMode.FormattingEnabled = true;
            this.comboBoxPowerHubShippingTaxMode.Items.AddRange(new object[] {
            "Fixed - stała",
            "Highest - najwyższa stawka za towar z zamówienia",
            "Lowest - najniższa stawka za towar z zamówienia",
            "Last - stawka z ostatniej pozycji na zamówieniu"});
            this.comboBoxPowerHubShippingTaxMode.Location = new System.Drawing.Point(167, 338);
            this.comboBoxPowerHubShippingTaxMode.Name = "comboBoxPowerHubShippingTaxMode";
            this.comboBoxPowerHubShippingTaxMode.Size = new System.Drawing.Size(351, 21);
            this.comboBoxPowerHubShippingTaxMode.TabIndex = 72;
            this.comboBoxPowerHubShippingTaxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxPowerHubShippingTaxMode_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 341);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(125, 13);
            this.label8.TabIndex = 73;
            this.label8.Text = "Stawka VAT za transport";
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBoxPowerHubShippingTaxMode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBoxPowerHubStocks);
            this.Controls.Add(this.linkLabelReload);
            this.Controls.Add(this.checkedListBoxPowerHubStocks);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxPowerHubPriceField);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxPowerHubEnv);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.textBoxPowerHubAccessToken);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(521, 404);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPowerHubAccessToken;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.ComboBox comboBoxPowerHubEnv;
        private System.Windows.Forms.ComboBox comboBoxPowerHubPriceField;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckedListBox checkedListBoxPowerHubStocks;
        private System.Windows.Forms.LinkLabel linkLabelReload;
        private System.Windows.Forms.TextBox textBoxPowerHubStocks;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxPowerHubShippingTaxRate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxPowerHubShippingTaxMode;
        private System.Windows.Forms.Label label8;
    }
}

namespace Brarivan.Config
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
            this.textBoxBrarivanURL = new System.Windows.Forms.TextBox();
            this.textBoxBrarivanApiID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxBrarivanApiSecret = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxBrarivanDefaultWarehouseId = new System.Windows.Forms.ComboBox();
            this.linkLabelOpenSelectDefaultCategoryForm = new System.Windows.Forms.LinkLabel();
            this.textBoxBrarivanShopNewProductDefaultCategoryId = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(4, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Adres sklepu";
            // 
            // textBoxBrarivanURL
            // 
            this.textBoxBrarivanURL.Location = new System.Drawing.Point(207, 12);
            this.textBoxBrarivanURL.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBrarivanURL.Name = "textBoxBrarivanURL";
            this.textBoxBrarivanURL.Size = new System.Drawing.Size(483, 22);
            this.textBoxBrarivanURL.TabIndex = 1;
            // 
            // textBoxBrarivanApiID
            // 
            this.textBoxBrarivanApiID.Location = new System.Drawing.Point(207, 44);
            this.textBoxBrarivanApiID.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBrarivanApiID.Name = "textBoxBrarivanApiID";
            this.textBoxBrarivanApiID.Size = new System.Drawing.Size(483, 22);
            this.textBoxBrarivanApiID.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(4, 48);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Identyfikator";
            // 
            // textBoxBrarivanApiSecret
            // 
            this.textBoxBrarivanApiSecret.Location = new System.Drawing.Point(207, 76);
            this.textBoxBrarivanApiSecret.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBrarivanApiSecret.Name = "textBoxBrarivanApiSecret";
            this.textBoxBrarivanApiSecret.Size = new System.Drawing.Size(483, 22);
            this.textBoxBrarivanApiSecret.TabIndex = 5;
            this.textBoxBrarivanApiSecret.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(4, 80);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Secret";
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(591, 108);
            this.buttonTest.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(100, 28);
            this.buttonTest.TabIndex = 6;
            this.buttonTest.Text = "Testuj";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(4, 161);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 17);
            this.label4.TabIndex = 7;
            this.label4.Text = "Domyślny magazyn";
            // 
            // comboBoxBrarivanDefaultWarehouseId
            // 
            this.comboBoxBrarivanDefaultWarehouseId.FormattingEnabled = true;
            this.comboBoxBrarivanDefaultWarehouseId.Location = new System.Drawing.Point(207, 151);
            this.comboBoxBrarivanDefaultWarehouseId.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxBrarivanDefaultWarehouseId.MaxDropDownItems = 99;
            this.comboBoxBrarivanDefaultWarehouseId.Name = "comboBoxBrarivanDefaultWarehouseId";
            this.comboBoxBrarivanDefaultWarehouseId.Size = new System.Drawing.Size(483, 24);
            this.comboBoxBrarivanDefaultWarehouseId.TabIndex = 8;
            this.comboBoxBrarivanDefaultWarehouseId.DropDown += new System.EventHandler(this.comboBoxBrarivanDefaultWarehouseId_DropDown);
            // 
            // linkLabelOpenSelectDefaultCategoryForm
            // 
            this.linkLabelOpenSelectDefaultCategoryForm.AutoSize = true;
            this.linkLabelOpenSelectDefaultCategoryForm.Location = new System.Drawing.Point(4, 203);
            this.linkLabelOpenSelectDefaultCategoryForm.Name = "linkLabelOpenSelectDefaultCategoryForm";
            this.linkLabelOpenSelectDefaultCategoryForm.Size = new System.Drawing.Size(501, 16);
            this.linkLabelOpenSelectDefaultCategoryForm.TabIndex = 9;
            this.linkLabelOpenSelectDefaultCategoryForm.TabStop = true;
            this.linkLabelOpenSelectDefaultCategoryForm.Text = "Wybierz domyślną kategorie dla nowych produktów imporowanych z ERP do sklepu";
            this.linkLabelOpenSelectDefaultCategoryForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOpenSelectDefaultCategoryForm_LinkClicked);
            // 
            // textBoxBrarivanShopNewProductDefaultCategoryId
            // 
            this.textBoxBrarivanShopNewProductDefaultCategoryId.Enabled = false;
            this.textBoxBrarivanShopNewProductDefaultCategoryId.Location = new System.Drawing.Point(590, 203);
            this.textBoxBrarivanShopNewProductDefaultCategoryId.Name = "textBoxBrarivanShopNewProductDefaultCategoryId";
            this.textBoxBrarivanShopNewProductDefaultCategoryId.ReadOnly = true;
            this.textBoxBrarivanShopNewProductDefaultCategoryId.Size = new System.Drawing.Size(100, 22);
            this.textBoxBrarivanShopNewProductDefaultCategoryId.TabIndex = 10;
            this.textBoxBrarivanShopNewProductDefaultCategoryId.Visible = false;
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxBrarivanShopNewProductDefaultCategoryId);
            this.Controls.Add(this.linkLabelOpenSelectDefaultCategoryForm);
            this.Controls.Add(this.comboBoxBrarivanDefaultWarehouseId);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.textBoxBrarivanApiSecret);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxBrarivanApiID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxBrarivanURL);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(695, 469);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxBrarivanURL;
        private System.Windows.Forms.TextBox textBoxBrarivanApiID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxBrarivanApiSecret;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxBrarivanDefaultWarehouseId;
        private System.Windows.Forms.LinkLabel linkLabelOpenSelectDefaultCategoryForm;
        private System.Windows.Forms.TextBox textBoxBrarivanShopNewProductDefaultCategoryId;
    }
}

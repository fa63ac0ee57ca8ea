namespace IAI_Rest.Config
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
        /// Metoda wymagana do obsługi projektanta - nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxIAI_ShopUrl = new System.Windows.Forms.TextBox();
            this.textBoxIAI_ApiKey = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Adres sklepu:";
            // 
            // textBoxIAI_ShopUrl
            // 
            this.textBoxIAI_ShopUrl.Location = new System.Drawing.Point(116, 21);
            this.textBoxIAI_ShopUrl.Name = "textBoxIAI_ShopUrl";
            this.textBoxIAI_ShopUrl.Size = new System.Drawing.Size(463, 20);
            this.textBoxIAI_ShopUrl.TabIndex = 1;
            // 
            // textBoxIAI_ApiKey
            // 
            this.textBoxIAI_ApiKey.Location = new System.Drawing.Point(116, 47);
            this.textBoxIAI_ApiKey.Name = "textBoxIAI_ApiKey";
            this.textBoxIAI_ApiKey.Size = new System.Drawing.Size(463, 20);
            this.textBoxIAI_ApiKey.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Klucz API:";
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(504, 73);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 4;
            this.buttonTest.Text = "Testuj";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.textBoxIAI_ApiKey);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxIAI_ShopUrl);
            this.Controls.Add(this.label1);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(593, 381);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxIAI_ShopUrl;
        private System.Windows.Forms.TextBox textBoxIAI_ApiKey;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonTest;
    }
}

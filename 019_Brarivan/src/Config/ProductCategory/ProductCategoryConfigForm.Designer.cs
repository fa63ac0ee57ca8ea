namespace Brarivan.Config.ProductCategory
{
  partial class ProductCategoryConfigForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductCategoryConfigForm));
      this.labelSelectProductDefaultCategoryId = new System.Windows.Forms.Label();
      this.comboBoxShopCategories = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonSaveSelectedCategory = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // labelSelectProductDefaultCategoryId
      // 
      this.labelSelectProductDefaultCategoryId.AutoSize = true;
      this.labelSelectProductDefaultCategoryId.Location = new System.Drawing.Point(35, 90);
      this.labelSelectProductDefaultCategoryId.Name = "labelSelectProductDefaultCategoryId";
      this.labelSelectProductDefaultCategoryId.Size = new System.Drawing.Size(125, 16);
      this.labelSelectProductDefaultCategoryId.TabIndex = 1;
      this.labelSelectProductDefaultCategoryId.Text = "Wybrana kategoria:";
      // 
      // comboBoxShopCategories
      // 
      this.comboBoxShopCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxShopCategories.FormattingEnabled = true;
      this.comboBoxShopCategories.Location = new System.Drawing.Point(185, 87);
      this.comboBoxShopCategories.Name = "comboBoxShopCategories";
      this.comboBoxShopCategories.Size = new System.Drawing.Size(399, 24);
      this.comboBoxShopCategories.TabIndex = 2;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(35, 19);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(574, 65);
      this.label1.TabIndex = 3;
      this.label1.Text = resources.GetString("label1.Text");
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(489, 163);
      this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(100, 28);
      this.buttonCancel.TabIndex = 5;
      this.buttonCancel.Text = "Anuluj";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonSaveSelectedCategory
      // 
      this.buttonSaveSelectedCategory.Location = new System.Drawing.Point(381, 163);
      this.buttonSaveSelectedCategory.Margin = new System.Windows.Forms.Padding(4);
      this.buttonSaveSelectedCategory.Name = "buttonSaveSelectedCategory";
      this.buttonSaveSelectedCategory.Size = new System.Drawing.Size(100, 28);
      this.buttonSaveSelectedCategory.TabIndex = 4;
      this.buttonSaveSelectedCategory.Text = "Zatwierdź";
      this.buttonSaveSelectedCategory.UseVisualStyleBackColor = true;
      this.buttonSaveSelectedCategory.Click += new System.EventHandler(this.buttonSaveSelectedCategory_Click);
      // 
      // ProductCategoryConfigForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(616, 203);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonSaveSelectedCategory);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.comboBoxShopCategories);
      this.Controls.Add(this.labelSelectProductDefaultCategoryId);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Name = "ProductCategoryConfigForm";
      this.Text = "Wybieranie domyślnej kategorii dla nowych produktów";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label labelSelectProductDefaultCategoryId;
    private System.Windows.Forms.ComboBox comboBoxShopCategories;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonSaveSelectedCategory;
  }
}

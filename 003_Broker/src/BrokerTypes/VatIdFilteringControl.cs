/*
 * Control with a checkbox that enables a panel of two drop-downs, each choosing which tax number
 * to use for Czech or Slovak orders. The panel starts disabled and then follows the checkbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Broker.BrokerTypes
{
    public class VatIdFilteringControl : UserControl
    {
        private CheckBox checkBoxVatFiltering;
        private ComboBox comboBoxVatFiltering_CZ;
        private Label label1;
        private Panel panel1;
        private Label label2;
        private ComboBox comboBoxVatFiltering_SK;
        private System.ComponentModel.IContainer components = null;
    
        public VatIdFilteringControl()
        {
            InitializeComponent();
        }

        private void checkBoxVatFiltering_CheckedChanged(object sender, System.EventArgs e)
        {
            // Enabling the panel enables both drop-downs inside it.
            panel1.Enabled = checkBoxVatFiltering.Checked;
        }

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
            this.checkBoxVatFiltering = new System.Windows.Forms.CheckBox();
            this.comboBoxVatFiltering_CZ = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxVatFiltering_SK = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxVatFiltering
            // 
            this.checkBoxVatFiltering.AutoSize = true;
            this.checkBoxVatFiltering.Location = new System.Drawing.Point(3, 3);
            this.checkBoxVatFiltering.Name = "checkBoxVatFiltering";
            this.checkBoxVatFiltering.Size = new System.Drawing.Size(320, 17);
            this.checkBoxVatFiltering.TabIndex = 0;
            this.checkBoxVatFiltering.Text = "Specjalna obsługa numerów NIP dla zamówień zagranicznych";
            this.checkBoxVatFiltering.UseVisualStyleBackColor = true;
            this.checkBoxVatFiltering.CheckedChanged += new System.EventHandler(this.checkBoxVatFiltering_CheckedChanged);
            // 
            // comboBoxVatFiltering_CZ
            // 
            this.comboBoxVatFiltering_CZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVatFiltering_CZ.FormattingEnabled = true;
            this.comboBoxVatFiltering_CZ.Items.AddRange(new object[] {
            "DIC - użyj numeru DIČ",
            "ICO - użyj numeru IČO"});
            this.comboBoxVatFiltering_CZ.Location = new System.Drawing.Point(163, 0);
            this.comboBoxVatFiltering_CZ.Name = "comboBoxVatFiltering_CZ";
            this.comboBoxVatFiltering_CZ.Size = new System.Drawing.Size(221, 21);
            this.comboBoxVatFiltering_CZ.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Czechy:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBoxVatFiltering_SK);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBoxVatFiltering_CZ);
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(3, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(396, 54);
            this.panel1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Słowacja:";
            // 
            // comboBoxVatFiltering_SK
            // 
            this.comboBoxVatFiltering_SK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVatFiltering_SK.FormattingEnabled = true;
            this.comboBoxVatFiltering_SK.Items.AddRange(new object[] {
            "IC_DPH - użyj numeru IČ DPH",
            "ICO - użyj numeru IČO"});
            this.comboBoxVatFiltering_SK.Location = new System.Drawing.Point(163, 27);
            this.comboBoxVatFiltering_SK.Name = "comboBoxVatFiltering_SK";
            this.comboBoxVatFiltering_SK.Size = new System.Drawing.Size(221, 21);
            this.comboBoxVatFiltering_SK.TabIndex = 3;
            // 
            // VatIdFilteringControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.checkBoxVatFiltering);
            this.Name = "VatIdFilteringControl";
            this.Size = new System.Drawing.Size(409, 88);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

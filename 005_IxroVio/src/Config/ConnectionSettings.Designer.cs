namespace IxroVio.Config
{
	partial class ConnectionSettings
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxMellenexApiEndpoint = new System.Windows.Forms.TextBox();
			this.textBoxMellenexAccessToken = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMellenexRefreshToken = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonTest = new System.Windows.Forms.Button();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.textBoxMellenexTokenFilePath = new System.Windows.Forms.TextBox();
			this.checkBoxMellenexUseTokenFile = new System.Windows.Forms.CheckBox();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.textBoxMellenexAuthCode = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxIxroVioSecret = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxIxroVioId = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.checkBoxDoNotRefreshTokens = new System.Windows.Forms.CheckBox();
			this.tabPageApilo = new System.Windows.Forms.TabPage();
			this.vatIdFilteringControl1 = new Broker.BrokerTypes.VatIdFilteringControl();
			this.comboBoxMellenexNotesType = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.checkBoxMellenexSendDocNumber = new System.Windows.Forms.CheckBox();
			this.comboBoxMellenexOrderListMode = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBoxMellenexShippingTaxValue = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxMellenexShippingTaxMode = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxMellenexPaymentAddressSource = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.comboBoxMellenexRequestRate = new System.Windows.Forms.ComboBox();
			this.tabControl1.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageApilo.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(107, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Adres API (endpoint):";
			// 
			// textBoxMellenexApiEndpoint
			// 
			this.textBoxMellenexApiEndpoint.Location = new System.Drawing.Point(152, 3);
			this.textBoxMellenexApiEndpoint.Name = "textBoxMellenexApiEndpoint";
			this.textBoxMellenexApiEndpoint.Size = new System.Drawing.Size(368, 20);
			this.textBoxMellenexApiEndpoint.TabIndex = 0;
			// 
			// textBoxMellenexAccessToken
			// 
			this.textBoxMellenexAccessToken.Location = new System.Drawing.Point(152, 143);
			this.textBoxMellenexAccessToken.Name = "textBoxMellenexAccessToken";
			this.textBoxMellenexAccessToken.ReadOnly = true;
			this.textBoxMellenexAccessToken.Size = new System.Drawing.Size(368, 20);
			this.textBoxMellenexAccessToken.TabIndex = 4;
			this.textBoxMellenexAccessToken.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBoxMellenexAccessToken_MouseDoubleClick);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 146);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(79, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Access Token:";
			// 
			// textBoxMellenexRefreshToken
			// 
			this.textBoxMellenexRefreshToken.Location = new System.Drawing.Point(152, 169);
			this.textBoxMellenexRefreshToken.Name = "textBoxMellenexRefreshToken";
			this.textBoxMellenexRefreshToken.ReadOnly = true;
			this.textBoxMellenexRefreshToken.Size = new System.Drawing.Size(368, 20);
			this.textBoxMellenexRefreshToken.TabIndex = 5;
			this.textBoxMellenexRefreshToken.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBoxMellenexRefreshToken_MouseDoubleClick);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 172);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Refresh Token:";
			// 
			// buttonTest
			// 
			this.buttonTest.Location = new System.Drawing.Point(281, 264);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(239, 23);
			this.buttonTest.TabIndex = 12;
			this.buttonTest.Text = "Testuj";
			this.buttonTest.UseVisualStyleBackColor = true;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click_1);
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(149, 197);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(93, 13);
			this.linkLabel1.TabIndex = 6;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Wygeneruj tokeny";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(526, 237);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(25, 23);
			this.buttonBrowse.TabIndex = 11;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// textBoxMellenexTokenFilePath
			// 
			this.textBoxMellenexTokenFilePath.Location = new System.Drawing.Point(152, 238);
			this.textBoxMellenexTokenFilePath.Name = "textBoxMellenexTokenFilePath";
			this.textBoxMellenexTokenFilePath.Size = new System.Drawing.Size(368, 20);
			this.textBoxMellenexTokenFilePath.TabIndex = 10;
			// 
			// checkBoxMellenexUseTokenFile
			// 
			this.checkBoxMellenexUseTokenFile.AutoSize = true;
			this.checkBoxMellenexUseTokenFile.Location = new System.Drawing.Point(6, 240);
			this.checkBoxMellenexUseTokenFile.Name = "checkBoxMellenexUseTokenFile";
			this.checkBoxMellenexUseTokenFile.Size = new System.Drawing.Size(87, 17);
			this.checkBoxMellenexUseTokenFile.TabIndex = 8;
			this.checkBoxMellenexUseTokenFile.Text = "Plik tokenów";
			this.checkBoxMellenexUseTokenFile.UseVisualStyleBackColor = true;
			this.checkBoxMellenexUseTokenFile.CheckedChanged += new System.EventHandler(this.checkBoxMellenexUseTokenFile_CheckedChanged);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "json";
			this.saveFileDialog1.Filter = "Plik apilo.token|apilo.token";
			this.saveFileDialog1.OverwritePrompt = false;
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(133, 240);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(13, 13);
			this.linkLabel2.TabIndex = 9;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "?";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// textBoxMellenexAuthCode
			// 
			this.textBoxMellenexAuthCode.Location = new System.Drawing.Point(152, 81);
			this.textBoxMellenexAuthCode.Name = "textBoxMellenexAuthCode";
			this.textBoxMellenexAuthCode.Size = new System.Drawing.Size(368, 20);
			this.textBoxMellenexAuthCode.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 84);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(82, 13);
			this.label4.TabIndex = 19;
			this.label4.Text = "Kod autoryzacji:";
			// 
			// textBoxIxroVioSecret
			// 
			this.textBoxIxroVioSecret.Location = new System.Drawing.Point(152, 55);
			this.textBoxIxroVioSecret.Name = "textBoxIxroVioSecret";
			this.textBoxIxroVioSecret.Size = new System.Drawing.Size(368, 20);
			this.textBoxIxroVioSecret.TabIndex = 2;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 58);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 13);
			this.label5.TabIndex = 17;
			this.label5.Text = "Client Secret:";
			// 
			// textBoxIxroVioId
			// 
			this.textBoxIxroVioId.Location = new System.Drawing.Point(152, 29);
			this.textBoxIxroVioId.Name = "textBoxIxroVioId";
			this.textBoxIxroVioId.Size = new System.Drawing.Size(368, 20);
			this.textBoxIxroVioId.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(3, 32);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(50, 13);
			this.label6.TabIndex = 15;
			this.label6.Text = "Client ID:";
			// 
			// linkLabel3
			// 
			this.linkLabel3.AutoSize = true;
			this.linkLabel3.Location = new System.Drawing.Point(444, 197);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(76, 13);
			this.linkLabel3.TabIndex = 7;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Text = "Odnów tokeny";
			this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageGeneral);
			this.tabControl1.Controls.Add(this.tabPageApilo);
			this.tabControl1.Location = new System.Drawing.Point(3, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(562, 390);
			this.tabControl1.TabIndex = 20;
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.comboBoxMellenexRequestRate);
			this.tabPageGeneral.Controls.Add(this.label12);
			this.tabPageGeneral.Controls.Add(this.checkBoxDoNotRefreshTokens);
			this.tabPageGeneral.Controls.Add(this.label1);
			this.tabPageGeneral.Controls.Add(this.linkLabel3);
			this.tabPageGeneral.Controls.Add(this.textBoxMellenexApiEndpoint);
			this.tabPageGeneral.Controls.Add(this.textBoxMellenexAuthCode);
			this.tabPageGeneral.Controls.Add(this.label2);
			this.tabPageGeneral.Controls.Add(this.label4);
			this.tabPageGeneral.Controls.Add(this.textBoxMellenexAccessToken);
			this.tabPageGeneral.Controls.Add(this.textBoxIxroVioSecret);
			this.tabPageGeneral.Controls.Add(this.label3);
			this.tabPageGeneral.Controls.Add(this.label5);
			this.tabPageGeneral.Controls.Add(this.textBoxMellenexRefreshToken);
			this.tabPageGeneral.Controls.Add(this.textBoxIxroVioId);
			this.tabPageGeneral.Controls.Add(this.buttonTest);
			this.tabPageGeneral.Controls.Add(this.label6);
			this.tabPageGeneral.Controls.Add(this.linkLabel1);
			this.tabPageGeneral.Controls.Add(this.linkLabel2);
			this.tabPageGeneral.Controls.Add(this.checkBoxMellenexUseTokenFile);
			this.tabPageGeneral.Controls.Add(this.buttonBrowse);
			this.tabPageGeneral.Controls.Add(this.textBoxMellenexTokenFilePath);
			this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGeneral.Size = new System.Drawing.Size(554, 364);
			this.tabPageGeneral.TabIndex = 0;
			this.tabPageGeneral.Text = "Dane połączenia";
			this.tabPageGeneral.UseVisualStyleBackColor = true;
			// 
			// checkBoxDoNotRefreshTokens
			// 
			this.checkBoxDoNotRefreshTokens.AutoSize = true;
			this.checkBoxDoNotRefreshTokens.Location = new System.Drawing.Point(6, 296);
			this.checkBoxDoNotRefreshTokens.Name = "checkBoxDoNotRefreshTokens";
			this.checkBoxDoNotRefreshTokens.Size = new System.Drawing.Size(221, 17);
			this.checkBoxDoNotRefreshTokens.TabIndex = 20;
			this.checkBoxDoNotRefreshTokens.Text = "Nie odnawiaj tokenów na tym stanowisku";
			this.checkBoxDoNotRefreshTokens.UseVisualStyleBackColor = true;
			// 
			// tabPageApilo
			// 
			this.tabPageApilo.Controls.Add(this.vatIdFilteringControl1);
			this.tabPageApilo.Controls.Add(this.comboBoxMellenexNotesType);
			this.tabPageApilo.Controls.Add(this.label11);
			this.tabPageApilo.Controls.Add(this.checkBoxMellenexSendDocNumber);
			this.tabPageApilo.Controls.Add(this.comboBoxMellenexOrderListMode);
			this.tabPageApilo.Controls.Add(this.label10);
			this.tabPageApilo.Controls.Add(this.panel1);
			this.tabPageApilo.Controls.Add(this.comboBoxMellenexShippingTaxMode);
			this.tabPageApilo.Controls.Add(this.label8);
			this.tabPageApilo.Controls.Add(this.comboBoxMellenexPaymentAddressSource);
			this.tabPageApilo.Controls.Add(this.label7);
			this.tabPageApilo.Location = new System.Drawing.Point(4, 22);
			this.tabPageApilo.Name = "tabPageApilo";
			this.tabPageApilo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageApilo.Size = new System.Drawing.Size(554, 364);
			this.tabPageApilo.TabIndex = 1;
			this.tabPageApilo.Text = "Parametry Apilo";
			this.tabPageApilo.UseVisualStyleBackColor = true;
			// 
			// vatIdFilteringControl1
			// 
			this.vatIdFilteringControl1.Location = new System.Drawing.Point(6, 189);
			this.vatIdFilteringControl1.Name = "vatIdFilteringControl1";
			this.vatIdFilteringControl1.Size = new System.Drawing.Size(409, 88);
			this.vatIdFilteringControl1.TabIndex = 77;
			// 
			// comboBoxMellenexNotesType
			// 
			this.comboBoxMellenexNotesType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMellenexNotesType.FormattingEnabled = true;
			this.comboBoxMellenexNotesType.Items.AddRange(new object[] {
            "wszystkie",
            "Client - notatki od klienta",
            "Internal - notatki personelu"});
			this.comboBoxMellenexNotesType.Location = new System.Drawing.Point(163, 161);
			this.comboBoxMellenexNotesType.Name = "comboBoxMellenexNotesType";
			this.comboBoxMellenexNotesType.Size = new System.Drawing.Size(385, 21);
			this.comboBoxMellenexNotesType.TabIndex = 75;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 164);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(128, 13);
			this.label11.TabIndex = 76;
			this.label11.Text = "Źródło notatek zamówień";
			// 
			// checkBoxMellenexSendDocNumber
			// 
			this.checkBoxMellenexSendDocNumber.AutoSize = true;
			this.checkBoxMellenexSendDocNumber.Location = new System.Drawing.Point(9, 138);
			this.checkBoxMellenexSendDocNumber.Name = "checkBoxMellenexSendDocNumber";
			this.checkBoxMellenexSendDocNumber.Size = new System.Drawing.Size(347, 17);
			this.checkBoxMellenexSendDocNumber.TabIndex = 74;
			this.checkBoxMellenexSendDocNumber.Text = "Przesyłaj numer dokumentu do Apilo po zaimportowaniu zamówienia";
			this.checkBoxMellenexSendDocNumber.UseVisualStyleBackColor = true;
			// 
			// comboBoxMellenexOrderListMode
			// 
			this.comboBoxMellenexOrderListMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMellenexOrderListMode.FormattingEnabled = true;
			this.comboBoxMellenexOrderListMode.Items.AddRange(new object[] {
            "ByStatus - wg statusu",
            "Incremental - kolejno"});
			this.comboBoxMellenexOrderListMode.Location = new System.Drawing.Point(163, 104);
			this.comboBoxMellenexOrderListMode.Name = "comboBoxMellenexOrderListMode";
			this.comboBoxMellenexOrderListMode.Size = new System.Drawing.Size(385, 21);
			this.comboBoxMellenexOrderListMode.TabIndex = 72;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 107);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(150, 13);
			this.label10.TabIndex = 73;
			this.label10.Text = "Tryb pobierania listy zamówień";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.textBoxMellenexShippingTaxValue);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Location = new System.Drawing.Point(3, 70);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(538, 28);
			this.panel1.TabIndex = 71;
			// 
			// textBoxMellenexShippingTaxValue
			// 
			this.textBoxMellenexShippingTaxValue.Location = new System.Drawing.Point(206, 4);
			this.textBoxMellenexShippingTaxValue.Name = "textBoxMellenexShippingTaxValue";
			this.textBoxMellenexShippingTaxValue.Size = new System.Drawing.Size(137, 20);
			this.textBoxMellenexShippingTaxValue.TabIndex = 0;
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
			// comboBoxMellenexShippingTaxMode
			// 
			this.comboBoxMellenexShippingTaxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMellenexShippingTaxMode.FormattingEnabled = true;
			this.comboBoxMellenexShippingTaxMode.Items.AddRange(new object[] {
            "Fixed - stała",
            "Highest - najwyższa stawka za towar z zamówienia",
            "Lowest - najniższa stawka za towar z zamówienia",
            "Last - stawka z ostatniej pozycji na zamówieniu"});
			this.comboBoxMellenexShippingTaxMode.Location = new System.Drawing.Point(163, 46);
			this.comboBoxMellenexShippingTaxMode.Name = "comboBoxMellenexShippingTaxMode";
			this.comboBoxMellenexShippingTaxMode.Size = new System.Drawing.Size(385, 21);
			this.comboBoxMellenexShippingTaxMode.TabIndex = 69;
			this.comboBoxMellenexShippingTaxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMellenexShippingTaxMode_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 49);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(125, 13);
			this.label8.TabIndex = 70;
			this.label8.Text = "Stawka VAT za transport";
			// 
			// comboBoxMellenexPaymentAddressSource
			// 
			this.comboBoxMellenexPaymentAddressSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMellenexPaymentAddressSource.FormattingEnabled = true;
			this.comboBoxMellenexPaymentAddressSource.Items.AddRange(new object[] {
            "Customer - danych zamawiającego",
            "Delivery - danych do wysyłki"});
			this.comboBoxMellenexPaymentAddressSource.Location = new System.Drawing.Point(313, 13);
			this.comboBoxMellenexPaymentAddressSource.Name = "comboBoxMellenexPaymentAddressSource";
			this.comboBoxMellenexPaymentAddressSource.Size = new System.Drawing.Size(235, 21);
			this.comboBoxMellenexPaymentAddressSource.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(301, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Jeśli nie podano danych do faktury, jako danych płatnika użyj:";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(3, 326);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(144, 13);
			this.label12.TabIndex = 21;
			this.label12.Text = "Limit zapytań do API (pakiet):";
			// 
			// comboBoxMellenexRequestRate
			// 
			this.comboBoxMellenexRequestRate.FormattingEnabled = true;
			this.comboBoxMellenexRequestRate.Items.AddRange(new object[] {
            "50 - Starter",
            "100 - Basic",
            "150 - Professional",
            "150 - Advanced",
            "200 - Individual"});
			this.comboBoxMellenexRequestRate.Location = new System.Drawing.Point(152, 323);
			this.comboBoxMellenexRequestRate.Name = "comboBoxMellenexRequestRate";
			this.comboBoxMellenexRequestRate.Size = new System.Drawing.Size(368, 21);
			this.comboBoxMellenexRequestRate.TabIndex = 22;
			// 
			// ConnectionSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Name = "ConnectionSettings";
			this.Size = new System.Drawing.Size(568, 413);
			this.Load += new System.EventHandler(this.ConnectionSettings_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageGeneral.PerformLayout();
			this.tabPageApilo.ResumeLayout(false);
			this.tabPageApilo.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

	}
}

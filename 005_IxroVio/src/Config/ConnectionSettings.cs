/*
 * Edits the connection settings for the store REST API: endpoint, client ID and secret,
 * authorization code, access and refresh tokens, an optional shared token file, the delivery VAT
 * rate and the request rate. Each action that talks to the API or the token file first builds a
 * Context from the current control values through GetBrokerContext, so unsaved edits are what get
 * tested or stored. When settings are loaded, the token-file options are applied and tokens are
 * read from the file. When the control's handle is destroyed, tokens are written back unless that
 * read failed, and tokenFileReadFailed carries that outcome between the two steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Broker.BrokerTypes;

namespace IxroVio.Config
{
	public partial class ConnectionSettings : ConfigPage
	{

		private Label label1;
		private TextBox textBoxMellenexApiEndpoint;
		private TextBox textBoxMellenexAccessToken;
		private Label label2;
		private TextBox textBoxMellenexRefreshToken;
		private Label label3;
		private Button buttonTest;
		private LinkLabel linkLabel1;
		private Button buttonBrowse;
		private TextBox textBoxMellenexTokenFilePath;
		private CheckBox checkBoxMellenexUseTokenFile;
		private SaveFileDialog saveFileDialog1;
		private LinkLabel linkLabel2;
		private TextBox textBoxMellenexAuthCode;
		private Label label4;
		private TextBox textBoxIxroVioSecret;
		private Label label5;
		private TextBox textBoxIxroVioId;
		private Label label6;
		private LinkLabel linkLabel3;
		private TabControl tabControl1;
		private TabPage tabPageGeneral;
		private TabPage tabPageApilo;
		private Label label7;
		private ComboBox comboBoxMellenexPaymentAddressSource;
		private Panel panel1;
		private TextBox textBoxMellenexShippingTaxValue;
		private Label label9;
		private ComboBox comboBoxMellenexShippingTaxMode;
		private Label label8;
		private ComboBox comboBoxMellenexOrderListMode;
		private Label label10;
		private CheckBox checkBoxMellenexSendDocNumber;
		private ComboBox comboBoxMellenexNotesType;
		private Label label11;
		private VatIdFilteringControl vatIdFilteringControl1;
		private CheckBox checkBoxDoNotRefreshTokens;
		private ComboBox comboBoxMellenexRequestRate;
		private Label label12;
		/// <summary>
		/// Set when reading the token file during settings load throws. While it is true,
		/// HandleDestroyed skips writing tokens back. Generating, refreshing or choosing a token
		/// file clears it again once that action succeeds.
		/// </summary>
		private bool tokenFileReadFailed;

		public ConnectionSettings()
		{
			InitializeComponent();
			this.HandleDestroyed += ConnectionSettings_HandleDestroyed;
			// wymuszamy obsługę zdarzenia po załadowaniu ustawień (sam event ValueChanged się nie wywoła, ponieważ nie ma takiej właściwości)
			this.SettingsLoaded += ConnectionSettings_SettingsLoaded;
		}

		/// <summary>
		/// The controls already hold the stored values here. The CheckedChanged handler is called
		/// directly so that the path box, the browse button and the token box tags match the stored
		/// checkbox state.
		/// </summary>
		private void ConnectionSettings_SettingsLoaded(object sender, EventArgs e)
		{
			this.checkBoxMellenexUseTokenFile_CheckedChanged(sender, e);

			if (checkBoxMellenexUseTokenFile.Checked)
			{
				try
				{
					// pobraniu tokenow z pliku - w przypadku kiedy token został zmieniony na innej stacji roboczej
					Context c = GetBrokerContext();
					// If reading the file fails, the exception is swallowed and the saved text box
					// values stay, but they are not written back to the file on close.
					c.ReadTokensFromTokenFile();
					this.textBoxMellenexAccessToken.Text = c.access_token;
					this.textBoxMellenexRefreshToken.Text = c.refresh_token;
				}
				catch { tokenFileReadFailed = true; }
			}

			// An empty rate box is filled with the default rate, so the Fixed mode field never
			// starts blank.
			if (string.IsNullOrEmpty(this.textBoxMellenexShippingTaxValue.Text))
				this.textBoxMellenexShippingTaxValue.Text = Context.defaultDeliveryTaxRate.ToString();
		}

		private void ConnectionSettings_HandleDestroyed(object sender, EventArgs e)
		{
			//aktualizacja tokenow w pliku
			if (this.checkBoxMellenexUseTokenFile.Checked && !tokenFileReadFailed)
			{
				// This writes whatever tokens the text boxes show at the moment the handle is
				// destroyed. Exceptions from the write are reported in a message box.
				try
				{
					Context c = GetBrokerContext();
					c.SaveTokensToTokenFile();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Controls may only be read on the thread that created them. A call from another thread is
		/// therefore marshalled through ParentForm.Invoke, which blocks until the Context has been
		/// built on the UI thread.
		/// </summary>
		public Context GetBrokerContext()
		{
			Context context = null;
			if (ParentForm.InvokeRequired)
				ParentForm.Invoke(new Action(() => { context = _GetBrokerContext(); }));
			else
				context = _GetBrokerContext();
			return context;
		}

		private Context _GetBrokerContext()
		{
			// The platform is passed to the constructor and then assigned again to storePlatform.
			Context c = new Context(StorePlatform.Mellenex, false);

			c.storePlatform = StorePlatform.Mellenex;
			c.shop_url = textBoxMellenexApiEndpoint.Text;
			c.SetAccessTokens(textBoxMellenexAccessToken.Text, textBoxMellenexRefreshToken.Text);
			c.use_token_file = this.checkBoxMellenexUseTokenFile.Checked;
			c.token_file = this.textBoxMellenexTokenFilePath.Text;
			c.client_id = this.textBoxIxroVioId.Text;
			c.client_secret = this.textBoxIxroVioSecret.Text;
			c.auth_code = this.textBoxMellenexAuthCode.Text;
			// Convert.ToDecimal parses with the current culture. An empty or non-numeric entry
			// falls back to the default rate here instead of failing. Invalid input is reported
			// only by CheckRequiredFields.
			try
			{
				c.deliveryTaxRate = Convert.ToDecimal(this.textBoxMellenexShippingTaxValue.Text);
			}
			catch
			{
				c.deliveryTaxRate = Context.defaultDeliveryTaxRate;
			}

			// The rate is the leading number of the combo text. For example, "150 - Professional"
			// splits on spaces to "150", which gives 150. Typed text with no leading number gives
			// 0. An empty box leaves whatever request_rate the Context constructor set.
			if (!string.IsNullOrEmpty(this.comboBoxMellenexRequestRate.Text))
			{
				try
				{
					c.request_rate = Convert.ToInt32(this.comboBoxMellenexRequestRate.Text.Split(' ').FirstOrDefault());
				}
				catch
				{
					c.request_rate = 0;
				}
			}
			return c;
		}

		/// <summary>
		/// Returns one label for each missing or invalid field, or an empty list when all are
		/// valid. The rate text is checked only in Fixed mode (index 0), which is the only mode
		/// whose value box is shown. The rate label has its ':' characters trimmed so the message
		/// reads as a path.
		/// </summary>
		public override IEnumerable<string> CheckRequiredFields()
		{
			List<string> errors = new List<string>();
			if (string.IsNullOrEmpty(textBoxMellenexApiEndpoint.Text)) errors.Add("Połączenie ze sklepem > Adres API (endpoint)");
			if (string.IsNullOrEmpty(textBoxMellenexAccessToken.Text)) errors.Add("Połączenie ze sklepem > Access Token");
			if (string.IsNullOrEmpty(textBoxMellenexRefreshToken.Text)) errors.Add("Połączenie ze sklepem > Refresh Token");
			if (string.IsNullOrEmpty(this.comboBoxMellenexRequestRate.Text)) errors.Add("Połączenie ze sklepem > " + this.label12.Text.Trim(':'));
			if (this.comboBoxMellenexShippingTaxMode.SelectedIndex == 0)
			{
				try
				{
					decimal.Parse(this.textBoxMellenexShippingTaxValue.Text);
				}
				catch
				{
					errors.Add("Połączenie ze sklepem > Stawka VAT (%)");
				}
			}
			return errors;
		}

		/// <summary>
		/// Tests with a new Context built from the values currently on screen. The client is
		/// disposed after Test, and any exception is shown through Helper.ErrorBox instead of a
		/// success message.
		/// </summary>
		private void buttonTest_Click_1(object sender, EventArgs ea)
		{
			try
			{
				Context c = GetBrokerContext();
				using (MellenexRestClient client = new MellenexRestClient(c))
					client.Test();
				Helper.MessageBox(this.ParentForm, "Połączenie ze sklepem poprawne!", null, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				Helper.ErrorBox(this.ParentForm, ex);
			}
		}

		/// <summary>
		/// Exchanges the client credentials and authorization code for a new token pair. The pair
		/// is also set on the Context so the expiry lookup uses the same token and client_secret.
		/// The new tokens live only in the text boxes until the configuration is saved or, with a
		/// token file, until the handle is destroyed.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs ea)
		{
			try
			{
				Context c = GetBrokerContext();
				using (MellenexRestClient client = new MellenexRestClient(c))
				{
					string access_token, refresh_token;
					client.GetAccessTokens(out access_token, out refresh_token);
					c.SetAccessTokens(access_token, refresh_token);
					this.textBoxMellenexAccessToken.Text = access_token;
					this.textBoxMellenexRefreshToken.Text = refresh_token;
					tokenFileReadFailed = false;
					Helper.MessageBox(this.ParentForm, string.Format("Pomyślnie pobrano nowe tokeny. Pamiętaj aby zapisać zmiany w konfiguracji programu.\r\nToken dostępowy ważny do: {0}",
						MellenexRestClient.GetTokenExpirationDate(access_token, c.client_secret)), null, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				Helper.ErrorBox(this.ParentForm, ex);
			}
		}

		/// <summary>
		/// With a token file in use, both token boxes get the "DoNotExport" tag; otherwise the tag
		/// is cleared to null.
		/// </summary>
		private void checkBoxMellenexUseTokenFile_CheckedChanged(object sender, EventArgs e)
		{
			textBoxMellenexTokenFilePath.Enabled = checkBoxMellenexUseTokenFile.Checked;
			buttonBrowse.Enabled = checkBoxMellenexUseTokenFile.Checked;

			textBoxMellenexAccessToken.Tag = checkBoxMellenexUseTokenFile.Checked ? "DoNotExport" : null;
			textBoxMellenexRefreshToken.Tag = checkBoxMellenexUseTokenFile.Checked ? "DoNotExport" : null;
		}

		/// <summary>
		/// A path that names an existing file is preselected; otherwise the default name is
		/// offered. OverwritePrompt is off, so an existing file can be chosen without a warning.
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs ea)
		{
			if (!string.IsNullOrWhiteSpace(this.textBoxMellenexTokenFilePath.Text) && System.IO.File.Exists(this.textBoxMellenexTokenFilePath.Text))
				this.saveFileDialog1.FileName = this.textBoxMellenexTokenFilePath.Text;
			else
				this.saveFileDialog1.FileName = "apilo.token";

			var result = this.saveFileDialog1.ShowDialog(this.ParentForm);
			if (result == DialogResult.OK)
			{
				if (!string.IsNullOrEmpty(this.saveFileDialog1.FileName))
				{
					// The path is stored before the file operation, so it stays set even if the
					// read or write below throws.
					this.textBoxMellenexTokenFilePath.Text = saveFileDialog1.FileName;
					try
					{
						// A new file receives the current on-screen tokens, while an existing file
						// supplies its tokens to the boxes.
						if (!System.IO.File.Exists(this.saveFileDialog1.FileName))
						{
							// zapisz tokeny do tego pliku - nowe wartosci
							Context c = GetBrokerContext();
							c.SaveTokensToTokenFile();
						}
						else
						{
							// wczytaj wartosci tokenów
							Context c = GetBrokerContext();
							c.ReadTokensFromTokenFile();
							this.textBoxMellenexAccessToken.Text = c.access_token;
							this.textBoxMellenexRefreshToken.Text = c.refresh_token;
						}
						tokenFileReadFailed = false;
					}
					catch (Exception ex)
					{
						Helper.ErrorBox(this.ParentForm, ex);
					}
				}
			}
		}

		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Helper.MessageBox(this.ParentForm, "Plik tokenów umożliwia wymianę informacji o tokenach pomiędzy użytkownikami w ramach firmy.\r\nNależy wskazać plik, który dostępny jest dla wszystkich użytkowników pracujących z integratorem - np. na dysku sieciowym.",
			   null, MessageBoxIcon.Information);
		}

		/// <summary>
		/// RefreshToken returns the access token at index 0 and the refresh token at index 1, as
		/// used below.
		/// </summary>
		private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs ea)
		{
			try
			{
				Context c = GetBrokerContext();
				using (MellenexRestClient client = new MellenexRestClient(c))
				{
					var tokens = client.RefreshToken(false);
					this.textBoxMellenexAccessToken.Text = tokens[0];
					this.textBoxMellenexRefreshToken.Text = tokens[1];
					tokenFileReadFailed = false;
					Helper.MessageBox(this.ParentForm, string.Format("Tokeny pobrane pomyślnie.\r\nToken dostępowy ważny do: {0}", MellenexRestClient.GetTokenExpirationDate(tokens[0], c.client_secret)), null, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				Helper.ErrorBox(this.ParentForm, ex);
			}
		}

		/// <summary>
		/// Only Fixed mode (index 0) uses a typed rate, so the panel is shown and enabled only for
		/// that mode.
		/// </summary>
		private void comboBoxMellenexShippingTaxMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.panel1.Visible = this.comboBoxMellenexShippingTaxMode.SelectedIndex == 0;
			this.panel1.Enabled = this.comboBoxMellenexShippingTaxMode.SelectedIndex == 0;
		}

		private void ConnectionSettings_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The token boxes start read-only. Double-clicking either box unlocks both for manual
		/// entry, and they stay editable for the rest of the control's life.
		/// </summary>
		private void textBoxMellenexAccessToken_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.textBoxMellenexAccessToken.ReadOnly = false;
			this.textBoxMellenexRefreshToken.ReadOnly = false;
		}

		private void textBoxMellenexRefreshToken_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			textBoxMellenexAccessToken_MouseDoubleClick(sender, e);
		}
	}
}

/*
 * A settings page where the user enters a Shoplo OAuth token and secret. Both the test button and
 * the token link first build a broker Context from the two text boxes through GetBrokerContext.
 * They then open a ShoploRESTClient with that Context inside a using block. Any exception from
 * either action is shown to the user through Helper.ErrorBox rather than thrown further.
 * CheckRequiredFields lets the hosting page report which of the two values are still empty.
 */
using Broker.BrokerTypes;
using ShoploClient.ShoploRESTClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ShoploClient.Config
{
    public class ConnectionSettings : ConfigPage
    {
        private Label label27;
        private TextBox textBoxShoploOauthToken;
        private Button buttonTestujBroker;
        private TextBox textBoxShoploOauthTokenSecret;
        private Label label11;
        private LinkLabel linkLabel1;

        private IContainer components = null;
        public ConnectionSettings()
        {
            InitializeComponent();
        }

        private void buttonTestujBroker_Click(object sender, EventArgs ea)
        {
            try
            {
                // A product count request serves as a connection check: only success or failure
                // matters, and the returned count is discarded.
                Context m_Context = GetBrokerContext();
                using (ShoploRESTClient.ShoploRESTClient client = new ShoploRESTClient.ShoploRESTClient(m_Context))
                {
                    client.GetProductsCount();
                    Helper.MessageBox(ParentForm, "Połączenie z serwerem nawiązane pomyślnie.", "Sukces", MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(ParentForm, e);
            }
        }

        /// <summary>
        /// The text boxes must be read on the UI thread, so a call from another thread goes through
        /// Invoke. Invoke runs the read synchronously, so the captured local is set before it is
        /// returned. This requires the page to be hosted in a form, because ParentForm is
        /// dereferenced.
        /// </summary>
        public Context GetBrokerContext()
        {
            Context _m_Context = null;
            if (ParentForm.InvokeRequired)
            {
                this.ParentForm.Invoke(new Action(() => {
                    _m_Context = _GetBrokerContext();
                }));
            }
            else
            {
                _m_Context = _GetBrokerContext();
            }
            return _m_Context;
        }

        private Context _GetBrokerContext()
        {
            // Token values are copied exactly as typed, with no trimming, so an empty box gives an
            // empty string.
            Context m_Context = new Context(StorePlatform.Shoplo, false);
            m_Context.oauth_token = textBoxShoploOauthToken.Text;
            m_Context.oauth_token_secret = textBoxShoploOauthTokenSecret.Text;
            m_Context.storePlatform = StorePlatform.Shoplo;
            return m_Context;
        }

        /// <summary>
        /// Returns one "section &gt; field" entry per empty box, token first and then secret. An
        /// empty list means both values are present. Whitespace-only text counts as filled.
        /// </summary>
        public override IEnumerable<string> CheckRequiredFields()
        {
            List<string> m_Errors = new List<string>();
            if (string.IsNullOrEmpty(textBoxShoploOauthToken.Text)) m_Errors.Add("Połączenie ze sklepem > Token OAuth");
            if (string.IsNullOrEmpty(textBoxShoploOauthTokenSecret.Text)) m_Errors.Add("Połączenie ze sklepem > Token OAuth Secret");
            return m_Errors;
        }

        private void ConnectionSettings_Load(object sender, EventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs ea)
        {
            try
            {
                Context m_Context = GetBrokerContext();
                using (ShoploRESTClient.ShoploRESTClient client = new ShoploRESTClient.ShoploRESTClient(m_Context))
                {
                    string _OauthToken;
                    string _OauthTokenSecret;
                    // Token retrieval starts from whatever the boxes currently hold, even if they
                    // are empty.
                    client.GetAuthTokens(out _OauthToken, out _OauthTokenSecret);
                    // Each box is overwritten only when a non-empty value comes back, so a partial
                    // result keeps the other existing value.
                    if (!string.IsNullOrEmpty(_OauthToken))
                    {
                        textBoxShoploOauthToken.Text = _OauthToken;
                    }
                    if (!string.IsNullOrEmpty(_OauthTokenSecret))
                    {
                        textBoxShoploOauthTokenSecret.Text = _OauthTokenSecret;
                    }
                }
            }
            catch (Exception e)
            {
                Helper.ErrorBox(ParentForm, e);
            }
        }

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
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxShoploOauthToken = new System.Windows.Forms.TextBox();
            this.buttonTestujBroker = new System.Windows.Forms.Button();
            this.textBoxShoploOauthTokenSecret = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label27.Location = new System.Drawing.Point(15, 6);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(74, 13);
            this.label27.TabIndex = 48;
            this.label27.Text = "Token OAuth:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxShoploOauthToken
            // 
            this.textBoxShoploOauthToken.Location = new System.Drawing.Point(132, 3);
            this.textBoxShoploOauthToken.Name = "textBoxShoploOauthToken";
            this.textBoxShoploOauthToken.Size = new System.Drawing.Size(413, 20);
            this.textBoxShoploOauthToken.TabIndex = 42;
            // 
            // buttonTestujBroker
            // 
            this.buttonTestujBroker.Location = new System.Drawing.Point(470, 56);
            this.buttonTestujBroker.Name = "buttonTestujBroker";
            this.buttonTestujBroker.Size = new System.Drawing.Size(75, 23);
            this.buttonTestujBroker.TabIndex = 45;
            this.buttonTestujBroker.Text = "Testuj";
            this.buttonTestujBroker.UseVisualStyleBackColor = true;
            this.buttonTestujBroker.Click += new System.EventHandler(this.buttonTestujBroker_Click);
            // 
            // textBoxShoploOauthTokenSecret
            // 
            this.textBoxShoploOauthTokenSecret.Location = new System.Drawing.Point(132, 29);
            this.textBoxShoploOauthTokenSecret.Name = "textBoxShoploOauthTokenSecret";
            this.textBoxShoploOauthTokenSecret.Size = new System.Drawing.Size(413, 20);
            this.textBoxShoploOauthTokenSecret.TabIndex = 43;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label11.Location = new System.Drawing.Point(15, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(108, 13);
            this.label11.TabIndex = 46;
            this.label11.Text = "Token OAuth Secret:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(129, 61);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(151, 13);
            this.linkLabel1.TabIndex = 49;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Kliknij tutaj, aby pobrać tokeny";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.textBoxShoploOauthToken);
            this.Controls.Add(this.buttonTestujBroker);
            this.Controls.Add(this.textBoxShoploOauthTokenSecret);
            this.Controls.Add(this.label11);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(558, 199);
            this.Load += new System.EventHandler(this.ConnectionSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

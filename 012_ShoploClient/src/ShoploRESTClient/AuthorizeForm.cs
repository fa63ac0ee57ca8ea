/*
 * Windows form for the browser step of an OAuth sign-in. It opens the authorize page for a request
 * token with a local callback address. It then watches navigation until the browser reaches that
 * callback, reads the returned token, verifier and user id from its query string, and closes with
 * OK.
 */
using ShoploClient;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Web;

namespace ShoploClient.ShoploRESTClient
{
    public partial class AuthorizeForm : Form
    {
        private string auth_url;
        public string callback_url = "http://localhost:61666";

        public string oauth_token { get; private set; }
        public string oauth_verifier { get; private set; }
        public Int32 user_id { get; private set; }

        public AuthorizeForm(string auth_url, string oauth_token)
        {
            // The registry emulation values are written before InitializeComponent creates the
            // WebBrowser control.
            WebBrowserHelper.SetEmulationKeys();
            InitializeComponent();
            this.auth_url = auth_url;
            this.oauth_token = oauth_token;
        }

        private void GetAccessTokenForm_Load(object sender, EventArgs e)
        {
            var url = auth_url + "?oauth_token=" + oauth_token + "&oauth_callback=" + HttpUtility.UrlEncode(callback_url);
            
            webBrowser1.Navigate(url);
            webBrowser1.Navigated += WebBrowser1_Navigated;
        }

        private void WebBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs ea)
        {
            if (ea.Url.ToString().StartsWith(callback_url))
            {
                var url = ea.Url.ToString();
                var query = String.Join("?", url.Split('?').Skip(1) );
                var qs = System.Web.HttpUtility.ParseQueryString(query);

                oauth_token = qs["oauth_token"];
                oauth_verifier = qs["oauth_verifier"];
                // A missing user_id gives 0, and a non-numeric one throws FormatException.
                user_id = Convert.ToInt32(qs["user_id"]);
                
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}

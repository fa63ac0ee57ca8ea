using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// Base for a shop's settings page. Pages are sized to a fixed panel area so they fit the host
    /// form.
    /// </summary>
    public abstract class ConfigPage : UserControl
    {
        private Size panelSize;
        public string Text;
        public StorePlatform storePlatform;
        public ConfigPage()
        {
            this.panelSize = new Size(553, 425);
            this.Size = panelSize;
            this.HandleDestroyed += ConfigPage_HandleDestroyed;
        }

        private void ConfigPage_HandleDestroyed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restores the fixed panel size, e.g. after designer code changes Size.
        /// </summary>
        public void InitializeComponent()
        {
            this.Size = this.panelSize;
        }

        /// <summary>
        /// Walidacja wszystkich wymaganych pól na formularzu konfiguracyjnym. Jeśli nie jest zwrócony żaden komunikat błędu, to
        /// schowek może wykonać żądanie zapisania ustawień do pliku INI.
        /// </summary>
        /// <returns>Lista komunikatów o wymaganych polach.</returns>
        public abstract IEnumerable<string> CheckRequiredFields();

        protected event EventHandler SettingsLoaded;

        /// <summary>
        /// The config form is passed as sender, with null event arguments.
        /// </summary>
        public void OnSettingsLoaded(Form configForm)
        {
            SettingsLoaded?.Invoke(configForm, null);
        }
    }
}

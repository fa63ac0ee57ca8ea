/*
 * Holds the connection and behaviour settings for the Brarivan client. Values are either left at
 * built-in defaults or, when fromSettings is true, read from stored settings. Afterwards, limits
 * and default ids that are zero or negative are replaced with fallbacks. GetEndpointUrl joins the
 * shop URL with the API path.
 */
using System;
using System.Text;
using Broker;
using BrariVio;
using Broker.BrokerTypes;
using Newtonsoft.Json;

namespace Brarivan
{
    public class Context
    {
        public enum ProductIdFields
        {
            Symbol,
            EAN
        }

        #region CONFIG INPUTS
        public int request_rate { get; set; }
        public string api_id { get; set; }
        public string api_secret { get; set; }
        public string shop_url { get; set; }
        public int get_shipping_methods_limit { get; set; }
        public int get_payment_methods_limit { get; set; }
        public ProductIdFields product_id_field { get; set; }
        public int default_warehouse_id { get; set; }
        public int default_category_id { get; set; }
        public int default_unit_id { get; set; }
        #endregion

        public Context(bool fromSettings = false)
        {
            get_shipping_methods_limit = 2000;
            product_id_field = ProductIdFields.Symbol;
            // With fromSettings false these stay in effect: the shipping limit stays 2000, the
            // payment limit goes from 0 to 1000 below, and the unit and category ids go from 0 to
            // 1. The warehouse id stays 0.
            request_rate = 300;

            if (fromSettings)
            {
                this.shop_url = Settings.GetString("BrarivanURL");
                this.api_id = Settings.GetString("BrarivanApiID");
                // The secret uses the masked getter, unlike the other strings.
                this.api_secret = Settings.GetStringMasked("BrarivanApiSecret");
                this.get_shipping_methods_limit = Settings.GetInt("BrarivanGetShippingMethodsLimit");
                this.get_payment_methods_limit = Settings.GetInt("BrarivanGetPaymentMethodsLimit");
                this.product_id_field = Settings.GetEnum("IdFieldShop", ProductIdFields.Symbol);
                this.default_warehouse_id = Settings.GetPrefixValueInt("BrarivanDefaultWarehouseId");
                this.default_unit_id = Settings.GetPrefixValueInt("BrarivanDefaultUnitId");
                this.default_category_id = Settings.GetPrefixValueInt("BrarivanShopNewProductDefaultCategoryId");

                // The rate stays 300 unless the stored value is positive.
                int r = Settings.GetInt("BrarivanRequestRate");
                if (r > 0)
                    request_rate = r;
            }

            // These fallbacks run after the settings branch, so they also cover loaded values. For
            // example, a stored shipping limit of 0 becomes 1000, not the default 2000.
            if (default_unit_id <= 0)
                default_unit_id = 1;

            if (default_category_id <= 0)
                default_category_id = 1;

            if (get_shipping_methods_limit <= 0)
                get_shipping_methods_limit = 1000;

            if (get_payment_methods_limit <= 0)
                get_payment_methods_limit = 1000;
        }

        public string GetEndpointUrl(string endpoint)
        {
            // Trailing slashes are trimmed before "/api/" is appended. For example, "host//" with
            // "products" gives "host/api/products", and a null or empty endpoint gives
            // "host/api/".
            string ret = this.shop_url.TrimEnd('/') + "/api/";
            if (!string.IsNullOrEmpty(endpoint))
            {
                ret += endpoint;
            }

            return ret;
        }
    }
}

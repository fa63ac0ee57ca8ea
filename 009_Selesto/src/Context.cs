/*
 * Holds connection and behaviour settings for the Selesto client and builds URLs for its app API
 * and admin panel. The constructor first sets defaults. With fromSettings it overwrites them from
 * BrariVio.Settings and corrects negative limits, then fills empty periods and a non-positive page
 * size. default_vat_rate is static and shared, and is read at construction as the initial shipping
 * rate.
 */
using System;

namespace Selesto {
    public class Context {
        public string shop_url { get; set; }
        public string api_key { get; set; }
        public int get_shipping_methods_limit { get; set; }
        public int get_payment_methods_limit { get; set; }
        public Enum.ProductIdFields product_id_field { get; set; }
        public ShippingTaxMode shipping_tax_mode { get; set; }
        public decimal shipping_tax_rate { get; set; }
        public string add_product_origin { get; set; } = "Integratory";
        public string default_order_period { get; set; }
        public string default_order_returns_period { get; set; }
        public int default_page_size { get; set; }

        /// <summary>
        /// Without fromSettings, shop_url and api_key stay null, get_payment_methods_limit stays 0
        /// and default_page_size ends at 1000.
        /// </summary>
        public Context(bool fromSettings = false) {
            get_shipping_methods_limit = 2000;
            product_id_field = Enum.ProductIdFields.Code;
            shipping_tax_mode = ShippingTaxMode.Fixed;
            shipping_tax_rate = Context.default_vat_rate;

            if (fromSettings) {
                this.shop_url = BrariVio.Settings.GetString("SelestoShopUrl");
                this.api_key = BrariVio.Settings.GetString("SelestoApiKey");
                this.get_shipping_methods_limit = BrariVio.Settings.GetInt("SelestoGetShippingMethodsLimit");
                this.get_payment_methods_limit = BrariVio.Settings.GetInt("SelestoGetPaymentMethodsLimit");

                // A stored negative limit falls back to 2000, the same as the shipping default; a
                // stored 0 is kept.
                if (this.get_shipping_methods_limit < 0) {
                    this.get_shipping_methods_limit = 2000;
                }
                if (this.get_payment_methods_limit < 0) {
                    this.get_payment_methods_limit = 2000;
                }

                this.product_id_field = BrariVio.Settings.GetEnum<Enum.ProductIdFields>("IdFieldShop", Enum.ProductIdFields.Code);
                this.shipping_tax_mode = BrariVio.Settings.GetEnum<ShippingTaxMode>("SelestoShippingTaxMode", ShippingTaxMode.Fixed);
                // The rate is replaced only when the key exists and its string is non-empty, so an
                // empty stored value keeps default_vat_rate.
                if (BrariVio.Settings.Exists("SelestoShippingTaxRate"))
                    if (BrariVio.Settings.GetString("SelestoShippingTaxRate").Length > 0) {
                        this.shipping_tax_rate = BrariVio.Settings.GetDecimal("SelestoShippingTaxRate");
                    }

                this.default_order_period = BrariVio.Settings.GetString("SelestoDefaultOrderPeriod");

                this.default_page_size = BrariVio.Settings.GetInt("SelestoDefaultPageSize");
            }
            if (string.IsNullOrEmpty(this.default_order_period)) {
                this.default_order_period = "month";
            }
            // default_order_returns_period is not read from settings, so it always ends as
            // "month".
            if (string.IsNullOrEmpty(this.default_order_returns_period)) {
                this.default_order_returns_period = "month";
            }
            // Zero or negative page sizes, including an unset value, become 1000.
            if (!(this.default_page_size > 0)) {
                this.default_page_size = 1000;
            }
        }

        /// <summary>
        /// Example: a shop_url ending in "/" and the endpoint "/orders" give shop_url without its
        /// slash followed by "/api/app/orders". A null or empty endpoint leaves the base, which
        /// ends in "/api/app/".
        /// </summary>
        public string MakeURL(string endpoint) {
            var url = this.shop_url.TrimEnd('/') + "/api/app/";
            if (!string.IsNullOrEmpty(endpoint)) {
                url += endpoint.TrimStart('/');
            }
            return url;
        }
        public string MakeStoreAdminURL(string endpoint) {
            var url = this.shop_url.TrimEnd('/') + "/admin/";
            if (!string.IsNullOrEmpty(endpoint)) {
                url += endpoint.TrimStart('/');
            }
            return url;
        }
        public static decimal default_vat_rate { get; set; } = 23;

        /// <summary>
        /// Member order matches the combo box items in ConnectionSettings, where index 0 means
        /// Fixed.
        /// </summary>
        public enum ShippingTaxMode {
            Fixed,
            Highest,
            Lowest,
            Last,
        }
    }
}

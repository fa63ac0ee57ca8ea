/*
 * Holds the values needed to talk to PowerHub and builds request URLs from them. The constructor
 * first sets defaults, then, when asked, overlays values read from Settings and replaces
 * out-of-range numbers with defaults. MakeURL picks between the PowerHubUrl override and the
 * address of the selected environment.
 */
namespace PowerHub
{
    using BrariVio;
    using System;
    using Broker.BrokerTypes;
    using Newtonsoft.Json;

    /// <summary>
    /// Connection options for one shop. Without fromSettings only the defaults below apply (and the
    /// address setting PowerHubUrl); with it, saved settings override them.
    /// </summary>
    public class Context
    {
        /// <summary>
        /// Not set by the constructor, so it stays 0 unless a caller assigns it.
        /// </summary>
        public int request_rate_msec { get; set; }
        public string access_token { get; set; }
        public int get_shipping_methods_limit { get; set; }
        /// <summary>
        /// Only set from settings; otherwise it stays 0.
        /// </summary>
        public int get_payment_methods_limit { get; set; }
        public ProductIdFields product_id_field { get; set; }
        public PriceFields price_field { get; set; }
        /// <summary>
        /// Resolves to one of two static Environment objects that all Context instances share.
        /// </summary>
        public Environment environment { get { return current_env == Environments.Production ? production : dev; } }
        /// <summary>
        /// The setting PowerHubUrl: when not empty, it replaces the address of either environment.
        /// </summary>
        public string shop_url { get; set; }
        public Environments current_env { get; set; }
        public string default_lang { get; set; }
        /// <summary>
        /// Static and shared by all instances: 23 from the start, and every constructor call sets it to 23 again.
        /// </summary>
        public static decimal default_vat_rate { get; set; } = 23;
        public int default_unit_id { get; set; }
        public IdNamePair[] active_stocks { get; set; }
        public ShippingTaxMode shipping_tax_mode { get; set; }
        public decimal shipping_tax_rate { get; set; }
        public static string default_shipping_name = "Koszt dostawy";

        static Environment production = new Environment() { shop_url = @"https://app.powerhub.pl" };
        static Environment dev = new Environment() { shop_url = @"https://dev-app.powerhub.pl" };


        public Context(bool fromSettings = false)
        {
            get_shipping_methods_limit = 2000;
            product_id_field = ProductIdFields.SKU;
            current_env = Environments.Production;
            default_lang = "PL";
            price_field = PriceFields.@default;
            default_vat_rate = 23;
            active_stocks = new IdNamePair[0];
            shipping_tax_mode = ShippingTaxMode.Fixed;
            // Taken right after default_vat_rate is reset, so it starts at 23.
            shipping_tax_rate = default_vat_rate;
            default_unit_id = 10;
            shop_url = Settings.GetString("PowerHubUrl");
            if (fromSettings)
            {
                current_env = Settings.GetEnum<Environments>("PowerHubEnv", Environments.Production);
                access_token = Settings.GetString("PowerHubAccessToken");
                // A negative value from settings falls back to 2000, while zero is kept as it is.
                get_shipping_methods_limit = Settings.GetInt("PowerHubGetShippingMethodsLimit");
                get_payment_methods_limit = Settings.GetInt("PowerHubGetPaymentMethodsLimit");
                if (get_shipping_methods_limit < 0) get_shipping_methods_limit = 2000;
                if (get_payment_methods_limit < 0) get_payment_methods_limit = 2000;
                product_id_field = Settings.GetEnum<ProductIdFields>("IdFieldShop", ProductIdFields.SKU);
                price_field = Settings.GetEnum<PriceFields>("PowerHubPriceField", PriceFields.@default);
                // If parsing throws, the empty array set above stays in place.
                try
                {
                    active_stocks = JsonConvert.DeserializeObject<IdNamePair[]>(Settings.GetString("PowerHubStocks"));
                }
                catch { }
                shipping_tax_mode = Settings.GetEnum<Context.ShippingTaxMode>("PowerHubShippingTaxMode", ShippingTaxMode.Fixed);
                // The rate is only overwritten when the setting exists and is not empty, so a
                // blank value keeps 23.
                if (Settings.Exists("PowerHubShippingTaxRate"))
                {
                    if (Settings.GetString("PowerHubShippingTaxRate").Length > 0)
                    {
                        shipping_tax_rate = Settings.GetDecimal("PowerHubShippingTaxRate");
                    }
                }
                // Zero or negative, for example an unset value, becomes unit 10.
                default_unit_id = Settings.GetInt("PowerHubDefaultUnitId");
                if (default_unit_id <= 0)
                {
                    // not configured: default
                    default_unit_id = 10;
                }


            }
        }

        public string MakeURL(string endpoint)
        {
            string res = (String.IsNullOrEmpty(shop_url) ? environment.shop_url : shop_url).TrimEnd('/') + "/";
            if (!String.IsNullOrEmpty(endpoint))
            {
                res += endpoint;
            }
            return res;
        }

        public enum Environments
        {
            Production, Dev
        }
        public enum ProductIdFields
        {
            SKU, EAN
        }
        public enum PriceFields
        {
            @default, standard, wholesale, discount
        }

        public class Environment
        {
            public string shop_url { get; set; }
        }

        /// <summary>
        /// Same order as the items in the shipping VAT combo box, where index 0 is Fixed.
        /// </summary>
        public enum ShippingTaxMode
        {
            Fixed, Highest, Lowest, Last
        }
    }
}

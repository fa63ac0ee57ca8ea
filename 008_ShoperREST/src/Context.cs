/*
 * Holds the connection and behaviour settings for a Shoper store's REST API and fills them either
 * from in-code defaults or, when asked, from named entries in BrariVio.Settings. The constructor
 * first applies defaults, then optionally overwrites them from settings, then repairs values that
 * would be unusable, such as a non-positive request rate, a non-positive page size or a blank
 * attribute group name. The nested warehouse configuration is only created on the settings path,
 * so otherwise it stays null. request_rate_msec turns the per-second request rate into a gap in
 * milliseconds between requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ShoperREST
{
    public class Context
    {
        public enum ProductIdField
        {
            SKU,
            EAN
        }

        public enum ProductStateModes
        {
            Activity,
            State
        }

        /// <summary>
        /// Maps warehouse keys to integer ids; the constructor fills it from a JSON object setting.
        /// </summary>
        public class AdditionalWarehousesConfiguration
        {
            public bool enabled { get; set; }
            public Dictionary<string, int> warehouse_mapping { get; set; }

            /// <summary>
            /// True only when the feature is enabled and the mapping holds at least one entry; a
            /// null or empty mapping counts as not ready even when enabled.
            /// </summary>
            public bool Ready()
            {
                if (!enabled) return false;
                if (warehouse_mapping == null) return false;
                return warehouse_mapping.Any();
            }
        }

        public string endpointUrl { get; set; } //https://mojsklepurlwwww.shoparena.pl/webapi/rest/
        public string api_user { get; set; }
        public string api_password { get; set; }
        public StorePlatform storePlatform { get; set; }
        public int request_rate { get; set; }

        /// <summary>
        /// Integer division of 1000 by the rate: the default 2 gives 500 ms, 3 gives 333 ms, and
        /// any rate above 1000 gives 0. A non-positive rate is written back as the default before
        /// dividing, so the division never sees zero.
        /// </summary>
        public int request_rate_msec
        {
            get
            {
                if(request_rate <= 0)
                    request_rate = default_request_rate;
                return 1000 / request_rate;
            }
        }

        public string price_wholesale { get; set; }
        public string price_special { get; set; }
        public bool immune_promo_price { get; set; }
        public bool enable_allegro_payments { get; set; }
        public string expiry_date_attribute { get; set; }

        public string default_lang { get; set; }
        public int default_attribute_group_id { get; set; }
        public string default_attribute_group_name { get; set; }

        public AdditionalWarehousesConfiguration additionalWarehousesConfiguration;

        public int page_codes_size { get; set; }

        public bool update_calculation_units { get; set; }

        public enum AttributesMode
        {
            Text,
            Select
        }
        public AttributesMode attributes_mode { get; set; }

        public bool recalculate_variant_prices { get; set; }

        public ProductIdField productIdField { get; set; }

        public int ProductStatus_Inactive { get; set; }

        public string want_invoice_field { get; set; }

        public int default_category_id { get; set; }

        public ProductStateModes product_state_mode { get; set; } = ProductStateModes.State;

        public bool ignore_original_price { get; set; }

        public bool order_marker_storage_internal { get; set; }

        public enum ProductCategorySources
        {
            category_id,
            categories
        }
        public ProductCategorySources product_category_sources { get; set; }

        /// <summary>
        /// Requests per second used whenever no positive rate is configured.
        /// </summary>
        static int default_request_rate = 2;

        /// <summary>
        /// Throws ArgumentException for any platform other than Shoper. With fromSettings false,
        /// only the hard-coded defaults and the fallbacks at the end apply, and the URL and
        /// credentials stay null.
        /// </summary>
        public Context(StorePlatform storePlatform, bool fromSettings = false)
        {
            if (storePlatform != StorePlatform.Shoper)
                throw new ArgumentException(string.Format("Próba użycia platformy '{0:F}' z platformą 'Shoper'", storePlatform));

            // defaults
            request_rate = default_request_rate;
            // These values hold when fromSettings is false; with settings they are overwritten,
            // and default_lang is put back to pl_PL if its setting comes back empty.
            this.default_lang = "pl_PL";
            this.attributes_mode = AttributesMode.Text;
            this.productIdField = ProductIdField.SKU;
            this.product_category_sources = ProductCategorySources.categories;

            this.storePlatform = storePlatform;

            if (fromSettings)
            {
                endpointUrl = BrariVio.Settings.GetString("ShoperUrl");
                api_user = BrariVio.Settings.GetString("ShoperUser");
                // The password is the only value read through the masked getter.
                api_password = BrariVio.Settings.GetStringMasked("ShoperPassword");
                request_rate = BrariVio.Settings.GetInt("ShoperRequestRate");
                page_codes_size = BrariVio.Settings.GetInt("ShoperPageCodesSize");
                price_wholesale = BrariVio.Settings.GetString("ShoperPriceWholesale");
                price_special = BrariVio.Settings.GetString("ShoperPriceSpecial");
                immune_promo_price = BrariVio.Settings.GetBool("ShoperImmunePromoPrice");
                enable_allegro_payments = BrariVio.Settings.GetBool("ShoperEnableAllegroPayments");
                expiry_date_attribute = BrariVio.Settings.GetString("ShoperExpiryDateAttribute");
                default_lang = BrariVio.Settings.GetString("ShoperDefaultLang");
                default_attribute_group_name = BrariVio.Settings.GetString("ShoperDefaultAttributeGroupName");
                default_attribute_group_id = BrariVio.Settings.GetInt("ShoperDefaultAttributeGroupId");
                recalculate_variant_prices = BrariVio.Settings.GetBool("ShoperRecalculateVariantPrices");
                update_calculation_units = BrariVio.Settings.GetBool("ShoperUpdateCalculationUnits");
                productIdField = BrariVio.Settings.GetEnum("ShoperProductIdField", ProductIdField.SKU);
                want_invoice_field = BrariVio.Settings.GetString("ShoperWantInvoiceField");

                if (string.IsNullOrEmpty(default_lang))
                {
                    default_lang = "pl_PL";
                }

                // Exact, case-sensitive comparison: any other value, including null, leaves the
                // marker storage non-internal.
                order_marker_storage_internal = BrariVio.Settings.GetString("ShoperOrderMarkerStorage") == "Internal";

                //sprawdź czy request_rate nie jest 0, gdyż prowadzi to do podziału przez 0
                //dla tego sprawdzimy to tutaj, tak by request_rate_msec nie musiał się tym przejmować
                if (request_rate <= 0)
                    request_rate = default_request_rate;
                    
                // Created only on this path; with fromSettings false the field stays null, so
                // callers must check it before calling Ready.
                additionalWarehousesConfiguration = new AdditionalWarehousesConfiguration();
                additionalWarehousesConfiguration.enabled = BrariVio.Settings.GetBool("ShoperAdditionalWarehousesConfiguration");
                try
                {
                    // The mapping setting must be a JSON object of string keys to integers, e.g.
                    // {"A":2}; any exception while parsing falls back to an empty mapping, which
                    // makes Ready return false.
                    additionalWarehousesConfiguration.warehouse_mapping = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, int>>(BrariVio.Settings.GetString("ShoperAdditionalWarehousesConfiguration_Mapping"));
                }catch
                {
                    additionalWarehousesConfiguration.warehouse_mapping = new Dictionary<string, int>();
                }

                attributes_mode = BrariVio.Settings.GetEnum("ShoperAttributesMode", AttributesMode.Text);

                ProductStatus_Inactive = BrariVio.Settings.GetPrefixValueInt("ShoperProductStatus_Inactive");

                default_category_id = BrariVio.Settings.GetInt("ShoperDefaultCategoryId");

                ignore_original_price = BrariVio.Settings.GetBool("ShoperIgnoreOriginalPrice");

                product_category_sources = BrariVio.Settings.GetEnum("ShoperProductCategorySources", ProductCategorySources.categories);

                product_state_mode = BrariVio.Settings.GetEnum("ShoperProductStateMode", ProductStateModes.State);
            }

            //gdyby nie udało się pozyskać w wiarygodny sposób page_codes_size, dajemy domyślny, sensowny rozmiar strony do pobrania produktów ze sklepu
            if (!(page_codes_size > 0))
                page_codes_size = 100;

            // Runs on both construction paths, so the attribute group name is never blank
            // afterwards; a whitespace-only setting becomes ERP.
            if(string.IsNullOrWhiteSpace(default_attribute_group_name))
            {
                default_attribute_group_name = "ERP";
            }
        }
    }
}

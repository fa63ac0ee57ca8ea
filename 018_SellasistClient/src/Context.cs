/*
 * Holds the configuration for one Sellasist store connection: connection details, the order-import
 * window, tax defaults, request limits and field-mapping choices. The constructor first rejects
 * any platform other than Sellasist, then assigns built-in defaults. Only when fromSettings is
 * true does it overlay connection, tax, source-filter and document-number options read from
 * Settings. A last group of options is read from Settings on every construction: supplier stock
 * mapping, metadata and shipping limits, price mapping mode and the name-cleaning flags.
 * Out-of-range values are clamped or replaced by defaults, so both fetch limits are always
 * positive afterwards.
 */
using BrariVio;
using System;
using System.Text;

namespace SellasistClient
{
    public class Context
    {
        /// <summary>
        /// default orders import start date offset. system fault if sellasist_offset value = 0 or not set (null)
        /// </summary>
        public static int default_orders_date_offset = 30;
        /// <summary>
        /// Shipping tax percentage used when Fixed mode has no configured rate; it is also the
        /// starting value kept in every other mode.
        /// </summary>
        public const decimal default_shipping_tax_rate = 23m;


        public string shop_url { get; set; }
        public string api_key { get; set; }

        public StorePlatform storePlatform { get; set; }

        /// <summary>
        /// Read only when building from settings, and raised to 0 if negative; it stays 0
        /// otherwise.
        /// </summary>
        public int request_rate { get; set; }

        public int orders_date_offset { get; set; }
        public enum ProductIdField { Symbol, EAN, catalog_number }
        public bool manufacturer_existence_required { get; set; }
        public bool replace_document_number { get; set; }
        public bool order_item_extended_notes { get; set; }
        public ProductIdField product_id_field { get; set; }

        public decimal shipping_tax_rate { get; set; }
        /// <summary>
        /// Only Fixed takes shipping_tax_rate from settings; the other modes leave it at the
        /// default assigned at the top of the constructor.
        /// </summary>
        public enum ShippingTaxMode { Fixed, Highest, Lowest, Last }
        public ShippingTaxMode shippingTaxMode { get; set; }
        public decimal default_item_tax_rate { get; set; }

        /// <summary>
        /// After construction both limits are positive: an unset, zero or negative setting falls
        /// back to 2000 and 250 respectively.
        /// </summary>
        public int get_orders_metadata_limit { get; set; }
        public int get_orders_shippings_limit { get; set; }

        public bool stock_mapping_suppliers { get; set; }

        public string datacell_description;
        public string datacell_description_short;

        public int pdf_field_id { get; set; }
        public int pdf_field_order_return_id { get; set; }

        public enum OrderSourceFields { source, creator }
        public OrderSourceFields order_source_field { get; set; }
        public IdNamePair[] order_sources_filter { get; set; }

        public enum PriceMappingMode { AdditionalPriceFields, ExternalAccounts }
        public PriceMappingMode price_mapping_mode { get; set; }
        public bool isRemoveInvalidFirstAndLastNameCharactersEnabled { get; set; }
        public bool isRemoveInvalidCompanyNameCharactersEnabled { get; set; }

        public bool filter_document_number { get; set; }
        public IdNamePair failed_order_extra_field { get; set; }

        public Context(StorePlatform storePlatform, bool fromSettings = false)
        {
            // Only the Sellasist platform is accepted; any other value throws before any defaults
            // are assigned.
            if(storePlatform != StorePlatform.Sellasist)
                throw new ArgumentException(string.Format("Próba użycia platformy '{0:F}' z platformą 'Sellasist'", storePlatform));

            // Defaults come first so that every field has a value when fromSettings is false, and
            // so that skipped settings below leave these values in place.
            shipping_tax_rate = default_shipping_tax_rate;
            shippingTaxMode = ShippingTaxMode.Fixed;
            default_item_tax_rate = 23m;

            this.storePlatform = storePlatform;
            orders_date_offset = default_orders_date_offset;
            product_id_field = ProductIdField.Symbol;
            get_orders_metadata_limit = 2000;
            get_orders_shippings_limit = 250;

            datacell_description = "Długi opis";
            datacell_description_short = "Krótki opis";

            order_source_field = OrderSourceFields.source;

            price_mapping_mode = PriceMappingMode.AdditionalPriceFields;

            filter_document_number = false;

            if (fromSettings)
            {
                shop_url = Settings.GetString("Sellasist_ShopUrl");
                api_key = Settings.GetString("Sellasist_ApiKey");

                request_rate = Settings.GetInt("Sellasist_RequestRate");
                // A configured rate of -3, for example, is stored as 0.
                if (request_rate < 0) request_rate = 0;

                orders_date_offset = Settings.GetInt("Sellasist_OrdersDateOffset");
                // A stored offset of 0 or less is replaced by default_orders_date_offset, which is
                // 30 unless that static field has been changed.
                if (orders_date_offset <= 0)
                    orders_date_offset = default_orders_date_offset;

                product_id_field = Settings.GetEnum("IdFieldShop", ProductIdField.Symbol);

                // The raw string is tested first, so an unset value keeps the 23 default instead
                // of taking whatever GetDecimal returns for it.
                if (!string.IsNullOrEmpty(Settings.GetString("Sellasist_DefaultItemTaxRate")))
                {
                    default_item_tax_rate = Settings.GetDecimal("Sellasist_DefaultItemTaxRate");
                }

                pdf_field_id = Settings.GetPrefixValueInt("Sellasist_PDFOrderField");
                pdf_field_order_return_id = Settings.GetPrefixValueInt("Sellasist_PDFOrderReturnField");

                shippingTaxMode = Settings.GetEnum("Sellasist_ShippingTaxMode", ShippingTaxMode.Fixed);

                order_source_field = Settings.GetEnum("Sellasist_OrderSourceField", OrderSourceFields.source);

                // In any mode other than Fixed this block is skipped, so shipping_tax_rate keeps
                // the value set at the top of the constructor.
                if (shippingTaxMode == ShippingTaxMode.Fixed)
                {
                    if (Settings.Exists("Sellasist_DefaultShippingTaxRate"))
                    {
                        shipping_tax_rate = Settings.GetDecimal("Sellasist_DefaultShippingTaxRate");
                    }
                    else
                    {
                        shipping_tax_rate = default_shipping_tax_rate;
                    }

                    // A configured rate of -5, for example, is stored as 0.
                    if (shipping_tax_rate < 0)
                        shipping_tax_rate = 0;
                }

                string filter = Settings.GetString("Sellasist_OrderSourceFilter");
                if (!string.IsNullOrEmpty(filter))
                {
                    // The setting is expected to be a JSON array of IdNamePair. If it fails to
                    // parse, the exception is ignored and order_sources_filter stays null, as it
                    // does when the setting is empty.
                    try
                    {
                        order_sources_filter = Newtonsoft.Json.JsonConvert.DeserializeObject<IdNamePair[]>(filter);
                    }
                    catch { };
                }

                order_item_extended_notes = Settings.GetBool("Sellasist_OrderItemExtendedNotes");
                replace_document_number = Settings.GetBool("Sellasist_ReplaceDocumentNumber");
                manufacturer_existence_required = Settings.GetBool("Sellasist_ManufacturerExistenceRequired");
                filter_document_number = Settings.GetBool("Sellasist_FilterDocumentNumber");
                failed_order_extra_field = IdNamePair.Parse(Settings.GetString("Sellasist_FailerOrderExtraField"));
            }

            // From here on, values are read whether or not fromSettings is true.
            stock_mapping_suppliers = Settings.GetBool("Sellasist_StockMappingSuppliers");

            // Checking the raw string keeps 2000 when the setting is unset. The check below also
            // replaces a zero or negative value, so -10 becomes 2000.
            if (!String.IsNullOrEmpty(Settings.GetString("Sellasist_GetOrdersMetadataLimit")))
            {
                get_orders_metadata_limit = Settings.GetInt("Sellasist_GetOrdersMetadataLimit");
            }

            if (get_orders_metadata_limit <= 0)
                get_orders_metadata_limit = 2000;

            // Same pattern as the metadata limit, with 250 as the fallback for unset, zero or
            // negative values.
            if (!String.IsNullOrEmpty(Settings.GetString("Sellasist_GetOrdersShippingsLimit")))
            {
                get_orders_shippings_limit = Settings.GetInt("Sellasist_GetOrdersShippingsLimit");
            }

            if (get_orders_shippings_limit <= 0)
                get_orders_shippings_limit = 250;

            // Replaces the AdditionalPriceFields value assigned above on every construction,
            // falling back to that same value through GetEnum's default argument.
            price_mapping_mode = Settings.GetEnum("Sellasist_PriceMappingMode", PriceMappingMode.AdditionalPriceFields);

            isRemoveInvalidFirstAndLastNameCharactersEnabled = Settings.GetBool("Sellasist_IsRemoveInvalidFirstAndLastNameCharactersEnabled");
            isRemoveInvalidCompanyNameCharactersEnabled = Settings.GetBool("Sellasist_IsRemoveInvalidCompanyNameCharactersEnabled");
        }

    }
}

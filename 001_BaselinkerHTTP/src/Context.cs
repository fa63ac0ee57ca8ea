/*
 * Builds the settings object for the Baselinker store connector. It holds the API token and
 * endpoint plus many switches for how orders, products, invoices, returns and imported markers are
 * handled. The constructor first assigns fixed defaults to most options. Only when fromSettings is
 * true does it overwrite most of them from named entries in BrariVio.Settings, and many of those
 * fall back to the default when the entry is empty or not positive. A few options, such as the
 * order limit, transactions, imported markers and the email and phone sources, are read from
 * settings on every construction. GetLocalizedFieldName, MaxProductSymbolLength and
 * product_map_path derive values from this loaded state.
 */
using Broker.BrokerTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BaselinkerHTTP
{
	public class Context
    {
        public string token { get; set; }
        public string endpoint { get; set; }
        public StorePlatform storePlatform { get; set; }
        /// <summary>
        /// A plain field, not a property. It also decides MaxProductSymbolLength.
        /// </summary>
        public ProductIdField productIdField;
        public ShippingTaxMode shippingTaxMode { get; set; }
        public OrderSortMode orderSortMode { get; set; }
        public static string fast_updates_manual = "https://docs.example/redir/?go=baselinker_fast_updates";

        /// <summary>
        /// Defaults to Auto. The constructor replaces it only when the BaselinkerInvoiceMode prefix
        /// value parses as one of these names.
        /// </summary>
        public enum InvoiceMode
        {
            Auto,
            OnlyInvoices,
            NoInvoices
        }

        private const string default_endpoint = "https://api.baselinker.com/connector.php";

        /// <summary>
        /// Accepts only StorePlatform.Baselinker and throws ArgumentException for any other
        /// platform before touching settings. With fromSettings false, only the block after the
        /// settings section reads from BrariVio.Settings, and token stays unset.
        /// </summary>
        public Context(StorePlatform storePlatform, bool fromSettings = false)
        {
            if (storePlatform != StorePlatform.Baselinker)
            {
                throw new ArgumentException(String.Format("Próba użycia platformy '{0:F}' z platformą 'Baselinker'", storePlatform));
            }

            // ustawiamy wartości domyślne

            this.storePlatform = storePlatform;
            productIdField = ProductIdField.SKU;

            variantOptionName = "Wariant";

            deliveryTaxRate = defaultDeliveryTaxRate;

            days_offset = defaultDaysOffset;

            storage_ids = new int[] { 1 };
            maxRequestRate = defaultMaxRequestRate;
            // The default is the first key that enumerating available_shop_notes yields.
            shop_notes = available_shop_notes.First().Key;
            invoice_mode = InvoiceMode.Auto;

            invoice_series = 0;

            shippingTaxMode = ShippingTaxMode.Fixed;

            orderSortMode = OrderSortMode.Id;

            maxProductPages = 250;

            default_order_limit = 1000;

            GetShippingMethodsLimit = 1000;

            endpoint = default_endpoint;

            product_map_export_template_id = "3";

            use_product_map = false;

            upload_order_product_name = UploadOrderProductNames.ERP;
            fast_updates = false;
            use_promo_prices = false;
            get_orders_list_mode = GetOrdersListMode.Normal;

            // pobierz ustawienia

            if (fromSettings)
            {
                token = BrariVio.Settings.GetString("BaselinkerToken");
                // Assigned without an emptiness check, so an empty setting replaces the default
                // placeholder.
                shop_notes = BrariVio.Settings.GetString("BaselinkerShopNotes");

                // An empty entry keeps defaultDaysOffset, so an unset key gives 10 days.
                if (!String.IsNullOrEmpty(BrariVio.Settings.GetString("BaselinkerDaysOffset")))
                {
                    days_offset = BrariVio.Settings.GetInt("BaselinkerDaysOffset");
                }

                // When this key exists, only the exact text "EAN" changes the field, and any other
                // value leaves SKU. The generic IdFieldShop enum is consulted only when the key is
                // absent, and it is the only route to ProductIdField.ID.
                if (BrariVio.Settings.Exists("BaselinkerProductIdField"))
                {
                    var idField = BrariVio.Settings.GetString("BaselinkerProductIdField");

                    if (idField == "EAN")
                    {
                        productIdField = ProductIdField.EAN;
                    }
                } else
                {
                    productIdField = BrariVio.Settings.GetEnum<Context.ProductIdField>("IdFieldShop", Context.ProductIdField.SKU);
                }


                // Zero is accepted and negative values abort construction. An empty entry keeps
                // the default of 100.
                if (!String.IsNullOrEmpty(BrariVio.Settings.GetString("BaselinkerMaxRequestRate")))
                {
                    maxRequestRate = BrariVio.Settings.GetInt("BaselinkerMaxRequestRate");
                    if (maxRequestRate < 0)
                    {
                        throw new ArgumentOutOfRangeException("BaselinkerMaxRequestRate < 0");
                    }
                }

                // Enum.Parse here is case-sensitive and also accepts numeric text, so "1" gives
                // OnlyInvoices while "auto" throws. Any parse failure is swallowed and keeps the
                // Auto default.
                try
                {
                    invoice_mode = (Context.InvoiceMode)Enum.Parse(typeof(Context.InvoiceMode), BrariVio.Settings.GetPrefixValue("BaselinkerInvoiceMode"));
                }
                catch
                {

                }

                try
                {
                    // Same pattern as the invoice mode: a value that fails to parse leaves
                    // ShippingTaxMode.Fixed.
                    shippingTaxMode = (Context.ShippingTaxMode)Enum.Parse(typeof(Context.ShippingTaxMode), BrariVio.Settings.GetPrefixValue("BaselinkerShippingTaxMode"));
                }
                catch
                {

                }

                // An empty entry resets the rate to defaultDeliveryTaxRate, which is 23 unless
                // that static has been changed.
                if (String.IsNullOrEmpty(BrariVio.Settings.GetString("BaselinkerDeliveryTaxRate")))
                {
                    deliveryTaxRate = defaultDeliveryTaxRate;
                }
                else
                {
                    deliveryTaxRate = BrariVio.Settings.GetDecimal("BaselinkerDeliveryTaxRate");
                }


                opt_payuIdToShopNotes = BrariVio.Settings.GetBool("PayuIdToShopNotes");
                opt_skipShippingService = BrariVio.Settings.GetBool("Baselinker_SkipShippingService");
                invoice_series = BrariVio.Settings.GetPrefixValueInt("InvoiceSeries");

                get_unconfirmed_orders = BrariVio.Settings.GetBool("Baselinker_GetUnconfirmedOrders");

                allow_id_mapping = BrariVio.Settings.GetBool("Baselinker_AllowIdMapping");

                get_delivery_point_id = BrariVio.Settings.GetBool("Baselinker_GetDeliveryPointId");

                get_products_extra_fields = BrariVio.Settings.GetBool("Baselinker_GetProductsExtraFields");

                orderSortMode = BrariVio.Settings.GetEnum<OrderSortMode>("Baselinker_OrderSortMode", OrderSortMode.Id);

                // Zero or a negative value, which includes an unset key read as 0, falls back to
                // 250 pages.
                maxProductPages = BrariVio.Settings.GetInt("Baselinker_MaxProductPages");
                if (maxProductPages <= 0) maxProductPages = 250;

                if (storage_ids == null || !storage_ids.Any())
                {
                    storage_ids = new int[] { 1 };
                }

                // These three parse single id/name pairs from plain strings. inventory also feeds
                // the file name in product_map_path.
                inventory = IdNamePair.Parse(BrariVio.Settings.GetString("Baselinker_Inventory"));

                failed_order_extra_field = IdNamePair.Parse(BrariVio.Settings.GetString("Baselinker_FailerOrderExtraField"));

                orderReturnFileCustomExtraField = IdNamePair.Parse(BrariVio.Settings.GetString("BaseLinker_SetCorrectionFilePdfToShopOrderReturnExtraField"));

                // Expects a JSON array of IdNamePair. Malformed JSON is rethrown with the setting
                // name prepended and aborts construction, while an empty entry leaves warehouses
                // null.
                if (!String.IsNullOrEmpty(BrariVio.Settings.GetString("Baselinker_Warehouses")))
                {
                    try
                    {
                        warehouses = Newtonsoft.Json.JsonConvert.DeserializeObject<IdNamePair[]>(BrariVio.Settings.GetString("Baselinker_Warehouses"));
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Nieprawidłowa konfiguracja pola 'Baselinker_Warehouses' : " + ex.Message, ex);
                    }
                }

                // Same rules as Baselinker_Warehouses: an empty entry leaves price_groups null,
                // and invalid JSON aborts construction.
                if (!String.IsNullOrEmpty(BrariVio.Settings.GetString("Baselinker_PriceGroups")))
                {
                    try
                    {
                        price_groups = Newtonsoft.Json.JsonConvert.DeserializeObject<IdNamePair[]>(BrariVio.Settings.GetString("Baselinker_PriceGroups"));
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Nieprawidłowa konfiguracja pola 'Baselinker_PriceGroups' : " + ex.Message, ex);
                    }
                }

                // Used by GetLocalizedFieldName. Leaving it empty turns localization off.
                lang = BrariVio.Settings.GetString("Baselinker_Lang");

                GetShippingMethodsLimit = BrariVio.Settings.GetInt("Baselinker_GetShippingMethodsLimit");
                // A non-positive limit falls back to 1000, matching the default set earlier.
                if (GetShippingMethodsLimit <= 0) GetShippingMethodsLimit = 1000;

                order_position_name = BrariVio.Settings.GetEnum<OrderPositionName>("Baselinker_OrderPositionName", OrderPositionName.NameAndAttribute);

                endpoint = BrariVio.Settings.GetString("Baselinker_Endpoint");
                // An empty setting restores the built-in connector endpoint, so endpoint is never
                // left empty after construction.
                if (String.IsNullOrEmpty(endpoint)) endpoint = default_endpoint;

                get_order_packages = BrariVio.Settings.GetBool("Baselinker_GetOrderPackages");

                manufacturer_code_extra_field = BrariVio.Settings.GetString("Baselinker_ManufacturerCodeExtraField");

                use_product_map = BrariVio.Settings.GetBool("Baselinker_UseProductMap");
                // The two checks run in this order, so when both flags are true ByLowestPositions
                // wins because it is assigned last.
                if (BrariVio.Settings.GetBool("Baselinker_GetOrdersByTopPositions"))
                {
                    get_orders_list_mode = GetOrdersListMode.ByTopPositions;
                }

                if (BrariVio.Settings.GetBool("Baselinker_GetOrdersByLowestPositions"))
                {
                    get_orders_list_mode = GetOrdersListMode.ByLowestPositions;
                }

                // Read whatever list mode was chosen, and it is not range-checked here.
                get_orders_by_top_positions_limit = BrariVio.Settings.GetInt("Baselinker_GetOrdersByTopPositionsLimit");

                upload_order_product_name = BrariVio.Settings.GetEnum<UploadOrderProductNames>("Baselinker_UploadOrderProductName", UploadOrderProductNames.ERP);

                fast_updates = BrariVio.Settings.GetBool("Baselinker_FastUpdates");

                skip_imported_marker_lookup = BrariVio.Settings.GetBool("Baselinker_SkipImportedMarkerLookup");

                use_promo_prices = BrariVio.Settings.GetBool("Baselinker_UsePromoPrices");
            }


            // Read on every construction. A result below 1 is replaced with 1000 further down,
            // after the other settings are read.
            default_order_limit = BrariVio.Settings.GetInt("Baselinker_DefaultOrderLimit");

            get_order_transactions = BrariVio.Settings.GetBool("Baselinker_GetOrderTransactions");

            // Maps the numeric setting onto the marker mode: 1 gives Extra_1, 2 gives Extra_2, 4
            // gives None, and 8 gives Custom. Any other value, 0 included, keeps Extra1_Extra2.
            importedMarkers = ImportedMarkers.Extra1_Extra2;
            var importedMarksFields = BrariVio.Settings.GetInt("Baselinker_ImportedMarkField");

            if (importedMarksFields == 1)
            {
                importedMarkers = ImportedMarkers.Extra_1;
            }
            if (importedMarksFields == 2)
            {
                importedMarkers = ImportedMarkers.Extra_2;
            }
            if(importedMarksFields == 4)
            {
                importedMarkers = ImportedMarkers.None;
            }
            // With 8, both custom field names are stored, but the mode becomes Custom only when
            // field 1 is non-blank. For example, 8 with a blank field 1 stays Extra1_Extra2.
            if(importedMarksFields == 8)
            {
                importedMarkerField1 = BrariVio.Settings.GetString("Baselinker_ImportedMarkerField1");
                importedMarkerField2 = BrariVio.Settings.GetString("Baselinker_ImportedMarkerField2");
                if (!String.IsNullOrWhiteSpace(importedMarkerField1))
                {
                    importedMarkers = ImportedMarkers.Custom;
                }
            }

            get_delivery_point_address = BrariVio.Settings.GetBool("Baselinker_GetDeliveryPointAddress");

            // Both sources default to Payment when the setting is absent.
            upload_order_email = BrariVio.Settings.GetEnum<OrderPhoneEmailSource>("Baselinker_OrderEmailSource", OrderPhoneEmailSource.Payment);
            upload_order_phone = BrariVio.Settings.GetEnum<OrderPhoneEmailSource>("Baselinker_OrderPhoneSource", OrderPhoneEmailSource.Payment);


            // Example: a missing or zero Baselinker_DefaultOrderLimit becomes 1000 here.
            if (default_order_limit < 1)
            {
                default_order_limit = 1000;
            }

            get_only_confirmed_returns = BrariVio.Settings.GetBool("BaseLinker_GetOnlyConfirmedReturns");

            setCorrectionNumberToShopReturnExtraField = BrariVio.Settings.GetPrefixValueInt("BaseLinker_SetCorrectionNumberToShopReturnExtraField");

            updateProductActionSetErpProductSymbolAsStoreSku = BrariVio.Settings.GetBool("Baselinker_UpdateProductActionSetErpProductSymbolAsStoreSku");
        }

        /// <summary>
        /// Starts at 5 and can be changed only from inside this assembly.
        /// </summary>
        public int AddInoviceCorrectionReasonTypeId { get; internal set; } = 5;

        /// <summary>
        /// Appends the language after a pipe, so field "name" with lang "en" yields "name|en". A
        /// null or empty lang returns the field unchanged.
        /// </summary>
        public string GetLocalizedFieldName(string field)
        {
            if (String.IsNullOrEmpty(lang)) return field;

            return field + "|" + lang;
        }

        /// <summary>
        /// This static default and the two below are mutable and are copied into each instance only
        /// at construction. Changing them affects only Contexts built afterwards.
        /// </summary>
        public static decimal defaultDeliveryTaxRate = 23;

        public decimal deliveryTaxRate { get; set; }

        public int[] storage_ids;

        public static int defaultMaxRequestRate = 100;
        public static int defaultDaysOffset = 10;
        public int maxRequestRate;

        public string variantOptionName { get; set; }

        public int days_offset { get; set; }

        /// <summary>
        /// Maps placeholder tokens to Polish descriptions. The first key also serves as the default
        /// shop_notes.
        /// </summary>
        public static Dictionary<string, string> available_shop_notes = new Dictionary<string, string>
        {
            {
                "{admin_comments}",
                "Uwagi sprzedawcy"
            },
            {
                "{order_source}",
                "Żródło zamówienia"
            },
            {
                "{order_source_id}",
                "Identyfikator źródła (np wewnętrzne ID konta allegro, wewnętrzne ID sklepu itp)."
            },
            {
                "{order_source_info}",
                "Opis źródła zamówienia - np. adres sklepu lub nick sprzedawcy Allegro (pole obecnie niedostępne!)"
            },
            {
                "{external_order_id}",
                "Identyfikator zamówienia które zostało pobrane z zewnętrzego źródła. Np numer zamówienia w sklepie, lub numer transakcji Allegro."
            },
            {
                "{payment_done}",
                "Wpłacona kwota"
            },
            {
                "{delivery_package_nr}",
                "Numer nadania"
            },
            {
                "{invoice_id}",
                "ID faktury z Baselinkera"
            },
            {
                "{user_login}",
                "Login kupującego z Allegro"
            }
        };
        public string shop_notes { get; set; }

        public bool opt_payuIdToShopNotes;
        public bool opt_skipShippingService;

        /// <summary>
        /// Set from the InvoiceSeries prefix value, and left at 0 when fromSettings is false.
        /// </summary>
        public long invoice_series { get; set; }

        public bool get_unconfirmed_orders { get; set; }
        public bool get_only_confirmed_returns { get; set; }

        public IdNamePair inventory { get; set; }

        public IEnumerable<IdNamePair> warehouses { get; set; }

        public IEnumerable<IdNamePair> price_groups { get; set; }

        public OrderPositionName order_position_name { get; set; }

        public string lang { get; set; }

        public bool get_order_packages { get; set; }

        public bool get_products_extra_fields { get; set; }

        public string manufacturer_code_extra_field { get; set; }

        public bool allow_id_mapping { get; set; }

        /// <summary>
        /// Returns 50 when products are matched by SKU and 32 for EAN or ID.
        /// </summary>
        public int MaxProductSymbolLength
        {
            get
            {
                if (productIdField == ProductIdField.SKU) return 50;

                return 32;
            }
        }
        public InvoiceMode invoice_mode { get; set; }
        public GetOrdersListMode get_orders_list_mode;

        public string product_map_export_template_id { get; set; }

        public string extra_field_discriminator = "extra_field_";


        public enum UploadOrderProductNames
        {
            ERP,
            BaseLinker
        }


        public UploadOrderProductNames upload_order_product_name { get; set; }

        /// <summary>
        /// Builds a file name in the executing assembly's directory from the absolute token hash
        /// and the inventory id, using "0" when inventory or its id is null. For example, hash
        /// -1234 with inventory id "7" gives "1234_7_ProductMap.xml".
        /// </summary>
        public string product_map_path
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), String.Format("{0}_{1}_ProductMap.xml", Math.Abs(Order.ComputeSubIdHashCode(token)), inventory?.id ?? "0"));
            }
        }

        public bool skip_imported_marker_lookup { get; set; }
        public bool get_order_transactions { get; set; }
        public bool fast_updates { get; set; }
        /// <summary>
        /// Loaded only when fromSettings is true, so otherwise it stays 0.
        /// </summary>
        public int get_orders_by_top_positions_limit { get; set; }

        public bool get_delivery_point_id { get; set; }

        public bool updateProductActionSetErpProductSymbolAsStoreSku { get; set; }

        /// <summary>
        /// Defaults to NameAndAttribute when Baselinker_OrderPositionName is absent.
        /// </summary>
        public enum OrderPositionName
        {
            Name = 0,
            NameAndAttribute,
            NameInNotes,
            EmptyNotes
        }

        /// <summary>
        /// Id is both the constructor default and the fallback when the setting is absent.
        /// </summary>
        public enum OrderSortMode
        {
            Id,
            Date,
            StatusThenID
        }

        /// <summary>
        /// Fixed is the default, kept also when the configured value fails to parse.
        /// </summary>
        public enum ShippingTaxMode
        {
            Fixed,
            Highest,
            Lowest,
            Last
        }

        /// <summary>
        /// Normal unless one of the two position flags is set, and the lowest-positions flag takes
        /// precedence.
        /// </summary>
        public enum GetOrdersListMode
        {
            Normal,
            ByTopPositions,
            ByLowestPositions
        }

        public int maxProductPages { get; set; }

        public int default_order_limit { get; set; }
        public int GetShippingMethodsLimit { get; set; }

        public bool use_product_map { get; set; }

        public ImportedMarkers importedMarkers { get; set; }
        public string importedMarkerField1 { get; set; }
        public string importedMarkerField2 { get; set; }

        /// <summary>
        /// Chosen from the numeric Baselinker_ImportedMarkField setting. Custom additionally
        /// requires a non-blank importedMarkerField1.
        /// </summary>
        public enum ImportedMarkers
        {
            Extra1_Extra2,
            Extra_1,
            Extra_2,
            None,
            Custom
        }

        /// <summary>
        /// EAN is reachable through either settings key, while ID is reachable only through
        /// IdFieldShop.
        /// </summary>
        public enum ProductIdField
        {
            SKU,
            EAN,
            ID
        }

        public bool get_delivery_point_address { get; set; }

        /// <summary>
        /// Read on every construction through the prefix-value reader, independent of fromSettings.
        /// </summary>
        public int setCorrectionNumberToShopReturnExtraField { get; set; }

        /// <summary>
        /// Both source fields are public fields rather than properties, and are filled on every
        /// construction.
        /// </summary>
        public OrderPhoneEmailSource upload_order_email;

        public OrderPhoneEmailSource upload_order_phone;

        public IdNamePair failed_order_extra_field { get; set; }

        public bool use_promo_prices { get; set; }

        public IdNamePair orderReturnFileCustomExtraField { get; set; }
        
        public enum OrderPhoneEmailSource
        {
            Payment,
            Shipping
        }
    }
}

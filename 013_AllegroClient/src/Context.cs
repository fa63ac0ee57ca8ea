/*
 * Holds the settings for an Allegro store connection, and adds a helper that turns a parameter
 * dictionary into a URL query string. The Context constructor first sets fixed defaults. When
 * asked, it then overwrites most of them with values read through BrariVio.Settings. Last, it
 * makes sure a returnable packaging name is present. OAuth tokens are kept either as settings
 * values or in a two-line token file, and the two token-file methods move them between that file
 * and the fields; both methods need tokenFile to be set.
 */
using Broker;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AllegroClient
{
    static class DictionaryExtensions
    {
        /// <summary>
        /// Builds "key=value" pairs joined by '&amp;', in the dictionary's enumeration order. Only
        /// values are escaped with Uri.EscapeDataString; keys are added as they are. A null value
        /// becomes an empty value, so the pair is written as "key=". An empty dictionary gives "".
        /// Example: { "ids": ["a b", "c"], "limit": 5 } gives "ids=a%20b&amp;ids=c&amp;limit=5".
        /// </summary>
        public static string ToQueryString(this Dictionary<string, object> parameters)
        {
            var query = new System.Text.StringBuilder();

            foreach (var item in parameters)
            {
                // Only a string[] is expanded into one pair per element with the same key. Any
                // other collection type goes to the else branch and is written through its
                // ToString().
                if (item.Value is string[])
                {
                    foreach (var value in (item.Value as string[]))
                    {
                        query.Append(item.Key + "=" + Uri.EscapeDataString(value ?? "") + "&");
                    }
                }
                else
                {
                    query.Append(item.Key + "=" + Uri.EscapeDataString(item.Value?.ToString() ?? "") + "&");
                }
            }

            // Each pair is added with a trailing '&', so the final one is trimmed here. Escaped
            // values cannot end in '&' because EscapeDataString encodes it as %26.
            return query.ToString().TrimEnd('&');
        }
    }

    public class OfferUpdateResult
    {
        public bool accepted { get; set; }
        public string operation_url { get; set; }
        public long offer_id { get; set; }
        public long local_product_id { get; set; }
        public DateTime retry_after { get; set; }
    }

    public class Context
    {
        public string login { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public StorePlatform storePlatform { get; set; }

        public enum ServiceType
        {
            [Description("Środowisko produkcyjne")] Production,
            [Description("Środowisko testowe (sandbox)")] Sandbox
        }
        public ServiceType serviceType { get; set; }

        public enum ProductIdField
        {
            ExternalID
        }
        public ProductIdField productIdField { get; set; }

        public bool useTokenFile { get; set; }
        public string tokenFile { get; set; }
        public int tokenLifetimeSeconds { get; set; }

        public string shop_notes { get; set; }
        /// <summary>
        /// Shared by all instances. Keys are placeholder tokens for shop_notes, and values are
        /// their display labels. The constructor uses the first entry's key as the default
        /// shop_notes.
        /// </summary>
        public static Dictionary<string, string> available_shop_notes = new Dictionary<string, string>
        {
            { "{buyer_email}", "Email kupującego" },
            { "{buyer_login}", "Login kupującego" },
            { "{item_id}", "ID zamówienia" },
            { "{message_to_seller}", "Wiadomość do sprzedawcy" },
            { "{seller_note}", "Notatka sprzedawcy do zamówienia" },
            { "{payment_id}", "ID płatności" },
            { "{pickup_point}", "Punkt odbioru" }
        };

        public bool show_all_orders { get; set; }

        public bool test_mode { get; set; }

        public bool use_default_vat_rate { get; set; }
        public decimal default_vat_rate { get; set; }
        public decimal default_shipping_vat_rate { get; set; }
        public string default_offer_invoice_type { get; set; }

        public bool pickup_point_as_shipping_address { get; set; }

        public enum ShippingTaxMode
        {
            [Description("Stała")] Fixed,
            [Description("Najwyższa stawka za towar z zamówienia")] Highest,
            [Description("Najniższa stawka za towar z zamówienia")] Lowest,
            [Description("Stawka z ostatniej pozycji na zamówieniu")] Last,
        }
        public ShippingTaxMode shipping_tax_mode { get; set; }
        /// <summary>
        /// Stays null unless the settings enable the operations lookup and give a positive timeout.
        /// </summary>
        public int? operations_timeout { get; set; }

        /// <summary>
        /// Shared default order for tax identifiers. The constructor assigns this same array
        /// instance to tax_identifiers_order. To change the order for one instance, assign a new
        /// array instead of editing this one's elements.
        /// </summary>
        public static string[] default_tax_identifiers_order = new string[] { "PL_NIP", "CZ_ICO", "CZ_DIC", "HU_ADOSZAM", "SK_ICO", "SK_IC_DPH", "VAT_EU", "OTHER" };
        public string[] tax_identifiers_order { get; set; }

        public bool use_product_extra_eans { get; set; }

        public string default_offer_language { get; set; }
        public int limit_quantity { get; set; }

        public string OfferDefaults_FakturaVat { get; set; }
        public string OfferDefaults_PrzedmiotOferty { get; set; }
        public string OfferDefaults_Stan { get; set; }
        public string OfferDefaults_CennikDostawy { get; set; }
        public string OfferDefaults_CzasWysylki { get; set; }
        public string OfferDefaults_WarunkiZwrotow { get; set; }
        public string OfferDefaults_Reklamacje { get; set; }
        public string OfferDefaults_Gwarancje { get; set; }

        public enum OrderListNoteSources
        {
            [Description("Notatka od kupującego")] Customer,
            [Description("Notatka sprzedawcy")] Seller,
        }
        public OrderListNoteSources order_list_note_source { get; set; }
        public enum OrderPaymentStatuses
        {
            All,
            Paid,
            Unpaid,
        }
        public OrderPaymentStatuses order_payment_status { get; set; }

        public enum ReturnablePackagingMode
        {
            [Description("Dolicz wartość do produktu i usuń")] Skip,
            [Description("Odejmij wartość od produktu i usuń")] Remove,
            [Description("Odejmij wartość od produktu i nadaj symbol")] SetSymbol
        }
        public ReturnablePackagingMode returnable_packaging_mode { get; set; }
        public string returnable_packaging_symbol { get; set; }
        public string returnable_packaging_name { get; set; }

        /// <summary>
        /// Throws ArgumentException for any platform other than Allegro, before any field is set.
        /// Without fromSettings, the object holds only the hard-coded defaults, tokens and login
        /// stay null, and tokenLifetimeSeconds stays 0.
        /// </summary>
        public Context(StorePlatform storePlatform, bool fromSettings = false)
        {
            if (storePlatform != StorePlatform.Allegro)
            {
                throw new ArgumentException(string.Format("Próba użycia platformy '{0:F}' z platformą 'Allegro'", storePlatform));
            }

            order_list_note_source = OrderListNoteSources.Customer;

            this.storePlatform = storePlatform;
            serviceType = ServiceType.Production;
            // With the current table, this selects the "{buyer_email}" placeholder.
            shop_notes = available_shop_notes.First().Key;
            show_all_orders = false;
            productIdField = ProductIdField.ExternalID;
            default_vat_rate = 23;
            default_shipping_vat_rate = 23;
            default_offer_invoice_type = "VAT";
            limit_quantity = 0;
            operations_timeout = null;
            default_offer_language = "pl-PL";
            shipping_tax_mode = ShippingTaxMode.Fixed;
            order_payment_status = OrderPaymentStatuses.All;
            tax_identifiers_order = default_tax_identifiers_order;
            returnable_packaging_mode = ReturnablePackagingMode.Skip;

            // Most fields are overwritten here. A few keep their defaults when the stored setting
            // is empty or invalid, as the checks below show.
            if (fromSettings)
            {
                login = BrariVio.Settings.GetString("AllegroLogin");
                serviceType = BrariVio.Settings.GetBool("AllegroSandbox") ? ServiceType.Sandbox : ServiceType.Production;
                useTokenFile = BrariVio.Settings.GetBool("AllegroUseTokenFile");
                tokenLifetimeSeconds = BrariVio.Settings.GetInt("AllegroTokenLifetimeSeconds");
                shop_notes = BrariVio.Settings.GetString("AllegroShopNotes");
                show_all_orders = BrariVio.Settings.GetBool("AllegroShowAllOrders");
                use_default_vat_rate = BrariVio.Settings.GetBool("AllegroUseDefaultVatRate");
                default_offer_invoice_type = BrariVio.Settings.GetString("AllegroDefaultOfferInvoiceType");

                // An empty stored invoice type falls back to "VAT", the same value the no-settings
                // path uses.
                if (string.IsNullOrEmpty(default_offer_invoice_type))
                {
                    default_offer_invoice_type = "VAT";
                }

                // A zero, negative or missing lifetime becomes 14400 seconds, which is 4 hours.
                // This applies only on the settings path.
                if (tokenLifetimeSeconds <= 0)
                {
                    tokenLifetimeSeconds = 14400;
                }

                // The two token sources are exclusive. When the token file is used, access_token
                // and refresh_token stay null until ReadTokensFromTokenFile fills them. When it is
                // not used, tokenFile stays null.
                if (useTokenFile)
                {
                    tokenFile = BrariVio.Settings.GetString("AllegroTokenFilePath");
                }
                else
                {
                    access_token = BrariVio.Settings.GetString("AllegroAccessToken");
                    refresh_token = BrariVio.Settings.GetString("AllegroRefreshToken");
                }

                // The raw string is checked first, so a missing setting keeps the default rate of
                // 23 instead of whatever GetDecimal returns for an empty value.
                if (!string.IsNullOrEmpty(BrariVio.Settings.GetString("AllegroDefaultVatRate")))
                {
                    default_vat_rate = BrariVio.Settings.GetDecimal("AllegroDefaultVatRate");
                }

                if (!string.IsNullOrEmpty(BrariVio.Settings.GetString("AllegroDefaultShippingVatRate")))
                {
                    default_shipping_vat_rate = BrariVio.Settings.GetDecimal("AllegroDefaultShippingVatRate");
                }

                test_mode = BrariVio.Settings.GetBool("AllegroTestMode");

                pickup_point_as_shipping_address = BrariVio.Settings.GetBool("AllegroPickupPointAsShippingAddress");

                limit_quantity = BrariVio.Settings.GetInt("AllegroLimitQuantity");

                // GetEnum is given the same value the constructor set above as its fallback, so an
                // unreadable setting leaves the default unchanged.
                shipping_tax_mode = BrariVio.Settings.GetEnum("AllegroShippingTaxMode", ShippingTaxMode.Fixed);

                OfferDefaults_FakturaVat = BrariVio.Settings.GetPrefixValue("AllegroDefaults_FakturaVat");
                OfferDefaults_PrzedmiotOferty = BrariVio.Settings.GetPrefixValue("AllegroDefaults_PrzedmiotOferty");
                OfferDefaults_Stan = BrariVio.Settings.GetPrefixValue("AllegroDefaults_Stan");
                OfferDefaults_CennikDostawy = BrariVio.Settings.GetPrefixValue("AllegroDefaults_CennikDostawy");
                OfferDefaults_CzasWysylki = BrariVio.Settings.GetPrefixValue("AllegroDefaults_CzasWysylki");
                OfferDefaults_WarunkiZwrotow = BrariVio.Settings.GetPrefixValue("AllegroDefaults_WarunkiZwrotow");
                OfferDefaults_Reklamacje = BrariVio.Settings.GetPrefixValue("AllegroDefaults_Reklamacje");
                OfferDefaults_Gwarancje = BrariVio.Settings.GetPrefixValue("AllegroDefaults_Gwarancje");

                // With the lookup flag on but a timeout of 0 or less, operations_timeout keeps its
                // null default.
                if (BrariVio.Settings.GetBool("AllegroOperationsLookup"))
                {
                    var timeout = BrariVio.Settings.GetInt("AllegroOperationsTimeout");

                    if (timeout > 0)
                    {
                        operations_timeout = timeout;
                    }
                }

                order_list_note_source = BrariVio.Settings.GetEnum("AllegroOrderListNoteSource", OrderListNoteSources.Customer);

                order_payment_status = BrariVio.Settings.GetEnum("AllegroOrderPaymentStatuses", OrderPaymentStatuses.All);

                var tax_identifiers_order_text = BrariVio.Settings.GetString("AllegroTaxIdentifiersOrder");
                if (!string.IsNullOrWhiteSpace(tax_identifiers_order_text))
                {
                    // Splits on ';', drops empty entries and trims each part. For example,
                    // "PL_NIP; VAT_EU;;OTHER" gives ["PL_NIP", "VAT_EU", "OTHER"]. A part that is
                    // only spaces, as in "A; ;B", survives the split and becomes "" after
                    // trimming.
                    tax_identifiers_order = tax_identifiers_order_text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToArray();
                }

                use_product_extra_eans = BrariVio.Settings.GetBool("AllegroUseProductExtraEans");

                returnable_packaging_mode = BrariVio.Settings.GetEnum("AllegroReturnablePackagingMode", ReturnablePackagingMode.Skip);
                returnable_packaging_symbol = BrariVio.Settings.GetString("AllegroReturnablePackagingSymbol");
                returnable_packaging_name = BrariVio.Settings.GetString("AllegroReturnablePackagingName");
            }

            // Runs on both paths. Without settings, or when the stored name is empty, the name
            // becomes "Opakowanie zwrotne".
            if (string.IsNullOrEmpty(returnable_packaging_name))
            {
                returnable_packaging_name = "Opakowanie zwrotne";
            }
        }

        /// <summary>
        /// Overwrites the file with two lines, the access token and then the refresh token,
        /// separated by CRLF. This is the layout ReadTokensFromTokenFile expects. Any failure,
        /// including a null tokenFile, is rethrown as a general Exception that keeps the original
        /// as its inner exception.
        /// </summary>
        public void SaveTokensToTokenFile()
        {
            try
            {
                System.IO.File.WriteAllText(tokenFile, access_token + "\r\n" + refresh_token);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd zapisu pliku z tokenami: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Checks run in order: a missing path, then a missing file, then too few lines. Each check
        /// throws before any field changes, so on failure the current tokens stay as they were.
        /// </summary>
        public void ReadTokensFromTokenFile()
        {
            if (string.IsNullOrEmpty(tokenFile))
            {
                throw new ArgumentException("Nie wskazano pliku z tokenami (tokenFile)");
            }

            if (!System.IO.File.Exists(tokenFile))
            {
                throw new System.IO.FileNotFoundException("Plik z tokenami: '" + tokenFile + "'");
            }

            // ReadAllLines accepts both CRLF and LF line endings, so a file written by
            // SaveTokensToTokenFile reads back as two lines.
            var lines = System.IO.File.ReadAllLines(tokenFile);
            if (lines.Length < 2)
            {
                throw new Exception("Plik z tokenami ma nieprawidłową strukturę");
            }

            access_token = lines[0];
            refresh_token = lines[1];
        }
    }
}

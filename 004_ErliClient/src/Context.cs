/*
 * Holds the connection and shop options used by the Erli client and fills them with fixed defaults
 * or, on request, from stored settings. The constructor rejects any platform other than Erli, then
 * sets production-side defaults. When fromSettings is true, it reads each option through
 * BrariVio.Settings and replaces unparsable or out-of-range values with the static defaults. The
 * nested enums give the allowed values, and most carry Polish display labels in Description
 * attributes.
 */
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ErliClient
{
    #region context
    public class Context
    {
        // API & Security
        public string AccessToken { get; set; }
        public StorePlatform StorePlatform { get; set; }
        public ProductIdField ProductIdFieldOption { get; set; }
        public ServiceType ErliEnvironment { get; set; }
        /// <summary>
        /// A public field, not a property; it stays 0 unless the constructor loads it from
        /// settings.
        /// </summary>
        public int MaxRequestRate;
        public int DefaultOrderLimit { get; set; }

        // Shop-specific settings
        public InvoiceType InvoiceMode { get; set; }
        /// <summary>
        /// Starts at 0 and is only overwritten when loading from settings, so a Context built
        /// without settings has no dispatch time.
        /// </summary>
        public int DispatchTime { get; set; } = 0;
        public ShippingTaxMode ShippingTaxModeOption { get; set; }
        /// <summary>
        /// Left at 0m without settings; when loaded, it holds a percentage such as 23.
        /// </summary>
        public decimal ShippingTaxRate;

        // System settings
        public string ErliUrl { get; set; }
        public int RequestTimeout { get; set; }
        public OrderSortMode OrderSortModeOption { get; set; }
        public bool GetDeliveryPointAddress { get; set; }

        // Defaults
        public static readonly InvoiceType DefaultInvoiceType = InvoiceType.vatInvoice;
        public static readonly ProductIdField DefaultProductIdField = ProductIdField.SKU;
        public static readonly int DefaultDispatchTime = 1;
        public static readonly ShippingTaxMode DefaultShippingTaxModeOption = ShippingTaxMode.Fixed;
        public static readonly decimal DefaultShippingTaxRate = 23;
        public static readonly int DefaultMaxRequestRate = 15;
        public static readonly OrderSortMode DefaultOrderSortModeOption = OrderSortMode.Date;
        public static readonly int DefaultRequestTimeout = 30;
        public static readonly string DefaultProdUri = @"https://erli.pl";
        public static readonly string DefaultSandboxUri = @"https://sandbox.erli.dev";


        /// <summary>
        /// With fromSettings false, options not assigned here keep their language defaults:
        /// InvoiceMode and ShippingTaxModeOption take their first enum members (vatInvoice, Fixed),
        /// and the rate and request limit are 0.
        /// </summary>
        public Context(StorePlatform storePlatform, bool fromSettings = false)
        {
            // Only StorePlatform.Erli is accepted; any other value throws before a single option
            // is set.
            if (!storePlatform.Equals(StorePlatform.Erli))
            {
                throw new ArgumentException(
                    $"Próba użycia platformy '{storePlatform:F}' z platformą 'Erli'");
            }
            StorePlatform = storePlatform;
            GetDeliveryPointAddress = true;
            OrderSortModeOption = DefaultOrderSortModeOption;
            RequestTimeout = DefaultRequestTimeout;
            DefaultOrderLimit = 1000;
            ProductIdFieldOption = DefaultProductIdField;

            // Production by default
            ErliEnvironment = ServiceType.Production;
            ErliUrl = DefaultProdUri;

            if (fromSettings)
            {
                // platform specific
                AccessToken = BrariVio.Settings.GetString("ErliToken");
                ErliUrl = BrariVio.Settings.GetBool("ErliSandbox")
                    ? DefaultSandboxUri
                    : DefaultProdUri;
                // The sandbox flag drives both the URL and the environment, so they agree; the
                // ErliUrl override below changes only the URL, not ErliEnvironment.
                ErliEnvironment = BrariVio.Settings.GetBool("ErliSandbox")
                    ? ServiceType.Sandbox
                    : ServiceType.Production;
                // ErliUrl, when set, points at another host (e.g. a local stand-in); empty keeps the one above.
                if (!string.IsNullOrWhiteSpace(BrariVio.Settings.GetString("ErliUrl")))
                    ErliUrl = BrariVio.Settings.GetString("ErliUrl").Trim().TrimEnd('/');
                // Enum parsing ignores case; an empty or unknown stored name gives the default
                // instead of throwing. The page's combos store "name - label", so only the part
                // before " - " is parsed.
                ProductIdFieldOption = Enum.TryParse(
                    BrariVio.Settings.GetString("ErliProductIdField"),
                    true, out ProductIdField productIdFieldOption)
                    ? productIdFieldOption
                    : DefaultProductIdField;
                InvoiceMode = Enum.TryParse(
                    BrariVio.Settings.GetPrefixValue("ErliInvoiceType"), true,
                    out InvoiceType invoiceTypeOption)
                    ? invoiceTypeOption
                    : DefaultInvoiceType;
                // Taken as stored, with no range check or fallback to DefaultDispatchTime.
                DispatchTime = BrariVio.Settings.GetInt("ErliDeliveryTime");
                OrderSortModeOption = Enum.TryParse(
                    BrariVio.Settings.GetPrefixValue("ErliOrderSort"), true,
                    out OrderSortMode orderSortModeOption)
                    ? orderSortModeOption
                    : DefaultOrderSortModeOption;
                // This second read replaces the value parsed from ErliProductIdField, so when
                // loading from settings the option ends as whatever IdFieldShop names, or SKU.
                ProductIdFieldOption = Enum.TryParse(
                    BrariVio.Settings.GetString("IdFieldShop"), true,
                    out ProductIdField prodIdField)
                    ? prodIdField
                    : DefaultProductIdField;

                // global/default
                ShippingTaxModeOption = Enum.TryParse(
                    BrariVio.Settings.GetPrefixValue("ErliTransportVat"), true,
                    out ShippingTaxMode shippingTaxModeOption)
                    ? shippingTaxModeOption
                    : DefaultShippingTaxModeOption;
                var shippingTaxRate = BrariVio.Settings.GetDecimal("ErliFixedTransportVat");
                // Values under 100 are kept, negatives included; for example 8 stays 8, while 150
                // becomes 23.
                ShippingTaxRate = shippingTaxRate < 100
                    ? shippingTaxRate
                    : DefaultShippingTaxRate;
                var allowedOrderLimit = BrariVio.Settings.GetInt("ErliDefaultOrderLimit");
                // Zero or a negative stored limit keeps the 1000 set above; 500 would become the
                // limit.
                DefaultOrderLimit = allowedOrderLimit <= 0
                    ? DefaultOrderLimit
                    : allowedOrderLimit;
                // An empty stored string means the setting is absent, so the default of 15 applies
                // without calling GetInt.
                if (!string.IsNullOrEmpty(BrariVio.Settings.GetString("ErliMaxRequestRate")))
                {
                    MaxRequestRate = BrariVio.Settings.GetInt("ErliMaxRequestRate");
                    // Values from 0 to 100 inclusive are kept; for example 120 or -1 becomes 15.
                    if (MaxRequestRate < 0 || MaxRequestRate > 100)
                    {
                        MaxRequestRate = DefaultMaxRequestRate;
                    }
                }
                else
                {
                    MaxRequestRate = DefaultMaxRequestRate;
                }
            }
        }

        /// <summary>
        /// The invoice kinds the shop can issue; the labels read VAT invoice, VAT margin-scheme
        /// invoice, invoice without VAT and no invoice.
        /// </summary>
        public enum InvoiceType
        {
            [Description(@"Faktura VAT")]            vatInvoice,
            [Description(@"Faktura VAT Marża")]      vatInvoiceWithMarginScheme,
            [Description(@"Faktura bez VAT")]        invoiceWithoutVat,
            [Description(@"Bez faktury")]            withoutInvoice
        }

        public enum OrderFilteringMode
        {
            id,
            created,
            updated,
            paymentStatus,
            userEmail
        }

        /// <summary>
        /// Date is the default ordering; StatusThenID orders by status and then by order ID, per
        /// its label.
        /// </summary>
        public enum OrderSortMode
        {
            [Description(@"Data")]                 Date,
            [Description(@"Status i ID zamówienia")]  StatusThenID
        }

        /// <summary>
        /// Names which product field identifies items; SKU is the default whenever a stored name
        /// does not parse.
        /// </summary>
        public enum ProductIdField
        {
            SKU,
            EAN
        }

        /// <summary>
        /// Selected from the ErliSandbox setting and paired with DefaultProdUri or
        /// DefaultSandboxUri.
        /// </summary>
        public enum ServiceType
        {
            [Description(@"Środowisko produkcyjne")]     Production,
            [Description(@"Środowisko testowe (sandbox)")] Sandbox
        }

        /// <summary>
        /// Fixed pairs with ShippingTaxRate; the other labels name the highest, lowest or last item
        /// VAT rate in the order.
        /// </summary>
        public enum ShippingTaxMode
        {
            [Description(@"Stała - określona")]                   Fixed,
            [Description(@"Najwyższa stawka VAT za towar z zamówienia")] Highest,
            [Description(@"Najniższa stawka VAT za towar z zamówienia")] Lowest,
            [Description(@"Stawka VAT z ostatniej pozycji w zamówieniu")] Last
        }
    }
    #endregion
}

/*
 * Holds the connection details and behaviour options for a REST shop client: shop address, API
 * key, request rate, paging limits, stock and invoice modes, and order filters. The constructor
 * first assigns fixed defaults to most properties, then, when asked, overwrites them from the
 * settings store. Out-of-range numbers read from settings fall back to those defaults. Later
 * assignments through the public setters are not checked.
 */
using System;
using System.Linq;
using System.Text;

namespace IAI_Rest
{
    public class Context
    {
        public int default_stock_id { get; set; }
        public string shop_url { get; set; }
        public string api_key { get; set; }
        public int request_rate { get; set; }
        public string api_url { get; set; }
        public ProductIdField product_id_field { get; set; }
        public string default_lang_id { get; set; }
        public int default_shop_mask { get; set; }
        public int get_payment_methods_limit { get; set; }
        public int get_shipping_methods_limit { get; set; }
        public StockUpdateModes stock_update_mode { get; set; }
        public string order_source_filter { get; set; }
        public WantInvoiceFlags want_invoice_flag { get; set; }
        public EanSource ean_source { get; set; }
        public bool ignore_order_api_flag { get; set; }
        public int[] shop_id_filter { get; set; }

        /// <summary>
        /// With fromSettings false, only the defaults apply, so shop_url, api_key and
        /// order_source_filter stay null and ean_source stays None.
        /// </summary>
        public Context(bool fromSettings = false)
        {
            request_rate = 0;
            api_url = "api/admin/v5";
            product_id_field = ProductIdField.SizeCodeExternal;
            default_lang_id = "pol";
            default_shop_mask = 0x01;
            get_payment_methods_limit = 1000;
            get_shipping_methods_limit = 1000;
            stock_update_mode = StockUpdateModes.ByDocuments;
            want_invoice_flag = WantInvoiceFlags.want_invoice;
            default_stock_id = 1;
            // An empty array keeps the filter non-null when the setting is absent or cannot be
            // parsed.
            shop_id_filter = new int[0];

            if (fromSettings)
            {
                product_id_field = BrariVio.Settings.GetEnum<ProductIdField>("IdFieldShop", ProductIdField.SizeCodeExternal);
                shop_url = BrariVio.Settings.GetString("IAI_ShopUrl");
                api_key = BrariVio.Settings.GetString("IAI_ApiKey");
                request_rate = BrariVio.Settings.GetInt("IAI_RequestRate");
                // A negative rate is clamped to 0, while 0 itself is kept.
                if (request_rate < 0)
                {
                    request_rate = 0;
                }
                default_shop_mask = BrariVio.Settings.GetPrefixValueInt("IAI_DefaultShopMask");
                // A mask below 1 goes back to 0x01, so at least the first bit is always set.
                if (default_shop_mask < 1) default_shop_mask = 0x01;
                get_payment_methods_limit = BrariVio.Settings.GetInt("IAI_GetPaymentMethodsLimit");
                // A zero or negative limit falls back to 1000; the shipping limit below follows
                // the same rule.
                if (get_payment_methods_limit <= 0)
                {
                    get_payment_methods_limit = 1000;
                }
                get_shipping_methods_limit = BrariVio.Settings.GetInt("IAI_GetShippingMethodsLimit");
                if (get_shipping_methods_limit <= 0)
                {
                    get_shipping_methods_limit = 1000;
                }
                default_stock_id = BrariVio.Settings.GetPrefixValueInt("IAI_StockId");
                // A stock id of 0 or less becomes 1.
                if (default_stock_id <= 0)
                {
                    default_stock_id = 1;
                }
                stock_update_mode = BrariVio.Settings.GetEnum<StockUpdateModes>("IAI_StockUpdateMode", StockUpdateModes.ByDocuments);
                want_invoice_flag = BrariVio.Settings.GetEnum<WantInvoiceFlags>("IAI_WantInvoiceFlag", WantInvoiceFlags.want_invoice);
                ean_source = BrariVio.Settings.GetEnum<EanSource>("IAI_EanSource", EanSource.None);
                ignore_order_api_flag = BrariVio.Settings.GetBool("IAI_IgnoreOrderApiFlag");
                order_source_filter = BrariVio.Settings.GetString("IAI_OrderSourceFilter");
                string shopIdFilter = BrariVio.Settings.GetString("IAI_ShopIdFilter");
                if (!string.IsNullOrEmpty(shopIdFilter))
                {
                    // For example, "2; 5;0" yields [2, 5] because zero is dropped. Any unparsable
                    // entry, such as "2;x" or a trailing ";", throws; the catch then leaves the
                    // empty array set above, which discards the valid ids as well.
                    try
                    {
                        shop_id_filter = shopIdFilter.Split(';').Select(s => int.Parse(s.Trim())).Where(i => i > 0).ToArray();
                    }
                    catch
                    {
                    }
                }
            }
        }

        public enum ProductIdField { ProducerCode = 0, SizeCodeExternal = 1 };
        public enum StockUpdateModes { ByDocuments = 0, ByQuantity = 1 };
        public enum WantInvoiceFlags { want_invoice = 0, NIP = 1 };
        public enum EanSource { None = 0, SKU = 1, SizeCodeExternal = 2 }
    }
}

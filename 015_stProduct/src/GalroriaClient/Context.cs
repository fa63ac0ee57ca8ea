/*
 * Holds the settings a client of the Telvatro service uses: connection, login, call rate, price
 * options, how far back to fetch orders, and extra warehouses. The constructor first sets
 * defaults. When fromSettings is true it then fills most fields from Settings keys.
 * payment_methods_settled is read from Settings in both cases. Callers use the derived properties
 * request_rate_per_milisecond and IsReady, and the nested warehouse configuration reports through
 * Ready whether it can be used.
 */
using BrariVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroriaClient
{

    public class Context
    {

        // Ustawienia połączenia z systemem Telvatro
        public string service_url;

        // Ustawinenia autoryzacji
        public string username;
        public string password;

        public int request_rate_limit;

        // Ustawienia pobierania zamówień / dokumentów rozliczeniowych
        public int max_date_offset;

        // Ustawienia cen
        public string price_wholesale_a;
        public string price_wholesale_b;
        public string price_wholesale_c;
        public string price_old;
        public bool net_price_recalculation;
        public bool prices_brutto;
        public string[] currency_prices;
        public bool activity_by_stock;

        public bool payment_methods_settled;

        // Konfiguracja dodatkowych magazynów
        public AdditionalWarehousesConfiguration additionalWarehousesConfiguration;

        public bool get_order_delivery_inpost;

        public bool discount_info_in_notes;

        // Ustawienia procesów złożonych:
        public bool Log_UpdateProductByCode { get; set; }

        // Dodatkowe symbole form płatności
        public static string payment_method_settled = " (rozliczona)";
        public static string payment_method_unsettled = " (nierozliczona)";

        /// <summary>
        /// Computes 1000 divided by request_rate_limit using integer division, so a limit of 4
        /// gives 250 and a limit of 3 gives 333. Any limit above 1000 gives 0. A zero or negative
        /// limit returns 0 without dividing, which avoids a division by zero.
        /// </summary>
        public int request_rate_per_milisecond
        {
            get
            {
                if (request_rate_limit > 0)
                {
                    return 1000 / request_rate_limit;
                }
                else
                {
                    return 0;
                }
            }
        }

        public bool IsReady
        {
            get
            {
                // Only service_url is checked; the credentials are not. A context built with
                // fromSettings false keeps service_url null, so it reports not ready until a
                // caller sets the URL.
                return !String.IsNullOrEmpty(service_url);
            }
        }

        public StorePlatform storePlatform { get; set; }

        public Context(StorePlatform storePlatform, bool fromSettings = false)
        {
            // Only the Telvatro platform is accepted; any other value fails before any field is
            // set.
            if (storePlatform != StorePlatform.Telvatro) throw new ArgumentException(String.Format("Próba użycia platformy '{0:F}' z platformą 'Telvatro'", storePlatform));

            // These defaults are set before the settings branch. An instance built without
            // settings therefore still has a 30-day offset and an empty, non-null currency array.
            this.max_date_offset = 30;
            this.currency_prices = new string[] { };
            this.activity_by_stock = false;

            this.storePlatform = storePlatform;
            if (fromSettings == true)
            {
                service_url = Settings.GetString("TelvatroServiceUrl");

                // Autoryzacja
                username = Settings.GetString("TelvatroUsername");
                password = Settings.GetStringMasked("TelvatroPassword");

                // Ograniczenia wywołań usług API
                request_rate_limit = Settings.GetInt("TelvatroRequestRateLimit");

                // Ustawienia cen
                price_wholesale_a = Settings.GetString("TelvatroWholesaleA");
                price_wholesale_b = Settings.GetString("TelvatroWholesaleB");
                price_wholesale_c = Settings.GetString("TelvatroWholesaleC");
                price_old = Settings.GetString("TelvatroOldPrice");
                activity_by_stock = Settings.GetBool("TelvatroActivityByStock");
                net_price_recalculation = Settings.GetBool("TelvatroNetPriceRecalculation");
                prices_brutto = Settings.GetBool("TelvatroPricesBrutto");
                // Entries are separated by semicolons and empty ones are dropped, so "PLN;;EUR;"
                // yields two entries.
                currency_prices = Settings.GetString("TelvatroCurrencyPrices").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                // Ustawienia pobierania zamówień
                max_date_offset = Settings.GetInt("TelvatroMaxDateOffset");
                // A stored value of zero or below falls back to the default, so 0 or -5 becomes
                // 30.
                if (!(max_date_offset > 0))
                {
                    max_date_offset = 30;
                }

                // Ustawienia pobierania informacji o paczkomatach
                get_order_delivery_inpost = Settings.GetBool("TelvatroGetOrderDeliveryInpost");

                // Informacja o rabacie przy zamówieniu
                discount_info_in_notes = Settings.GetBool("TelvatroDiscountInfoInNotes");


                // Dodatkowe magazyny
                additionalWarehousesConfiguration = new AdditionalWarehousesConfiguration();
                additionalWarehousesConfiguration.enabled = Settings.GetBool("TelvatroAdditionalWarehousesConfiguration");
                additionalWarehousesConfiguration.skipMainWarehouse = Settings.GetBool("TelvatroAdditionalWarehousesConfiguration_SkipMainWarehouse");
                additionalWarehousesConfiguration.basic_auth_login = Settings.GetString("TelvatroAdditionalWarehousesConfiguration_Login");
                additionalWarehousesConfiguration.basic_auth_password = Settings.GetString("TelvatroAdditionalWarehousesConfiguration_Password");

                // Ustawienia procesów złożonych:
                Log_UpdateProductByCode = Settings.GetBool("TelvatroLog_UpdateProductByCode");
            }

            // This line sits outside the fromSettings branch, so it runs for every instance,
            // including one built with fromSettings false.
            payment_methods_settled = Settings.GetBool("TelvatroPaymentMethodsSettled");
        }

        public class AdditionalWarehousesConfiguration
        {
            public bool enabled { get; set; }

            public bool skipMainWarehouse { get; set; }

            public string basic_auth_login { get; set; }
            public string basic_auth_password { get; set; }

            public Dictionary<string, int> warehouse_mapping { get; set; }

            public bool Ready()
            {
                // The null-conditional call makes a null mapping count as not ready. Both the
                // enabled flag and at least one mapping entry are required.
                if (this.enabled == true && this.warehouse_mapping?.Any() == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

    }

}

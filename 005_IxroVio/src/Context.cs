/*
 * Holds the connection and behaviour settings for a store integration on the Mellenex platform.
 * The constructor fills defaults and, when asked, overwrites them from BrariVio.Settings entries,
 * replacing out-of-range numbers. Access and refresh tokens live in private properties. When
 * use_token_file is set, every read of access_token or refresh_token reloads both tokens from
 * token_file, and SetAccessTokens writes new values back to that file. In file mode, token_file
 * must be set before either token getter is used, or the read throws.
 */
using System;

namespace IxroVio
{
    public class Context
    {
        #region Config
        public string shop_url { get; set; }
        /// <summary>
        /// In file mode, each read goes to disk and overwrites both private tokens, so a pair set
        /// through SetAccessTokens survives only because it was saved to the same file first. With
        /// use_token_file false, the stored value is returned unchanged.
        /// </summary>
        public string access_token { get { if (use_token_file) { ReadTokensFromTokenFile(); }; return _access_token; } }
        public string refresh_token { get { if (use_token_file) { ReadTokensFromTokenFile(); }; return _refresh_token; } }
        /// <summary>
        /// Private token storage, written by the constructor, SetAccessTokens and
        /// ReadTokensFromTokenFile.
        /// </summary>
        string _access_token { get; set; }
        string _refresh_token { get; set; }

        public string client_id { get; set; }
        public string client_secret { get; set; }
        public string auth_code { get; set; }

        public StorePlatform storePlatform { get; set; }
        public int request_rate { get; set; }
        public ProductIdField product_id_field { get; set; }
        public bool use_token_file { get; set; }
        public string token_file { get; set; }
        public int tokenLifetimeSeconds { get; set; }
        public int shipping_method_limit { get; set; }
        public ShippingTaxMode shipping_tax_mode { get; set; }
        public decimal deliveryTaxRate { get; set; }
        public bool GetShippingMethods_SkipFailedPages { get; set; }
        public int get_images_limit { get; set; }
        public bool send_doc_number { get; set; }
        public bool send_doc_number_as_note { get; set; }
        public PaymentAddressSource payment_address_source { get; set; }
        /// <summary>
        /// Shared static starting value copied into deliveryTaxRate by every constructor call; a
        /// non-empty MellenexShippingTaxValue entry replaces it per instance.
        /// </summary>
        public static decimal defaultDeliveryTaxRate = 23.00M;
        public DeliveryMethodNameSources delivery_method_name_source { get; set; }


        #endregion

        /// <summary>
        /// With fromSettings false, only the defaults below are set, so client_id, shop_url, the
        /// tokens, request_rate and similar members keep their type defaults (null, 0, false).
        /// </summary>
        public Context(StorePlatform storePlatform, bool fromSettings = false)
        {
            // Only the Mellenex platform is accepted, and any other value stops construction.
            if (storePlatform != StorePlatform.Mellenex)
            {
                throw new ArgumentException(String.Format("Próba użycia platformy '{0:F}' z platformą 'Mellenex'", storePlatform));
            }

            // Ustawienia domyślne
            this.storePlatform = storePlatform;
            this.product_id_field = ProductIdField.Symbol;
            this.shipping_method_limit = 2000;
            this.shipping_tax_mode = ShippingTaxMode.Fixed;
            this.deliveryTaxRate = defaultDeliveryTaxRate;
            this.payment_address_source = PaymentAddressSource.Customer;
            // The constructor default is Incremental, but when loading from settings the fallback
            // passed to GetEnum is ByStatus.
            this.order_list_mode = OrderListMode.Incremental;
            this.delivery_method_name_source = DeliveryMethodNameSources.OrderItem;
            this.supported_media_extensions = new string[] { "jpg", "jpeg", "png", "gif" };
            this.notes_type = NotesTypes.Any;

            if (fromSettings)
            {
                #region Settings - wczytywanie ustawień

                // Ustawienia globalne
                this.client_id = BrariVio.Settings.GetString("IxroVioId");
                this.shop_url = BrariVio.Settings.GetString("MellenexApiEndpoint");
                this.client_secret = BrariVio.Settings.GetString("IxroVioSecret");
                this.auth_code = BrariVio.Settings.GetString("MellenexAuthCode");
                this.request_rate = BrariVio.Settings.GetPrefixValueInt("MellenexRequestRate");
                this.tokenLifetimeSeconds = BrariVio.Settings.GetInt("MellenexTokenLifetimeSeconds");
                this.use_token_file = BrariVio.Settings.GetBool("MellenexUseTokenFile");
                this.shipping_method_limit = BrariVio.Settings.GetInt("MellenexShippingMethodsLimit");
                this.shipping_tax_mode = BrariVio.Settings.GetEnum<ShippingTaxMode>("MellenexShippingTaxMode", ShippingTaxMode.Fixed);
                // The tax rate changes only when the entry exists and its text is non-empty, so an
                // empty entry keeps 23.00 instead of being passed to GetDecimal.
                if (BrariVio.Settings.Exists("MellenexShippingTaxValue"))
                {
                    if (BrariVio.Settings.GetString("MellenexShippingTaxValue").Length > 0)
                    {
                        this.deliveryTaxRate = BrariVio.Settings.GetDecimal("MellenexShippingTaxValue");
                    }
                }

                // Non-positive values fall back to built-in numbers: a limit of 0 becomes 2000,
                // and a lifetime of -5 becomes 43200 seconds (12 hours). A negative request_rate
                // is raised to 0, while 0 itself is kept.
                if (!(this.shipping_method_limit > 0)) { this.shipping_method_limit = 2000; }
                if (!(this.tokenLifetimeSeconds > 0)) { this.tokenLifetimeSeconds = 43200; }
                if (this.request_rate < 0) this.request_rate = 0;

                // Tokeny dostępu
                if (this.use_token_file)
                {
                    this.token_file = BrariVio.Settings.GetString("MellenexTokenFilePath");
                }
                else
                {
                    this._access_token = BrariVio.Settings.GetString("MellenexAccessToken");
                    this._refresh_token = BrariVio.Settings.GetString("MellenexRefreshToken");
                }

                // Rozpoznawanie produktu po stronie sklepu
                product_id_field = BrariVio.Settings.GetEnum<ProductIdField>("IdFieldShop", ProductIdField.Symbol);

                // Klient + Adres płatnika
                payment_address_source = BrariVio.Settings.GetEnum<PaymentAddressSource>("MellenexPaymentAddressSource", PaymentAddressSource.Customer);

                // Dostepne widoki zamówień
                order_list_mode = BrariVio.Settings.GetEnum<OrderListMode>("MellenexOrderListMode", OrderListMode.ByStatus);

                // Źródło nazwy metody dostawy
                delivery_method_name_source = BrariVio.Settings.GetEnum<DeliveryMethodNameSources>("MellenexDeliveryMethodNameSources", DeliveryMethodNameSources.OrderItem);

                // Wysyłanie numeru dokumentu w oddzielnych polach / jako notatka
                send_doc_number = BrariVio.Settings.GetBool("MellenexSendDocNumber");
                send_doc_number_as_note = BrariVio.Settings.GetBool("MellenexSendDocNumberAsNote");

                delay_after_pdf_upload = BrariVio.Settings.GetInt("MellenexDelayAfterPdfUpload");
                get_images_limit = BrariVio.Settings.GetInt("MellenexGetImagesLimit");
                notes_type = BrariVio.Settings.GetEnum<NotesTypes>("MellenexNotesType", NotesTypes.Any);
                upload_document_type = BrariVio.Settings.GetString("MellenexUploadDocumentType");

                customer_address_name_source = BrariVio.Settings.GetEnum<CustomerAddressNameSources>("MellenexCustomerAddressNameSource", CustomerAddressNameSources.Default);
                GetShippingMethods_SkipFailedPages = BrariVio.Settings.GetBool("MellenexGetShippingMethods_SkipFailedPages");
                
                #endregion
            }
        }

        /// <summary>
        /// Writes the access token and then the refresh token as two lines separated by CRLF, the
        /// layout ReadTokensFromTokenFile expects. A null token becomes an empty line. Any IO error
        /// is rethrown wrapped, with the original kept as the inner exception.
        /// </summary>
        public void SaveTokensToTokenFile()
        {
            try
            {
                System.IO.File.WriteAllText(token_file, (_access_token + "\r\n" + _refresh_token));
            }
            catch (Exception err)
            {
                throw new Exception("Błąd zapisu pliku z tokenami: " + err.Message, err);
            }
        }

        /// <summary>
        /// Checks run in order: missing path, then missing file, then fewer than two lines. Only
        /// the first two lines are used and any further lines are ignored. For example, a file
        /// containing "abc", "def", "x" gives access token abc and refresh token def.
        /// </summary>
        public void ReadTokensFromTokenFile()
        {
            if (String.IsNullOrEmpty(token_file))
            {
                throw new ArgumentException("Nie wskazano pliku z tokenami (tokenFile)");
            }
            else
            {
                if (!System.IO.File.Exists(token_file))
                {
                    throw new System.IO.FileNotFoundException("Plik z tokenami: '" + token_file + "'");
                }
                else
                {
                    string[] loaded_tokens = System.IO.File.ReadAllLines(token_file);
                    if (loaded_tokens.Length < 2)
                    {
                        throw new Exception("Plik z tokenami ma nieprawidłową strukturę");
                    }
                    else
                    {
                        this._access_token = loaded_tokens[0];
                        this._refresh_token = loaded_tokens[1];
                    }
                }
            }
        }

        /// <summary>
        /// Stores a new token pair and, in file mode, saves it at once. This ensures the next
        /// getter call, which reloads from the file, returns the new pair rather than the old one.
        /// </summary>
        internal void SetAccessTokens(string access_token, string refresh_token)
        {
            _access_token = access_token;
            _refresh_token = refresh_token;
            // If saving fails, the exception propagates, but the private tokens already hold the
            // new values.
            if (use_token_file) { SaveTokensToTokenFile(); }
        }

        public enum ShippingTaxMode { Fixed, Highest, Lowest, Last };
        public enum ProductIdField { Symbol, EAN };
        public enum PaymentAddressSource { Customer, Delivery }
        public enum DeliveryMethodNameSources { OrderItem, Carrier }

        public OrderListMode order_list_mode { get; set; }
        public enum OrderListMode { Incremental, ByStatus }
        public int delay_after_pdf_upload { get; set; }
        /// <summary>
        /// The default list holds lower-case extensions without a leading dot.
        /// </summary>
        public String[] supported_media_extensions { get; set; }

        // Ustawienia pobierania notatek: Tylko typu "Dla Klienta", tylko typu "Wewnętrzna" lub dowolne
        public NotesTypes notes_type { get; set; }
        public enum NotesTypes { Any, Client, Internal }

        // Wgrywanie dokumentów do MELLENEX - typ dokumentu dla API
        public string upload_document_type { get; set; }

        public CustomerAddressNameSources customer_address_name_source { get; set; }
        public enum CustomerAddressNameSources { Default, Nazwa_Nazwa2, Nazwa2_Nazwa };

        /// <summary>
        /// A plain public field with a fixed initial value; the constructor does not read it from
        /// settings.
        /// </summary>
        public string developer_id = "YOUR_DEVELOPER_ID";
    }
}

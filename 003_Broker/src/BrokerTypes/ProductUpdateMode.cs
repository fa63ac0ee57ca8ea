namespace Broker.BrokerTypes
{
    /// <summary>
    /// All flags are fixed at construction and read-only afterwards.
    /// </summary>
    public class ProductUpdateMode
    {
        /// <summary>
        /// Thirteen positional bools: swapped arguments still compile and silently grant the wrong
        /// permission. The order is name, desc, price, quantity, images, categories, weight, url,
        /// status, attributes, short_desc, ean, manufacturer.
        /// </summary>
        public ProductUpdateMode(bool update_name, bool update_desc, bool update_price, bool update_quantity, bool update_images, bool update_categories, bool update_weight, bool update_url, bool update_status, bool update_attributes, bool update_short_desc, bool update_ean, bool update_manufacturer)
        {
            this.update_name = update_name;
            this.update_desc = update_desc;
            this.update_price = update_price;
            this.update_quantity = update_quantity;
            this.update_images = update_images;
            this.update_categories = update_categories;
            this.update_weight = update_weight;
            this.update_url = update_url;
            this.update_status = update_status;
            this.update_attributes = update_attributes;
            this.update_short_desc = update_short_desc;
            this.update_ean = update_ean;
            this.update_manufacturer = update_manufacturer;
        }

        /// <summary>
        /// Zezwolenie na zaktualizowanie nazwy towaru
        /// </summary>
        public bool update_name { get; private set; }

        /// <summary>
        /// Zezwolenie na zaktualizowanie opisu towaru
        /// </summary>
        public bool update_desc { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację ceny towaru
        /// </summary>
        public bool update_price { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację stanu magazynowego towaru
        /// </summary>
        public bool update_quantity { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację zdjęć towaru
        /// </summary>
        public bool update_images { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację kategorii przypiętej dla towaru
        /// </summary>
        public bool update_categories { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację wagi towaru
        /// </summary>
        public bool update_weight { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację adresu URL towaru
        /// </summary>
        public bool update_url { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację stanu dostępności towaru (aktywny/nieaktywny)
        /// </summary>
        public bool update_status { get; private set; }

        /// <summary>
        /// Permission to update the product's attributes.
        /// </summary>
        public bool update_attributes { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację skróconego opisu towaru
        /// </summary>
        public bool update_short_desc { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację numeru EAN towaru
        /// </summary>
        public bool update_ean { get; private set; }

        /// <summary>
        /// Zezwolenie na aktualizację producenta towaru
        /// </summary>
        public bool update_manufacturer { get; private set; }
    }
}

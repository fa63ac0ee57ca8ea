namespace Broker.BrokerTypes
{
    /// <summary>
    /// Individual product price for a customer, matched by email or group. The currency defaults to
    /// PLN.
    /// </summary>
    public class IndividualPrice
    {
        /// <summary>
        /// Email kontrahenta
        /// </summary>
        public string customer_email { get; set; }
        /// <summary>
        /// Grupa kontrahenta (np. Kontrahent hurtowo lub grupa definiowana przez producenta - np. 'Oto.pl', 'Allegro' itp.)
        /// </summary>
        public string customer_group { get; set; }
        /// <summary>
        /// symbol produktu, którego dotyczy cena indywidualna
        /// </summary>
        public string product_symbol { get; set; }
        /// <summary>
        /// Wartość ceny
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        ///  cecha cennika (definiowana przez kontrahenta), którą sklep może filtrować listę cen
        /// </summary>
        public string mark { get; set; }
        /// <summary>
        /// Waluta cennika
        /// </summary>
        public string currency { get; set; }

        public IndividualPrice()
        {
            currency = "PLN";
        }
    }
}

namespace Broker.BrokerTypes
{
    /// <summary>
    /// Discount for a customer, found by symbol or email, optionally limited to a product category.
    /// </summary>
    public class CustomerDiscount
    {
        public int id { get; set; }
        public string customer_symbol { get; set; }
        public string customer_email { get; set; }
        /// <summary>
        /// Wartość rabatu
        /// Wartość ujemna oznacza upust 
        /// </summary>
        public decimal discount { get; set; }
        /// <summary>
        /// "%" - wartość discount jest procentem ceny kupna
        /// "PLN" - wartość discount to konkretna wartość 
        /// </summary>
        public string discount_by { get; set; }
        public string product_category { get; set; }

        /// <summary>
        /// Percent is the default unit.
        /// </summary>
        public CustomerDiscount()
        {
            discount_by = "%";
        }
    }
}

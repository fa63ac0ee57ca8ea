namespace Broker.BrokerTypes
{
    /// <summary>
    /// Wholesaler stock and dropshipping availability for one product.
    /// </summary>
    public class DropshippingInfo
    {
        /// <summary>
        /// Stan produktu u hurtownika
        /// </summary>
        public decimal supplier_quantity { get; set; }
        /// <summary>
        /// Czy ten produkt może być dostarczony w trybie dropshipping
        /// </summary>
        public bool allow_dropshipping { get; set; }
    }
}

namespace Broker.BrokerTypes
{
    /// <summary>
    /// Reason an order import failed, from general to stock-specific causes.
    /// </summary>
    public enum OrderImportError
    {
        /// <summary>
        /// Ogólny błąd
        /// </summary>
        GeneralError = 0,
        /// <summary>
        /// Brak wystarczającej ilości towaru na magazynie
        /// </summary>
        InsufficientStock = 1,
        /// <summary>
        /// Błąd magazynu FULFILLMENT
        /// </summary>
        FulfillmentError = 2
    }
}

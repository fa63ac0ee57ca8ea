namespace Broker.BrokerTypes
{
    /// <summary>
    /// Three stock thresholds for a product. Nothing here checks their order.
    /// </summary>
    public class StockQuantity
    {
        /// <summary>
        /// Minimum stock quantity
        /// </summary>
        public decimal minimum { get; set; }
        /// <summary>
        /// Optimal stock quantity
        /// </summary>
        public decimal optimal { get; set; }
        /// <summary>
        /// Maximum stock quantity
        /// </summary>
        public decimal maximum { get; set; }
    }
}

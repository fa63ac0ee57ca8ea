namespace Broker.BrokerTypes
{
    /// <summary>
    /// Obiekt służący do informowania brokera o nowo wygenerowanych symbolach produktów po zaimportowaniu zamówienia wielkokrotnie wykorzystywanych.
    /// </summary>
    public class ProductSymbolAssignment
    {
        /// <summary>
        /// Identyfikator produktu w sklepie internetowym
        /// </summary>
        public long ProductID { get; set; }
        /// <summary>
        /// Wartość pola remote_line_id w pozycji zamówienia z sklepu
        /// </summary>
        public long PositionID { get; set; }
        /// <summary>
        /// Together with ProductID and PositionID, identifies the variant that received Symbol.
        /// </summary>
        public long VariantID { get; set; }
        public string Symbol { get; set; }
    }
}

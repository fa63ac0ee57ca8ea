namespace Broker.BrokerTypes
{
	/// <summary>
	/// ID wersja na RD FK
	/// </summary>
	public class OrderReturnPosition
	{
		/// <summary>
		/// One returned item: quantity and price, located by Symbol and OrderPositionIndex.
		/// </summary>
		public int OrderPositionIndex { get; set; }
		public string Symbol { get; set; }
		public decimal Quantity { get; set; }
		public Price Price { get; set; }
	}
}

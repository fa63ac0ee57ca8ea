using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
	/// <summary>
	/// Change reported for one order, found by order_id or order_sub_id. ExtendedProperties starts
	/// empty rather than null.
	/// </summary>
	public class OrderEvent
	{
		public enum EventType
		{
			OrderStatusChanged = 0,
			OrderPaid = 1,
			PackageCreation = 2,
			Other = 3,
		}

		/// <summary>
		/// Id zamówienia - unikatowe w ramach shopa
		/// </summary>
		public string id { get; set; }

		public long order_id { get; set; }
		/// <summary>
		/// Id alternatywne (gdy brak id, np. Amazon, Kaufland)
		/// </summary>
		public string order_sub_id { get; set; }
		/// <summary>
		/// Data dodania zamówienia
		/// </summary>

		public DateTime ts { get; set; }
		public EventType type { get; set; }
		public Dictionary<string, object> ExtendedProperties { get; set; }

		public OrderEvent()
		{
			ExtendedProperties = new Dictionary<string, object>();
		}
	}
}

/*
 * Result of creating a shipment: ids, tracking number, carrier provider, post date and status.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
	class Shipment
	{
		public class CreateResult
		{
			public int id { get; set; }
			public string idExternal { get; set; }
			public string tracking { get; set; }
			public int carrierProviderId { get; set; }
			/// <summary>
			/// Nullable, so it may be absent when the shipment is created.
			/// </summary>
			public DateTime? postDate { get; set; }
			public string status { get; set; }
		}
	}
}

namespace AllegroClient.REST_Types
{
	/// <summary>
	/// Parcels added to a checkout form.
	/// </summary>
	public class GetOrderShipmentsResult
	{
		public class Shipment
		{
			public string id { get; set; }
			public string waybill { get; set; }
			public string carrierId { get; set; }
		}

		public Shipment[] shipments { get; set; }
	}
}

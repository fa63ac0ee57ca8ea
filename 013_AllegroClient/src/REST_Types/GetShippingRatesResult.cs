/*
 * Holds a list of shipping rate entries, each an id and a name.
 */
namespace AllegroClient.REST_Types
{
	class GetShippingRatesResult
	{
		public class Shippingrate
		{
			public string id { get; set; }
			public string name { get; set; }
		}

		public Shippingrate[] shippingRates { get; set; }

	}
}

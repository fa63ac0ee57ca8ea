/*
 * Builds a price change request whose constructors create the nested input and buy-now price, so
 * id and amount can be set without null checks.
 */
namespace AllegroClient.REST_Types
{
	class UpdatePriceRequest
	{
		public class Buynowprice
		{
			public Buynowprice()
			{
				// Currency defaults to PLN; overwrite it after construction to use another.
				currency = "PLN";
			}
			public decimal amount { get; set; }
			public string currency { get; set; }
		}

		public class Input
		{
			public Input()
			{
				buyNowPrice = new Buynowprice();
			}

			public Buynowprice buyNowPrice { get; set; }
		}

		public UpdatePriceRequest()
		{
			input = new Input();
		}
		public string id { get; set; }
		public Input input { get; set; }
	}
}

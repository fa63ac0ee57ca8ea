/*
 * Holds the outcome of a price change: the input price and an output with a status string and any
 * errors. Each error carries a code, message, path and user message.
 */
namespace AllegroClient.REST_Types
{
	class UpdatePriceResult
	{
		public class Buynowprice
		{
			/// <summary>
			/// Nullable here, unlike the request's decimal, so a missing price reads as null rather
			/// than zero.
			/// </summary>
			public decimal? amount { get; set; }
			public string currency { get; set; }
		}

		public class Input
		{
			public Buynowprice buyNowPrice { get; set; }
		}

		public class Error
		{
			public string code { get; set; }
			public string details { get; set; }
			public string message { get; set; }
			public string path { get; set; }
			public string userMessage { get; set; }
		}

		public class Output
		{
			public string status { get; set; }
			public Error[] errors { get; set; }
		}

		public string id { get; set; }
		public Input input { get; set; }
		public Output output { get; set; }

	}
}

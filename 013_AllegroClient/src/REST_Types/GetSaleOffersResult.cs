using Newtonsoft.Json;
using System.Globalization;

namespace AllegroClient.REST_Types
{
	/// <summary>
	/// One page of the seller's offers with the number of all offers matching the filters.
	/// </summary>
	public class GetSaleOffersResult
	{
		public class Offer
		{
			public string id { get; set; }
			public string name { get; set; }
			public GetSaleProductOffersResult.External external { get; set; }
			public GetSaleProductOffersResult.Sellingmode sellingMode { get; set; }
			public GetSaleProductOffersResult.Stock stock { get; set; }
			public GetSaleProductOffersResult.Publication2 publication { get; set; }
		}

		/// <summary>
		/// Tax rates of an offer per country: {rates:[{rate:"23.00", countryCode:"PL"}], subject, exemption}.
		/// </summary>
		[JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
		public class TaxSettings : GetSaleProductOffersResult.Taxsettings
		{
			/// <summary>
			/// Makes rate, written with two decimals, the only rate of the offer.
			/// </summary>
			public void SetRate(decimal rate, string countryCode)
			{
				rates = new[] { new GetSaleProductOffersResult.Rate { rate = rate.ToString("0.00", CultureInfo.InvariantCulture), countryCode = countryCode } };
			}
		}

		public Offer[] offers { get; set; }
		public int totalCount { get; set; }
	}
}

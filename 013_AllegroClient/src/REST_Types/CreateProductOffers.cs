/*
 * Builds the JSON body of a new offer for a catalogue product: productSet names the product with
 * its quantity, sellingMode carries the price and currency, and the other sections fill tax,
 * payments, parameters, delivery, after-sales policies, stock and publication. Some shapes are
 * reused: TaxSettings inherits GetSaleOffersResult.TaxSettings, and shippingRates is typed as
 * GetShippingRatesResult.Shippingrate. The class is internal, so only its own assembly can fill
 * it.
 */
using Newtonsoft.Json;

namespace AllegroClient.REST_Types
{
	/// <summary>
	/// Body of a new offer of a catalogue product; sections left null are not sent.
	/// </summary>
	[JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
	class CreateProductOffers
	{
		public class Product
		{
			public string id { get; set; }
			public string idType { get; set; }
		}

		public class Quantity
		{
			/// <summary>
			/// Value-type members such as value, amount and available are always written, as 0 when
			/// unset, since Ignore drops only nulls.
			/// </summary>
			public int value { get; set; }
		}

		public class Productset
		{
			public Product product { get; set; }
			public Quantity quantity { get; set; }
		}

		public class External
		{
			public string id { get; set; }
		}

		public class Price
		{
			public decimal amount { get; set; }
			public string currency { get; set; }
		}

		public class Sellingmode
		{
			public string format { get; set; }
			public Price price { get; set; }
		}

		public class TaxSettings : GetSaleOffersResult.TaxSettings
		{
		}

		public class Payments
		{
			public string invoice { get; set; }
		}

		public class Parameter
		{
			public string id { get; set; }
			public string name { get; set; }
			public string[] valuesIds { get; set; }
		}

		/// <summary>
		/// Carries its own Ignore, so a null shippingRates or handlingTime is left out; nested
		/// classes without the attribute follow the serializer's own null setting.
		/// </summary>
		[JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
		public class Delivery
		{
			public GetShippingRatesResult.Shippingrate shippingRates { get; set; }
			public string handlingTime { get; set; }
		}

		public class Returnpolicy
		{
			public string id { get; set; }
		}

		public class Impliedwarranty
		{
			public string id { get; set; }
		}

		public class Warranty
		{
			public string id { get; set; }
		}

		[JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
		public class Aftersalesservices
		{
			/// <summary>
			/// Each policy can be left null on its own and is then omitted.
			/// </summary>
			public Returnpolicy returnPolicy { get; set; }
			public Impliedwarranty impliedWarranty { get; set; }
			public Warranty warranty { get; set; }
		}

		public class Stock
		{
			public int available { get; set; }
			public string unit { get; set; }
		}

		public class Publication
		{
			public string status { get; set; }
		}

		public Productset[] productSet { get; set; }
		public string name { get; set; }
		public External external { get; set; }
		public Sellingmode sellingMode { get; set; }
		public TaxSettings taxSettings { get; set; }
		public Payments payments { get; set; }
		public Parameter[] parameters { get; set; }
		public Delivery delivery { get; set; }
		public Aftersalesservices afterSalesServices { get; set; }
		public Stock stock { get; set; }
		public Publication publication { get; set; }
	}
}

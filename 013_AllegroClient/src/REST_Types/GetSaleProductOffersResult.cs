/*
 * Describes one sale offer as a tree of nested classes, with property names in the lower camel
 * case of the data they carry. The outer class holds the top-level offer fields. Each field points
 * at a nested class that is mostly an id reference or a small value group such as price, stock,
 * location or tax. Apart from the computed gtin, every member is a plain settable property with no
 * default, so any part left unset stays null. gtin reads the offer's own parameters and those of
 * the first product in productSet to pick a barcode-like value.
 */
using System;
using System.Linq;

namespace AllegroClient.REST_Types
{
	public class GetSaleProductOffersResult
	{
		public class Category
		{
			public string id { get; set; }
		}

		public class Fundraisingcampaign
		{
			public string id { get; set; }
		}
		public class Additionalservices
		{
			public string id { get; set; }
		}
		public class Delivery
		{
			public string handlingTime { get; set; }
			public Shippingrates shippingRates { get; set; }
			public string additionalInfo { get; set; }
			public DateTime? shipmentDate { get; set; }
		}

		public class Shippingrates
		{
			public string id { get; set; }
		}

		public class Publication
		{
			public string duration { get; set; }
			public DateTime? endingAt { get; set; }
			public Marketplaces marketplaces { get; set; }
			public DateTime? startingAt { get; set; }
			public string status { get; set; }
			public string endedBy { get; set; }
			public bool republish { get; set; }
		}

		public class Marketplaces
		{
			public Base _base { get; set; }
			public Additional[] additional { get; set; }
		}

		public class Base
		{
			public string id { get; set; }
		}

		public class Additional
		{
			public string id { get; set; }
		}

		/// <summary>
		/// Only an allegrocz entry has a property here, holding its own publication and selling
		/// mode; other marketplace keys have no property of their own.
		/// </summary>
		public class Additionalmarketplaces
		{
			public AllegroCz allegrocz { get; set; }
		}

		public class AllegroCz
		{
			public Publication publication { get; set; }
			public Sellingmode sellingMode { get; set; }
		}

		public class Sellingmode
		{
			public Price price { get; set; }
		}

		public class Price
		{
			public decimal amount { get; set; }
			public string currency { get; set; }
		}

		public class B2b
		{
			public bool buyableOnlyByBusiness { get; set; }
		}

		public class Compatibilitylist
		{
			public String type { get; set; }
		}

		public class Validation
		{
			/// <summary>
			/// Errors and warnings share the same shape; either array stays null when it is not
			/// set.
			/// </summary>
			public Error[] errors { get; set; }
			public Warning[] warnings { get; set; }
			public DateTime? validatedAt { get; set; }
		}

		public class Error
		{
			public string code { get; set; }
			public string details { get; set; }
			public string message { get; set; }
			public string path { get; set; }
			public string userMessage { get; set; }
		}

		public class Warning
		{
			public string code { get; set; }
			public string details { get; set; }
			public string message { get; set; }
			public string path { get; set; }
			public string userMessage { get; set; }
		}

		public class Aftersalesservices
		{
			public Impliedwarranty impliedWarranty { get; set; }
			public Returnpolicy returnPolicy { get; set; }
			public Warranty warranty { get; set; }
		}

		public class Impliedwarranty
		{
			public string id { get; set; }
		}

		public class Returnpolicy
		{
			public string id { get; set; }
		}

		public class Warranty
		{
			public string id { get; set; }
		}

		public class Discounts
		{
			public Wholesalepricelist wholesalePriceList { get; set; }
		}

		public class Wholesalepricelist
		{
			public string id { get; set; }
		}

		public class Stock
		{
			/// <summary>
			/// Nullable, so an absent count reads as null rather than 0.
			/// </summary>
			public int? available { get; set; }
			public string unit { get; set; }
		}

		public class Contact
		{
			public string id { get; set; }
		}

		public class Payments
		{
			public string invoice { get; set; }
		}

		public class Minimalprice
		{
			/// <summary>
			/// amount is a string here, unlike the decimal Price.amount, so callers must parse it
			/// themselves.
			/// </summary>
			public string amount { get; set; }
			public string currency { get; set; }
		}

		public class Startingprice
		{
			public string amount { get; set; }
			public string currency { get; set; }
		}

		public class Location
		{
			public string city { get; set; }
			public string countryCode { get; set; }
			public string postCode { get; set; }
			public string province { get; set; }
		}

		public class Description
		{
			public Section[] sections { get; set; }
		}

		public class Section
		{
			public Item[] items { get; set; }
		}

		public class Item
		{
			public string type { get; set; }
		}

		public class External
		{
			public string id { get; set; }
		}

		public class Sizetable
		{
			public string id { get; set; }
		}

		public class Tax
		{
			public string id { get; set; }
			public string rate { get; set; }
			public string subject { get; set; }
			public string exemption { get; set; }
			public string percentage { get; set; }
		}

		public class Taxsettings
		{
			/// <summary>
			/// Rates are strings, each paired with a countryCode in Rate.
			/// </summary>
			public Rate[] rates { get; set; }
			public string subject { get; set; }
			public string exemption { get; set; }
		}

		public class Rate
		{
			public string rate { get; set; }
			public string countryCode { get; set; }
		}

		public class Messagetosellersettings
		{
			public string mode { get; set; }
			public string hint { get; set; }
		}

		/// <summary>
		/// One product in the offer and its quantity; gtin falls back only to the first of these
		/// entries.
		/// </summary>
		public class Productset
		{
			public Quantity quantity { get; set; }
			public Product product { get; set; }
		}

		public class Quantity
		{
			public int value { get; set; }
		}

		public class Product
		{
			public String id { get; set; }
			public Publication2 publication { get; set; }
			public Parameter[] parameters { get; set; }
		}

		/// <summary>
		/// Carries only a status for the linked product, separate from the offer-level Publication.
		/// </summary>
		public class Publication2
		{
			public string status { get; set; }
		}

		public class Parameter
		{
			public long id { get; set; }
			public string name { get; set; }
			public Rangevalue rangeValue { get; set; }
			public String[] values { get; set; }
			public String[] valuesIds { get; set; }
		}

		/// <summary>
		/// Both bounds are kept as unparsed strings.
		/// </summary>
		public class Rangevalue
		{
			public string from { get; set; }
			public string to { get; set; }
		}

		public class Attachment
		{
			public string id { get; set; }
		}

		public string id { get; set; }
		public Productset[] productSet { get; set; }
		public Category category { get; set; }
		public Attachment[] attachments { get; set; }
		/// <summary>
		/// Read-only. It picks one parameter by searching names, case-insensitively and as a
		/// substring, for EAN, then GTIN, then ISBN in the offer's parameters. It then tries the
		/// same three labels in the parameters of the first productSet entry's product. It returns
		/// that parameter's first value that is neither null nor empty. Each label scans the whole
		/// array before the next label is tried, so an EAN parameter wins over a GTIN one that sits
		/// earlier. Example: parameters [{name:"GTIN", values:["111"]}, {name:"EAN-13", values:["",
		/// "590"]}] match EAN-13 and return "590".
		/// </summary>
		public string gtin
		{
			get
			{
				// With no offer parameters array the getter returns null at once, so the
				// productSet parameters are not consulted either.
				if (parameters == null)
					return null;
				// A null name makes IndexOf yield a null int?, and null >= 0 is false, so unnamed
				// parameters never match. The ?? chain stops at the first label that matches any
				// parameter.
				var parameter = parameters.Where(p => p.name?.IndexOf("EAN", StringComparison.InvariantCultureIgnoreCase) >= 0)
					.FirstOrDefault()
					?? parameters.Where(p => p.name?.IndexOf("GTIN", StringComparison.InvariantCultureIgnoreCase) >= 0)
						.FirstOrDefault()
					?? parameters.Where(p => p.name?.IndexOf("ISBN", StringComparison.InvariantCultureIgnoreCase) >= 0)
						.FirstOrDefault()
					?? productSet?.FirstOrDefault()?.product?.parameters
						?.Where(p => p.name?.IndexOf("EAN", StringComparison.InvariantCultureIgnoreCase) >= 0)
						?.FirstOrDefault()
					?? productSet?.FirstOrDefault()?.product?.parameters
						?.Where(p => p.name?.IndexOf("GTIN", StringComparison.InvariantCultureIgnoreCase) >= 0)
						?.FirstOrDefault()
					?? productSet?.FirstOrDefault()?.product?.parameters
						?.Where(p => p.name?.IndexOf("ISBN", StringComparison.InvariantCultureIgnoreCase) >= 0)
						?.FirstOrDefault();
				// Only the chosen parameter is read. If all its values are null or empty, the
				// result is null, even when a later label would have matched a parameter that has
				// a value.
				return parameter?.values?.Where(v => !string.IsNullOrEmpty(v))?.FirstOrDefault();
			}
		}
		public Fundraisingcampaign fundraisingCampaign { get; set; }
		public Additionalservices additionalServices { get; set; }
		public Delivery delivery { get; set; }
		public Publication publication { get; set; }
		public Additionalmarketplaces additionalMarketplaces { get; set; }
		public B2b b2b { get; set; }
		public Compatibilitylist compatibilityList { get; set; }
		public string language { get; set; }
		public Validation validation { get; set; }
		public Aftersalesservices afterSalesServices { get; set; }
		public Discounts discounts { get; set; }
		public Stock stock { get; set; }
		public Parameter[] parameters { get; set; }
		public Contact contact { get; set; }
		public DateTime? createdAt { get; set; }
		public DateTime? updatedAt { get; set; }
		public string name { get; set; }
		public Payments payments { get; set; }
		public Sellingmode sellingMode { get; set; }
		public Location location { get; set; }
		public string[] images { get; set; }
		public Description description { get; set; }
		public External external { get; set; }
		public Sizetable sizeTable { get; set; }
		public Tax tax { get; set; }
		public Taxsettings taxSettings { get; set; }
		public Messagetosellersettings messageToSellerSettings { get; set; }

	}
}

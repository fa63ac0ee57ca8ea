using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
	internal class GetPriceListResult
	{
		public List[] list { get; set; }

		public int totalCount { get; set; }

		public int currentOffset { get; set; }

		public int pageResultCount { get; set; }

		/// <summary>
		/// Holds one price list of the page; totalCount counts all of them.
		/// </summary>
		public class List
		{
			/// <summary>
			///  priceListSiewrId 
			/// </summary>
			public int id { get; set; }

			public string name { get; set; }
		}
	}

	/// <summary>
	/// price is an int, so fractional amounts cannot be carried here. All four fields are always
	/// serialized, zeros included.
	/// </summary>
	public class SetPriceListItemRequest
	{
		/// <summary>
		///  id produktu 
		/// </summary>
		public long product { get; set; }

		/// <summary>
		///  cena brutto 
		/// </summary>
		public int price { get; set; }

		/// <summary>
		/// jeśli zdefiniowano modyfikator/-y na produkcie 
		/// </summary>
		public decimal customPriceModify { get; set; }

		/// <summary>
		///  Tryb liczenia customowej ceny dla produktu w stosunku do domyślnej w liście. 3 - cena stała (Niezależny), 5 - marża, 6 - narzut, 7 - cena statyczna 
		/// </summary>
		public int customMode { get; set; }

		/// <summary>
		/// customMode takes the int value of these members, for example (int)Modes.@static is 7.
		/// The @ prefix lets keywords serve as names.
		/// </summary>
		public enum Modes
		{
			@fixed = 3,
			overhead = 6,
			margin = 5,
			@static = 7,
		}
	}
}

using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
	/// <summary>
	/// Confirmation of one imported order. It is identified by order_id, or by sub_id when there is
	/// no numeric id. local_order_id is only used when confirming, and clear_status resets
	/// statuses.
	/// </summary>
	public class OrderImportFlag
	{
		/// <summary>
		/// Id zamówienia - numeryczne
		/// </summary>
		public long order_id { get; set; }
		/// <summary>
		/// Id zamówienia - tekstowe, gdy nie ma n, gdy pola order_id
		/// </summary>
		public string sub_id { get; set; }
		/// <summary>
		/// Id zamówienia w lokalnej bazie danych - przekazywany handlerowi jedynie przy potwierdzeniu, ignorowany przy pobraniu 
		/// </summary>
		public long local_order_id { get; set; }
		/// <summary>
		/// Dowolny dodatkowy tekst, walidowany jedynie po długości (50 znaków) i widoczny tylko na liście pobranych
		/// </summary>
		public string notes1 { get; set; }
		/// <summary>
		/// Dowolny dodatkowy tekst, walidowany jedynie po długości (50 znaków) i widoczny tylko na liście pobranych
		/// </summary>
		public string notes2 { get; set; }
		/// <summary>
		/// Dowolny dodatkowy tekst, walidowany jedynie po długości (50 znaków) i widoczny tylko na liście pobranych
		/// </summary>
		public string notes3 { get; set; }

		/// <summary>
		/// Czyszczenie statusów, wymagane dla oddzielnego pobierania zmienionych statusów płatności i wysyłki
		/// </summary>
		public bool clear_status { get; set; }
	}
}

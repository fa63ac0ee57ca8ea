using System;
using System.IO;
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
	public class OrderInvoice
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
		public long local_id { get; set; }

		private byte[] _pdfInvoce;

		/// <summary>
		/// Pobiera zawartość pliku filepath lub przypisanego do _pdfInvoce
		/// </summary>
		/// <exception cref="ArgumentNullException"></exception>
		public byte[] pdfInvoce
		{
			get
			{
				// When filePath is set, every read reloads the file and replaces bytes assigned
				// earlier. With neither a path nor bytes, reading throws.
				if (!String.IsNullOrEmpty(filePath))
				{
					_pdfInvoce = File.ReadAllBytes(filePath); ;
				}
				if (String.IsNullOrEmpty(filePath) && _pdfInvoce == null)
				{
					throw new ArgumentNullException("filePath && _pdfInvoce");
				}
				return _pdfInvoce;
			}
			set
			{
				_pdfInvoce = value;
			}
		}

		/// <summary>
		/// Numer wpisany na zamówieniu tylko jako komentarz w module do faktur seria/numer w FK
		/// </summary>
		public string local_invoice_number { get; set; }

		[XmlIgnore]
		public string filePath { get; set; }

		/// <summary>
		/// Equality and hash use local_id only, so two invoices with the same local_id are equal
		/// regardless of order id.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is OrderInvoice invoice &&
				   local_id == invoice.local_id;
		}

		public override int GetHashCode()
		{
			return -6171056 + local_id.GetHashCode();
		}

		/// <summary>
		/// Gives "ABC (#42)", or "#42" without sub_id.
		/// </summary>
		public string GetOrderId()
		{
			if (!String.IsNullOrWhiteSpace(sub_id))
				return String.Format("{0} (#{1})", sub_id, order_id);
			else
				return String.Format("#{0}", order_id);
		}
	}

}

/*
 * JSON shapes for order data: dictionaries of statuses, payments, carriers and tags, the order
 * list, full order details and shipments. UpdateOrderStatusRequest is the body that changes an
 * order's status. Money is held as decimal, and optional dates as nullable DateTime.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
	internal class Orders
	{
		public class GetDocumentsMapResult
		{
			public int id { get; set; }
			public string key { get; set; }
			public string name { get; set; }
			public string description { get; set; }
		}

		/// <summary>
		/// Generic id, key, description and name entry; the payment, carrier account and carrier
		/// results reuse it through inheritance.
		/// </summary>
		public class GetStatusesResult
		{
			public int id { get; set; }
			public string key { get; set; }
			public string description { get; set; }
			public string name { get; set; }
		}

		public class GetPaymentsResult : GetStatusesResult { }

		public class GetCarrierAccountsResult : GetStatusesResult { }

		public class GetCarrierResult : GetStatusesResult { }

		/// <summary>
		/// One page of order tags with the paging counters.
		/// </summary>
		public class GetOrderTagsResult
		{
			public List[] list { get; set; }
			public int pageResultCount { get; set; }
			public int totalCount { get; set; }
			public int currentOffset { get; set; }

			public class List
			{
				public string id { get; set; }
				public string alias { get; set; }
				public string name { get; set; }
				public string color { get; set; }
			}
		}

		public class GetListResult
		{
			public Order[] orders { get; set; }
			public int totalCount { get; set; }
			
			public class Order
			{
				public string id { get; set; }
				public bool isEncrypted { get; set; }
				/// <summary>
				/// Not nullable, so a JSON null here makes Json.NET throw, while a missing key
				/// leaves DateTime.MinValue.
				/// </summary>
				public DateTime createdAt { get; set; }
				public DateTime? updatedAt { get; set; }
				public int status { get; set; }
				public string originalCurrency { get; set; }
				public Addresscustomer addressCustomer { get; set; }
				public Orderitem[] orderItems { get; set; }

				public string _display_name {
					get
					{
                        if (!string.IsNullOrEmpty(addressCustomer?.name) && !string.IsNullOrEmpty(addressCustomer?.email))
                        {
							return addressCustomer.name + " (" + addressCustomer.email + ")";
                        } else if (!string.IsNullOrEmpty(addressCustomer?.name))
                        {
							return addressCustomer.name ?? "";
                        } else if (!string.IsNullOrEmpty(addressCustomer?.email))
                        {
							return addressCustomer.email ?? "";
                        }
						else return "-";
                    }
                }
            }

			public class Addresscustomer
			{
				public string name { get; set; }
				public string email { get; set; }
			}

			public class Orderitem
			{
				public long? id { get; set; }
				public string name { get; set; }
				public string sku { get; set; }
				public string ean { get; set; }
				public string originalName { get; set; }
				public decimal originalPriceWithTax { get; set; }
				public decimal quantity { get; set; }
				public int type { get; set; }
            }
		}

		/// <summary>
		/// Full order details. The three addresses share one Adress shape, and there are item, note
		/// and payment lists.
		/// </summary>
		public class GetOrderResult
		{
			public string id { get; set; }
			public string idExternal { get; set; }
			public string customerLogin { get; set; }
			public int paymentStatus { get; set; }
			public int paymentType { get; set; }
			public string originalCurrency { get; set; }
			public decimal originalAmountTotalWithoutTax { get; set; }
			public decimal originalAmountTotalWithTax { get; set; }
			/// <summary>
			/// Kept as a string, while the other totals are decimal.
			/// </summary>
			public string originalAmountTotalPaid { get; set; }
			public int? carrierAccount { get; set; }
			public DateTime? sendDateMin { get; set; }
			public DateTime? sendDateMax { get; set; }
			public int? statusOld { get; set; }
			public DateTime createdAt { get; set; }
			public Orderitem[] orderItems { get; set; }
			public Adress addressCustomer { get; set; }
			public Adress addressDelivery { get; set; }
			public Adress addressInvoice { get; set; }
			public Ordernote[] orderNotes { get; set; }
			public int status { get; set; }
			/// <summary>
			/// Not nullable, like createdAt, so the server is expected to always send it.
			/// </summary>
			public DateTime orderedAt { get; set; }
			public int? platformAccountId { get; set; }
			public int? platformId { get; set; }
			public bool isCanceledByBuyer { get; set; }
			public bool isInvoice { get; set; }
			public Preferences2 preferences { get; set; }
			public OrderPayment[] orderPayments { get; set; }

			public class Adress
			{
				public long id { get; set; }
				public string name { get; set; }
				public string companyName { get; set; }
				public string companyTaxNumber { get; set; }
				public string phone { get; set; }
				public string email { get; set; }
				public string streetName { get; set; }
				public string streetNumber { get; set; }
				public string city { get; set; }
				public string zipCode { get; set; }
				public string country { get; set; }
				/// <summary>
				/// Deserialized from the "_class" key, since no name mapping is set.
				/// </summary>
				public string _class { get; set; }
				public string parcelName { get; set; }
				public string parcelIdExternal { get; set; }
			}

			public class Orderitem
			{
				public long? id { get; set; }
				public string idExternal { get; set; }
				public string ean { get; set; }
				public string sku { get; set; }
				public string originalName { get; set; }
				/// <summary>
				/// Typed object, so it takes whatever JSON value the server sends, without
				/// conversion.
				/// </summary>
				public object originalCode { get; set; }
				public decimal originalPriceWithTax { get; set; }
				public decimal quantity { get; set; }
				public decimal? tax { get; set; }
				public int status { get; set; }
				public string unit { get; set; }
				public int type { get; set; }
				/// <summary>
				/// Snake-case key, unlike the camelCase properties around it; it is matched to the
				/// JSON key "order_id".
				/// </summary>
				public string order_id { get; set; }
				public int? product_id { get; set; }
			}

			public class Ordernote
			{
				public int id { get; set; }
				public int type { get; set; }
				public Preferences preferences { get; set; }
				public DateTime? createdAt { get; set; }
				public string comment { get; set; }
			}

			/// <summary>
			/// Holds the comment attached to an order note.
			/// </summary>
			public class Preferences
			{
				public string comment { get; set; }
			}

			public class OrderPayment
			{
				public string idExternal { get; set; }
				public DateTime? paymentDate { get; set; }
			}

			/// <summary>
			/// Order preferences; separate from the note's Preferences despite the similar name.
			/// </summary>
			public class Preferences2
			{
				public string type { get; set; }
			}
		}

		/// <summary>
		/// One page of an order's shipments, with only their ids and external ids.
		/// </summary>
		public class GetOrderShipmentsResult
		{
			public List[] list { get; set; }
			public int totalCount { get; set; }
			public int currentOffset { get; set; }
			public int pageResultCount { get; set; }

			public class List
			{
				public int id { get; set; }
				public string idExternal { get; set; }
			}
		}

		public class GetOrderShipmentResult
		{
			public int id { get; set; }
			public string idExternal { get; set; }
			public string tracking { get; set; }
			public int carrierProviderId { get; set; }
		}
	}

	/// <summary>
	/// Body for changing an order's status; the constructor sets both values. For example ("12", 3)
	/// serializes to {"id":"12","status":3}.
	/// </summary>
	internal class UpdateOrderStatusRequest
	{
		public UpdateOrderStatusRequest(string order_id, int status_id)
		{
			id = order_id;
			status = status_id;
		}

		public string id { get; set; }

		public int status { get; set; }
	}
}

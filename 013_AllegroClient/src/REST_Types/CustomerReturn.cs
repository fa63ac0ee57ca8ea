using System;

namespace AllegroClient.REST_Types
{
	/// <summary>
	/// A buyer's return of items of an order; two returns are the same when their ids are.
	/// </summary>
	public class CustomerReturn
	{
		public Guid id { get; set; }
		public string status { get; set; }
		public string orderId { get; set; }
		public DateTime createdAt { get; set; }

		public override bool Equals(object obj)
		{
			return obj is CustomerReturn other && id == other.id;
		}

		public override int GetHashCode()
		{
			return id.GetHashCode();
		}
	}
}

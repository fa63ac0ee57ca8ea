using System;
using System.Linq;

namespace AllegroClient.REST_Types
{
	/// <summary>
	/// One page of checkout forms with the number of all forms matching the filters.
	/// </summary>
	public class GetOrdersListResult
	{
		public class Amount
		{
			public decimal amount { get; set; }
			public string currency { get; set; }
		}

		public class Payment
		{
			public Amount paidAmount { get; set; }
			public DateTime? finishedAt { get; set; }
		}

		public class Summary
		{
			public Amount totalToPay { get; set; }
		}

		public class Lineitem
		{
			public DateTime? boughtAt { get; set; }
		}

		public class Checkoutform
		{
			public string id { get; set; }
			public Payment payment { get; set; }
			public Summary summary { get; set; }
			public Lineitem[] lineItems { get; set; }

			/// <summary>
			/// When the newest item of the form was bought; null for a form without items.
			/// </summary>
			public DateTime? lastOrderDate => lineItems?.Max(l => l.boughtAt);
		}

		public int totalCount { get; set; }
		public Checkoutform[] checkoutForms { get; set; }
	}
}

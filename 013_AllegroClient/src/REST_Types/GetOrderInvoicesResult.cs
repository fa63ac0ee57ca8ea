namespace AllegroClient.REST_Types
{
	/// <summary>
	/// Invoices added to a checkout form.
	/// </summary>
	public class GetOrderInvoicesResult
	{
		public class Invoice
		{
			public string id { get; set; }
			public string invoiceNumber { get; set; }
		}

		public Invoice[] invoices { get; set; }
	}
}

namespace AllegroClient.REST_Types
{
	/// <summary>
	/// Body announcing an invoice of a checkout form; its PDF is sent afterwards under the id returned.
	/// </summary>
	public class CreateInvoiceRequest
	{
		public class File
		{
			public string name { get; set; }
		}

		public File file { get; set; }
		public string invoiceNumber { get; set; }
	}
}

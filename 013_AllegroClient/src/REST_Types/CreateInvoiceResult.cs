/*
 * Holds only the invoice id taken from the reply.
 */
namespace AllegroClient.REST_Types
{
	public class CreateInvoiceResult
	{
		public string id { get; set; }
	}
}

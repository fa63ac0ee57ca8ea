/*
 * Holds only the identifier returned for an uploaded invoice.
 */
using System;

namespace AllegroClient.REST_Types
{
	public class UploadInvoiceResult
	{
		public String id { get; set; }
	}
}

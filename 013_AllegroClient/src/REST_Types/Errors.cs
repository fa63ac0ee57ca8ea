namespace AllegroClient.REST_Types
{
	/// <summary>
	/// Error body of the service: {"errors":[{code, message, userMessage, details, path}]}.
	/// </summary>
	public class Errors
	{
		public GetSaleProductOffersResult.Error[] errors { get; set; }
	}
}

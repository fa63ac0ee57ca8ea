namespace AllegroClient.REST_Types
{
	/// <summary>
	/// State of a queued offer change; whether it is done is told by the HTTP status.
	/// </summary>
	public class GetProductOffersOperationsResult
	{
	}
}

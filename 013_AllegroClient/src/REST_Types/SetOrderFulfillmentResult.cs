namespace AllegroClient.REST_Types
{
	/// <summary>
	/// Answer to a fulfillment status change; the body is empty unless there are errors.
	/// </summary>
	public class SetOrderFulfillmentResult : Errors
	{
	}
}

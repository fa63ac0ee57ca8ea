namespace AllegroClient.REST_Types
{
	/// <summary>
	/// One checkout form read by its id; the same shape as a form of the order list.
	/// </summary>
	public class GetOrderDetailsResult : GetOrdersListResult.Checkoutform
	{
	}
}

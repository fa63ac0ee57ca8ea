namespace AllegroClient.REST_Types
{
	/// <summary>
	/// An offer of a catalogue product as read by its id, with the validation errors that keep it from
	/// being published.
	/// </summary>
	public class GetProductOffersResult : GetSaleProductOffersResult
	{
		public class Offer : GetSaleProductOffersResult
		{
		}
	}
}

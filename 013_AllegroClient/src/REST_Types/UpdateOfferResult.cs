namespace AllegroClient.REST_Types
{
	/// <summary>
	/// The id of an offer created or changed.
	/// </summary>
	public class UpdateOfferResult
	{
		public long id { get; set; }
	}
}

namespace AllegroClient.REST_Types
{
	/// <summary>
	/// Claims of an access token: the account id and the expiry in seconds since the Unix epoch.
	/// </summary>
	public class JWT
	{
		public string user_name { get; set; }
		public long exp { get; set; }
	}
}

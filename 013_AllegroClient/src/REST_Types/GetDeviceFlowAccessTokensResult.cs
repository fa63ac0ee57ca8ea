namespace AllegroClient.REST_Types
{
	/// <summary>
	/// Tokens of a confirmed device authorization, or the error of one still pending or refused.
	/// </summary>
	public class GetDeviceFlowAccessTokensResult : RefreshTokenResult
	{
		public string error { get; set; }

		/// <summary>
		/// True when the user refused the authorization, so that polling can stop.
		/// </summary>
		public bool is_access_denied => error == "access_denied";
	}
}

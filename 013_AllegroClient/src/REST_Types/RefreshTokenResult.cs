/*
 * Access and refresh tokens, with property names matching the JSON fields.
 */
namespace AllegroClient.REST_Types
{
	public class RefreshTokenResult
	{
		public string access_token { get; set; }
		public string refresh_token { get; set; }
	}
}

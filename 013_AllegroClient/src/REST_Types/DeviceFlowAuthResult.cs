namespace AllegroClient.REST_Types
{
	/// <summary>
	/// A started device authorization: the user confirms it at verification_uri_complete, while the
	/// client polls for tokens with device_code every interval seconds.
	/// </summary>
	public class DeviceFlowAuthResult
	{
		public string device_code { get; set; }
		public int interval { get; set; }
		public string verification_uri_complete { get; set; }
	}
}

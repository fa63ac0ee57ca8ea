/*
 * A list of return policies, each with only its id and name.
 */
namespace AllegroClient.REST_Types
{
	public class GetReturnPoliciesResult
	{
		public class Returnpolicy
		{
			public string id { get; set; }
			public string name { get; set; }
		}

		public Returnpolicy[] returnPolicies { get; set; }
	}
}

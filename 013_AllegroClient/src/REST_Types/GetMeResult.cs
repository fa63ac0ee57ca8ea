/*
 * Account reply holding the login and, under company, the company name.
 */
namespace AllegroClient.REST_Types
{
	public class GetMeResult
	{
		public class Company
		{
			public string name { get; set; }
		}

		public string login { get; set; }
		public Company company { get; set; }
	}
}

/*
 * Reply listing implied warranties, each read as an id with its name.
 */
namespace AllegroClient.REST_Types
{
	public class GetImpliedWarrantiesResult
	{
		public class Impliedwarranty
		{
			public string id { get; set; }
			public string name { get; set; }
		}

		public Impliedwarranty[] impliedWarranties { get; set; }
	}
}

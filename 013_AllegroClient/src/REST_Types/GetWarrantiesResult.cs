/*
 * Holds warranty entries, each an id and a name; count is set on its own and is not computed from
 * warranties.
 */
namespace AllegroClient.REST_Types
{
	class GetWarrantiesResult
	{

		public class Warranty
		{
			public string id { get; set; }
			public string name { get; set; }
		}

		public int count { get; set; }

		public Warranty[] warranties { get; set; }
	}
}

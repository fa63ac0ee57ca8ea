/*
 * Shapes for listing locations and for the ids returned when creating them.
 */
namespace IxroVio.REST.Types
{
	internal class Locations
	{
		public class GetLocationsListResult
		{
			public Location[] locations { get; set; }
			/// <summary>
			/// Deserialized as a string, unlike the integer counts in the other list results.
			/// </summary>
			public string totalCount { get; set; }

			public class Location
			{
				public string code { get; set; }
				public int id { get; set; }
				public string name { get; set; }
			}
		}

		public class CreateLocationResult
		{
			/// <summary>
			/// The ids of the created locations.
			/// </summary>
			public int[] locations {get;set;}
		}
	}
}

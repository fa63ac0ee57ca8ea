/*
 * Holds an answer's customer returns; the array stays null when absent.
 */
namespace AllegroClient.REST_Types
{
	public class OrderReturnsListResult
	{
		public CustomerReturn[] customerReturns { get; set; }
	}
}

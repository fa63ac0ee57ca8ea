/*
 * An internal class with no members, so it holds no data.
 */
namespace AllegroClient.REST_Types
{
	class GetCategoryParametersResult
	{
	}
}

/*
 * Contract for JSON results that expose their items as an object array.
 */
namespace ShoploClient.ShoploRESTClient.Types
{
    public interface IEnumerableJsonResult
    {
        object[] GetEnumetingObject();
    }
}

/*
 * Counts returned by a bulk product update, plus the indexes reported as done.
 */
namespace Selesto.Client.Types
{
    public class BulkProductsResponse
    {
        public int total { get; set; }
        public int updated { get; set; }
        public int done { get; set; }
        public int[] doneIndexes { get; set; }
    }
}

/*
 * Generic page of results with the total count, page number, page size and last page.
 */
namespace Selesto.Client.Types
{
    class PageResponse<T>
    {
        public int total { get; set; }
        public int page { get; set; }
        public int pageSize { get; set; }
        public int maxPage { get; set; }
        public T[] results { get; set; }
    }
}

using ErliClient.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

#nullable enable
namespace ErliClient.Services
{
    public static class ErliRequestService
    {
        /// <summary>
        /// Fetches page after page, each asked from the cursor of the last item before it (null for the first),
        /// until a page is short, limit items are in, or the cursor is empty or comes again. A page that fails
        /// is recorded in PageErrors and ends the search. Resolved holds the requested keys that were found,
        /// Unresolved the rest.
        /// </summary>
        public static async Task<ErliPageResult<TItem, TKey>> GetResultForAllPages<TItem, TKey>(
            Func<string?, object> bodyForCursor,
            Func<object, Task<string>> send,
            Func<TItem, string> cursorOf,
            Func<TItem, TKey> keyOf,
            IEnumerable<TKey>? requestedKeys,
            int batchSize,
            int? limit,
            CancellationToken ct)
        {
            var result = new ErliPageResult<TItem, TKey>();
            foreach (var key in requestedKeys ?? Enumerable.Empty<TKey>())
                result.Requested.Add(key);

            string? cursor = null;
            var seenCursors = new HashSet<string>();
            while (limit == null || result.Items.Count < limit)
            {
                ct.ThrowIfCancellationRequested();
                List<TItem> page;
                try
                {
                    page = JsonConvert.DeserializeObject<List<TItem>>(await send(bodyForCursor(cursor)).ConfigureAwait(false)) ?? new List<TItem>();
                }
                catch (Exception ex) when (!(ex is OperationCanceledException))
                {
                    result.PageErrors.Add(new ErliPageError { Cursor = cursor, Message = ex.Message });
                    break;
                }

                result.Items.AddRange(limit == null ? page : page.Take(limit.Value - result.Items.Count));
                if (page.Count < batchSize)
                    break;
                cursor = cursorOf(page[page.Count - 1]);
                if (string.IsNullOrEmpty(cursor) || !seenCursors.Add(cursor))
                    break;
            }

            foreach (var key in result.Items.Select(keyOf).Where(result.Requested.Contains))
                result.Resolved.Add(key);
            foreach (var key in result.Requested.Where(k => !result.Resolved.Contains(k)))
                result.Unresolved.Add(key);
            return result;
        }
    }
}

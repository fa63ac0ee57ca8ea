using System.Collections.Generic;

namespace SolvonixTools.Helpers.DataHelper
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Splits the sequence into consecutive lists of size items; the last list holds the
        /// remainder.
        /// </summary>
        public static IEnumerable<List<T>> ChunkBy<T>(this IEnumerable<T> source, int size)
        {
            var chunk = new List<T>(size);
            foreach (var item in source)
            {
                chunk.Add(item);
                if (chunk.Count == size)
                {
                    yield return chunk;
                    chunk = new List<T>(size);
                }
            }
            if (chunk.Count > 0)
                yield return chunk;
        }
    }
}

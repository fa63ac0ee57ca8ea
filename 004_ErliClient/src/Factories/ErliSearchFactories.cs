using Newtonsoft.Json.Linq;
using System.Collections.Generic;

#nullable enable
namespace ErliClient.Factories
{
    /// <summary>
    /// Bodies of the _search requests: {"pagination": {"limit": n, "after": cursor}, "filter": {"field": f,
    /// "operator": "in", "values": [...]}}; "after" is left out for the first page, "filter" when all items
    /// are searched.
    /// </summary>
    static class ErliSearch
    {
        public static JObject Body(string? cursor, int batchSize, string? field = null, IEnumerable<object>? values = null)
        {
            var pagination = new JObject { ["limit"] = batchSize };
            if (cursor != null)
                pagination["after"] = cursor;
            var body = new JObject { ["pagination"] = pagination };
            if (field != null)
                body["filter"] = new JObject { ["field"] = field, ["operator"] = "in", ["values"] = JArray.FromObject(values ?? new object[0]) };
            return body;
        }
    }

    /// <summary>Payments are paged by id.</summary>
    public static class ErliPaymentSearchFactory
    {
        public static object Create(string? cursor, int batchSize) => ErliSearch.Body(cursor, batchSize);

        public static object CreateByIds(List<string> ids, string? cursor, int batchSize) => ErliSearch.Body(cursor, batchSize, "id", ids);
    }

    /// <summary>Orders are paged by the cursor each order carries.</summary>
    public static class ErliOrderSearchFactory
    {
        public static object Create(string? cursor, int batchSize) => ErliSearch.Body(cursor, batchSize);

        /// <summary>Orders whose field (named as the OrderFilteringMode member) holds one of the values.</summary>
        public static object CreateBy(Context.OrderFilteringMode field, IEnumerable<object> values, string? cursor, int batchSize) =>
            ErliSearch.Body(cursor, batchSize, field.ToString(), values);
    }

    /// <summary>Products are paged by external id.</summary>
    public static class ErliProductSearchFactory
    {
        public static object Create(string? cursor, int batchSize) => ErliSearch.Body(cursor, batchSize);

        /// <summary>searchBy is "externalId", "ean", "marketplaceId", or "symbol" for the product's sku.</summary>
        public static object CreateByIds(List<string> ids, string searchBy, string? cursor, int batchSize) =>
            ErliSearch.Body(cursor, batchSize, searchBy == "symbol" ? "sku" : searchBy, ids);
    }
}

using ErliClient.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace ErliClient.Types
{
    // What the shop API returns. The members the client reads are named; every other field of the reply is
    // kept as it came (extension data), so a result passed on is the API's whole record.

    public class ErliOrder
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("cursor")] public string Cursor { get; set; }
        [JsonProperty("sellerStatus")] public string SellerStatus { get; set; }
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    public class ErliProduct : IErliProduct
    {
        [JsonProperty("externalId")] public string ExternalId { get; set; }
        [JsonProperty("sku")] public string Sku { get; set; }
        [JsonProperty("ean")] public string Ean { get; set; }
        [JsonProperty("marketplaceId")] public long MarketplaceId { get; set; }
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    public class ErliPayment
    {
        [JsonProperty("id")] public long Id { get; set; }
        [JsonProperty("methodCode")] public string MethodCode { get; set; }
        [JsonProperty("methodName")] public string MethodName { get; set; }
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    public class ErliProductCategory
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    public class ErliStoreInfo
    {
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    public class ErliManufacturer
    {
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    public class ErliShippingMethod
    {
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    /// <summary>The outcome for one product of a batch update; Status is an HTTP status code.</summary>
    public class ErliBatchUpdateResponse
    {
        [JsonProperty("externalId")] public string ExternalId { get; set; }
        [JsonProperty("status")] public int Status { get; set; }
        [JsonProperty("error")] public ErliBatchUpdateResponseError Error { get; set; }
    }

    public class ErliBatchUpdateResponseError
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
    }
}

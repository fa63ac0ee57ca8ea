using ErliClient.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ErliClient.Types
{
    // What the shop API returns. The members the client reads are named (by data contract, which every copy of
    // Json.NET reads alike); every other field of the reply is kept as it came (extension data), so a result
    // passed on is the API's whole record.

    [DataContract]
    public class ErliOrder
    {
        [DataMember(Name = "id")] public string Id { get; set; }
        [DataMember(Name = "cursor")] public string Cursor { get; set; }
        [DataMember(Name = "sellerStatus")] public string SellerStatus { get; set; }
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    [DataContract]
    public class ErliProduct : IErliProduct
    {
        [DataMember(Name = "externalId")] public string ExternalId { get; set; }
        [DataMember(Name = "sku")] public string Sku { get; set; }
        [DataMember(Name = "ean")] public string Ean { get; set; }
        [DataMember(Name = "marketplaceId")] public long MarketplaceId { get; set; }
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    [DataContract]
    public class ErliPayment
    {
        [DataMember(Name = "id")] public long Id { get; set; }
        [DataMember(Name = "methodCode")] public string MethodCode { get; set; }
        [DataMember(Name = "methodName")] public string MethodName { get; set; }
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    [DataContract]
    public class ErliProductCategory
    {
        [DataMember(Name = "id")] public int Id { get; set; }
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    [DataContract]
    public class ErliStoreInfo
    {
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    [DataContract]
    public class ErliManufacturer
    {
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    [DataContract]
    public class ErliShippingMethod
    {
        [JsonExtensionData] IDictionary<string, JToken> fields;
    }

    /// <summary>The outcome for one product of a batch update; Status is an HTTP status code.</summary>
    [DataContract]
    public class ErliBatchUpdateResponse
    {
        [DataMember(Name = "externalId")] public string ExternalId { get; set; }
        [DataMember(Name = "status")] public int Status { get; set; }
        [DataMember(Name = "error")] public ErliBatchUpdateResponseError Error { get; set; }
    }

    [DataContract]
    public class ErliBatchUpdateResponseError
    {
        [DataMember(Name = "name")] public string Name { get; set; }
        [DataMember(Name = "message")] public string Message { get; set; }
    }
}

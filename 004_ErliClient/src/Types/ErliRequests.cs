using Newtonsoft.Json;
using System.Collections.Generic;

namespace ErliClient.Types
{
    // What the client sends to the shop API; fields left null are not sent.

    /// <summary>A parcel sent outside the marketplace's own shipping: the carrier and its tracking number.</summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ErliShippmentAddRequest
    {
        [JsonProperty("vendor")] public string Vendor { get; set; }
        [JsonProperty("trackingNumber")] public string TrackingNumber { get; set; }
        [JsonProperty("orderId")] public string OrderId { get; set; }
    }

    /// <summary>Which fields of a product an update sends.</summary>
    public class ErliUpdateProperties
    {
        public bool Name { get; set; }
        public bool Description { get; set; }
        public bool Price { get; set; }
        public bool Stock { get; set; }
        public bool Images { get; set; }
        public bool Ean { get; set; }
        public bool Status { get; set; }
        public bool Weight { get; set; }
    }

    /// <summary>The fields of a product to change; Price is gross, TaxRate a percentage, Status "active" or "inactive".</summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ErliProductPatch
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
        [JsonProperty("ean")] public string Ean { get; set; }
        [JsonProperty("price")] public decimal? Price { get; set; }
        [JsonProperty("taxRate")] public decimal? TaxRate { get; set; }
        [JsonProperty("stock")] public int? Stock { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("images")] public List<string> Images { get; set; }
        [JsonProperty("weight")] public decimal? Weight { get; set; }
    }

    /// <summary>One product's change within a batch update, named by its external id.</summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ErliProductBatchUpdate : ErliProductPatch
    {
        [JsonProperty("externalId")] public string ExternalId { get; set; }
    }

    /// <summary>A new product: every field of a patch, its SKU, dispatch time in days and invoice type.</summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ErliProductCreate : ErliProductPatch
    {
        [JsonProperty("sku")] public string Sku { get; set; }
        [JsonProperty("dispatchTime")] public int? DispatchTime { get; set; }
        [JsonProperty("invoiceType")] public string InvoiceType { get; set; }
    }
}

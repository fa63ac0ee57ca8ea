using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ErliClient.Types
{
    // What the client sends to the shop API; fields left null are not sent.

    /// <summary>A parcel sent outside the marketplace's own shipping: the carrier and its tracking number.</summary>
    [DataContract]
    public class ErliShippmentAddRequest
    {
        [DataMember(Name = "vendor", EmitDefaultValue = false)] public string Vendor { get; set; }
        [DataMember(Name = "trackingNumber", EmitDefaultValue = false)] public string TrackingNumber { get; set; }
        [DataMember(Name = "orderId", EmitDefaultValue = false)] public string OrderId { get; set; }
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
    [DataContract]
    public class ErliProductPatch
    {
        [DataMember(Name = "name", EmitDefaultValue = false)] public string Name { get; set; }
        [DataMember(Name = "description", EmitDefaultValue = false)] public string Description { get; set; }
        [DataMember(Name = "ean", EmitDefaultValue = false)] public string Ean { get; set; }
        [DataMember(Name = "price", EmitDefaultValue = false)] public decimal? Price { get; set; }
        [DataMember(Name = "taxRate", EmitDefaultValue = false)] public decimal? TaxRate { get; set; }
        [DataMember(Name = "stock", EmitDefaultValue = false)] public int? Stock { get; set; }
        [DataMember(Name = "status", EmitDefaultValue = false)] public string Status { get; set; }
        [DataMember(Name = "images", EmitDefaultValue = false)] public List<string> Images { get; set; }
        [DataMember(Name = "weight", EmitDefaultValue = false)] public decimal? Weight { get; set; }
    }

    /// <summary>One product's change within a batch update, named by its external id.</summary>
    [DataContract]
    public class ErliProductBatchUpdate : ErliProductPatch
    {
        [DataMember(Name = "externalId", EmitDefaultValue = false)] public string ExternalId { get; set; }
    }

    /// <summary>A new product: every field of a patch, its SKU, dispatch time in days and invoice type.</summary>
    [DataContract]
    public class ErliProductCreate : ErliProductPatch
    {
        [DataMember(Name = "sku", EmitDefaultValue = false)] public string Sku { get; set; }
        [DataMember(Name = "dispatchTime", EmitDefaultValue = false)] public int? DispatchTime { get; set; }
        [DataMember(Name = "invoiceType", EmitDefaultValue = false)] public string InvoiceType { get; set; }
    }
}

#pragma warning disable 1591

namespace GOshopService {
    using System;
    using System.Xml.Serialization;

    // The data contracts of the GOshop SOAP API (namespace http://goshop.pl/soapapi) that GOshopAPISoap and
    // GoshopSOAPClient use, with the members the client reads and writes. Unset nullable values go out as xsi:nil.

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class OrderQuery {
        /// <summary>
        /// Page and PageSize are value types, so they are always written, as 0 when unset; a null
        /// InStateId or OrdersId array leaves its element out of the query.
        /// </summary>
        public int Page { get; set; }
        public int PageSize { get; set; }
        public int[] InStateId { get; set; }
        public int[] OrdersId { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class Order {
        /// <summary>
        /// Filled from the reply; a member whose element is missing keeps its default, such as 0
        /// for OrderId or null for a string.
        /// </summary>
        public int OrderId { get; set; }
        /// <summary>
        /// Read from an xs:dateTime element; when the element is absent it stays DateTime.MinValue.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public int StateId { get; set; }
        public decimal ShipmentPriceGross { get; set; }
        public decimal ShipmentTaxRate { get; set; }
        public string CustomerNotes { get; set; }
        public string Email { get; set; }
        public string BillingDocumentType { get; set; }
        public string BillingFirstName { get; set; }
        public string BillingSecondName { get; set; }
        public string BillingCompany { get; set; }
        /// <summary>
        /// The element name is taken from the property as written, so BillingAddres and its
        /// numbered twins must keep this spelling to match the reply.
        /// </summary>
        public string BillingAddres { get; set; }
        public string BillingAddres2 { get; set; }
        public string BillingAddres3 { get; set; }
        public string BillingTaxIdentifier { get; set; }
        public string BillingPostal { get; set; }
        public string BillingCity { get; set; }
        public string BillingPhone { get; set; }
        public string DeliveryFirstName { get; set; }
        public string DeliveryLastName { get; set; }
        public string DeliveryAddress { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryAddress3 { get; set; }
        public string DeliveryPostalCode { get; set; }
        public string DeliveryCity { get; set; }
        public string DeliveryPhone { get; set; }
        /// <summary>
        /// Payment, Delivery and Items are null when their elements are absent from the reply.
        /// </summary>
        public OrderPayment Payment { get; set; }
        public OrderDelivery Delivery { get; set; }
        public OrderItem[] Items { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class OrderPayment {
        public int PaymentId { get; set; }
        public string Name { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class OrderDelivery {
        public int DeliveryId { get; set; }
        public string Name { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class OrderItem {
        public int ProductId { get; set; }
        public string Name { get; set; }
        public string SKU { get; set; }
        public string EAN { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPriceGross { get; set; }
        public decimal TotalPriceGross { get; set; }
        /// <summary>
        /// This TaxRate is decimal while ProductAddStruct.TaxRate is int, so a rate moved from one
        /// to the other needs a conversion.
        /// </summary>
        public decimal TaxRate { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class OrderState {
        public int StateId { get; set; }
        public string StateName { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class OrderUpdateQuery {
        /// <summary>
        /// Both ints are always written, so an unset NewStateId goes out as 0.
        /// </summary>
        public int OrderId { get; set; }
        public int NewStateId { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class Product {
        /// <summary>
        /// Only ProductId is mapped, so the other elements of a product reply are dropped on read.
        /// </summary>
        public int ProductId { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class ProductQuery {
        /// <summary>
        /// A null BaseSKU or BaseEAN is left out of the query, while Page and PageSize are always
        /// sent.
        /// </summary>
        public int Page { get; set; }
        public int PageSize { get; set; }
        public string BaseSKU { get; set; }
        public string BaseEAN { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class ProductAddStruct {
        /// <summary>
        /// Active, Weight and TaxRate are value types and always written, so an unset Active goes
        /// out as false and Weight as 0.
        /// </summary>
        public bool Active { get; set; }
        public string BaseSKU { get; set; }
        public string BaseEAN { get; set; }
        /// <summary>
        /// Written as a wrapper element with one child per id; a null array omits the element.
        /// </summary>
        public int[] CategoryId { get; set; }
        public string Name { get; set; }
        public string ProducerName { get; set; }
        public string FullHtmlDescription { get; set; }
        public string ShortDescription { get; set; }
        public decimal Weight { get; set; }
        public int TaxRate { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class ProductUpdateStruct {
        /// <summary>
        /// Null strings here are left out entirely, while a null Weight is still written as an
        /// element; ProductId is always sent.
        /// </summary>
        public int ProductId { get; set; }
        public string Name { get; set; }
        public string FullHtmlDescription { get; set; }
        public string ShortDescription { get; set; }
        public string ProducerName { get; set; }
        [XmlElement(IsNullable=true)]
        public decimal? Weight { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class ProductUpdateResponse {
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class OptionAddRequest {
        /// <summary>
        /// Every member is written: PriceGross and Stock are plain value types here, unlike their
        /// nullable counterparts in OptionUpdateRequest.
        /// </summary>
        public int ProductId { get; set; }
        public string SKU { get; set; }
        public string EAN { get; set; }
        public decimal PriceGross { get; set; }
        public int Stock { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class ProductOption {
        /// <summary>
        /// An option record carrying both its own OptionId and the ProductId of its product.
        /// </summary>
        public int OptionId { get; set; }
        public int ProductId { get; set; }
        public string SKU { get; set; }
        public string EAN { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class OptionUpdateRequest {
        /// <summary>
        /// A null UpdateBySKU or UpdateByEAN is left out of the request, unlike the nullable
        /// numbers below, which still send an element.
        /// </summary>
        public string UpdateBySKU { get; set; }
        public string UpdateByEAN { get; set; }
        [XmlElement(IsNullable=true)]
        public decimal? PriceGross { get; set; }
        [XmlElement(IsNullable=true)]
        public int? Stock { get; set; }
    }

    [XmlType(Namespace="http://goshop.pl/soapapi")]
    public partial class OptionUpdateResponse {
        /// <summary>
        /// Ids absent from the reply read as 0, so ItemWasFound is the member that tells whether an
        /// item matched.
        /// </summary>
        public bool ItemWasFound { get; set; }
        public int ProductId { get; set; }
        public int OptionId { get; set; }
    }

    [System.ServiceModel.MessageContract(WrapperName="CategoryAdd", WrapperNamespace="http://goshop.pl/soapapi", IsWrapped=true)]
    public partial class CategoryAddRequest {
        /// <summary>
        /// Public fields, not properties; Order fixes their position inside the CategoryAdd
        /// wrapper, so categoryName comes before parentId.
        /// </summary>
        [System.ServiceModel.MessageBodyMember(Namespace="http://goshop.pl/soapapi", Order=0)]
        public string categoryName;
        /// <summary>
        /// An int, so it is always sent, as 0 when unset.
        /// </summary>
        [System.ServiceModel.MessageBodyMember(Namespace="http://goshop.pl/soapapi", Order=1)]
        public int parentId;
    }

    [System.ServiceModel.MessageContract(WrapperName="CategoryAddResponse", WrapperNamespace="http://goshop.pl/soapapi", IsWrapped=true)]
    public partial class CategoryAddResponse {
        /// <summary>
        /// A nil result reads as null, so callers have to handle the case of no category id.
        /// </summary>
        [System.ServiceModel.MessageBodyMember(Namespace="http://goshop.pl/soapapi", Order=0)]
        [XmlElement(IsNullable=true)]
        public int? CategoryAddResult;
    }

    [System.ServiceModel.MessageContract(WrapperName="ImageAdd", WrapperNamespace="http://goshop.pl/soapapi", IsWrapped=true)]
    public partial class ImageAddRequest {
        /// <summary>
        /// productId, imageBytes and hash go inside the ImageAdd wrapper in that order.
        /// </summary>
        [System.ServiceModel.MessageBodyMember(Namespace="http://goshop.pl/soapapi", Order=0)]
        public int productId;
        /// <summary>
        /// The byte array is written as Base64 text inside its element.
        /// </summary>
        [System.ServiceModel.MessageBodyMember(Namespace="http://goshop.pl/soapapi", Order=1)]
        [XmlElement(DataType="base64Binary")]
        public byte[] imageBytes;
        [System.ServiceModel.MessageBodyMember(Namespace="http://goshop.pl/soapapi", Order=2)]
        public string hash;
    }

    [System.ServiceModel.MessageContract(WrapperName="ImageAddResponse", WrapperNamespace="http://goshop.pl/soapapi", IsWrapped=true)]
    public partial class ImageAddResponse {
        [System.ServiceModel.MessageBodyMember(Namespace="http://goshop.pl/soapapi", Order=0)]
        public ProductImage ImageAddResult;
    }

    // Named by operations that no job calls; no member of theirs is used.
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class ProductCategory { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class ProductToCategory { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class CategoryToProductQuery { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class ProductDescription { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class DescriptionQuery { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class ProductImage { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class ImageQuery { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class TraitUpdateStruct { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class ProductTraitToValue { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class TraitQuery { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class OptionQuery { }
    [XmlType(Namespace="http://goshop.pl/soapapi")] public partial class ProductProducer { }
}

#pragma warning restore 1591

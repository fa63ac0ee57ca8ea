// Message types of the stOrder module that the contract names: the members the client sets and reads; the others
// stand empty as the contract only names them.
namespace stOrder {
    /// <summary>
    /// Request for the products of one order, paged by _offset and _limit like the other list
    /// calls.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetOrderProductList {
        public string _session_hash { get; set; }
        public string _offset { get; set; }
        public string _limit { get; set; }
        /// <summary>
        /// order_id is text; the order it names is taken as given, with no check here.
        /// </summary>
        public string order_id { get; set; }
    }

    /// <summary>
    /// Only id is read from each product line; any other element of the reply is skipped.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetOrderProductListResponse {
        public string id { get; set; }
    }

    /// <summary>
    /// Request for the order statuses, with the same session and paging fields as the other lists.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetOrderStatusList {
        public string _session_hash { get; set; }
        public string _offset { get; set; }
        public string _limit { get; set; }
    }

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetOrderStatusListResponse {
        public string id { get; set; }
        /// <summary>
        /// opt_name is read as text next to the status id; the pair is all that a status carries
        /// here.
        /// </summary>
        public string opt_name { get; set; }
    }

    /// <summary>
    /// Order update that sends only id and merchant_notes besides the session; no other order field
    /// is part of the request.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateOrder {
        public string _session_hash { get; set; }
        public string id { get; set; }
        public string merchant_notes { get; set; }
    }

    /// <summary>
    /// Status change for one order: order_status_id is text, the same type as
    /// GetOrderStatusListResponse.id, so an id read from the status list can be passed on as it is.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateOrderStatus {
        public string _session_hash { get; set; }
        public string id { get; set; }
        public string order_status_id { get; set; }
    }

    /// <summary>
    /// Both update responses are empty, so a reply tells the caller nothing beyond its arrival.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderStatusResponse { }
    /// <summary>
    /// OrderProductSetType and AddOrder are empty, so no order can be built or added with them.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class OrderProductSetType { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class AddOrder { }
    /// <summary>
    /// BatchError holds no fields, so the errors of a batch call can't be read from it.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchError { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdate { }
    /// <summary>
    /// The payment status, delivery number and per-item update types are empty and carry no data in
    /// either direction.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class SetOrderPaymentStatus { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class SetOrderPaymentStatusResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class SetOrderPaymentStatusItem { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderDeliveryNumber { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderDeliveryNumberResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderDeliveryNumberItem { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderItem { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderStatusItem { }
    /// <summary>
    /// The status translation types are empty, so localized status names can't be set or read here.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderStatusI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderStatusI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateOrderStatusI18nItem { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountOrderStatusI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountOrderStatusI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetOrderStatusI18nList { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetOrderStatusI18nListResponse { }
    /// <summary>
    /// Each batch request and response from here on is empty: a batch call sent with them carries
    /// no items.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchSetOrderPaymentStatus { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchSetOrderPaymentStatusResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateOrder { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateOrderResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateOrderStatus { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateOrderStatusResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateOrderStatusI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateOrderStatusI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateOrderDeliveryNumber { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateOrderDeliveryNumberResponse { }
}

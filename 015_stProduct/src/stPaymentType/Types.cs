// Message types of the stPaymentType module that the contract names: the members the client sets and reads; the others
// stand empty as the contract only names them.
namespace stPaymentType {
    /// <summary>
    /// Request for one page of payment types; the client's GetPaymentTypeList returns the reply as
    /// an array of GetPaymentTypeListResponse.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetPaymentTypeList {
        public string _session_hash { get; set; }
        /// <summary>
        /// Paging values are strings; the caller writes the numbers, say "0" and "100", and nothing
        /// here limits them.
        /// </summary>
        public string _offset { get; set; }
        public string _limit { get; set; }
    }

    /// <summary>
    /// Each element holds only a payment type's id and name as text; other reply elements are
    /// skipped.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetPaymentTypeListResponse {
        public string id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// The count and single-item types are empty, so neither a count nor one payment type can be
    /// read through them.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountPaymentType { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountPaymentTypeResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetPaymentType { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetPaymentTypeResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountPaymentTypeI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountPaymentTypeI18nResponse { }
    /// <summary>
    /// The translation list and update types are empty as well, so no localized name passes through
    /// them.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetPaymentTypeI18nList { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetPaymentTypeI18nListResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdatePaymentTypeI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdatePaymentTypeI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdatePaymentTypeI18nItem { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdatePaymentTypeI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdatePaymentTypeI18nResponse { }
    /// <summary>
    /// BatchError and BatchUpdate carry no fields, so a batch neither sends items nor reports
    /// errors through them.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchError { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdate { }
}

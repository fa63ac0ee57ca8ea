// Message types of the stCurrency module that the contract names: the members the client sets and reads; the others
// stand empty as the contract only names them.
namespace stCurrency {
    /// <summary>
    /// Request for one page of currencies; the client's GetCurrencyList returns the reply as an
    /// array of GetCurrencyListResponse, one element per item returned.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetCurrencyList {
        /// <summary>
        /// Session value sent with the request; these types neither create nor check it.
        /// </summary>
        public string _session_hash { get; set; }
        /// <summary>
        /// Offset and limit are text, so a caller formats the numbers itself, for example "0" and
        /// "50"; nothing here checks their range.
        /// </summary>
        public string _offset { get; set; }
        public string _limit { get; set; }
    }

    /// <summary>
    /// Each element of the reply keeps only id and name, both as text; other elements the server
    /// sends are skipped on reading.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetCurrencyListResponse {
        public string id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// The exchange update and single-currency read types are empty, so no rate can be set or read
    /// through them.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateCurrencyExchangeResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetCurrency { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetCurrencyResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateCurrencyExchangeByShortcut { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateCurrencyExchangeByShortcutResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetCurrencyByShortcut { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetCurrencyByShortcutResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountCurrency { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountCurrencyResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateCurrencyExchange { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateCurrencyExchangeResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateCurrencyExchangeByShortcut { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdateCurrencyExchangeByShortcutResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateCurrencyExchangeItem { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateCurrencyExchangeByShortcutItem { }
    /// <summary>
    /// The batch types are empty as well; BatchError holds no detail, so a batch failure can't be
    /// read from it.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchError { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class BatchUpdate { }
}

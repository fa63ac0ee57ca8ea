// Message types of the stProducer module that the contract names: the members the client sets and reads; the others
// stand empty as the contract only names them.
namespace stProducer {
    /// <summary>
    /// Request for one page of producers, with the session and text paging fields shared by every
    /// list call here.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetProducerList {
        public string _session_hash { get; set; }
        public string _offset { get; set; }
        public string _limit { get; set; }
    }

    /// <summary>
    /// Each reply element keeps a producer's id and name; the client returns them as an array, one
    /// per element.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetProducerListResponse {
        public string id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// Reply to AddProducer: only the returned id is read, as text, so a caller comparing it with
    /// list ids compares strings.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class AddProducerResponse {
        /// <summary>
        /// Nothing here checks that id is set; an answer without it leaves it null.
        /// </summary>
        public string id { get; set; }
    }

    /// <summary>
    /// The update, get and delete types are empty, so through these types a producer can only be
    /// added and listed.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateProducer { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateProducerResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetProducer { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetProducerResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class DeleteProducer { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class DeleteProducerResponse { }
    /// <summary>
    /// The count types are empty, so no producer count can be read; only paging through
    /// GetProducerList shows them all.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProducer { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProducerResponse { }
    /// <summary>
    /// The translation and positioning types are empty and carry no localized text either way.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProducerI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProducerI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetProducerI18nList { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetProducerI18nListResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateProducerI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class UpdateProducerI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProducerPositioningI18n { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class CountProducerPositioningI18nResponse { }
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")] public class GetProducerPositioningI18nList { }
}

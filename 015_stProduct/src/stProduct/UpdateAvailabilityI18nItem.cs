/*
 * One entry of a localized availability batch: id is an xsd:integer held as a string because that
 * type has no size limit, and availability_name is plain text.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateAvailabilityI18nItem {
        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id { get; set; }

        public string availability_name { get; set; }
    }
}

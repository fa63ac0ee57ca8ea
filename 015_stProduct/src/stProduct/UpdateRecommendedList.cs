/*
 * Request that sets the recommended list for the product named by product_id, an xsd:integer held
 * as a string. The recommended entries go as a string array alongside _session_hash and _culture.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateRecommendedList {
        public string _session_hash { get; set; }

        public string _culture { get; set; }

        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string product_id { get; set; }

        public string[] recommended { get; set; }
    }
}

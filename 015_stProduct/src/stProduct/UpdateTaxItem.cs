/*
 * One tax entry in a batch: id and is_default are xsd:integer values carried as strings, since
 * that type has no size limit, and vat_name is free text.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateTaxItem {
        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id { get; set; }

        public string vat_name { get; set; }

        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string is_default { get; set; }
    }
}

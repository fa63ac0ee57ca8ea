/*
 * Describes one failed entry of a batch reply: dataIndex, an xsd:integer held as a string because
 * that type has no size limit, plus the returned code and message text.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class BatchError {
        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string dataIndex { get; set; }

        public string code { get; set; }

        public string message { get; set; }
    }
}

/*
 * Reply to the UpdateProductI18nItem batch, returning _errors and _updates arrays whose entries
 * each carry a dataIndex.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class BatchUpdateProductI18nResponse {
        public BatchError[] _errors { get; set; }

        public BatchUpdate[] _updates { get; set; }
    }
}

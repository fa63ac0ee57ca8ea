/*
 * Request body that sends a batch of UpdateProductPriceItem records in one call, together with
 * _session_hash and _culture.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class BatchUpdateProductPrice {
        public string _session_hash { get; set; }

        public string _culture { get; set; }

        public UpdateProductPriceItem[] _batch_items { get; set; }
    }
}

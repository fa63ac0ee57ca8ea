/*
 * Positioning text for one product: title, keywords and description. Unlike the other items here,
 * id is a plain int rather than an xsd:integer string.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateProductPositioningI18nItem {
        public int id { get; set; }

        public string title { get; set; }

        public string keywords { get; set; }

        public string description { get; set; }
    }
}

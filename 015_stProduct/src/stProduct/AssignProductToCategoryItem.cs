/*
 * Describes one item of a product-to-category batch, serialized with SOAP encoding under
 * urn:StWebApi.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class AssignProductToCategoryItem {
        /// <summary>
        /// xsd:integer has no size limit, so id, category_id and is_default are held as strings
        /// rather than fixed-width numbers.
        /// </summary>
        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id { get; set; }

        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string category_id { get; set; }

        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string is_default { get; set; }
    }
}

/*
 * Localized text for one product in a batch update: id is an xsd:integer held as a string. The
 * name, url, descriptions, attributes_label, uom and execution_time fields are plain strings with
 * no Specified flags.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateProductI18nItem {
        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id { get; set; }

        public string name { get; set; }

        public string url { get; set; }

        public string short_description { get; set; }

        public string description { get; set; }

        public string description2 { get; set; }

        public string attributes_label { get; set; }

        public string uom { get; set; }

        public string execution_time { get; set; }
    }
}

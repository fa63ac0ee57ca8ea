/*
 * One availability entry: an xsd:integer id held as a string, an availability_name, and an
 * optional numeric stock_from.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateAvailabilityItem {
        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id { get; set; }

        public string availability_name { get; set; }

        public double stock_from { get; set; }
        
        /// <summary>
        /// stock_from is a double and cannot be null, so it is written only when this is true;
        /// leaving it false omits the element entirely.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stock_fromSpecified { get; set; }
    }
}

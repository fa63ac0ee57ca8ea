/*
 * Describes one entry in the _updates array of a batch reply: its dataIndex and a status flag.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class BatchUpdate {
        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string dataIndex { get; set; }

        public bool status { get; set; }
        
        /// <summary>
        /// status is a non-nullable bool, so the serializer writes it only when this flag is true;
        /// on reading, the flag shows whether the element was present.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool statusSpecified { get; set; }
    }
}

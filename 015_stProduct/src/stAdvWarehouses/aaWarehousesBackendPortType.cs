// The shop web API's additional-warehouses module (backend.php/aaWarehouses/soap): stock of a product in one warehouse.
namespace stAdvWarehouses {
    /// <summary>
    /// ConfigurationName is the key the parameterless client uses to look up its endpoint in the
    /// application configuration; Namespace puts every message of the contract in urn:StWebApi.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:StWebApi", ConfigurationName="stAdvWarehouses.aaWarehousesBackendPortType")]
    public interface aaWarehousesBackendPortType {
        /// <summary>
        /// Rpc style with Encoded use sends SOAP-encoded messages, and SupportFaults has
        /// XmlSerializer read fault details as well.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UpdateWarehouseProductStockResponse")]
        UpdateWarehouseProductStockResponse UpdateWarehouseProductStock([System.ServiceModel.MessageParameterAttribute(Name="UpdateWarehouseProductStock")] UpdateWarehouseProductStock UpdateWarehouseProductStock1);
    }

    /// <summary>
    /// Without an address the endpoint comes from the application configuration.
    /// </summary>
    public class aaWarehousesBackendPortTypeClient : System.ServiceModel.ClientBase<aaWarehousesBackendPortType>, aaWarehousesBackendPortType {
        public aaWarehousesBackendPortTypeClient() {
        }

        /// <summary>
        /// The binding and address given here are used as they are, with no configuration lookup.
        /// </summary>
        public aaWarehousesBackendPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public UpdateWarehouseProductStockResponse UpdateWarehouseProductStock(UpdateWarehouseProductStock UpdateWarehouseProductStock1) {
            // The channel is opened on the first call if not yet open; the call waits for the
            // reply, and a fault from the server ends it with an exception.
            return base.Channel.UpdateWarehouseProductStock(UpdateWarehouseProductStock1);
        }
    }

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateWarehouseProductStock {
        public string _session_hash { get; set; }
        public string product_id { get; set; }
        public string warehouse_id { get; set; }
        public double stock { get; set; }
        /// <summary>
        /// SoapIgnore keeps this flag itself out of the message; it follows XmlSerializer's pattern
        /// where a bool named after a member plus Specified decides whether that member is written,
        /// so stock can be left out unless this is set true.
        /// </summary>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stockSpecified { get; set; }
    }

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateWarehouseProductStockResponse {
        /// <summary>
        /// _update is the server's answer as text and is not parsed here.
        /// </summary>
        public string _update { get; set; }
    }
}

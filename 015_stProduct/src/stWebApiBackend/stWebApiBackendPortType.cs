// The shop web API's session module (backend.php/webapi/soap): sign-in, cache clearing and the API version,
// in the form of the other modules' contracts (rpc, one SOAPAction for every operation).
namespace stWebApiBackend {
    /// <summary>
    /// Namespace urn:StWebApi is the XML namespace of the operation elements; ConfigurationName is
    /// the contract name that an endpoint entry in the application configuration must give.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:StWebApi", ConfigurationName="stWebApiBackend.stWebApiBackendPortType")]
    public interface stWebApiBackendPortType {
        /// <summary>
        /// With rpc style the body's wrapper element carries the operation name, and that is what
        /// tells the three calls apart, since all three share one Action. ReplyAction "*" accepts a
        /// reply whatever its action.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="doLoginResponse")]
        doLoginResponse doLogin([System.ServiceModel.MessageParameterAttribute(Name="doLogin")] doLogin doLogin1);

        /// <summary>
        /// clearCacheResponse has no members, so a call that returns without a fault is the only
        /// sign of success.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="clearCacheResponse")]
        clearCacheResponse clearCache([System.ServiceModel.MessageParameterAttribute(Name="clearCache")] clearCache clearCache1);

        /// <summary>
        /// The request has no members; the reply carries one string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:StWebApiSoapServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="getVersionResponse")]
        getVersionResponse getVersion([System.ServiceModel.MessageParameterAttribute(Name="getVersion")] getVersion getVersion1);
    }

    /// <summary>
    /// Without an address the endpoint comes from the application configuration.
    /// </summary>
    public class stWebApiBackendPortTypeClient : System.ServiceModel.ClientBase<stWebApiBackendPortType>, stWebApiBackendPortType {
        public stWebApiBackendPortTypeClient() {
        }

        /// <summary>
        /// With a binding and an address given, no configuration entry is needed.
        /// </summary>
        public stWebApiBackendPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public doLoginResponse doLogin(doLogin doLogin1) {
            // Each call is synchronous on the client's channel; a SOAP fault from the server
            // surfaces as an exception here.
            return base.Channel.doLogin(doLogin1);
        }

        public clearCacheResponse clearCache(clearCache clearCache1) {
            return base.Channel.clearCache(clearCache1);
        }

        public getVersionResponse getVersion(getVersion getVersion1) {
            return base.Channel.getVersion(getVersion1);
        }
    }

    /// <summary>
    /// In encoded mode the serializer reads this SoapType namespace, not any XmlType attribute.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class doLogin {
        public string username { get; set; }
        public string password { get; set; }
    }

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class doLoginResponse {
        public string hash { get; set; }
    }

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class clearCache {
        /// <summary>
        /// The property name, underscore included, is the element name on the wire, so renaming it
        /// changes the message.
        /// </summary>
        public string _session_hash { get; set; }
    }

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class clearCacheResponse {
    }

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class getVersion {
    }

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class getVersionResponse {
        /// <summary>
        /// The version comes back as text and is not parsed.
        /// </summary>
        public string version { get; set; }
    }
}

namespace stCurrency {
    /// <summary>
    /// The module's client with the operations the shop client calls; without an address the endpoint comes from
    /// the application configuration.
    /// </summary>
    public class stCurrencyBackendPortTypeClient : System.ServiceModel.ClientBase<stCurrencyBackendPortType> {
        public stCurrencyBackendPortTypeClient() {
        }

        public stCurrencyBackendPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public GetCurrencyListResponse[] GetCurrencyList(GetCurrencyList GetCurrencyList1) {
            return base.Channel.GetCurrencyList(GetCurrencyList1);
        }
    }
}

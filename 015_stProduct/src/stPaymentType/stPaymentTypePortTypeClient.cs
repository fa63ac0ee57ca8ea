namespace stPaymentType {
    /// <summary>
    /// The module's client with the operations the shop client calls; without an address the endpoint comes from
    /// the application configuration.
    /// </summary>
    public class stPaymentTypePortTypeClient : System.ServiceModel.ClientBase<stPaymentTypePortType> {
        public stPaymentTypePortTypeClient() {
        }

        public stPaymentTypePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public GetPaymentTypeListResponse[] GetPaymentTypeList(GetPaymentTypeList GetPaymentTypeList1) {
            return base.Channel.GetPaymentTypeList(GetPaymentTypeList1);
        }
    }
}

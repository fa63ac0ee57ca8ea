namespace stProducer {
    /// <summary>
    /// The module's client with the operations the shop client calls; without an address the endpoint comes from
    /// the application configuration.
    /// </summary>
    public class stProducerPortTypeClient : System.ServiceModel.ClientBase<stProducerPortType> {
        public stProducerPortTypeClient() {
        }

        public stProducerPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public AddProducerResponse AddProducer(AddProducer AddProducer1) {
            return base.Channel.AddProducer(AddProducer1);
        }

        public GetProducerListResponse[] GetProducerList(GetProducerList GetProducerList1) {
            return base.Channel.GetProducerList(GetProducerList1);
        }
    }
}

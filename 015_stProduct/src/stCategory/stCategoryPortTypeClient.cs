namespace stCategory {
    /// <summary>
    /// The module's client with the operations the shop client calls; without an address the endpoint comes from
    /// the application configuration.
    /// </summary>
    public class stCategoryPortTypeClient : System.ServiceModel.ClientBase<stCategoryPortType> {
        public stCategoryPortTypeClient() {
        }

        public stCategoryPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public GetCategoryListResponse[] GetCategoryList(GetCategoryList GetCategoryList1) {
            return base.Channel.GetCategoryList(GetCategoryList1);
        }
    }
}

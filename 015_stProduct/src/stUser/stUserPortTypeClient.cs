/*
 * WCF client for the stUserPortType contract. Each operation forwards its request object to the
 * channel that ClientBase manages and returns the reply unchanged. Constructors take a binding and
 * address either from the single EndpointConfiguration value or from arguments the caller passes.
 * GetBindingForEndpoint and GetEndpointAddress turn that value into a BasicHttpBinding with raised
 * size limits and a fixed service address, throwing for any other value. OpenAsync and CloseAsync
 * wrap the communication object's Begin/End pairs in tasks.
 */
namespace stUser {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class stUserPortTypeClient : System.ServiceModel.ClientBase<stUser.stUserPortType>, stUser.stUserPortType {
        /// <summary>
        /// Uses the enum's only value, so the binding and address come from GetDefaultBinding and
        /// GetDefaultEndpointAddress, and the endpoint is named after that value.
        /// </summary>
        public stUserPortTypeClient() : 
                base(stUserPortTypeClient.GetDefaultBinding(), stUserPortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.stUserPortType.ToString();
        }

        /// <summary>
        /// Resolves both binding and address from endpointConfiguration. Any value other than
        /// stUserPortType makes the static helpers throw InvalidOperationException before the base
        /// constructor runs.
        /// </summary>
        public stUserPortTypeClient(stUserPortTypeClient.EndpointConfiguration endpointConfiguration) : 
                base(stUserPortTypeClient.GetBindingForEndpoint(endpointConfiguration), stUserPortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        /// <summary>
        /// Keeps the configured binding but replaces the address with remoteAddress. A null or
        /// malformed string makes the EndpointAddress constructor throw.
        /// </summary>
        public stUserPortTypeClient(stUserPortTypeClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(stUserPortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        /// <summary>
        /// Same as the string overload, but the caller builds the EndpointAddress, for example with
        /// headers or identity already set.
        /// </summary>
        public stUserPortTypeClient(stUserPortTypeClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(stUserPortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        /// <summary>
        /// Skips EndpointConfiguration entirely, so Endpoint.Name stays whatever the base class
        /// assigns and the caller chooses every binding setting.
        /// </summary>
        public stUserPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Each operation sends its argument through Channel and blocks until the reply arrives.
        /// ClientBase opens the channel on first use if Open was not called, and faults or
        /// transport errors surface as exceptions from the call.
        /// </summary>
        public stUser.AddUserResponse AddUser(stUser.AddUser AddUser1) {
            return base.Channel.AddUser(AddUser1);
        }

        public stUser.CountUserResponse CountUser(stUser.CountUser CountUser1) {
            return base.Channel.CountUser(CountUser1);
        }

        public stUser.GetUserResponse GetUser(stUser.GetUser GetUser1) {
            return base.Channel.GetUser(GetUser1);
        }

        public stUser.DeleteUserResponse DeleteUser(stUser.DeleteUser DeleteUser1) {
            return base.Channel.DeleteUser(DeleteUser1);
        }

        /// <summary>
        /// The list operations return arrays of response objects rather than a single response
        /// wrapper.
        /// </summary>
        public stUser.GetUserListResponse[] GetUserList(stUser.GetUserList GetUserList1) {
            return base.Channel.GetUserList(GetUserList1);
        }

        public stUser.UpdateUserResponse UpdateUser(stUser.UpdateUser UpdateUser1) {
            return base.Channel.UpdateUser(UpdateUser1);
        }

        public stUser.AddUserProfileResponse AddUserProfile(stUser.AddUserProfile AddUserProfile1) {
            return base.Channel.AddUserProfile(AddUserProfile1);
        }

        public stUser.CountUserProfileResponse CountUserProfile(stUser.CountUserProfile CountUserProfile1) {
            return base.Channel.CountUserProfile(CountUserProfile1);
        }

        public stUser.DeleteUserProfileResponse DeleteUserProfile(stUser.DeleteUserProfile DeleteUserProfile1) {
            return base.Channel.DeleteUserProfile(DeleteUserProfile1);
        }

        public stUser.GetUserProfileResponse GetUserProfile(stUser.GetUserProfile GetUserProfile1) {
            return base.Channel.GetUserProfile(GetUserProfile1);
        }

        public stUser.GetUserProfileListResponse[] GetUserProfileList(stUser.GetUserProfileList GetUserProfileList1) {
            return base.Channel.GetUserProfileList(GetUserProfileList1);
        }

        public stUser.UpdateUserProfileResponse UpdateUserProfile(stUser.UpdateUserProfile UpdateUserProfile1) {
            return base.Channel.UpdateUserProfile(UpdateUserProfile1);
        }

        public stUser.BatchUpdateUserResponse BatchUpdateUser(stUser.BatchUpdateUser BatchUpdateUser1) {
            return base.Channel.BatchUpdateUser(BatchUpdateUser1);
        }

        public stUser.BatchUpdateUserProfileResponse BatchUpdateUserProfile(stUser.BatchUpdateUserProfile BatchUpdateUserProfile1) {
            return base.Channel.BatchUpdateUserProfile(BatchUpdateUserProfile1);
        }
        
        /// <summary>
        /// FromAsync turns BeginOpen/EndOpen into a Task that completes once the channel is open
        /// and rethrows any open failure. It is virtual so a derived client can replace it.
        /// </summary>
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        /// <summary>
        /// Same pattern for closing. On a faulted client Close throws, so such a client needs Abort
        /// instead.
        /// </summary>
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        /// <summary>
        /// Builds a new BasicHttpBinding on every call for the one known configuration; any other
        /// value falls through to the exception.
        /// </summary>
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.stUserPortType)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                // MaxBufferSize and MaxReceivedMessageSize must match in buffered mode. Both are
                // set to int.MaxValue so large replies are not rejected by the default 65536-byte
                // limit.
                result.MaxBufferSize = int.MaxValue;
                // Maximum reader quotas lift the limits on string length, array length and nesting
                // depth when reading the XML.
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = System.Int32.MaxValue;
                // Lets the binding keep cookies the server sets and resend them on later calls
                // through the same channel.
                result.AllowCookies = true;
                return result;
            }
            // Reached only for an enum value other than stUserPortType. For example,
            // (EndpointConfiguration)1 yields a message naming '1'.
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.stUserPortType)) {
                // Fixed plain-HTTP service address; the constructors that take remoteAddress use a
                // different one.
                return new System.ServiceModel.EndpointAddress("http://webapi.example/backend.php/user/soap");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        /// <summary>
        /// Both default helpers pin the binding and address to stUserPortType, the enum's sole
        /// member.
        /// </summary>
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return stUserPortTypeClient.GetBindingForEndpoint(EndpointConfiguration.stUserPortType);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return stUserPortTypeClient.GetEndpointAddress(EndpointConfiguration.stUserPortType);
        }
        
        /// <summary>
        /// Lists the known endpoint configurations. The constructors copy the chosen member's
        /// ToString text into Endpoint.Name.
        /// </summary>
        public enum EndpointConfiguration {
            
            stUserPortType,
        }
    }
}

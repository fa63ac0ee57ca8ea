using System.Collections.Generic;
using System.Net.Http.Headers;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// HTTP gateway options
    /// </summary>
    public class HttpGatewayOptions
    {
        /// <summary>
        /// Create instance
        /// </summary>
        public HttpGatewayOptions()
        {
        }

        /// <summary>
        /// Maximum number of connections per server (default: 10)
        /// </summary>
        public int MaxConnectionsPerServer { get; set; } = 10;

        /// <summary>
        /// Request timeout (default: 30 seconds)
        /// </summary>
        public System.TimeSpan Timeout { get; set; } = System.TimeSpan.FromSeconds(30);

        /// <summary>
        /// Maximum number of API operations to execute per minute. Set to value 0 for unlimited.
        /// </summary>
        public int MaxRequestPerMinute { get; set; } = 60;

        /// <summary>
        /// Base address for HTTP requests
        /// </summary>
        public string BaseAddress { get; set; }

        /// <summary>
        /// Authorization header sent with requests
        /// </summary>
        public AuthenticationHeaderValue AuthorizationHeader { get; set; }

        /// <summary>
        /// Default HTTP headers for each request
        /// </summary>
        public Dictionary<string, string> DefaultHeaders { get; set; } = new Dictionary<string, string>();
    }
}

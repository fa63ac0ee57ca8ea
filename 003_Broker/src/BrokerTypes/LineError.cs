using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// Line Error
    /// </summary>
    public class LineError
    {
        /// <summary>
        /// Line Id
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// Error Message
        /// </summary>
        public string error { get; set; }

        /// <summary>
        /// Inner Exception
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public Exception inner_exception { get; set; }
    }
}

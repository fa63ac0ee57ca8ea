using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
    /// <summary>
    /// This class encapsulates a list of validation errors and makes it JSON serializable.
    /// </summary>
    class ValidationErrors
    {
        /// <summary>
        /// Property names stay lower case so Json.NET maps them to the service's JSON keys without
        /// extra attributes.
        /// </summary>
        public ValidationError[] errors { get; set; }

        public class ValidationError
        {
            public string description { get; set; }
            public string field { get; set; }
            public string message { get; set; }
        }
    }
}

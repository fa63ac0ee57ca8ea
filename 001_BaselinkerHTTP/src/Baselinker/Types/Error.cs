/*
 * Maps an API error reply: a status string plus an error code and message.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // common types

    public class Error
    {
        public string status { get; set; }
        public string error_code { get; set; }
        public string error_message { get; set; }
    }
}

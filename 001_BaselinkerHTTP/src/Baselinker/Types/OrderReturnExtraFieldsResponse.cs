/*
 * Wraps a status string with the extra fields that can be set on order returns.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    public class OrderReturnExtraFieldsResponse
    {
        /// <summary>
        /// "SUCCESS" or "ERROR"
        /// </summary>
        public string status{ get; set; }

        public ReturnExtraFields[] extra_fields { get; set; }
    }
}

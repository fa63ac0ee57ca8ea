/*
 * Wraps a single JSON string. This class neither parses nor checks it.
 */
namespace Broker.BrokerTypes
{
    public class JsonResult
    {
        public string json { get; set; }
    }
}

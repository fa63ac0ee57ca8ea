/*
 * Holds the store name, store version and API version, and joins them into one Polish status line.
 */
namespace Broker.BrokerTypes
{
    public class TestCommandResult
    {
        public string StoreName { get; set; }
        public string StoreVersion { get; set; }
        public string ApiVersion { get; set; }

        public override string ToString()
        {
            return string.Format("Wersja sklepu: {0} {1}. Wersja API: {2}", StoreName, StoreVersion, ApiVersion);
        }
    }
}

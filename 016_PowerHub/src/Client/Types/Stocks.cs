/*
 * Describes one stock record from the stock listing call: its id, its name and whether it is the
 * default stock.
 */
namespace PowerHub.Client.Types
{
    public class Stocks
    {
        public Stocks()
        {
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-StocksManagement-ApiStockList
        /// </summary>
        public class GetList_Response
        {
            public string id { get; set; }
            public string name { get; set; }
            public bool isDefault { get; set; }

            public GetList_Response()
            {
            }
        }
    }
}

/*
 * Plain record of one stock row: symbol, decimal quantity, remote id and size id.
 */
namespace IAI_Rest.REST.Types
{
    class ProductStockItem
    {
        public string symbol { get; set; }
        public decimal quantity { get; set; }
        public int remote_id { get; set; }
        public string size_id { get; set; }
    }
}

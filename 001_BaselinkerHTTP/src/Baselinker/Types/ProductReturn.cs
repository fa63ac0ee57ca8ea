namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_returns.php: one line of a return

    public class ProductReturn
    {
        public string name { get; set; }
        public string sku { get; set; }
        public string ean { get; set; }
        public int quantity { get; set; }
    }
}

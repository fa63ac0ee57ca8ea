namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_returns.php: one line of a return; no member of it is read here

    public class ProductReturn
    {
    }
}

/*
 * Response shape for a stock query. Each Result pairs an ident, given as a type string and a value
 * string, with its own error and with Quantities. Quantities groups Size entries by stock_id three
 * ways: current stocks, unfinished orders and stock locations. The top level adds an is_errors
 * flag and an errors object, so a failure can appear on one result or on the whole response.
 */
namespace IAI_Rest.REST.Types
{
    partial class Products
    {
        public class GetStocks
        {
            public class Response
            {
                public class Errors
                {
                    public string faultCode { get; set; }
                    public string faultString { get; set; }
                }
                public class Result
                {
                    public Ident ident { get; set; }
                    public Error error { get; set; }
                    public Quantities quantities { get; set; }
                }
                public class Ident
                {
                    public string identType { get; set; }
                    public string identValue { get; set; }
                }
                public class Error
                {
                    public string faultCode { get; set; }
                    public string faultString { get; set; }
                }

                public class Quantities
                {
                    public Stock[] stocks { get; set; }
                    public Orders_Unfinished[] orders_unfinished { get; set; }
                    public Stocks_Locations[] stocks_locations { get; set; }
                }
                public class Stock
                {
                    /// <summary>
                    /// stock_id is an int here, while the Stock record in the shops data keeps it
                    /// as a string.
                    /// </summary>
                    public int stock_id { get; set; }
                    public Size[] sizes { get; set; }
                }
                public class Size
                {
                    public string size_id { get; set; }
                    public string size_name { get; set; }
                    public string product_sizecode { get; set; }
                    /// <summary>
                    /// Quantity is decimal, matching ProductStockItem and the stock-setting
                    /// request, so fractional amounts survive.
                    /// </summary>
                    public decimal quantity { get; set; }
                    public Reservations reservations { get; set; }
                }
                /// <summary>
                /// Each reservation kind is kept as a string rather than a number, so any sum over
                /// them needs parsing first.
                /// </summary>
                public class Reservations
                {
                    public string adhoc { get; set; }
                    public string auction { get; set; }
                    public string client { get; set; }
                    public string order { get; set; }
                    public string retail { get; set; }
                    public string wholesale { get; set; }
                }
                /// <summary>
                /// Orders_Unfinished and Stocks_Locations share Stock's shape, a stock_id plus a
                /// Size array, but are separate types.
                /// </summary>
                public class Orders_Unfinished
                {
                    public int stock_id { get; set; }
                    public Size[] sizes { get; set; }
                }
                public class Stocks_Locations
                {
                    public int stock_id { get; set; }
                    public Size[] sizes { get; set; }
                }

                public Result[] results { get; set; }
                public bool is_errors { get; set; }
                public Errors errors { get; set; }
            }
        }
    }
}

/*
 * Request and response shapes for setting stock quantities. Params holds an array of size rows,
 * each with codes, a stock id and a new quantity. Response returns an errors object plus Result
 * entries that echo codes and stockId with a fault code and text.
 */
namespace IAI_Rest.REST.Types
{
    partial class Products
    {
        public class SetStockQuantity
        {
            public class Request
            {
                public Params @params { get; set; }
                public class Params
                {
                    /// <summary>
                    /// Within Request, Products names the nested row type below, not the enclosing
                    /// partial class.
                    /// </summary>
                    public Products[] products { get; set; }
                }
                public class Products
                {
                    /// <summary>
                    /// Each row names a size by its external or its producer code within one stock
                    /// id. The quantity is decimal, so fractional amounts pass through.
                    /// </summary>
                    public string productSizeCodeExternal { get; set; }
                    public string productSizeCodeProducer { get; set; }
                    public int stockId { get; set; }
                    public decimal productSizeQuantity { get; set; }
                }

            }
            public class Response
            {
                public class Errors
                {
                    /// <summary>
                    /// faultCode is an int in both Errors and Result here, while the other response
                    /// types keep it as a string.
                    /// </summary>
                    public int faultCode { get; set; }
                    public string faultString { get; set; }
                }

                public class Result
                {
                    public int faultCode { get; set; }
                    public string faultString { get; set; }
                    public string productSizeCodeExternal { get; set; }
                    public string productSizeCodeProducer { get; set; }
                    public int stockId { get; set; }
                }
                public Errors errors { get; set; }
                public Result[] results { get; set; }
            }
        }
    }
}

/*
 * Request and response shapes for fetching products by id. Params lists product ids and, like the
 * list request, defaults to resultsLimit 100 and resultsPage 0. Response mirrors the list
 * response's counters and reuses its Result shape.
 */
namespace IAI_Rest.REST.Types
{
    partial class Products
    {
        public class GetProductSizesById
        {
            public class Request
            {
                public Params @params { get; set; }

                public class Params
                {
                    public ProductParams[] productParams { get; set; }
                    public int resultsLimit { get; set; } = 100;
                    public int resultsPage { get; set; } = 0;
                    /// <summary>
                    /// Requests twelve elements: the ten the list request names by default, plus
                    /// sizes_attributes and producer_codes_standard.
                    /// </summary>
                    public string[] returnElements = {"code", "producer_codes_standard", "sizes_attributes", "lang_data", "sizes", "retail_price", "taxcode", "pictures", "producer_name", "category_id", "vat", "weight" };
                }

                public class ProductParams
                {
                    public long productId { get; set; }
                }
            }

            public class Response
            {
                public class Result : GetProductsList.Response.Result
                {

                }
                public int resultsPage { get; set; }
                public int resultsLimit { get; set; }
                public int resultsNumberPage { get; set; }
                public int resultsNumberAll { get; set; }
                public Result[] results { get; set; }
            }
        }
    }
}

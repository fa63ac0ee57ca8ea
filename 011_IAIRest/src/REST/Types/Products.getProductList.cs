/*
 * Request and response shapes for a paged product list. A new Request.Params already asks for ten
 * return elements, page 0, a limit of 100 and returnProducts set to active, so a caller changes
 * only the fields it needs. The Response carries paging counters and an array of Result entries
 * with language data, images, sizes and prices.
 */
namespace IAI_Rest.REST.Types
{
    partial class Products
    {
        public class GetProductsList
        {
            public class Request
            {
                public Params @params { get; set; }

                public class Params
                {
                    /// <summary>
                    /// This default list omits sizes_attributes and producer_codes_standard, both
                    /// of which the request in GetProductSizesById includes.
                    /// </summary>
                    public string[] returnElements { get; set; } = { "lang_data", "code", "sizes", "retail_price", "taxcode", "pictures", "producer_name", "category_id", "vat", "weight" };
                    public int resultsPage { get; set; } = 0;
                    public int resultsLimit { get; set; } = 100;
                    public string returnProducts { get; set; } = "active";
                }
            }

            public class Response
            {
                public int resultsPage { get; set; }
                public int resultsLimit { get; set; }
                public int resultsNumberPage { get; set; }
                public int resultsNumberAll { get; set; }
                public Result[] results { get; set; }
                /// <summary>
                /// GetProductSizesById.Response.Result derives from this type without adding
                /// members, so a change here alters both responses.
                /// </summary>
                public class Result
                {
                    /// <summary>
                    /// One entry per langId, holding names, descriptions and meta fields for that
                    /// language.
                    /// </summary>
                    public class Productdescriptionslangdata
                    {

                        public string langId { get; set; }
                        public string productName { get; set; }
                        public string productAuctionName { get; set; }
                        public string productPriceComparisonSitesName { get; set; }
                        public string productDescription { get; set; }
                        public string productLongDescription { get; set; }
                        public string productAuctionLongDescription { get; set; }
                        public string productMetaTitle { get; set; }
                        public string productMetaKeywords { get; set; }
                    }
                    public class Productimage
                    {

                        public string productImageLargeUrl { get; set; }
                        public string productImageMediumUrl { get; set; }
                        public string productImageSmallUrl { get; set; }
                        public string productImageId { get; set; }
                        /// <summary>
                        /// Width, height and priority are ints and size is a decimal. The date
                        /// stays a string, so any date handling must parse it first.
                        /// </summary>
                        public int productImageWidth { get; set; }
                        public int productImageHeight { get; set; }
                        public decimal productImageSize { get; set; }
                        public string productImageDate { get; set; }
                        public int productImagePriority { get; set; }
                        public string productImageHash { get; set; }
                    }
                    public class Productsize
                    {

                        public string sizeId { get; set; }
                        public string sizePanelName { get; set; }
                    }
                    /// <summary>
                    /// Unlike Productsize, it also carries the producer and external codes for each
                    /// size.
                    /// </summary>
                    public class ProductSizesAttributes
                    {

                        public string sizeId { get; set; }
                        public string sizePanelName { get; set; }
                        public string productSizeCodeProducer { get; set; }
                        public string productSizeCodeExternal { get; set; }
                    }

                    /// <summary>
                    /// The numeric fields are non-nullable value types, so a missing value reads 0
                    /// rather than null. productVat is an int here, while the create request sends
                    /// a nullable decimal.
                    /// </summary>
                    public int productId { get; set; }
                    public Productdescriptionslangdata[] productDescriptionsLangData { get; set; }
                    public string productDisplayedCode { get; set; }
                    public string productTaxCode { get; set; }
                    public string producerName { get; set; }
                    public int categoryId { get; set; }
                    public Productimage[] productImages { get; set; }
                    public decimal productRetailPrice { get; set; }
                    public int productVat { get; set; }
                    public int productWeight { get; set; }
                    public Productsize[] productSizes { get; set; }
                    public ProductSizesAttributes[] productSizesAttributes { get; set; }
                }
            }
        }
    }
}

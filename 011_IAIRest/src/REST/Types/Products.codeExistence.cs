/*
 * Shape of a code-existence response. results holds an array of Product entries, each pairing a
 * requested id and its ident type with the found product and size ids. errors holds a single fault
 * code and text.
 */
namespace IAI_Rest.REST.Types
{
    partial class Products
    {
        public class CodeExistence
        {
            public class Response
            {

                public class Results
                {
                    public Product[] products { get; set; }
                }
                public class Product
                {
                    /// <summary>
                    /// Every id is a string here, including foundProductId, unlike the int
                    /// productId used by the other product responses.
                    /// </summary>
                    public string requestProductId { get; set; }
                    public string requestProductIdentType { get; set; }
                    public string delivererId { get; set; }
                    public string foundProductId { get; set; }
                    public string foundSizeId { get; set; }
                }

                public class Errors
                {
                    public string faultCode { get; set; }
                    public string faultString { get; set; }
                }

                public Results results { get; set; }
                public Errors errors { get; set; }
            }
        }
    }
}

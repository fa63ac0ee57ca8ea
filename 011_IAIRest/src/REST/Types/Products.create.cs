/*
 * Request and response shapes for creating or updating products in one call. Request wraps Params,
 * which carries one Settings object and an array of product rows. The response returns a
 * productsResults array, and each entry carries its own faults array, so faults are reported per
 * row.
 */
using System;

namespace IAI_Rest.REST.Types
{
    partial class Products
    {

        public class CreateUpdate
        {

            public class Request
            {
                /// <summary>
                /// The @ prefix lets the C# keyword params serve as an identifier; the property's
                /// name is still params.
                /// </summary>
                public Params @params { get; set; }

                public class Params
                {
                    public Settings settings { get; set; }
                    public Products[] products { get; set; }
                }

                /// <summary>
                /// Shares the name Products with the enclosing partial class. Inside Request,
                /// Products resolves to this row type, which is what Params.products holds.
                /// </summary>
                public class Products
                {

                    /// <summary>
                    /// Nullable, so a row can leave the product id unset, while shopsMask is a
                    /// plain int that reads 0 when not assigned.
                    /// </summary>
                    public Nullable<int> productId { get; set; }
                    public string productIndex { get; set; }
                    public string productSizeCodeExternal { get; set; }
                    public string productSizeCodeProducer { get; set; }
                    public string productDisplayedCode { get; set; }
                    public int shopsMask { get; set; }
                    public Nullable<decimal> productRetailPrice { get; set; }
                    public Nullable<decimal> productRetailPriceNet { get; set; }
                    public Nullable<decimal> productWholesalePrice { get; set; }
                    public Nullable<decimal> productWholesalePriceNet { get; set; }
                    public Nullable<decimal> productVat { get; set; }
                    public Nullable<int> productWeight { get; set; }
                    public string producerName { get; set; }
                    public Nullable<int> categoryId { get; set; }
                    /// <summary>
                    /// Names and descriptions are typed object, so any value can be assigned and
                    /// the compiler checks nothing about its shape.
                    /// </summary>
                    public object productNames { get; set; }
                    public object productDescriptions { get; set; }
                    public object productLongDescriptions { get; set; }
                    public object[] productSizes { get; set; }
                    public string productInVisible { get; set; }
                    public Nullable<bool> clearProductParameters { get; set; }
                    public object productParameters { get; set; }
                    public string producerCodesStandard { get; set; }
                }


                public class Settings
                {
                    public string settingModificationType { get; set; }
                    public string settingAddingProducerAllowed { get; set; }
                }
            }

            public class Response
            {

                public class Results
                {

                    public Productsresult[] productsResults { get; set; }
                }

                /// <summary>
                /// faults belongs to each row. productId is a plain int, so a row without an id
                /// reads 0.
                /// </summary>
                public class Productsresult
                {

                    public Fault[] faults { get; set; }
                    public int productId { get; set; }
                    public string sizeId { get; set; }
                    public string productSizeCodeExternal { get; set; }
                    public object productResultDetails { get; set; }
                    public string productIndex { get; set; }
                }
                public class Fault
                {

                    public string faultCode { get; set; }
                    public string faultString { get; set; }
                }
                public Results results { get; set; }
            }

        }
    }
}

/*
 * Response shapes for three stock-document operations. CreateDocument returns an int id plus
 * errors, while AddProduct and CloseDocument return only an errors object holding a fault code and
 * text.
 */
namespace IAI_Rest.REST.Types
{
    class StocksDocuments
    {
        public class CreateDocument
        {
            public class Response
            {
                public class Errors
                {
                    public string faultCode { get; set; }
                    public string faultString { get; set; }
                }
                /// <summary>
                /// A non-nullable int, so a payload without an id leaves it at 0; read errors
                /// alongside it.
                /// </summary>
                public int id { get; set; }
                public Errors errors { get; set; }
            }
        }

        public class AddProduct
        {
            public class Response
            {
                public class Errors
                {
                    public string faultCode { get; set; }
                    public string faultString { get; set; }
                }
                public Errors errors { get; set; }
            }
        }

        public class CloseDocument
        {
            public class Response
            {
                public class Errors
                {
                    public string faultCode { get; set; }
                    public string faultString { get; set; }
                }
                public Errors errors { get; set; }
            }
        }

    }
}

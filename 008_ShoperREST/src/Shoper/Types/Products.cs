/*
 * One page of the products reply, each product read as its numeric product_id together with its
 * code and ean strings.
 */
namespace ShoperREST.Shoper.Types
{
    public class Products
    {
        public class ProductList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        public class List
        {
            public int product_id { get; set; }
            public string code { get; set; }
            public string ean { get; set; }
        }
    }
}

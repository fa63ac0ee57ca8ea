/*
 * One page of the product-options reply; each item carries only its option_id.
 */
namespace ShoperREST.Shoper.Types
{
    public class ProductOptions
    {
        public class ProductOptionsList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        public class List
        {
            public int option_id { get; set; }
        }
    }
}

/*
 * One page of the option-values reply; each item pairs an ovalue_id with an option_id.
 */
namespace ShoperREST.Shoper.Types
{
    public class OptionValues
    {
        public class OptionValuesList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        public class List
        {
            public int ovalue_id { get; set; }
            public int option_id { get; set; }
        }
    }
}

/*
 * One page of the option-groups reply; each item carries only its group_id.
 */
namespace ShoperREST.Shoper.Types
{
    public class OptionGroups
    {
        public class OptionGroupsList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        public class List
        {
            public int group_id { get; set; }
        }
    }
}

/*
 * One page of the attributes reply, in which each attribute gives its group by attribute_group_id
 * and lists its option texts in options.
 */
namespace ShoperREST.Shoper.Types
{
    public class Attributes
    {
        public class AttributesList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        /// <summary>
        /// Serialized as the caller fills it for POST attributes/insert.
        /// </summary>
        public class List
        {
            public int attribute_id { get; set; }
            /// <summary>
            /// Holds the same kind of id as AttributeGroups.List.attribute_group_id.
            /// </summary>
            public int attribute_group_id { get; set; }
            public string name { get; set; }
            public string[] options { get; set; }
        }
    }
}

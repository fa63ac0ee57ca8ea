namespace ShoperREST.Shoper.Types
{
    public class AttributeGroups
    {
        public class AttributeGroupsList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        /// <summary>
        /// Serialized as the caller fills it for POST attribute-groups/insert.
        /// </summary>
        public class List
        {
            public int attribute_group_id { get; set; }
            public string name { get; set; }
        }
    }
}

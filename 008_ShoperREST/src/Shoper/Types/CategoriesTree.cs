using System.Collections.Generic;

namespace ShoperREST.Shoper.Types
{
    /// <summary>
    /// GET categories-tree answers with a plain array of items, each with its children.
    /// </summary>
    public class CategoriesTree
    {
        public class CategoriesTreeItem
        {
            public int id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// Set by Flatten: the id of the item holding this one, 0 for a main category.
            /// </summary>
            public int parent_id { get; set; }
            public List<CategoriesTreeItem> children { get; set; }
        }

        /// <summary>
        /// Depth first: each item, then its children, each given its parent's id.
        /// </summary>
        public static IEnumerable<CategoriesTreeItem> Flatten(List<CategoriesTreeItem> items, int parent_id)
        {
            var retval = new List<CategoriesTreeItem>();
            foreach (var item in items ?? new List<CategoriesTreeItem>())
            {
                item.parent_id = parent_id;
                retval.Add(item);
                retval.AddRange(Flatten(item.children, item.id));
            }
            return retval;
        }
    }
}

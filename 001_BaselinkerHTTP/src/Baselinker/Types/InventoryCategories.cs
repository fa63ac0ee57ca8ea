/*
 * Category carries its own id, a name and a parent_id of the same long type.
 * GetInventoryCategoriesResult wraps a status and the categories sequence.
 */
using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_inventory_categories.php

    public class InventoryCategories
    {
        public class Category
        {
            public long category_id { get; set; }
            public string name { get; set; }
            public long parent_id { get; set; }
        }

        public class GetInventoryCategoriesResult
        {
            public string status { get; set; }
            public IEnumerable<Category> categories { get; set; }
        }
    }
}

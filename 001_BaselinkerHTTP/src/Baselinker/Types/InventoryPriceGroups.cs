using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_inventory_price_groups.php

    public class InventoryPriceGroups
    {
        public string status { get; set; }
        public IEnumerable<Price_Groups> price_groups { get; set; }

        public class Price_Groups
        {
            /// <summary>
            /// A string, as the inventories list its price groups.
            /// </summary>
            public string price_group_id { get; set; }
            public string name { get; set; }
        }
    }
}

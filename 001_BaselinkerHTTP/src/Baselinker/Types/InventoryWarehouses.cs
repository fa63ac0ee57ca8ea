/*
 * Maps a warehouses reply. Each Warehouse has type and id strings, a name and description, and
 * flags for stock editing and default status.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_inventory_warehouses.php

    public class InventoryWarehouses
    {
        public string status { get; set; }
        public Warehouse[] warehouses { get; set; }

        public class Warehouse
        {
            public string warehouse_type { get; set; }

            public string warehouse_id { get; set; }

            public string name { get; set; }

            public string description { get; set; }

            public bool stock_edition { get; set; }

            public bool is_default { get; set; }
        }
    }
}

/*
 * Maps an inventories list reply. Each Inventory carries its id, name and description, lists of
 * languages, price groups and warehouses with one default of each, and a reservations flag.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_inventories.php

    public class Inventories
    {
        public string status { get; set; }
        public Inventory[] inventories { get; set; }

        public class Inventory
        {
            public string inventory_id { get; set; }

            public string name { get; set; }

            public string description { get; set; }

            public string[] languages { get; set; }

            public string default_language { get; set; }

            public string[] price_groups { get; set; }

            public string default_price_group { get; set; }

            public string[] warehouses { get; set; }

            public string default_warehouse { get; set; }

            /// <summary>
            /// Not nullable, so a missing value deserializes as false.
            /// </summary>
            public bool reservations { get; set; }
        }
    }
}

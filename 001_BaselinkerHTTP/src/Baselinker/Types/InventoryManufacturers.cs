/*
 * Groups the manufacturer shapes: an add request carrying only a name, its reply with status and
 * the new manufacturer id, and a list reply of Manufacturer entries pairing id with name.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_inventory_manufacturers.php

    public class InventoryManufacturers
    {
        public class AddInventoryManufacturer
        {
            public string name { get; set; }
        }

        public class AddInventoryManufacturerResult
        {
            public string status { get; set; }
            public int manufacturer_id { get; set; }
        }

        public class GetInventoryManufacturersResult
        {
            public string status { get; set; }
            public Manufacturer[] manufacturers { get; set; }
        }

        public class Manufacturer
        {
            public int manufacturer_id { get; set; }
            public string name { get; set; }
        }
    }
}

/*
 * Maps an inventory extra fields reply. Each field has a numeric id, a name, a numeric kind, an
 * editor type string and a list of options.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_inventory_extra_fields.php

    public class InventoryExtraFields
    {
        public string status { get; set; }
        public Extra_Fields[] extra_fields { get; set; }

        public class Extra_Fields
        {
            public int extra_field_id { get; set; }
            public string name { get; set; }
            
            public int kind { get; set; }
            public string editor_type { get; set; }

            public string[] options { get; set; }
        }
    }
}

/*
 * Maps an order extra fields reply. Unlike the inventory version, field ids here are strings and
 * there is no kind.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_extra_fields.php

    public class OrderExtraFields
    {
        public string status { get; set; }
        public Extra_Fields[] extra_fields { get; set; }

        public class Extra_Fields
        {
            public string extra_field_id { get; set; }
            public string name { get; set; }
            
            public string editor_type { get; set; }

            public string[] options { get; set; }
        }
    }
}

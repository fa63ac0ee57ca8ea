/*
 * Maps an order statuses reply. Each Status has a numeric id, an internal name and a name for the
 * customer.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_statuses.php

    public class OrderStatuses
    {
        public string status { get; set; }
        public Status[] statuses { get; set; }

        public class Status
        {
            public int id { get; set; }
            public string name { get; set; }
            public string name_for_customer { get; set; }
        }
    }
}

/*
 * Reads the courier-list reply: a status string plus a sequence of couriers, each carrying a code
 * and a name.
 */
using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_courier.php (getCouriersList)

    public class GetCouriersListResult
    {
        public string status { get; set; }
        public IEnumerable<Courier> couriers { get; set; }

        public class Courier
        {
            public string code { get; set; }
            public string name { get; set; }
        }
    }
}

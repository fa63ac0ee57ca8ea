/*
 * Maps an order journal reply: a status plus log entries, each with its id, numeric type, order
 * id, object id string and date.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_journal.php

    public class OrderJournal
    {
        public string status { get; set; }
        public Log[] logs { get; set; }

        public class Log
        {
            public long log_id { get; set; }
            public int log_type { get; set; }
            public long order_id { get; set; }

            public string object_id { get; set; }

            public int date { get; set; }
        }
    }
}

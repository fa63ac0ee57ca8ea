/*
 * Maps a transaction data reply: a status plus nullable ship and delivery date ranges held as long
 * values.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_transactions.php

    public class OrderTransaction
    {
        public string status { get; set; }
        public long? ship_date_from { get; set; }
        public long? ship_date_to { get; set; }
        public long? delivery_date_from { get; set; }
        public long? delivery_date_to { get; set; }
    }
}

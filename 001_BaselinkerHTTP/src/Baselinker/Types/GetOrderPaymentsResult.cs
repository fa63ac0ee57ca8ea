/*
 * Maps a payments reply: a status and an array of payments, each with nullable amounts before and
 * after payment.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_payment.php

    public class GetOrderPaymentsResult
    {
        public string status { get; set; }
        public Payment[] payments { get; set; }
        
        public class Payment
        {
            public decimal? paid_before { get; set; }
            public decimal? paid_after { get; set; }

            public string external_payment_id { get; set; }

            /// <summary>
            /// Nullable, so a payment without a date deserializes as null rather than zero.
            /// </summary>
            public long? date { get; set; }
        }
    }
}

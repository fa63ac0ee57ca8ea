/*
 * One page of the payments reply, each payment method read as its numeric id and its name.
 */
namespace ShoperREST.Shoper.Types
{
    public class Payments
    {
        public class PaymentsList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        public class List
        {
            public int payment_id { get; set; }
            public string name { get; set; }
        }
    }
}

/*
 * Carries a status to set on one order, named by order_id and an optional sub_id, together with an
 * email flag and a document number.
 */
namespace Broker.BrokerTypes
{
    /// <summary>
    /// Flaga określająca w jakim statusie jest zamówienie. 
    /// </summary>
    public class OrderStatusFlag
    {
        public long order_id { get; set; }
        public string sub_id { get; set; }
        public string status { get; set; }
        public bool send_email { get; set; }
        public string document_number { get; set; }
        
        public override string ToString()
        {
            // order_id 15, sub_id "A-7" and status "sent" give "'A-7' (#15) = 'sent'".
            if (!string.IsNullOrEmpty(this.sub_id))
                return $"'{this.sub_id}' (#{this.order_id}) = '{this.status}'";
            else
                return $"#{this.order_id} = '{this.status}'";
        }

    }
}

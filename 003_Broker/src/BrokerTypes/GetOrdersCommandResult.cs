using System;
using System.Collections.Generic;
using System.Linq;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// Results for GetOrders command
    /// </summary>
    public class GetOrdersCommandResult : PostProcessibleCommand
    {
        public List<Order> Orders { get; set; }

        /// <summary>
        /// Niedobrze zdarzenia - ale potrzebne nam chyba aby przekonwertować jakios dysfunkcyjny kod na tekst
        /// </summary>
        public List<LineError> Errors { get; set; }

        public GetOrdersCommandResult()
        {
            Orders = new List<Order>();
            Errors = new List<LineError>();
        }

        /// <summary>
        /// Trims each payer tax number and turns inner spaces into dashes, for example "123 456 78
        /// 90" gives "123-456-78-90". Orders without CustomerPayment or with a null vat_id are
        /// skipped.
        /// </summary>
        public override void PostProcess(string xml)
        {
            if (Orders != null)
            {
                for (int i = 0; i < Orders.Count; i++)
                {
                    if(Orders[i].CustomerPayment != null)
                    {
                        if(Orders[i].CustomerPayment.vat_id != null)
                        {
                            Orders[i].CustomerPayment.vat_id = Orders[i].CustomerPayment.vat_id.Trim().Replace(' ', '-');
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Pozwala na zmianę kolejności zamówień na odpowiadającą że wskazanymi ids.
        /// </summary>
        /// <param name="order_ids"></param>
        public void ReorderByIds(IEnumerable<long> order_ids)
        {
            if(Orders != null)
            {
                var new_collection = new List<Broker.BrokerTypes.Order>();
                foreach (var order_id in order_ids)
                {
                    var items = Orders.Where(o => o.id == order_id);
                    if(items
                        .Any())
                    {
                        new_collection.AddRange(items);
                    }
                }

                //Te które nie pasują do docz
                var other_items = this.Orders.Where(o => !order_ids.Contains(o.id));
                if (other_items.Any())
                {
                    new_collection.AddRange(other_items);
                }

                this.Orders = new_collection;
            }
        }
    }
}

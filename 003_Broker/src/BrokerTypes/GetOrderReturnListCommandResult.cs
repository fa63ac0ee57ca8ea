/*
 * Carries order return list items in a list that starts empty. It also has a more-than-limit flag
 * and a last item offset, which are left at false and 0 until a producer sets them.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class GetOrderReturnListCommandResult
    {
        public List<OrderReturnListItem> OrderReturns { get; set; }
        public bool BrokerHasMoreOrderReturnsElementsThanLimit { get; set; }
        public int LastItemOffset { get; set; }

        public GetOrderReturnListCommandResult()
        {
            this.OrderReturns = new List<OrderReturnListItem>();
        }
    }
}

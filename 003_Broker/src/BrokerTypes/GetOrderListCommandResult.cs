using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// Results for GetOrders command
    /// </summary>
    public class GetOrderListCommandResult
    {
        /// <summary>
        /// Processed Orders List
        /// </summary>
        public List<OrderListItem> Orders { get; set; }

        /// <summary>
        /// Starts with an empty list.
        /// </summary>
        public GetOrderListCommandResult()
        {
            this.Orders = new List<OrderListItem>();
        }

        /// <summary>
        /// The list is stored as given, so null stays null.
        /// </summary>
        public GetOrderListCommandResult(List<OrderListItem> orders)
        {
            this.Orders = orders;
        }
    }
}

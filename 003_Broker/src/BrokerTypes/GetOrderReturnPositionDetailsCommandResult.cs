/*
 * Pairs an array of order return positions with an array of order position data. Both start null.
 */
namespace Broker.BrokerTypes
{
    public class GetOrderReturnPositionDetailsCommandResult
    {
        public OrderReturnPosition[] OrderReturnPositions { get; set; }
        public OrderPosition[] OrderPositonData { get; set; }
    }
}

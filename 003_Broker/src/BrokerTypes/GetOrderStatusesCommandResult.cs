/*
 * Carries order statuses as id/name pairs. The list starts empty rather than null.
 */
using System.Collections.Generic;
namespace Broker.BrokerTypes
{
    public class GetOrderStatusesCommandResult
    {
        public List<IdNamePair> Statuses;

        public GetOrderStatusesCommandResult()
        {
            Statuses = new List<IdNamePair>();
        }
    }
}

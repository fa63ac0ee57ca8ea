/*
 * Carries stores as id/name pairs. The list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class GetStoresCommandResult
    {
        public List<IdNamePair> Stores;

        public GetStoresCommandResult()
        {
            Stores = new List<IdNamePair>();
        }
    }
}

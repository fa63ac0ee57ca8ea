/*
 * Carries shipping methods as id/name pairs. The list starts empty rather than null, ready for
 * adding.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class GetShippingMethodsCommandResult
    {
        public List<IdNamePair> ShippingMethods { get; set; }

        public GetShippingMethodsCommandResult()
        {
            this.ShippingMethods = new List<IdNamePair>();
        }
    }
}

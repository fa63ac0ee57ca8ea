/*
 * Carries payment methods as id/name pairs. The list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class GetPaymentMethodsCommandResult
    {
        public List<IdNamePair> Payments;

        public GetPaymentMethodsCommandResult()
        {
            this.Payments = new List<IdNamePair>();
        }
    }
}

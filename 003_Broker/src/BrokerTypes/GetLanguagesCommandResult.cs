/*
 * Carries languages as id/name pairs. The list starts null until assigned.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class GetLanguagesCommandResult
    {
        public List<IdNamePair> Languages;
    }
}

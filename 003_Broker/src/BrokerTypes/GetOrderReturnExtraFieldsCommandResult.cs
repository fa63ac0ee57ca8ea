/*
 * Carries extra fields as id/name pairs. It starts as an empty array rather than null.
 */
namespace Broker.BrokerTypes
{
    public class GetOrderReturnExtraFieldsCommandResult
    {
        public IdNamePair[] ExtraFields;

        public GetOrderReturnExtraFieldsCommandResult()
        {
            ExtraFields = new IdNamePair[0];
        }
    }
}

/*
 * Declares an empty static class named Enums; it has no members.
 */
namespace Broker.BrokerTypes
{
    public static class Enums
    {
    }
}

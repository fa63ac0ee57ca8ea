/*
 * Empty command type deriving from Command; it adds no members.
 */
using Broker.BrokerTypes;

namespace Broker.BrokerCommands
{
    public class CommitBasicAuthCommand : Command
    {
    }
}

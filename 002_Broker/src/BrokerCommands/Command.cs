namespace Broker.BrokerCommands
{
    /// <summary>
    /// Base of every Broker command. Carries no data of its own: the request is identified by its type,
    /// which is also the root element of its XML form.
    /// </summary>
    public abstract class Command
    {
    }
}

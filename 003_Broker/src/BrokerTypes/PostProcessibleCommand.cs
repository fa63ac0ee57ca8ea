/*
 * Base for commands whose subclasses process a response XML string in PostProcess.
 */
namespace Broker.BrokerTypes
{
    public abstract class PostProcessibleCommand
    {
        public abstract void PostProcess(string xml);
    }
}

using Broker.BrokerCommands;
using Broker.BrokerTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WfSync
{
    /// <summary>
    /// Joins one connector library to WfSync: its settings page, and its client's own method for each Broker
    /// command it serves. Every subclass in this assembly is a joined connector.
    /// </summary>
    public abstract class Connector : IDisposable
    {
        public abstract StorePlatform[] Platforms { get; }

        public abstract ConfigPage CreatePage();

        /// <summary>Creates the connector's Context from the settings and its client.</summary>
        public abstract void Open(StorePlatform platform);

        /// <summary>Runs the command through the client's method for it; throws NotSupportedException when there is none.</summary>
        public virtual object Run(Command command)
        {
            throw new NotSupportedException($"{GetType().Name} has no method for {command.GetType().Name}");
        }

        /// <summary>Runs each item's action; one that throws is reported failed with its message and the rest go on.</summary>
        protected static CommandResults Each(IEnumerable<(long id, Action action)> items)
        {
            return Each(items, item => item.id, (item, result) => item.action());
        }

        /// <summary>Runs the client's method for each item; one that throws is reported failed and the rest go on.</summary>
        protected static CommandResults Each<T>(IEnumerable<T> items, Func<T, long> id, Action<T, CommandResult> run)
        {
            var results = new CommandResults();
            foreach (var item in items)
            {
                var result = new CommandResult { id = id(item), success = true };
                try
                {
                    run(item, result);
                }
                catch (Exception e)
                {
                    result.success = false;
                    result.message = e.Message;
                }
                results.Results.Add(result);
            }
            return results;
        }

        public virtual void Dispose()
        {
        }

        public static IEnumerable<Connector> All()
        {
            return typeof(Connector).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(Connector)) && !t.IsAbstract)
                .Select(t => (Connector)Activator.CreateInstance(t));
        }

        public static Connector For(StorePlatform platform)
        {
            return All().FirstOrDefault(c => c.Platforms.Contains(platform))
                ?? throw new NotSupportedException($"No connector for platform '{platform}'");
        }
    }
}

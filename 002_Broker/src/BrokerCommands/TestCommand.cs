/*
 * Command that records, when constructed, the full name and version of the assembly containing
 * this code, not of whichever program calls it.
 */
using Broker.BrokerTypes;
using System;

namespace Broker.BrokerCommands
{
    public class TestCommand : Command
    {
        public TestCommand()
        {
            AppName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            AppVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public string AppName { get; set; }

        public string AppVersion { get; set; }
    }
}

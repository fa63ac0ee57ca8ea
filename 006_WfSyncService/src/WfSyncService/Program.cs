/*
 * Hosts WfSyncService under the Windows service control manager through ServiceBase.Run.
 * RunInteractive is a console path that Main does not call: it starts the service by reflection,
 * waits for a key, stops it, and pauses one second before returning.
 */
using System.ServiceProcess;
using System;
using System.Reflection;
using System.Threading;

namespace WfSyncService
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new WfSyncService());
        }

        private static void RunInteractive(ServiceBase service)
        {
            Console.WriteLine("Services running in interactive mode.");
            Console.WriteLine();

            // OnStart and OnStop are protected, so they are looked up on ServiceBase by
            // reflection. Invoke dispatches virtually, so the WfSyncService overrides run, here
            // with an empty argument array.
            MethodInfo onStartMethod = typeof(ServiceBase).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic);
            
            Console.Write("Starting {0}...", service.ServiceName);
            onStartMethod.Invoke(service, new object[] { new string[0] });
            Console.Write("Started");
            Console.WriteLine();

            Console.WriteLine();
            Console.WriteLine("Press any key to stop the services and end the process...");
            Console.ReadKey();
            Console.WriteLine();

            MethodInfo onStopMethod = typeof(ServiceBase).GetMethod("OnStop", BindingFlags.Instance | BindingFlags.NonPublic);
            Console.Write("Stopping {0}...", service.ServiceName);
            onStopMethod.Invoke(service, null);
            Console.WriteLine("Stopped");
            Console.WriteLine("All services stopped.");
            Thread.Sleep(1000);
        }
    }
}

/*
 * Lets install tooling register the service, found through the RunInstaller attribute. The service
 * runs as LocalSystem, starts automatically, and is named WfSyncService, which matches the
 * ServiceName the service sets on itself. Both installers are added to Installers so they run
 * together.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

[RunInstaller(true)]
public class WfSyncServiceInstaller : Installer
{
    private ServiceProcessInstaller processInstaller;
    private ServiceInstaller serviceInstaller;

    public WfSyncServiceInstaller()
    {
        processInstaller = new ServiceProcessInstaller();
        serviceInstaller = new ServiceInstaller();

        // Set the service to run under the System account
        processInstaller.Account = ServiceAccount.LocalSystem;

        // Set the service to start automatically
        serviceInstaller.StartType = ServiceStartMode.Automatic;
        serviceInstaller.ServiceName = "WfSyncService";
        serviceInstaller.Description = "SOLVONIX WfSync Service";

        Installers.Add(serviceInstaller);
        Installers.Add(processInstaller);
    }
}

using SOLVONIX;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WfSync
{
    static class Program
    {
        /// <summary>
        /// WfSync.exe [/orders] [/products] [/feedback] [/config="file"]: runs the named functions for the
        /// config's platform and exits; with no function it opens the settings window.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            var config = args.FirstOrDefault(a => a.StartsWith("/config=", StringComparison.OrdinalIgnoreCase))?.Substring(8).Trim('"');
            if (config != null && (string)AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE") != Path.GetFullPath(config))
            {
                // Settings are read from the domain's config file (APP_CONFIG_FILE), so the run goes on in a
                // domain whose config file is the chosen one.
                var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Path.GetFullPath(config) };
                return AppDomain.CreateDomain("WfSync", null, setup).ExecuteAssembly(Assembly.GetExecutingAssembly().Location, args);
            }

            var functions = args.Select(a => a.TrimStart('/'))
                .Where(a => Enum.GetNames(typeof(UserConsoleData.Function)).Contains(a))
                .Select(a => (UserConsoleData.Function)Enum.Parse(typeof(UserConsoleData.Function), a)).Distinct().ToList();
            if (functions.Count == 0)
            {
                Application.EnableVisualStyles();
                Application.Run(new SettingsForm());
                return 0;
            }

            try
            {
                return functions.Aggregate(true, (ok, function) => new SyncRun(function).Run() && ok) ? 0 : 1;
            }
            catch (Exception e)
            {
                EventLog.Write(e, "WfSync");
                return 2;
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;

// Settings come from one AppDomain-wide config file, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Writes an appSettings file and points APP_CONFIG_FILE at it, as WfSync.exe does for /config; Dispose restores the previous file.
/// </summary>
public sealed class TempConfig : IDisposable
{
    readonly object previous = AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE");
    public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");

    public TempConfig(params (string key, string value)[] settings)
    {
        File.WriteAllText(Path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n<appSettings>\n"
            + string.Concat(settings.Select(s => $"<add key=\"{SecurityElement.Escape(s.key)}\" value=\"{SecurityElement.Escape(s.value)}\" />\n"))
            + "</appSettings>\n</configuration>\n");
        Point(Path);
    }

    static void Point(object file)
    {
        AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", file);
        // Mono answers GetData("APP_CONFIG_FILE") from the domain's setup, not from SetData.
        if (typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(AppDomain.CurrentDomain) is AppDomainSetup setup)
            setup.ConfigurationFile = (string)file;
    }

    public void Dispose()
    {
        Point(previous);
        File.Delete(Path);
    }
}

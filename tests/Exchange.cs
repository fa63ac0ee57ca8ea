using Broker.BrokerCommands;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using WfSync;
using Function = SOLVONIX.UserConsoleData.Function;

/// <summary>
/// A temporary ERP exchange folder with a config file that names it (and the given settings), as WfSync.exe is
/// started: Put leaves commands, Run runs a function, Result and Json read what it wrote back.
/// </summary>
public sealed class Exchange : IDisposable
{
    public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
    readonly TempConfig config;

    public Exchange(params (string key, string value)[] settings)
    {
        config = new TempConfig(settings.Append(("ErpExchangeFolder", Folder)).ToArray());
    }

    public string ConfigPath => config.Path;

    public void Put(string name, Command command)
    {
        using (var writer = File.CreateText(Path.Combine(Folder, name + ".xml")))
            new XmlSerializer(command.GetType()).Serialize(writer, command);
    }

    /// <summary>Leaves the commands as c0, c1, ..., run in that order.</summary>
    public void Put(params Command[] commands)
    {
        for (int i = 0; i < commands.Length; i++)
            Put("c" + i, commands[i]);
    }

    /// <summary>
    /// Runs the functions as WfSync.exe /config="this config" does. It runs in the test's own domain: a second domain
    /// would load a second Newtonsoft.Json under Mono, whose attributes the first one's serializer doesn't see.
    /// </summary>
    public bool Run(params Function[] functions) => functions.Aggregate(true, (ok, function) => new SyncRun(function).Run() && ok);

    public T Result<T>(string name)
    {
        using (var reader = File.OpenRead(Path.Combine(Folder, name + ".result.xml")))
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
    }

    public JToken Json(string name) => JToken.Parse(File.ReadAllText(Path.Combine(Folder, name + ".result.json")));

    public void Dispose()
    {
        config.Dispose();
        Directory.Delete(Folder, true);
    }
}

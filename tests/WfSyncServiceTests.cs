/*
 * Tests WfSyncService, the scheduler that launches WfSync.exe. One test runs the real service
 * under mono-service with a file-based registry, a schedule and a config. The others create the
 * service in-process and reach its non-public fields and methods by name through SetField and
 * Call. ScriptedWfSync puts a shell script in place of WfSync.exe that appends its arguments to
 * calls.txt, and Calls reads that file back, so the tests can check the exact command lines the
 * service issued. The shell scripts and the chmod, kill and mono-service calls need a Unix host
 * with Mono.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using WfSync.Scheduler;
using Xunit;
using ConfigItem = ConfigLoader.ConfigLoader.ConfigItem;

public class WfSyncServiceTests
{
    /// <summary>
    /// Folder of the test assembly; the end-to-end test copies the service, WfSync.exe and their
    /// libraries from here.
    /// </summary>
    static readonly string Bin = Path.GetDirectoryName(typeof(WfSyncServiceTests).Assembly.Location);

    /// <summary>
    /// A fresh GUID-named directory per test keeps calls.txt, logs and configs apart between tests;
    /// the directories are not removed afterwards.
    /// </summary>
    static string NewDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

    static string Config(string dir, string name)
    {
        var path = Path.Combine(dir, name);
        // Every config gets the same content, so tests tell configs apart only by their path on
        // the /config switch.
        File.WriteAllText(path, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"StorePlatform\" value=\"IAI\" /><add key=\"ErpExchangeFolder\" value=\".\" /></appSettings></configuration>");
        return path;
    }

    /// <summary>The connector libraries WfSync.exe references.</summary>
    static IEnumerable<string> WfSyncConnectors() =>
        typeof(WfSync.Connector).Assembly.GetReferencedAssemblies().Select(a => a.Name + ".dll").Where(f => File.Exists(Path.Combine(Bin, f)));

    static bool WaitFor(Func<bool> condition, int seconds)
    {
        // Polls every 200 ms until the deadline and returns false on timeout rather than throwing,
        // so callers that need the condition wrap it in Assert.True.
        for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
            if (condition())
                return true;
        // One last check after the loop still counts a condition that becomes true right at the
        // deadline.
        return condition();
    }

    /// <summary>A WfSync.exe that notes its command line in calls.txt, and with /hang first keeps running.</summary>
    static string ScriptedWfSync(string dir)
    {
        var exe = Path.Combine(dir, "WfSync.exe");
        // With /hang as the first argument the script replaces itself with sleep 60 and records
        // nothing; otherwise it appends all its arguments as one line to calls.txt beside itself,
        // so each launch adds one line.
        File.WriteAllText(exe, "#!/bin/sh\n[ \"$1\" = /hang ] && exec sleep 60\necho \"$@\" >> \"$(dirname \"$0\")/calls.txt\"\n");
        // Waiting for chmod ensures the script is executable before any test starts it.
        Process.Start("chmod", $"+x \"{exe}\"").WaitForExit();
        return exe;
    }

    /// <summary>
    /// A missing calls.txt means nothing has launched yet, so an empty array is returned instead of
    /// an exception.
    /// </summary>
    static string[] Calls(string dir) => File.Exists(Path.Combine(dir, "calls.txt")) ? File.ReadAllLines(Path.Combine(dir, "calls.txt")) : new string[0];

    static object Call(object service, string method, params object[] args) =>
        typeof(WfSyncService.WfSyncService).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, args);

    static void SetField(object service, string field, object value) =>
        typeof(WfSyncService.WfSyncService).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, value);

    [Fact]
    public void RunsUnderMonoServiceWithRegistrySettingsAndStops()
    {
        var dir = NewDir();
        var extra = NewDir();
        // The copied WfSync.exe also needs every connector library it references that the build
        // put in Bin.
        foreach (var file in new[] { "WfSyncService.exe", "WfSync.exe", "Broker.dll", "SolvonixTools.dll", "Newtonsoft.Json.dll" }.Concat(WfSyncConnectors()))
            File.Copy(Path.Combine(Bin, file), Path.Combine(dir, file), true);
        Config(dir, "shop.config");
        var key = Directory.CreateDirectory(Path.Combine(dir, "reg/LocalMachine/system/currentcontrolset/services/wfsyncservice")).FullName;
        // The expected log line '00:45:00' shows that TaskTimeout 45 is read as minutes.
        // AdditionalLocations is semicolon-separated and includes one directory that does not
        // exist.
        File.WriteAllText(Path.Combine(key, "values.xml"), $"<values><value name=\"TaskTimeout\" type=\"int\">45</value><value name=\"AdditionalLocations\" type=\"string\">{extra};/no/such/dir</value></values>");
        // The element name aciton matches the ScheduledTask member. The single Interval task with
        // interval 1 runs the orders action.
        File.WriteAllText(Path.Combine(dir, "Schedule.xml"), "<ScheduledTaskList><TaskList><ScheduledTask><scheduleType>Interval</scheduleType><interval>1</interval><aciton>orders</aciton></ScheduledTask></TaskList></ScheduledTaskList>");

        // --no-daemon keeps mono-service in the foreground, so the started Process is the service
        // and kill can target its Id.
        var start = new ProcessStartInfo("mono-service", $"--no-daemon -l:{dir}/service.lock -d:{dir} WfSyncService.exe") { UseShellExecute = false, WorkingDirectory = dir };
        start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "reg");
        var log = Path.Combine(dir, "WfSyncService.exe.log.txt");
        using (var service = Process.Start(start))
        {
            try
            {
                // The run's UserConsoleData.xml appearing in dir shows a scheduled run happened;
                // the 120 seconds cover service start-up plus the interval.
                Assert.True(WaitFor(() => File.Exists(Path.Combine(dir, "UserConsoleData.xml")), 120), "no scheduled run");
                Assert.True(WaitFor(() => File.ReadAllText(log).Contains("Kod wyjścia: 0"), 30));
                var text = File.ReadAllText(log);
                Assert.Contains("TaskTimeout = '00:45:00'", text);
                Assert.Contains("Additional locations = " + extra, text);
                // The service must start the WfSync.exe in its own directory with /orders and the
                // shop.config it found there.
                Assert.Contains($"'{dir}/WfSync.exe' /orders /config=\"{dir}/shop.config\"", text);
                Assert.Contains("<state>OK</state>", File.ReadAllText(Path.Combine(dir, "UserConsoleData.xml")));
            }
            finally
            {
                // After kill, the service must have logged its stop, which is checked once the
                // process has exited.
                Process.Start("kill", service.Id.ToString()).WaitForExit();
                service.WaitForExit(20000);
            }
        }
        Assert.Contains("WfSyncService STOP", File.ReadAllText(log));
    }

    [Fact]
    public void DueTasksStartWfSyncWithTheirSwitchesAndConfigs()
    {
        var dir = NewDir();
        ScriptedWfSync(dir);
        var own = Config(dir, "own.config");
        var found = Config(dir, "found.config");
        var service = new WfSyncService.WfSyncService();
        // Without a registry value the task timeout defaults to 30 minutes.
        Assert.Equal(TimeSpan.FromMinutes(30), typeof(WfSyncService.WfSyncService).GetField("taskTimeout", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service));
        // Tasks without their own configs use this list, so the feedback task below runs against
        // found.config.
        SetField(service, "configurations", new List<ConfigItem> { new ConfigItem { path = found } });

        // Waits, for at most 10 seconds, until the current second is below 55, so the rest of the
        // test likely finishes in the minute that now and the hour-and-minute tasks are built
        // from.
        WaitFor(() => DateTime.Now.Second < 55, 10);
        var now = DateTime.Now;
        var tasks = new ScheduledTaskList();
        // Of the four tasks, only this one and the today-at-this-minute DayOfWeek task are due.
        // The one dated yesterday and the one for tomorrow's weekday are not.
        tasks.TaskList.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.SpecifiedTime, specifiedTime = now, aciton = ScheduledTask.Actions.orders | ScheduledTask.Actions.products, onlySpecifiedConfigs = { own } });
        tasks.TaskList.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.SpecifiedTime, specifiedTime = now.AddDays(-1), aciton = ScheduledTask.Actions.orders });
        tasks.TaskList.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.DayOfWeek, hour = new TimeSpan(now.Hour, now.Minute, 0), days = { now.DayOfWeek }, aciton = ScheduledTask.Actions.feedback });
        tasks.TaskList.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.DayOfWeek, hour = new TimeSpan(now.Hour, now.Minute, 0), days = { now.AddDays(1).DayOfWeek }, aciton = ScheduledTask.Actions.products });
        SetField(service, "taskList", tasks);
        // Invoked as a timer tick would be, with null sender and event arguments.
        Call(service, "TaskTimer_Elapsed", null, null);

        // The two actions of one task combine into a single launch with both switches, and due
        // tasks run in list order.
        Assert.Equal(new[] { $"/orders /products /config={own}", $"/feedback /config={found}" }, Calls(dir));
    }

    [Fact]
    public void RunningWfSyncBlocksANewRunUntilItsLogIsStale()
    {
        var dir = NewDir();
        var exe = ScriptedWfSync(dir);
        var service = new WfSyncService.WfSyncService();
        var task = new ScheduledTask { aciton = ScheduledTask.Actions.orders, onlySpecifiedConfigs = { Config(dir, "a.config") } };
        var hung = Process.Start(new ProcessStartInfo(exe, "/hang") { UseShellExecute = false });
        var hungId = hung.Id;
        // Makes the service act as if it had launched the hanging process itself.
        SetField(service, "WfSyncProcess", hung);
        var log = Path.Combine(dir, "WfSync.exe.log.txt");
        // A freshly written WfSync log counts as a sign that the running process is still working.
        File.WriteAllText(log, "working");

        // A live process with a recent log blocks the run: nothing is launched and the hung
        // process is left alone.
        Call(service, "RunTask", task);
        Assert.Empty(Calls(dir));
        Assert.False(hung.HasExited);

        // Backdating the log by an hour makes it stale. The next RunTask then ends the hung
        // process and launches the task.
        File.SetLastWriteTime(log, DateTime.Now.AddHours(-1));
        Call(service, "RunTask", task);
        // GetProcessById throws ArgumentException once the process no longer exists, which proves
        // it was killed.
        Assert.Throws<ArgumentException>(() => Process.GetProcessById(hungId));
        Assert.Single(Calls(dir));

        var another = Process.Start(new ProcessStartInfo(exe, "/hang") { UseShellExecute = false });
        SetField(service, "WfSyncProcess", another);
        // OnStop must end the WfSync process the service is holding.
        Call(service, "OnStop");
        Assert.True(another.WaitForExit(5000));

        // The new script records its arguments and then sleeps, so every launch stays running
        // after it is recorded.
        File.WriteAllText(exe, "#!/bin/sh\necho \"$@\" >> \"$(dirname \"$0\")/calls.txt\"\nexec sleep 60\n");
        var stopped = new WfSyncService.WfSyncService();
        // RunTask runs on its own thread because it blocks while a launched WfSync runs; the two
        // configs mean two launches.
        var run = new Thread(() => Call(stopped, "RunTask", new ScheduledTask { aciton = ScheduledTask.Actions.orders, onlySpecifiedConfigs = { Config(dir, "b.config"), Config(dir, "c.config") } }));
        run.Start();
        // Both launches must be recorded within 10 seconds, well before the first script's
        // 60-second sleep ends.
        Assert.True(WaitFor(() => Calls(dir).Length == 2, 10));
        Call(stopped, "OnStop");
        // OnStop must make the blocked RunTask return, and no launch beyond the two may follow.
        Assert.True(run.Join(10000));
        Assert.Equal(2, Calls(dir).Length);
    }
}

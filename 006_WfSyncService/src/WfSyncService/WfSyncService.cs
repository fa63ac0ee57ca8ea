/*
 * Runs a scheduler as a Windows service that launches WfSync.exe as a child process. OnStart loads
 * the schedule, gives each interval task its own repeating timer, and starts a one-minute timer
 * that matches fixed-time and weekday tasks. Each task that fires goes through RunTask, which
 * builds command-line switches and calls RunWfSyncProcess once per configuration file or location,
 * blocking until that child exits. Timer threads share WfSyncProcess and ensure_start_flag, so one
 * child is tracked at a time, and a child whose log has been idle past the task timeout is killed
 * so a new run can start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using Microsoft.Win32;
using SOLVONIX;
using WfSync.Scheduler;
using static SOLVONIX.EventLog;
using IntervalTimer = System.Timers.Timer;

namespace WfSyncService
{
    public class WfSyncService : ServiceBase
    {
        /// <summary>
        /// Fires every taskInterval milliseconds, which is one minute. AutoReset means a new tick
        /// arrives even while an earlier tick is still blocked waiting on a child.
        /// </summary>
        private System.Timers.Timer WfSyncProcessTimer;
        /// <summary>
        /// Holds one repeating timer per Interval task, kept so OnStop can stop them.
        /// </summary>
        private List<System.Timers.Timer> intervalTimers;

        private const int taskInterval = 60000;
        private const int killDelay = 30000;
        private TimeSpan maxProcessLiveTime = new TimeSpan(10, 0, 0);
        private TimeSpan taskTimeout = TimeSpan.FromMinutes(30);
        /// <summary>
        /// Holds the child most recently published by RunWfSyncProcess. Timer threads read and
        /// replace it, and it is cleared after the child exits or is killed.
        /// </summary>
        private Process WfSyncProcess;
        private bool startupDelay;
        private ScheduledTaskList taskList;
        private List<ConfigLoader.ConfigLoader.ConfigItem> configurations;
        private ScheduledTask currentTask;
        /// <summary>
        /// Is 0 when free, and 1 while a start is being decided or a started child is not yet
        /// published. It is taken only through Interlocked.CompareExchange.
        /// </summary>
        private int ensure_start_flag;

        public WfSyncService()
        {
            this.ServiceName = "WfSyncService";
            this.CanStop = true;
            this.CanPauseAndContinue = false;
            this.AutoLog = true;

            this.intervalTimers = new List<System.Timers.Timer>();
            this.startupDelay = false;
            this.WfSyncProcess = null;
            this.ensure_start_flag = 0;
            this.currentTask = null;

            taskList = new ScheduledTaskList();
            configurations = new List<ConfigLoader.ConfigLoader.ConfigItem>();

            // Read once here, so the registry value stays fixed for the life of the service
            // instance.
            taskTimeout = GetTaskTimeout();

            this.GetConfigs();
        }

        private TimeSpan GetTaskTimeout()
        {
            // Stays 0 if the key is missing or reading throws, for example on a value that cannot
            // convert, and the check below turns that into 30. A negative value such as -5 also
            // ends at 30 minutes, while 45 gives 45 minutes.
            int timeoutMinutes = 0;
            try
            {
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\WfSyncService", false))
                {
                    if (regKey != null)
                    {
                        timeoutMinutes = Convert.ToInt32(regKey.GetValue("TaskTimeout", 30));
                    }
                }
            }
            catch { }

            if (timeoutMinutes <= 0)
            {
                timeoutMinutes = 30; // Default 30 minutes
            }

            return TimeSpan.FromMinutes(timeoutMinutes);
        }

        private void Die(string message)
        {
            SOLVONIX.EventLog.Write(message, SOLVONIX.EventLog.EventType.ERROR);
            SOLVONIX.Helper.ExitApp(SOLVONIX.Helper.ExitAppReason.ERROR);
        }

        public void TestStart(string[] args)
        {
            this.OnStart(args);
        }

        private void GetConfigs()
        {
            try
            {
                var locs = this.GetLocations();

                this.configurations = new List<ConfigLoader.ConfigLoader.ConfigItem>();
                // The base directory is scanned first, and items are appended in location order; a
                // location whose loader returns null adds nothing.
                foreach (string loc in locs)
                {
                    var configs = ConfigLoader.ConfigLoader.GetConfigs(true, loc);
                    if (configs != null)
                    {
                        this.configurations.AddRange(configs);
                    }
                }

                if (configurations != null)
                {
                    SOLVONIX.EventLog.Write($"Configurations = {String.Join(", ", configurations.Select(c => c.path))}");
                }
            }
            catch (Exception ex)
            {
                // A failure at one location abandons the remaining locations and keeps the items
                // gathered so far.
                SOLVONIX.EventLog.Write(ex, null);
            }
        }

        private IEnumerable<string> GetLocations()
        {
            List<string> locs = new List<string>();

            // Always include base directory first
            locs.Add(AppDomain.CurrentDomain.BaseDirectory);

            try
            {
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\WfSyncService"))
                {
                    if (regKey != null)
                    {
                        string addLocs = regKey.GetValue("AdditionalLocations", null)?.ToString();

                        if (!String.IsNullOrEmpty(addLocs))
                        {
                            // Drops empty entries and folders that do not exist, so
                            // "C:\A;;C:\Missing" adds only C:\A, and only if that folder exists.
                            IEnumerable<string> jointLocs = addLocs.Split(';').Where(loc => !String.IsNullOrWhiteSpace(loc) && Directory.Exists(loc));

                            SOLVONIX.EventLog.Write("Additional locations = " + String.Join(";", jointLocs));
                            locs.AddRange(jointLocs);
                            // Distinct keeps the first occurrence, so the base directory stays
                            // first. It uses exact string equality, so the same folder written
                            // with different case or a trailing backslash is listed twice.
                            locs = locs.Distinct().ToList();
                        }

                        regKey.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex, "GetLocations");
            }

            return locs;
        }

        protected override void OnStart(string[] args)
        {
            SOLVONIX.EventLog.TryLogMaintenance();

            SOLVONIX.EventLog.Write("WfSyncService START", SOLVONIX.EventLog.EventType.INFORMATION);
            SOLVONIX.EventLog.Write($"TaskTimeout = '{taskTimeout}'", SOLVONIX.EventLog.EventType.INFORMATION);

            // If deserializing fails, taskList keeps the empty list from the constructor and no
            // task is ever scheduled.
            try { taskList = ScheduledTaskList.Deserialize(); }
            catch (Exception ex) { SOLVONIX.EventLog.Write(ex, "Deserializacja harmonogramu"); }

            foreach (ScheduledTask task in taskList.TaskList)
            {
                if (task.scheduleType == ScheduledTask.ScheduleType.Interval)
                {
                    // Converts minutes to milliseconds, so 5 becomes 300000. A missing interval
                    // becomes 0, throws, and the exception leaves OnStart.
                    int interval = task.interval.GetValueOrDefault() * 1000 * 60;
                    if (interval < 1) { throw new ArgumentOutOfRangeException("interval < 1"); }

                    IntervalTimer t = new IntervalTimer();
                    t.AutoReset = true;
                    t.Interval = interval;
                    // Each foreach iteration has its own task variable, so every timer runs the
                    // task it was created for. The handler runs on a thread-pool thread.
                    t.Elapsed += (object s, ElapsedEventArgs e) => RunTask(task);
                    t.Enabled = true;
                    intervalTimers.Add(t);
                }
            }

            WfSyncProcessTimer = new System.Timers.Timer(taskInterval);
            WfSyncProcessTimer.Elapsed += new ElapsedEventHandler(TaskTimer_Elapsed);
            WfSyncProcessTimer.AutoReset = true;
            WfSyncProcessTimer.Enabled = true;

            BackgroundWorker startDelayWorker = new BackgroundWorker();
            startDelayWorker.DoWork += (object sender, DoWorkEventArgs e) =>
            {
                if (!startupDelay)
                {
                    startupDelay = true;
                    Thread.Sleep(taskInterval);
                }
            };
            startDelayWorker.RunWorkerAsync();
        }

        private void TaskTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Truncating both sides to the minute lets a SpecifiedTime of 10:07:30 match the tick
            // that falls between 10:07:00 and 10:07:59. The full date is compared too, so such a
            // task fires on one day only.
            DateTime now = RoundDown(DateTime.Now);
            DateTime today = DateTime.Now.Date;

            // A DayOfWeek task matches when the time since midnight, truncated to the minute,
            // equals t.hour exactly. An hour of 08:30:00 fires on the 08:30 tick of a listed
            // weekday.
            foreach (ScheduledTask t in taskList.TaskList)
            {
                if (t.scheduleType == ScheduledTask.ScheduleType.SpecifiedTime && RoundDown(t.specifiedTime) == now)
                {
                    RunTask(t);
                }
                else if (t.scheduleType == ScheduledTask.ScheduleType.DayOfWeek && (now - today) == t.hour && t.HasDayOfWeek(now.DayOfWeek))
                {
                    RunTask(t);
                }
            }
        }

        private void RunTask(ScheduledTask task)
        {
            SOLVONIX.EventLog.Write($"Uruchamianie: {task.ToString()}");

            try
            {
                // currentTask is read only to name the task in the warning about a child that is
                // still running.
                currentTask = task;

                string args = string.Empty;
                // The action is formatted as flags, so "A, B" is split on comma and space into A
                // and B, and the result is "/A /B".
                IEnumerable<string> flags = task.aciton.ToString("F").Split(", ".ToCharArray()).Where(a => !String.IsNullOrEmpty(a));
                args = string.Join(" ", flags.Select(a => $"/{a}"));
                if (args == string.Empty)
                    throw new Exception("Błąd wewnętrzny: arguments == string.Empty");

                bool hasAnySpecifiedConfigs = task.onlySpecifiedConfigs != null && task.onlySpecifiedConfigs.Any();

                bool hasAnyConfigFile = configurations != null && configurations.Any();

                // Targets are chosen in this order: the task's own config list, else every loaded
                // configuration, else each location with no /config switch. Targets run one after
                // another because RunWfSyncProcess blocks until each child ends.
                if (hasAnySpecifiedConfigs)
                {
                    foreach (var config in task.onlySpecifiedConfigs)
                    {
                        // A bare file name yields an empty folder, which RunWfSyncProcess replaces
                        // with the base directory; otherwise WfSync.exe is expected beside the
                        // config file.
                        string location = Path.GetDirectoryName(config);
                        RunWfSyncProcess($"{args} /config=\"{config}\"", location);
                    }
                }
                else if (hasAnyConfigFile)
                {
                    foreach (ConfigLoader.ConfigLoader.ConfigItem configFile in configurations)
                    {
                        string loc2 = Path.GetDirectoryName(configFile.path);
                        RunWfSyncProcess($"{args} /config=\"{configFile.path}\"", loc2);
                    }
                }
                else
                {
                    foreach (string loc in this.GetLocations())
                    {
                        RunWfSyncProcess(args, loc);
                    }
                }

                currentTask = null;
            }
            catch (Exception ex)
            {
                // An exception ends this task's loop, so later targets are not run this time.
                SOLVONIX.EventLog.Write(ex, null);
            }
        }

        private bool EnsureProcessCanStart()
        {
            // Blocks a second concurrent check while a first is still deciding, for example when
            // an interval timer and the minute timer fire together. A check that allows a start
            // keeps the flag until RunWfSyncProcess has published the started process.
            if (Interlocked.CompareExchange(ref ensure_start_flag, 1, 0) == 0)
            {
                bool canStart = true;
                try
                {
                    // A null or exited child falls through to the final return true, and the flag
                    // stays held for the caller to release.
                    if (this.WfSyncProcess != null && !this.WfSyncProcess.HasExited)
                    {
                        // Liveness is judged by the last write time of a log named after the full
                        // executable path plus ".log.txt".
                        string logFileName = WfSyncProcess.StartInfo.FileName + ".log.txt";

                        var lateness = TimeSpan.Zero;
                        bool killPossible = false;

                        if (File.Exists(logFileName))
                        {
                            lateness = System.DateTime.Now - System.IO.File.GetLastWriteTime(logFileName);
                        }

                        string outMsg = $"Poprzedni proces #{WfSyncProcess.Id} ({currentTask}) jeszcze nie zakończył się.";
                        // With no log file, lateness stays zero, so the child is neither timed out
                        // nor killed, and the new run is refused.
                        if (lateness != TimeSpan.Zero)
                        {
                            outMsg += $" Ostatni zapis do logu ('{logFileName}'): {Math.Floor(lateness.TotalMinutes)} min temu.";
                            // With the default 30-minute timeout, a log last written 42 minutes
                            // ago leads to a kill, while one written 12 minutes ago refuses the
                            // new run.
                            if (lateness >= taskTimeout)
                            {
                                killPossible = true;
                                outMsg += $" Próba zamknięcia #{WfSyncProcess.Id}.";
                            }
                            else
                            {
                                outMsg += " Nowe zadanie nie zostanie uruchomione.";
                            }
                        }

                        SOLVONIX.EventLog.Write(outMsg, EventType.WARNING);

                        if (killPossible)
                        {
                            KillWfsyncProcess();
                            // After a kill, canStart stays true, so the flag stays held until the
                            // caller's start releases it.
                            return true;
                        }
                        else
                        {
                            canStart = false;
                            return false;
                        }
                    }
                }
                catch
                {
                    canStart = false;
                    // The flag is released before rethrowing so later checks are not blocked for
                    // good. The exception reaches RunTask's catch.
                    throw;
                }
                finally
                {
                    if (!canStart)
                        ensure_start_flag = 0;
                }
            }
            else
            {
                // Another thread holds the flag, so this run is skipped rather than queued.
                SOLVONIX.EventLog.Write("Uruchomienie nie jest możliwe - oczekiwanie na zamknięcie procesu");
                return false;
            }

            // No process or the process has exited
            return true;
        }

        private void KillWfsyncProcess()
        {
            try
            {
                // The InvalidOperationException that Kill throws for a child with no running
                // process is ignored by the catch below, and the field is left unchanged.
                this.WfSyncProcess?.Kill();
                this.WfSyncProcess?.WaitForExit();
                SOLVONIX.EventLog.Write("Proces został zamknięty.");

                try
                {
                    // Once the field is cleared, the RunWfSyncProcess call that started this child
                    // finds it no longer matches and does not touch the field.
                    this.WfSyncProcess.Dispose();
                    this.WfSyncProcess = null;
                }
                catch
                {
                }
            }
            catch (InvalidOperationException)
            {
            }
            catch (Exception ex)
            {
                // Other failures are rethrown with only their message kept, and they pass out of
                // EnsureProcessCanStart to RunTask.
                throw new Exception("Zamknięcie procesu nie powiodło się: " + ex.Message);
            }
        }

        protected override void OnCustomCommand(int command)
        {
        }

        private void RunWfSyncProcess(string arguments, string location)
        {
            if (EnsureProcessCanStart())
            {
                // location is empty when a config path has no folder part.
                if (String.IsNullOrEmpty(location))
                {
                    location = AppDomain.CurrentDomain.BaseDirectory;
                }

                var exePath = Path.Combine(location, "WfSync.exe");

                SOLVONIX.EventLog.Write("Uruchamianie: '" + exePath + "' " + arguments);

                try
                {
                    // The shared field is set only once the process has started, so a check from
                    // another timer thread never meets a process that has none behind it; this run
                    // keeps its own reference in case that thread kills it.
                    var process = new Process();
                    process.StartInfo = new ProcessStartInfo(exePath, arguments);
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.UseShellExecute = false;
                    // Working from the executable's folder makes relative paths in the child
                    // resolve there.
                    process.StartInfo.WorkingDirectory = Path.GetDirectoryName(exePath);
                    try
                    {
                        process.Start();
                        WfSyncProcess = process;
                    }
                    finally
                    {
                        // The flag is released whether or not Start succeeds, and only after the
                        // field is set, which ends the hold taken in EnsureProcessCanStart.
                        ensure_start_flag = 0;
                    }
                    SOLVONIX.EventLog.Write($"Uruchomiono #{process.Id}");

                    // Blocks this timer thread until the child ends, whether by itself or by a
                    // kill. Ticks that arrive meanwhile find the child still running.
                    process.WaitForExit();

                    SOLVONIX.EventLog.Write($"Kod wyjścia: " + process.ExitCode);
                    try
                    {
                        process.Dispose();
                        // The field is cleared only if no later start or kill has replaced it.
                        if (WfSyncProcess == process)
                            WfSyncProcess = null;
                    }
                    catch
                    {
                    }
                }
                catch (Exception ex)
                {
                    SOLVONIX.EventLog.Write("Uruchamianie procesu nie powiodło się: " + ex.Message, type: SOLVONIX.EventLog.EventType.WARNING);
                }
            }
        }


        protected override void OnStop()
        {
            SOLVONIX.EventLog.Write("WfSyncService STOP");
            // The timers stop, and the start flag is taken for good once a start under way has
            // published its process, so the process killed below is the last one started.
            WfSyncProcessTimer?.Stop();
            intervalTimers.ForEach(t => t.Stop());
            // Spins every 10 ms until the flag is free, then keeps it, so no later check can pass
            // and no new child gets published.
            while (Interlocked.CompareExchange(ref ensure_start_flag, 1, 0) != 0)
                Thread.Sleep(10);
            if (WfSyncProcess != null)
            {
                try
                {
                    // Only the tracked child is killed. Kill errors, such as the child exiting in
                    // the meantime, are ignored.
                    if (!WfSyncProcess.HasExited)
                        WfSyncProcess.Kill();
                }
                catch { }
            }
        }

        private static DateTime RoundDown(DateTime dt)
        {
            // Truncates to whole minutes by ticks and keeps Kind, so 10:07:42.5 becomes 10:07:00.
            TimeSpan floor = new TimeSpan(0, 1, 0);
            var remainder = dt.Ticks % floor.Ticks;
            return new DateTime(dt.Ticks - remainder, dt.Kind);
        }
    }
}

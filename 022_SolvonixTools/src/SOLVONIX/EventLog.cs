using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SOLVONIX
{
    /// <summary>
    /// The program's text log, "&lt;program path&gt;.log.txt" beside the running program (e.g.
    /// WfSync.exe.log.txt, whose last write time WfSyncService reads as the run's heartbeat).
    /// TryLogMaintenance moves old or large logs into the "log-archive" folder beside it.
    /// Nothing here throws: a line that cannot be written is lost.
    /// </summary>
    public static class EventLog
    {
        public enum EventType
        {
            INFORMATION,
            WARNING,
            ERROR
        }

        private const long MaxLogSize = 5 * 1024 * 1024;
        private const int MaxLogAgeDays = 30;
        private const int ArchivesKept = 20;
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private static readonly object sync = new object();

        /// <summary>
        /// The full path of the running program. In an AppDomain that has no entry assembly the
        /// program is the first command-line item.
        /// </summary>
        public static string GetAssemblyLocation()
        {
            var entry = Assembly.GetEntryAssembly();
            return Path.GetFullPath(entry != null ? entry.Location : Environment.GetCommandLineArgs()[0]);
        }

        private static string LogFile => GetAssemblyLocation() + ".log.txt";

        public static void Write(string message, EventType type = EventType.INFORMATION)
        {
            try
            {
                string line = string.Format("{0} #{1} {2}: {3}{4}", DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture),
                    Process.GetCurrentProcess().Id, type, message, Environment.NewLine);
                lock (sync)
                    File.AppendAllText(LogFile, line);
            }
            catch
            {
            }
        }

        public static void Write(Exception ex, string context = null)
        {
            Write(context == null ? Convert.ToString(ex) : context + ": " + ex, EventType.ERROR);
        }

        /// <summary>
        /// Moves the log into log-archive once it is larger than MaxLogSize or its first line is
        /// older than MaxLogAgeDays, and keeps only the newest ArchivesKept archives of this program.
        /// </summary>
        public static void TryLogMaintenance()
        {
            try
            {
                var log = new FileInfo(LogFile);
                if (!log.Exists)
                    return;

                string first = File.ReadLines(log.FullName).FirstOrDefault() ?? "";
                bool old = first.Length >= TimeFormat.Length &&
                    DateTime.TryParseExact(first.Substring(0, TimeFormat.Length), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime started) &&
                    started < DateTime.Now.AddDays(-MaxLogAgeDays);
                if (!old && log.Length <= MaxLogSize)
                    return;

                string archive = Path.Combine(log.DirectoryName, "log-archive");
                string name = Path.GetFileName(GetAssemblyLocation());
                lock (sync)
                {
                    Directory.CreateDirectory(archive);
                    log.MoveTo(Path.Combine(archive, $"{name}.{DateTime.Now:yyyyMMdd-HHmmss-fff}.log.txt"));
                }

                foreach (var file in Directory.GetFiles(archive, name + ".*.log.txt").OrderByDescending(f => f).Skip(ArchivesKept))
                    File.Delete(file);
            }
            catch (Exception ex)
            {
                Write(ex, "TryLogMaintenance");
            }
        }
    }
}

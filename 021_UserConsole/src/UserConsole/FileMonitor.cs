/*
 * Watches one file by polling it on a Windows Forms timer and raises FileModified with the file's
 * path when a change is detected. In AnyModification mode, a changed length or last write time
 * counts as a change. In ContentModification mode, only bytes that differ from the previous read
 * count. The first successful poll only records these baselines and raises nothing. The timer is
 * created stopped, so the caller must set enabled to true to begin polling.
 */
using SOLVONIX;
using System;
using System.IO;
using System.Windows.Forms;

namespace UserConsole
{
    internal class FileMonitor : IDisposable
    {
        public string file_path { get; private set; }
        public TimeSpan delay { get; private set; }
        public event EventHandler<string> FileModified;
        /// <summary>
        /// Reads as false when there is no timer; setting it starts or stops polling.
        /// </summary>
        public bool enabled { get => monitoring_timer?.Enabled ?? false; set { monitoring_timer.Enabled = value; } }
        public Mode mode { get; private set; }
        DateTime last_write_time;
        /// <summary>
        /// Null means no size baseline has been recorded yet.
        /// </summary>
        long? file_size;
        Timer monitoring_timer;
        bool disposing;
        string last_log_message;
        byte[] file_content;
        /// <summary>
        /// Set while FileModified handlers run, so a lookup that starts during that time returns
        /// without doing anything.
        /// </summary>
        bool file_lookup_suspended;

        public FileMonitor(string file_path, Mode mode, TimeSpan? delay = null)
        {
            this.file_path = file_path;
            this.mode = mode;
            // With no delay given, the file is polled every 3 seconds.
            this.delay = delay ?? TimeSpan.FromSeconds(3);

            last_write_time = DateTime.MinValue;
            file_size = null;
            disposing = false;
            file_content = null;
            file_lookup_suspended = false;

            monitoring_timer = new Timer();
            // The delay is converted to whole milliseconds, so fractional seconds are kept: 2.5 s
            // gives 2500 ms.
            monitoring_timer.Interval = (int)this.delay.TotalMilliseconds;
            monitoring_timer.Tick += (e1, a1) => { FileChangeLookup(); };
        }

        private void FileChangeLookup()
        {
            // If the file is missing, nothing is compared and the old baselines are kept for when
            // it reappears.
            if (File.Exists(file_path) && !file_lookup_suspended)
            {
                try
                {
                    bool content_changed = false;
                    bool file_size_changed = false;
                    bool file_mod_date_changed = false;

                    var fi = new FileInfo(file_path);
                    if (mode == Mode.ContentModification)
                    {
                        byte[] b = null;
                        // FileShare.ReadWrite lets the file be read while another process still
                        // has it open for writing.
                        using (var fs = new FileStream(file_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            b = new byte[fs.Length];
                            using (BinaryReader br = new BinaryReader(fs))
                            {
                                b = br.ReadBytes((int)fs.Length);
                            }
                        }

                        // The first read only stores the content baseline, so it never counts as a
                        // change.
                        if (file_content == null)
                        {
                            file_content = b;
                        }
                        else if (!CompareByteArrays(b, file_content))
                        {
                            file_content = b;
                            content_changed = true;
                        }
                    }

                    // On the first poll the baseline is set to the current length, so the
                    // comparison below finds no change.
                    if (file_size == null)
                    {
                        file_size = fi.Length;
                    }

                    if (file_size != fi.Length)
                    {
                        file_size = fi.Length;
                        file_size_changed = true;
                    }

                    // DateTime.MinValue marks that no timestamp baseline has been recorded yet.
                    if (last_write_time == DateTime.MinValue)
                    {
                        last_write_time = fi.LastWriteTime;
                    }

                    if (last_write_time != fi.LastWriteTime)
                    {
                        last_write_time = fi.LastWriteTime;
                        file_mod_date_changed = true;
                    }

                    // Content is read only in ContentModification mode, so in AnyModification mode
                    // only size or time decide. For example, a save that rewrites identical bytes
                    // updates LastWriteTime, which fires in AnyModification mode but not in
                    // ContentModification mode.
                    if ((mode == Mode.AnyModification && (content_changed || file_size_changed || file_mod_date_changed)) ||
                        (mode == Mode.ContentModification && content_changed))
                    {
                        file_lookup_suspended = true;
                        FileModified?.Invoke(this, file_path);
                        file_lookup_suspended = false;
                    }
                }
                catch (Exception e1)
                {
                    // An I/O failure such as a locked file is logged, and the lookup is simply
                    // tried again on the next tick.
                    Log(e1);
                }
                finally
                {
                    file_lookup_suspended = false;
                }
            }
        }

        /// <summary>
        /// Compares the lengths first, then the bytes one by one, and returns false at the first
        /// difference.
        /// </summary>
        private bool CompareByteArrays(byte[] a, byte[] b)
        {
            if ((a?.Length ?? -1) != (b?.Length ?? -1)) { return false; }

            for (long i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i]) { return false; }
            }

            return true;
        }

        private void Log(Exception e)
        {
            var details = ExceptionHelpers.GetExceptionFormattedDetails(e);
            // The same failure repeating on every tick is written once, until a different one
            // occurs.
            if (details != last_log_message)
            {
                EventLog.Write(e);
                last_log_message = details;
            }
        }

        public void Dispose()
        {
            disposing = true;
            monitoring_timer.Enabled = false;

            monitoring_timer.Dispose();
            disposing = false;
        }

        /// <summary>
        /// Chooses which detected changes raise FileModified.
        /// </summary>
        public enum Mode
        {
            AnyModification, ContentModification
        }
    }
}

/*
 * Keeps the latest run result for each function in a file beside the assembly, and reads it back
 * for display. SaveResult reads the stored set, merges the new result in place of any entry for
 * the same function, and rewrites the whole file. GetAllResults and GetChecksum read through
 * ReadAllText, which opens the file with read-write sharing so it can be read while another handle
 * has it open. Failures are logged with EventLog.Write and swallowed, so callers see an empty set
 * or 0 instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SOLVONIX
{
    [Serializable]
    public class UserConsoleData
    {
        #region enums

        /// <summary>
        /// None is 0 and the rest are distinct bits, so states combine; for example, Warning |
        /// Running is 10.
        /// </summary>
        [Flags]
        public enum State
        {
            None,
            OK = 1,
            Warning = 2,
            Error = 4,
            Running = 8
        }

        public enum Function
        {
            orders,
            products,
            feedback
        }

        #endregion enums

        [Serializable]
        public class Result
        {
            /// <summary>
            /// Every new Result starts stamped with the current process id and local time, and with
            /// an empty descriptions list.
            /// </summary>
            public Result()
            {
                this.pid = Process.GetCurrentProcess().Id;
                this.ts = DateTime.Now;
                this.descriptions = new List<string>();
            }

            public Function function { get; set; }

            public DateTime ts { get; set; }

            public int pid { get; set; }

            public State state { get; set; }

            public int items_processed { get; set; }

            public int items_failed { get; set; }

            public string config_name { get; set; }
            public List<string> descriptions { get; set; }

            /// <summary>
            /// Builds a Polish label for the function, then the counts; products with 12 processed
            /// and 2 failed gives "Towary: przesłane 12, nieudane 2". The failed part is added only
            /// when the count is above 0.
            /// </summary>
            public override string ToString()
            {
                string text = "";

                if (this.function == Function.orders)
                    text = "Zamówienia";
                else if (this.function == Function.products)
                    text = "Towary";
                else if (this.function == Function.feedback)
                    text = "Akt. zwrotna";

                text += string.Format(": przesłane {0}", this.items_processed);
                if (this.items_failed > 0)
                    text += string.Format(", nieudane {0}", this.items_failed);

                return text;
            }
        }

        [Serializable]
        public class AllResults
        {
            public AllResults()
            {
                // Starts as an empty array, not null, so it can be enumerated at once.
                this.results = new Result[0];
            }

            public Result[] results { get; set; }

            /// <summary>
            /// Keeps one result per function: entries whose function matches are dropped and the
            /// new one is appended. Merging orders into [orders, products] gives [products,
            /// orders].
            /// </summary>
            public void Merge(Result result)
            {
                var l = new List<Result>();
                // A null array is treated as empty.
                if (this.results != null)
                    l = new List<Result>(this.results.Except(this.results.Where(r => r.function == result.function)));

                l.Add(result);

                this.results = l.ToArray();
            }
        }

        /// <summary>
        /// The path is fixed once, when the type is initialised.
        /// </summary>
        public static string FileLocation = System.IO.Path.Combine(Helper.GetAssemblyDir(), "UserConsoleData.xml");

        public static void SaveResult(Result result)
        {
            try
            {
                // Read, merge, write replaces the whole file. The counts are clamped after Merge,
                // which still works because the set holds this same object. A count of -3 is
                // stored as 0.
                var results = ReadAllResults();
                results.Merge(result);
                if (result.items_processed < 0)
                    result.items_processed = 0;
                if (result.items_failed < 0)
                    result.items_failed = 0;
                var xml = results.Serialize();
                File.WriteAllText(FileLocation, xml);
            }
            catch (Exception exc)
            {
                // The error is only logged, so the caller cannot tell that the save failed.
                EventLog.Write(exc, "UserConsoleData.SaveResult");
            }
        }

        public static void CreateFileIfNotExists()
        {
            try
            {
                // An existing file is left untouched.
                if (!File.Exists(FileLocation))
                {
                    var results = new AllResults();
                    var xml = results.Serialize();
                    File.WriteAllText(FileLocation, xml);
                }
            }
            catch (Exception exc)
            {
                EventLog.Write(exc, "UserConsoleData.SaveResult");
            }
        }

        public static AllResults GetAllResults()
        {
            var results = new AllResults();
            try
            {
                // If reading fails, the empty set created above is returned.
                results = ReadAllResults();
                if (results.results == null)
                    results.results = new Result[0];
            }
            catch (Exception exc)
            {
                EventLog.Write(exc, "UserConsoleData.GetAllResults");
            }
            return results;
        }

        /// <summary>
        /// The stored results, or an empty set when there is no file. A file that can't be read
        /// or parsed throws.
        /// </summary>
        private static AllResults ReadAllResults()
        {
            return File.Exists(FileLocation) ? ReadAllText(FileLocation).Deserialize<AllResults>() : new AllResults();
        }

        /// <summary>
        /// Hashes the file text, and returns 0 when the file is missing or unreadable. Where string
        /// hashing is randomized per process, values can be compared only within one process.
        /// </summary>
        public static int GetChecksum()
        {
            try
            {
                if (File.Exists(FileLocation))
                {
                    return ReadAllText(FileLocation).GetHashCode();
                }
            }
            catch (Exception exc)
            {
                EventLog.Write(exc, "UserConsoleData.GetAllResults");
            }
            return 0;
        }

        private static string ReadAllText(string file)
        {
            // Read-write sharing lets this open succeed while another handle has the file open for
            // writing.
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var sr = new StreamReader(fs))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}

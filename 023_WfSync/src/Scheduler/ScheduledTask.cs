using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WfSync.Scheduler
{
    /// <summary>
    /// One entry of the schedule that WfSyncService runs: what WfSync.exe does (aciton) and when.
    /// </summary>
    public class ScheduledTask
    {
        public enum ScheduleType { Interval, SpecifiedTime, DayOfWeek }

        /// <summary>The member names are WfSync.exe's switches.</summary>
        [Flags]
        public enum Actions { orders = 1, products = 2, feedback = 4 }

        public ScheduleType scheduleType { get; set; }

        /// <summary>Minutes between runs of an Interval task.</summary>
        public int? interval { get; set; }

        public DateTime specifiedTime { get; set; }

        /// <summary>Time of day of a DayOfWeek task.</summary>
        [XmlIgnore]
        public TimeSpan hour { get; set; }

        [XmlElement("hour")]
        public string hourText
        {
            get => hour.ToString();
            set => hour = TimeSpan.Parse(value);
        }

        public List<DayOfWeek> days { get; set; } = new List<DayOfWeek>();

        public Actions aciton { get; set; }

        public List<string> onlySpecifiedConfigs { get; set; } = new List<string>();

        public bool HasDayOfWeek(DayOfWeek day) => days.Contains(day);

        public override string ToString()
        {
            string when = scheduleType == ScheduleType.Interval ? $"co {interval} min"
                : scheduleType == ScheduleType.SpecifiedTime ? $"{specifiedTime:yyyy-MM-dd HH:mm}"
                : $"{string.Join(",", days)} {hour:hh\\:mm}";
            return $"{scheduleType} {aciton:F} {when}";
        }
    }

    public class ScheduledTaskList
    {
        /// <summary>The schedule file beside the program.</summary>
        public static string FileLocation => System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schedule.xml");

        public List<ScheduledTask> TaskList { get; set; } = new List<ScheduledTask>();

        public static ScheduledTaskList Deserialize()
        {
            using (var reader = System.IO.File.OpenRead(FileLocation))
                return (ScheduledTaskList)new XmlSerializer(typeof(ScheduledTaskList)).Deserialize(reader);
        }
    }
}

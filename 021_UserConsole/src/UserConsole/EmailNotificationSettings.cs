/*
 * Exposes the email notification switches as static flags, in an instant group and a bulk group,
 * each with OK, warning and error levels. Every access reads SettingsRegistry again, so changed
 * settings take effect at once.
 */
using UserConsole.Helpers;

namespace UserConsole
{
    internal class EmailNotificationSettings
    {
        /// <summary>
        /// True when at least one instant level is enabled; evaluation stops at the first enabled
        /// flag, so later settings are not read.
        /// </summary>
        internal static bool NotifyAny_Instant { get { return NotifyOk_Instant || NotifyWarning_Instant || NotifyError_Instant; } }

        internal static bool NotifyOk_Instant => SettingsRegistry.Get<bool>("NotifyOk_Instant");

        internal static bool NotifyWarning_Instant => SettingsRegistry.Get<bool>("NotifyWarning_Instant");

        internal static bool NotifyError_Instant => SettingsRegistry.Get<bool>("NotifyError_Instant");

        internal static bool NotifyAny_Bulk { get { return NotifyOk_Bulk || NotifyWarning_Bulk || NotifyError_Bulk; } }

        internal static bool NotifyOk_Bulk => SettingsRegistry.Get<bool>("NotifyOk_Bulk");

        internal static bool NotifyWarning_Bulk => SettingsRegistry.Get<bool>("NotifyWarning_Bulk");

        internal static bool NotifyError_Bulk => SettingsRegistry.Get<bool>("NotifyError_Bulk");
    }
}

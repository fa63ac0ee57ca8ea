/*
 * Converts milliseconds since the 1970 Unix epoch, treated as UTC, to local time.
 */
using System;

namespace Selesto.Helpers {
    public static class DateTimeExtensions {
        public static DateTime FromUnixTimestamp(this long ts) {
            var t = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return t.AddMilliseconds(ts).ToLocalTime();
        }
    }
}

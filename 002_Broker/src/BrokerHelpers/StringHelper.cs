/*
 * String helpers for length truncation and for a UTC timestamp string with encoded colons.
 */
using System;

namespace Broker.BrokerHelpers
{
    public static class StringHelper
    {
        public static string Truncate(string s, int maxLength)
        {
            if (s == null) return string.Empty;
            
            // For example, "abcdef" with 3 gives "abc"; a negative maxLength makes Substring
            // throw.
            if (s.Length > maxLength) return s.Substring(0, maxLength);
            return s;
        }

        public static string ToCustomEncodedString(this DateTime dateTime)
        {
            // Converts to UTC first, then yields text ending like T10%3A05%3A07.123Z, with
            // milliseconds kept and colons percent-encoded.
            DateTime utcTime = dateTime.ToUniversalTime();
            string isoFormatted = utcTime.ToString("yyyy-MM-ddTHH:mm:ss.fff");
            string encoded = isoFormatted.Replace(":", "%3A");
            return encoded + "Z";
        }
    }
}

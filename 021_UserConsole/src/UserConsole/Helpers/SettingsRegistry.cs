using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UserConsole.Helpers
{
    /// <summary>
    /// The console's settings: one value per setting name under the current user's key
    /// HKCU\Software\SOLVONIX\UserConsole. A missing value reads as the type's default (false, null, 0).
    /// </summary>
    public static class SettingsRegistry
    {
        const string KeyPath = @"Software\SOLVONIX\UserConsole";

        public static T Get<T>(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                var value = key?.GetValue(name);
                return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        public static void Set(string name, object value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
                key.SetValue(name, value);
        }

        public static Dictionary<string, object> GetAll()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
                return key?.GetValueNames().ToDictionary(name => name, name => key.GetValue(name)) ?? new Dictionary<string, object>();
        }
    }
}

/*
 * Reads the appSettings section of the exe configuration, with typed getters layered on GetString.
 * Each getter reopens the configuration through GetConfiguration, which uses an APP_CONFIG_FILE
 * path set on the AppDomain and otherwise the running exe's config. Missing keys and unparsable
 * values are not errors: they become an empty string, 0, false or a caller-supplied enum default.
 * Values stored as "id - name" are cut to their id part by ParsePrefixValue, and masked values are
 * decoded with Helper.UnmaskString using XorKey.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace BrariVio
{
    public class Settings
    {
        /// <summary>
        /// XOR Key
        /// </summary>
        public static string XorKey = "UIOEBG39N";

        public static string GetString(string val)
        {
            // A null or empty key returns an empty string without opening the configuration.
            if (String.IsNullOrEmpty(val)) return String.Empty;

            var configuration = GetConfiguration();

            string value = null;

            try
            {
                // Read errors are swallowed; a missing key and a failed read both end as an empty
                // string, the same as a key whose value is empty.
                if (configuration.AppSettings.Settings.AllKeys.Contains(val))
                {
                    value = configuration.AppSettings.Settings[val].Value;
                }
            }
            catch { }

            if (value == null)
            {
                value = String.Empty;
            }

            return value;
        }

        public static T GetEnum<T>(string s, T default_value) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enum");
            }


            // The value goes through GetPrefixValue, so a stored "IC_DPH - description" parses as
            // IC_DPH. Enum.Parse also accepts numeric text such as "2", and empty or unknown text
            // returns default_value.
            string value = GetPrefixValue(s);

            try
            {
                return (T)Enum.Parse(typeof(T), value);
            }
            catch
            {
                return default_value;
            }
        }

        /// <summary>
        /// Checks if setting key exists in configuration
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool Exists(string s)
        {
            var configuration = GetConfiguration();
            // Unlike GetString, this lets configuration errors propagate.
            return (configuration.AppSettings.Settings.AllKeys.Contains(s));
        }

        public static List<string> GetKeys(string prefix)
        {
            List<string> results = new List<string>();

            var configuration = GetConfiguration();

            foreach (string key in configuration.AppSettings.Settings.AllKeys)
            {
                // IndexOf(prefix) == 0 keeps keys starting with prefix, using a culture-sensitive
                // comparison; a null prefix and an empty prefix both keep every key.
                if (prefix == null || key.IndexOf(prefix) == 0) results.Add(key);
            }

            return results;
        }

        /// <summary>
        /// Returns unmasked string value. Returns EMPTY value if KEY does not exist
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetStringMasked(string val)
        {
            // A missing key gives "", which decodes to "" and stays ""; malformed Base64 is caught
            // and also gives "".
            string value = GetString(val);
            try
            {
                value = Helper.UnmaskString(value, XorKey);
            }
            catch
            {
                return "";
            }
            return value;
        }

        public static int GetInt(string val)
        {
            return GetNumber<int>(val);
        }

        public static long GetLong(string val)
        {
            return GetNumber<long>(val);
        }

        public static bool GetBool(string val)
        {
            // Only a value that converts to 1 is true; text such as "true" fails the int
            // conversion, becomes 0 and gives false.
            return GetInt(val) == 1;
        }

        public static decimal GetDecimal(string val)
        {
            return GetNumber<decimal>(val);
        }

        private static T GetNumber<T>(string val)
        {
            string value = GetString(val);
            T number = default(T);

            // default(T) boxes as a zero of T, so these checks let only decimal, int and long
            // through. Convert.ChangeType then parses with the current culture, and empty or
            // invalid text leaves that zero.
            if (!(number is decimal) && !(number is Int32) && !(number is long)) throw new TypeAccessException(String.Format("GetNumber<T>: unusable type '{0}'", number.GetType()));

            try
            {
                number = (T)Convert.ChangeType(value, typeof(T));
            }
            catch { }

            return number;
        }

        private static System.Configuration.Configuration GetConfiguration()
        {
            // APP_CONFIG_FILE is the AppDomain data slot that holds the configuration file path;
            // when it is set, that exact file is mapped and opened.
            string exeConfigPath = (string)AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE");

            // brak specjalnej flagi wskazującej na plik - zwróć domyślny 
            if (String.IsNullOrEmpty(exeConfigPath))
            {
                return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }

            // konfiguracja użytkownika

            var configMap = new ExeConfigurationFileMap();
            configMap.ExeConfigFilename = exeConfigPath;
            return ConfigurationManager.OpenMappedExeConfiguration(configMap,
                ConfigurationUserLevel.None);
        }

        public static string GetPrefixValue(string s)
        {
            return ParsePrefixValue(GetString(s));
        }

        public static int GetPrefixValueInt(string s)
        {
            string value = ParsePrefixValue(GetString(s));
            int result;

            try
            {
                // Convert.ToInt32 throws on empty or non-numeric text, which becomes 0.
                result = Convert.ToInt32(value);
            }
            catch
            {
                result = 0;
            }

            return result;
        }

        public static string ParsePrefixValue(string s)
        {
            try
            {
                // Splits on " - " and keeps the first non-empty piece: "12 - Main store" gives
                // "12", and text without the separator is returned whole. Empty text yields no
                // pieces, so the index throws and the catch returns the input unchanged (null
                // included).
                return s.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries)[0];
            }
            catch
            {
                return s;
            }
        }
    }
}

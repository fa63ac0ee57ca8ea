using BrariVio;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace SolvonixTools
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The members of an enum as combo-box items "Name - Description" (only "Name" where the
        /// member has no [Description]). The part before " - " is what ParseEnum and
        /// BrariVio.Settings.GetEnum read back.
        /// </summary>
        public static object[] GetOptionsWithLabels(Type enumType)
        {
            return Enum.GetNames(enumType).Select(name =>
            {
                string description = enumType.GetField(name).GetCustomAttribute<DescriptionAttribute>()?.Description;
                return (object)(string.IsNullOrEmpty(description) ? name : name + " - " + description);
            }).ToArray();
        }

        /// <summary>
        /// Parses a member name, or an item "Name - Description"; null or unknown text gives
        /// defaultValue.
        /// </summary>
        public static T ParseEnum<T>(string text, T defaultValue, bool ignoreCase) where T : struct
        {
            return Enum.TryParse(Settings.ParsePrefixValue(text)?.Trim(), ignoreCase, out T value) ? value : defaultValue;
        }
    }
}

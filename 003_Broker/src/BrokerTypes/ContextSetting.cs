/*
 * Describes one setting: its name, description, value type, current value, and a map of option
 * values to display labels.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class ContextSetting
    {
        public string name { get; set; }

        public string description { get; set; }

        public SettingType type { get; set; }

        public object current_value { get; set; }

        public Dictionary<object, string> options { get; set; }

        public enum SettingType
        {
            @string, @option, multi_option,
            @bool, @int, @decimal, 
        }

    }
}

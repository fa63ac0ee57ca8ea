/*
 * Describes one named configuration entry with a description, a string Value and a ValueType that
 * tells how the value is read or edited.
 */
using System;

namespace Broker.BrokerTypes
{
    public class AdvancedConfigItem
    {
        /// <summary>
        /// Members are distinct powers of two.
        /// </summary>
        public enum ValueType
        {
            Bool = 1,
            Int = 2,
            String = 4,
            Password = 8,
            NullableInt = 16
        }

        public AdvancedConfigItem(string name, string description, ValueType type)
        {
            this.Name = name;
            this.Description = description;
            this.Type = type;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public string Description { get; set; }

        public ValueType Type { get; set; }
    }
}

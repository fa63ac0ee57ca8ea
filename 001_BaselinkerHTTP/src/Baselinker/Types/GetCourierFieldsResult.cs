/*
 * Describes a courier's form-field response: a status, whether several packages are allowed, and
 * for each field its id, label, input type, description, option map and a show_field condition.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    public class GetCourierFieldsResult
    {
        public string status { get; set; }
        public bool multi_packages { get; set; }
        public Field[] fields { get; set; }

        public class Field
        {
            public enum FieldType
            {
                select,
                checkbox,
                text,
                date,
                radio
            }

            public string id { get; set; }
            public string name { get; set; }
            public FieldType type { get; set; }
            public string desc { get; set; }
            public Dictionary<string, string> options { get; set; }
            /// <summary>
            /// show_field stays an untyped JObject, so its contents can only be read by key at
            /// runtime.
            /// </summary>
            public JObject show_field { get; set; }

            public string value { get; set; }
        }
    }
}

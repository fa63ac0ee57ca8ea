/*
 * Maps the additional-fields list reply and the insert body: a page wrapper holding field items,
 * two enums with hand-set numbers for locate and type, and names kept per language key. GetName
 * reads one name by its language key.
 */
using System.Collections.Generic;

namespace ShoperREST.Shoper.Types
{
    public class AdditionalFields
    {
        public enum Locate
        {
            Client = 1
        }

        public enum Type
        {
            /// <summary>
            /// The numbers are set by hand and skip values, so a new member added without a number
            /// would get 6, the next value after hidden.
            /// </summary>
            checkbox = 2,
            hidden = 5
        }

        public class AdditionalFieldsList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        /// <summary>
        /// Serialized as it is for POST additional-fields/insert.
        /// </summary>
        public class List
        {
            public int field_id { get; set; }
            public int active { get; set; }
            public Locate locate { get; set; }
            public Type type { get; set; }
            public int req { get; set; }
            public Dictionary<string, Translation> translations { get; set; }

            /// <summary>
            /// The name in that language, or null when the field has none.
            /// </summary>
            public string GetName(string lang)
            {
                // The key must match exactly: with only a pl_PL entry, GetName("pl_pl") returns
                // null.
                if (translations != null && translations.ContainsKey(lang)) return translations[lang].name;
                return null;
            }
        }

        public class Translation
        {
            public string name { get; set; }
            public string description { get; set; }
        }
    }
}

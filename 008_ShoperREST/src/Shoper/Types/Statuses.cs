/*
 * Data shapes for order statuses: StatusesList holds one page of statuses, and each List entry
 * holds per-language Translation records keyed by a language string.
 */
using System.Collections.Generic;

namespace ShoperREST.Shoper.Types
{
    public class Statuses
    {
        public class StatusesList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
            
        }

        public class List
        {
            public int status_id { get; set; }
            public int active { get; set; }
            public string _default { get; set; }
            public string color { get; set; }
            public string type { get; set; }
            public string email_change { get; set; }
            public string order { get; set; }
            public Dictionary<string, Translation> translations { get; set; }

            /// <summary>
            /// Returns null for a key that is not present instead of throwing. translations must
            /// not be null, or ContainsKey throws.
            /// </summary>
            public Translation GetTranslation(string translation)
            {
                if (translations.ContainsKey(translation)) return translations[translation];
                return null;
            }

            
        }

        public class Translation
        {
            /// <summary>
            /// Unlike the shipping translations, the ids here are ints rather than strings.
            /// </summary>
            public int trans_id { get; set; }
            public int status_id { get; set; }
            public string name { get; set; }
            public int lang_id { get; set; }
            public string message { get; set; }
            public string message_html { get; set; }
        }

    }
}

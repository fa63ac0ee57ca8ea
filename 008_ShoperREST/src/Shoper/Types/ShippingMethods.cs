/*
 * Data shapes for one page of shipping methods. Each method carries per-language Translation
 * records keyed by a language string, and GetTranslation looks one up.
 */
using System.Collections.Generic;

namespace ShoperREST.Shoper.Types
{
    public class ShippingMethods
    {

        /// <summary>
        /// Here count is a string, while pages and page are ints.
        /// </summary>
        public string count { get; set; }
        public int pages { get; set; }
        public int page { get; set; }

        public List[] list { get; set; }

        public class List
        {

            public string shipping_id { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public string description { get; set; }
            public string vendor_description { get; set; }
            public Dictionary<string, Translation> translations { get; set; }

            /// <summary>
            /// Returns null for a key that is not present instead of throwing. translations itself
            /// must not be null, or ContainsKey throws.
            /// </summary>
            public Translation GetTranslation(string translation)
            {
                if (translations.ContainsKey(translation)) return translations[translation];
                return null;
            }
        }

        public class Translation
        {
            public string translation_id { get; set; }
            public string shipping_id { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public string description { get; set; }
            public string vendor_description { get; set; }
            public string active { get; set; }
            public string is_default { get; set; }
            public string lang_id { get; set; }
        }



    }
}

/*
 * Shapes one page of the categories reply, each category as its id with names keyed by language
 * code, which GetTranslation looks up.
 */
using System.Collections.Generic;

namespace ShoperREST.Shoper.Types
{
    public class Categories
    {
        public class CategoriesList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        public class List
        {
            public int category_id { get; set; }
            public Dictionary<string, Translation> translations { get; set; }

            /// <summary>
            /// Returns null for a language the category has no name in.
            /// </summary>
            public Translation GetTranslation(string lang)
            {
                // Returns the whole Translation, so callers read .name themselves; keys match
                // exactly, so "pl_pl" misses a "pl_PL" entry.
                if (translations != null && translations.ContainsKey(lang)) return translations[lang];
                return null;
            }
        }

        public class Translation
        {
            public string name { get; set; }
        }
    }
}

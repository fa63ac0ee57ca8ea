/*
 * One page of the languages reply, each language read as its numeric lang_id and its text code.
 */
namespace ShoperREST.Shoper.Types
{
    public class Languages
    {
        public class LanguagesList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }
        }

        public class List
        {
            public int lang_id { get; set; }
            public string code { get; set; }
        }
    }
}

namespace ShoperREST.Shoper.Types
{
    /// <summary>
    /// The paged reply of GET availabilities.
    /// </summary>
    public class Availabilities
    {
        public int count { get; set; }
        public int pages { get; set; }
        public int page { get; set; }

        public List[] list { get; set; }

        public class List
        {
            public string availability_id { get; set; }
            public int can_buy { get; set; }
            /// <summary>
            /// The stock level from which the availability applies; null for one set by hand.
            /// </summary>
            public decimal? from { get; set; }
            public Translations translations { get; set; }
        }

        /// <summary>
        /// Names are read in Polish only.
        /// </summary>
        public class Translations
        {
            public Translation pl_PL { get; set; }
        }

        public class Translation
        {
            public string name { get; set; }
        }
    }
}

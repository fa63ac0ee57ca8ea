namespace BaselinkerHTTP.Baselinker.Types
{
    public class Storages
    {
        public string status { get; set; }
        public Storage[] storages { get; set; }

        /// <summary>
        /// storage_id is a typed string such as "bl_123", not a number, so it cannot be parsed as
        /// an int directly.
        /// </summary>
        public class Storage
        {
            /// <summary>
            /// Typ magazynu i jego id: "bl_123"
            /// </summary>
            public string storage_id { get; set; }

            /// <summary>
            /// Nazwa magazynu
            /// </summary>
            public string name { get; set; }

            /// <summary>
            /// Nazwy metody w module której można używać danego magazynu
            /// </summary>
            public string[] methods { get; set; }
        }
    }
}

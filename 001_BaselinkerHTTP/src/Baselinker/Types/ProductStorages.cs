/*
 * Models a storage-list response in which each storage has a numeric id, a name and read/write
 * access flags, and can be shown as a display label.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    public class ProductStorages
    {
        public string status { get; set; }
        public Storage[] storages { get; set; }

        public class Storage
        {
            /// <summary>
            /// Id magazynu
            /// </summary>
            public int storage_id { get; set; }

            /// <summary>
            /// Nazwa magazynu
            /// </summary>
            public string name { get; set; }

            /// <summary>
            /// Możliwość odczytu?
            /// </summary>
            public bool read { get; set; }

            /// <summary>
            /// Możliwość zapisu?
            /// </summary>
            public bool write { get; set; }

            /// <summary>
            /// Adds a Polish access suffix to the name, e.g. read true and write false gives "Name
            /// (tylko odczyt)". The branches cover all four flag combinations, so a suffix is
            /// always added.
            /// </summary>
            public override string ToString()
            {
                // A null name gives just the suffix, because string concatenation treats null as
                // empty.
                var result = name;
                if (read && write) 
                {
                    result += " (odczyt/zapis)";
                } else if (read) 
                {
                    result += " (tylko odczyt)";
                } else if (write)
                {
                    result += " (tylko zapis)";
                } else if (!read && !write)
                {
                    // When this branch is reached, both flags are false.
                    result += " (niedostępny)";
                }
                return result;
            }
        }
    }
}

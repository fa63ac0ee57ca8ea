using System;
using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    /// <summary>
    /// Keys of products come from JSON object property names, so each must parse as a long or
    /// deserialization fails.
    /// </summary>
    public class Products
    {
        public string status { get; set; }

        /// <summary>
        /// Identyfikator magazynu
        /// </summary>
        public long storage_id { get; set; }

        /// <summary>
        /// Lista produktów z magazynu
        /// <para>kluczem (long) jest indeks produktu</para> 
        /// </summary>
        public Dictionary<long, Product> products { get; set; }

        /// <summary>
        /// quantity is long here but int in Variant, so only products hold values beyond int range.
        /// </summary>
        public class Product
        {
            /// <summary>
            /// Id produktu
            /// </summary>
            public long product_id { get; set; }

            /// <summary>
            /// Cena netto hurtowa (null jeżeli niedostępna)
            /// </summary>
            public decimal? price_wholesale_netto { get; set; }

            /// <summary>
            /// Cena netto detaliczna
            /// </summary>
            public decimal price_netto { get; set; }

            /// <summary>
            /// Stopa VAT jako dziesiętna liczba
            /// </summary>
            public decimal tax_rate { get; set; }

            /// <summary>
            /// Nazwa produktu
            /// </summary>
            public string name { get; set; }

            /// <summary>
            /// Stan magazynowy produktu
            /// </summary>
            public long quantity { get; set; }

            /// <summary>
            /// Id kategorii produktu
            /// </summary>
            public long category_id { get; set; }

            /// <summary>
            /// Waga produktu
            /// </summary>
            public decimal? weight { get; set; }

            /// <summary>
            /// Ean produktu (kody EAN nie powinny być unikalne, możliwe jest więc występowanie kilku produktów o takim samym kodzie)
            /// </summary>
            public string ean { get; set; }

            /// <summary>
            /// Symbol magazynowy (Sku produktu) (kody produktów nie powinny być unikalne, możliwe jest więc występowanie kilku produktów o takim samym kodzie)
            /// </summary>
            public string sku { get; set; }

            /// <summary>
            /// Długi opis produktu w formacie HTML
            /// </summary>
            public string description { get; set; }

            /// <summary>
            /// Opis produktu (pole wolne do samodzielnego wypełnienia)
            /// </summary>
            public string description_extra1 { get; set; }

            /// <summary>
            /// Opis produktu (pole wolne do samodzielnego wypełnienia)
            /// </summary>
            public string description_extra2 { get; set; }

            /// <summary>
            /// Nazwa producenta
            /// </summary>
            public string man_name { get; set; }

            /// <summary>
            /// Lista linków do zdjęć produktu
            /// </summary>
            public string[] images { get; set; }

            /// <summary>
            /// Lista warracji dodatkowych do produktu
            /// * pomijane, gdy brak
            /// </summary>
            public string[][] features { get; set; }

            /// <summary>
            /// Lista wariacji produktu                                                                       
            /// * pomijane, gdy brak
            /// </summary>
            public Variant[] variants { get; set; }

            /// <summary>
            /// Each features entry is read as a pair: index 0 becomes the id, index 1 the name.
            /// Null features gives an empty list.
            /// </summary>
            public List<IdNamePair> GetFeatures()
            {
                List<IdNamePair> result = new List<IdNamePair>();
                try
                {
                    if (features != null)
                        foreach (var feature in features)
                        {
                            // An entry with fewer than two items, or a null entry, throws; items
                            // after the second are ignored.
                            result.Add(new IdNamePair(feature[0], feature[1]));
                        }
                }
                catch (Exception ex) 
                {
                    // Any failure aborts the whole list; the first exception stays as
                    // InnerException.
                    throw new Exception($"Błąd pobierania cech produktu: {ex.Message}", ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Unlike Product, price is nullable and quantity is int.
        /// </summary>
        public class Variant
        {
            /// <summary>
            /// Id wariacji
            /// </summary>
            public long variant_id { get; set; }

            /// <summary>
            /// Nazwa wariacji
            /// </summary>
            public string name { get; set; }

            /// <summary>
            /// Cena detaliczna netto wariacji
            /// </summary>
            public decimal? price { get; set; }

            /// <summary>
            /// Stan magazynowy wariacji
            /// </summary>
            public int quantity { get; set; }

            /// <summary>
            /// Symbol magazynowy (Sku wariacji) (kody produktów nie powinny być unikalne, możliwe jest więc występowanie kilku produktów o takim samym kodzie)
            /// </summary>
            public string sku { get; set; }

            /// <summary>
            /// Kod EAN wariacji (kody EAN nie powinny być unikalne, możliwe jest więc występowanie kilku produktów o takim samym kodzie)
            /// </summary>
            public string ean { get; set; }
        }
    }
}

namespace BaselinkerHTTP.Baselinker.Types
{
    /// <summary>
    /// Ustawia stan magazynowe podanych produktów w podanym magazynie.
    /// </summary>
    public class UpdateInventoryProductsStock
    {
        /// <summary>
        /// Id magazynu, w którym są produkty
        /// </summary>
        public string inventory_id { get; set; }

        /// <summary>
        /// Klucz – id produktu (lub id produktu_id wariantu)
        /// Wartość – dodatnia liczba całkowita oznaczająca stan magazynowy produktu (0 oznacza wyczerpanie zapasów) 
        /// </summary>
        public System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<string, int>> products { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public UpdateInventoryProductsStock()
        {
            // Outer key is a product or variant id; inner maps hold int stock levels, so
            // fractional quantities cannot be sent. Created empty so callers add without null
            // checks.
            this.products = new System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<string, int>>();
        }
    }
}

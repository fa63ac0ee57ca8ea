using System.Collections.Generic;
using System.Linq;

namespace Broker.BrokerTypes
{
    public class VariableProduct
    {
        /// <summary>
        /// ID produktu w sklepie (lub kontrahenta w ERP)
        /// </summary>
        public long? id { get; set; }

        /// <summary>
        /// Symbole wariantów produktu w ERP (typ DWUSTRONNY)
        /// </summary>
        public List<long> local_ids
        {
            get
            {
                // Returns a new list on each read, so adding to it does not add variants.
                return variants.Select(v => v.id).ToList();
            }
            set {}
        }

        public string symbol { get; set; }

        public string name { get; set; }

        public string description { get; set; }

        public string short_description { get; set; }

        /// <summary>
        /// Nazwa producenta (brand, manufacturer) - do odczytu
        /// </summary>
        public string manufacturer { get; set; }

        /// <summary>
        /// Nazwa kategorii - do odczytu
        /// </summary>
        public string category { get; set; }

        /// <summary>
        /// Lista ID kategorii skojarzonych z produktem
        /// </summary>
        public List<int> categories { get; set; }

        public Price Price { get; set; }

        /// <summary>
        /// Określa czy towar jest wstępnie udostępniony do sprzedaży
        /// </summary>
        public bool enabled { get; set; }

        public decimal? weight { get; set; }

        /// <summary>
        /// Lista podrzędnych wariantów
        /// </summary>
        public List<ProductVariant> variants { get; set; }

        public VariableProduct()
        {
            this.variants = new List<ProductVariant>();
            this.local_ids = new List<long>();
        }
    }
}

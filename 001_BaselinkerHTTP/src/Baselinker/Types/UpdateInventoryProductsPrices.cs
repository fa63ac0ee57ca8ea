using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    /// <summary>
    /// Request body for inventory prices, keyed by product id and then by a string key mapped to a
    /// decimal price.
    /// </summary>
    public class UpdateInventoryProductsPrices
    {
        public string inventory_id { get; set; }// * Id magazynu, w którym są produkty
        public Dictionary<long, Dictionary<string, decimal>> products { get; set; }

        public UpdateInventoryProductsPrices()
        {
            // Starts empty, so callers can add entries without a null check.
            this.products = new Dictionary<long, Dictionary<string, decimal>>();
        }
    }
}

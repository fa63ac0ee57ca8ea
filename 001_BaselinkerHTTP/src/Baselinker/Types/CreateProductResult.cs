/*
 * Holds a create-product reply: status, the new product id, an optional storage id and raw JSON
 * warnings.
 */
using Newtonsoft.Json.Linq;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_product_batch.php

    class CreateProductResult
    {
        public string status { get; set; }
        public int? storage_id { get; set; }
        public long product_id { get; set; }
        public JObject warnings { get; set; }
    }
}

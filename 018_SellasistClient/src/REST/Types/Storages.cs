/*
 * Holds the storages list path and result shape, plus StorageItem: a decimal quantity in one
 * storage, optionally tied to a variant through the nullable product_variant_id.
 */
namespace SellasistClient.REST.Types
{
    public class Storages
    {
        public class GetListRequest
        {
            public static string Endpoint = "/storages";
        }

        public class GetListResult
        {
            public long id { get; set; }

            public string title { get; set; }
        }

        public class StorageItem
        {
            public int storage_id { get; set; }

            public decimal quantity { get; set; }

            public long? product_variant_id { get; set; }
        }
    }
}

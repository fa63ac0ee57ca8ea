/*
 * Holds the suppliers list path and result shape, plus ProductSupplierQuantity, which pairs a
 * decimal quantity with the id of one supplier.
 */
namespace SellasistClient.REST.Types
{
    public class Suppliers
    {
        public class GetListRequest
        {
            public static string Endpoint = "/suppliers";
        }

        public class GetListResult
        {
            public int id { get; set; }

            public string name { get; set; }
        }

        public class ProductSupplierQuantity
        {
            public decimal quantity { get; set; }
            public int supplier_id { get; set; }
        }
    }
}

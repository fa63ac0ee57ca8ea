/*
 * Carries products together with per-line errors. Both lists start empty, so a producer can add to
 * either without a null check.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class GetProductsCommandResult
    {
        public List<Product> Products;
        public List<LineError> Errors;

        public GetProductsCommandResult()
        {
            Products = new List<Product>();
            Errors = new List<LineError>();
        }
    }
}

/*
 * Wraps a list of product items. The default constructor starts it empty. The other constructor
 * stores the given list reference as is, so the list may be null and is shared with the caller.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class GetProductsListCommandResult
    {
        public List<ProductListItem> ProductListItem { get; set; }

        public GetProductsListCommandResult()
        {
            this.ProductListItem = new List<ProductListItem>();
        }

        public GetProductsListCommandResult(List<ProductListItem> productListItem)
        {
            this.ProductListItem = productListItem;
        }
    }
}

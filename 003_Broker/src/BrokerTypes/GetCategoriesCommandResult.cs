/*
 * Carries the categories a command returns. The constructor starts the list empty rather than
 * null.
 */
using System.Collections.Generic;

namespace Broker.BrokerTypes
{
    public class GetCategoriesCommandResult
    {
        public List<Category> Categories;

        public GetCategoriesCommandResult()
        {
            this.Categories = new List<Category>();
        }
    }
}

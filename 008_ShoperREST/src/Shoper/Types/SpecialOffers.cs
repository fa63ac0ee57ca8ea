/*
 * Data shape for one page of special offers, where each entry links a promo_id to a product_id.
 */
using System.Collections.Generic;

namespace ShoperREST.Shoper.Types
{
    public class SpecialOffers
    {

        public int count { get; set; }
        public int pages { get; set; }
        public int page { get; set; }

        public List[] list { get; set; }

        public class List
        {
            public int promo_id { get; set; }
            public int product_id { get; set; }
        }

    }
}

/*
 * Paging request and response for the category list. Each category carries its own id and its
 * parent's id, so the flat data array can be rebuilt into a tree by matching parent_id to
 * category_id.
 */
namespace Brarivan.Client.Types
{
    class ProductCategories
    {
        public class GetList_Request
        {
            public int limit { get; set; }
            public int page { get; set; }
        }

        /// <summary>
        /// statuscode is read from the body itself, next to the paging counters in __metadata and
        /// the page of categories in data.
        /// </summary>
        public class GetList_Response
        {
            public int statuscode { get; set; }
            public __Metadata __metadata { get; set; }
            public Datum[] data { get; set; }

            public class __Metadata
            {
                public int page { get; set; }
                public int per_page { get; set; }
                public int page_count { get; set; }
                public int total_count { get; set; }
            }

            public class Datum
            {
                public int category_id { get; set; }
                public int parent_id { get; set; }
                public string name { get; set; }
                public string url_rewrite { get; set; }
                /// <summary>
                /// visible is a string here, while product visibility in Products is a bool.
                /// </summary>
                public string visible { get; set; }
                public string description { get; set; }
                public string description2 { get; set; }
                public string metaDescription { get; set; }
                public string metaTitle { get; set; }
                public string h1 { get; set; }
                public string productTitle { get; set; }
                public string uri { get; set; }
            }
        }
    }
}

/*
 * Holds two shapes: one page of pictures as read back, and the body that uploads a picture. A read
 * gives each picture's id and the two parts of its file name, while an upload sends the product
 * id, a file name, the Base64 content and names keyed by language.
 */
using System.Collections.Generic;

namespace ShoperREST.Shoper.Types
{
    public class ProductImages
    {
        public class ProductList
        {
            public int count { get; set; }
            public int pages { get; set; }
            public int page { get; set; }

            public List[] list { get; set; }

            /// <summary>
            /// The picture lies at userdata/gfx/{unic_name}.{extension}.
            /// </summary>
            public class List
            {
                public int gfx_id { get; set; }
                /// <summary>
                /// Example: unic_name abc with extension jpg gives userdata/gfx/abc.jpg.
                /// </summary>
                public string unic_name { get; set; }
                public string extension { get; set; }
            }
        }

        /// <summary>
        /// The body of POST product-images/insert; content is the picture in Base64.
        /// </summary>
        public class ProductImage
        {
            public int product_id { get; set; }
            public string file { get; set; }
            public string content { get; set; }
            public Dictionary<string, Translation> translations { get; set; }

            public class Translation
            {
                public string name { get; set; }
            }
        }
    }
}

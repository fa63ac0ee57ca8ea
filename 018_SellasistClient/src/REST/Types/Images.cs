/*
 * Describes the product image calls: listing a product's images, deleting one image and uploading
 * one. Paths containing {0} are format strings filled with an id. Json.NET does not serialize
 * static members, so the static Endpoint fields stay out of request bodies and only instance
 * properties are sent.
 */
using System;

namespace SellasistClient.REST.Types {
    public class Images {
        // GET /images/{id} - pobiera id wszystkich zdjęć produktu
        public class GetProductImagesRequest {
            /// <summary>
            /// DeleteProductImageRequest inherits this static field, so both the list and delete
            /// calls use /images/{0}.
            /// </summary>
            public static string Endpoint = "/images/{0}";
        }

        /// <summary>
        /// One entry per image of the product; the nested image holds the stored file record with
        /// its sizes and gallery settings.
        /// </summary>
        public class GetProductImagesResult {
            public long id { get; set; }
            public long element_id { get; set; }
            public DateTime? creation_date { get; set; }
            public string thumb_url { get; set; }
            public Image image { get; set; }

            public class Image {
                public long id_image { get; set; }
                public long id_user { get; set; }
                public long category { get; set; }
                public string file { get; set; }
                public string name { get; set; }
                public int watermark { get; set; }
                public string custom_image { get; set; }
                public string custom_path { get; set; }
                public int gallery { get; set; }
                public string gallery_token { get; set; }
                public int gallery_position { get; set; }
                public decimal size_normal { get; set; }
                public decimal size_thumb { get; set; }
                public int size_gallery { get; set; }
                public int size_gallery_n { get; set; }
                public string image_md5 { get; set; }
                public DateTime? date { get; set; }
            }
        }

        // DELETE /images/{id} - usuwa zdjęcie o podanym id
        public class DeleteProductImageRequest : GetProductImagesRequest { }

        // POST /images - dodaje zdjęcie do danego produktu
        public class UploadImageRequest {
            /// <summary>
            /// A fixed path with no id; the target product is named by product_id in the body
            /// instead.
            /// </summary>
            public static string Endpoint = "/images";
            public long product_id { get; set; }
            public string image_content { get; set; }
            public string title { get; set; }
        }
    }
}

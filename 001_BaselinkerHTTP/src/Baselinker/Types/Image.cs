using System;

namespace BaselinkerHTTP.Baselinker.Types
{
    public class Image
    {
        private byte[] image;

        public Image(byte[] image)
        {
            this.image = image;
        }

        /// <summary>
        /// A null image array makes Convert.ToBase64String throw here, not in the constructor.
        /// </summary>
        public override string ToString()
        {
            //'images[xyz]' => 'data:$ image_data bajty zakodowane do base64 (patrz http_build_query)'
            return "data:" + Convert.ToBase64String(this.image);
        }
    }
}

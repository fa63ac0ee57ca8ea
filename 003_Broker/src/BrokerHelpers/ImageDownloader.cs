/*
 * Downloads a file by URL and accepts it only if its first bytes match one of four signature
 * arrays. IsValidImage does that prefix check; IsValidImage_Render instead tries to load the bytes
 * with System.Drawing. When the check fails, DownloadImage throws InvalidDataException naming a
 * shortened URL and the size in KB.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;

namespace Broker.BrokerHelpers
{
    public class ImageDownloader
    {
        private static byte[] header_png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        private static byte[] header_jpeg = new byte[] { 0xFF, 0xD8 };
        private static byte[] header_bmp = new byte[] { 0x42, 0x4D };
        private static byte[] header_gif = new byte[] { 0x47, 0x49, 0x46 };

        private static byte[][] image_headers = new byte[][] { header_png, header_jpeg, header_bmp, header_gif };

        public static byte[] DownloadImage(string url)
        {
            using (WebClient c = new WebClient())
            {
                // Download errors from DownloadData are not caught and reach the caller.
                byte[] bytes = c.DownloadData(url);

                if (!IsValidImage(bytes))
                {
                    string message_url = url;
                    // A URL over 50 characters keeps only its last 50, prefixed with "...". The
                    // size is integer kilobytes, so files under 1024 bytes show 0 KB.
                    if (url.Length > 50)
                    {
                        message_url = "..." + url.Substring(url.Length - 50);
                    }

                    throw new InvalidDataException($"Plik {message_url} ({bytes.Length / 1024} KB) nie jest prawidłowym obrazem");
                }

                return bytes;
            }
        }

public static bool IsValidImage(byte[] bytes)
        {
            // Null input, or input shorter than a header, fails for that header. A header matches
            // when each of its bytes equals the byte at the same position, and the first match
            // returns true.
            if (bytes != null)
            {
                foreach (byte[] header in image_headers)
                {
                    // Based on https://stackoverflow.com/questions/2286862/checking-for-valid-image-bytes/2286898
                    if (bytes.Length >= header.Length)
                    {
                        bool valid = true;
                        for (int i = 0; i < header.Length; i++)
                        {
                            if (bytes[i] != header[i])
                            {
                                valid = false;
                            }
                        }

                        if (valid) return true;
                    }
                }
            }

            return false;
        }

        public static bool IsValidImage_Render(byte[] bytes)
        {
            // http://stackoverflow.com/questions/2286862/checking-for-valid-image-bytes

            try
            {
                // Image.FromStream throws ArgumentException for data it cannot decode. A null
                // array makes MemoryStream throw ArgumentNullException, a subclass, so null also
                // returns false; other exception types propagate.
                using (MemoryStream ms = new MemoryStream(bytes))
                using (Image image = Image.FromStream(ms))
                {
                }
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }
    }
}

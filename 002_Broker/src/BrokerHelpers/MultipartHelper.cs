/*
 * Builds a multipart/form-data POST request in which byte-array values become JPEG or PNG file
 * parts and all other values become text fields. CreateMultipartRequest makes two passes over the
 * same dictionary: the first writes every part header and text value into one string, noting for
 * each file the UTF-8 byte offset where its header ends; the second streams that header in slices,
 * splicing each file's bytes plus a CRLF in at its offset, and then writes the closing boundary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;

namespace Broker.BrokerHelpers
{
    public class UnsupportedFileTypeException : Exception
    {
        public UnsupportedFileTypeException(string message) : base(message) { }
    }

    /// <summary>
    /// HeaderEndPosition is a byte offset into the encoded header that marks where this file's
    /// bytes are spliced in.
    /// </summary>
    public class FilePartInfo
    {
        public string Name { get; set; }
        public byte[] Bytes { get; set; }
        public int HeaderEndPosition { get; set; }
    }

    public static class MultipartHelper
    {
        private static readonly Dictionary<string, string> FileSignatures =
            new Dictionary<string, string>
            {
                { "FFD8FF", "jpeg" },  // JPEG
                { "89504E47", "png" }  // PNG
            };

        /// <summary>
        /// Needs at least four bytes; null input, shorter input or no matching prefix throws
        /// UnsupportedFileTypeException and aborts the request build.
        /// </summary>
        private static string GetFileExtension(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 4)
                throw new UnsupportedFileTypeException("File too small or invalid bytes");

            // Up to eight leading bytes become contiguous uppercase hex, so signature prefixes of
            // any length up to that can be tested with StartsWith.
            string hex = BitConverter.ToString(bytes.Take(8).ToArray()).Replace("-", "").ToUpper();

            foreach (var signature in FileSignatures)
            {
                if (hex.StartsWith(signature.Key))
                    return signature.Value;
            }

            throw new UnsupportedFileTypeException($"Unsupported file type. Signature: {hex}. Only JPEG (FFD8FF) and PNG (89504E47) supported.");
        }

        /// <summary>
        /// Returns a request whose body has already been written to its request stream; debugData
        /// receives a text dump of the form fields.
        /// </summary>
        public static HttpWebRequest CreateMultipartRequest(string url, Dictionary<string, object> formData, out string debugData)
        {
            debugData = DictionaryToString(formData);
            // The boundary varies with the current tick count, written in hex.
            var boundary = "----WebKitFormBoundary" + DateTime.Now.Ticks.ToString("x");
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;

            var fileParts = new List<FilePartInfo>();
            string header;
            long contentLength = 0;
            byte[] headerBytes;
            string footer;
            byte[] footerBytes;

            using (StringWriter writer = new StringWriter())
            {
                writer.NewLine = "\r\n"; // multipart lines end in CRLF on every platform
                // Tworzenie nagłówków dla każdego pola
                foreach (var entry in formData)
                {
                    string name = entry.Key;
                    object value = entry.Value;

                    writer.WriteLine($"--{boundary}");

                    // The file type check runs in this first pass, so an unsupported image throws
                    // before the request stream is opened.
                    if (value is byte[] bytes)
                    {
                        var extension = GetFileExtension(bytes);
                        string filename = $"{name}.{extension}";
                        writer.WriteLine($"Content-Disposition: form-data; name=\"{name}\"; filename=\"{filename}\"");
                        string contentType = extension == "jpeg" ? "image/jpeg" : "image/png";
                        writer.WriteLine($"Content-Type: {contentType}");
                        writer.WriteLine();

                        // Counting the UTF-8 bytes of everything written so far, rather than
                        // characters, keeps the offset right when names hold multi-byte
                        // characters; it ends just after the blank line that closes this part's
                        // headers.
                        fileParts.Add(new FilePartInfo
                        {
                            Name = name,
                            Bytes = bytes,
                            HeaderEndPosition = Encoding.UTF8.GetByteCount(writer.ToString())
                        });
                    }
                    else
                    {
                        // Unikaj ReSharpera
                        string _value = value != null ? value.ToString() : "";
                        // A text part ends with its value and a CRLF; null values go out as empty
                        // text.
                        writer.WriteLine($"Content-Disposition: form-data; name=\"{name}\"");
                        writer.WriteLine();
                        writer.WriteLine(_value);
                    }
                }

                header = writer.ToString();
                headerBytes = Encoding.UTF8.GetBytes(header);

                // Oblicz całkowitą długość
                foreach (var file in fileParts)
                {
                    contentLength += file.Bytes.Length + 2; // +2 for CRLF after file content
                }
                footer = $"--{boundary}--\r\n";
                footerBytes = Encoding.UTF8.GetBytes(footer);
                // Example: 300 header bytes, one 100-byte PNG and a 30-byte footer give 300 + 102
                // + 30 = 432, and the bytes written below must add up to exactly this.
                contentLength += headerBytes.Length + footerBytes.Length;
                request.ContentLength = contentLength;
            }

            // The second pass enumerates the unchanged dictionary in the same order, so file
            // offsets arrive in ascending order and currentPos never moves backward.
            using (var stream = request.GetRequestStream())
            {
                // Pisanie formularza z wplecionymi plikami
                int currentPos = 0;
                foreach (var entry in formData)
                {
                    string name = entry.Key;
                    object value = entry.Value;

                    if (value is byte[] bytes)
                    {
                        var filePart = fileParts.First(f => f.Name == name);

                        // Zapisanie nagłówka do końca Content-Disposition + Content-Type
                        int headerEnd = filePart.HeaderEndPosition;
                        // Writes the header slice between the previous file's gap and this one;
                        // for the first file the slice starts at offset zero.
                        int headerLength = headerEnd - currentPos;
                        if (headerLength > 0)
                            stream.Write(headerBytes, currentPos, headerLength);

                        currentPos = headerEnd;

                        // Zapisanie danych pliku
                        stream.Write(bytes, 0, bytes.Length);

                        // Zakończenie CRLF po pliku
                        byte[] crlf = Encoding.UTF8.GetBytes("\r\n");
                        stream.Write(crlf, 0, crlf.Length);
                    }
                }

                // Zapisanie pozostałej części nagłówka
                int remaining = headerBytes.Length - currentPos;
                // Text parts after the last file, or the whole header when there are no files, are
                // written here.
                if (remaining > 0)
                    stream.Write(headerBytes, currentPos, remaining);

                // Zapisanie zakończenia formularza
                stream.Write(footerBytes, 0, footerBytes.Length);
            }

            return request;
        }

        /// <summary>
        /// Strings show their value, byte arrays their length and full hex, and any other value,
        /// null included, just its type name; a null dictionary gives an empty string.
        /// </summary>
        private static string DictionaryToString(Dictionary<string, object> dict)
        {
            if (dict == null) return string.Empty;

            StringBuilder sb = new StringBuilder();
            foreach (var pair in dict)
            {
                sb.AppendLine($"{pair.Key}:");

                if (pair.Value is string stringValue)
                {
                    sb.AppendLine($"  Type: String");
                    sb.AppendLine($"  Value: {stringValue}");
                }
                else if (pair.Value is byte[] byteArray)
                {
                    sb.AppendLine($"  Type: ByteArray (Length: {byteArray.Length})");
                    sb.AppendLine($"  Hex: {BitConverter.ToString(byteArray).Replace("-", " ")}");
                }
                else
                {
                    sb.AppendLine($"  Type: Unknown ({pair.Value?.GetType().Name ?? "null"})");
                }

                sb.AppendLine();
            }
            return sb.ToString().TrimEnd();
        }
    }
}

/*
 * Sends JSON requests over HttpWebRequest and turns the replies into typed objects with Json.NET.
 * Post, Put and Delete go through HttpCommand, which writes either a query-encoded dictionary or a
 * JSON body as the request content, while Get appends a query string built from an object to the
 * URL. Both paths send application/json as Accept and Content-Type, disable keep-alive, use a
 * 60-second read/write timeout and add the Context's Api-Key when auth is true. Each exchange is
 * logged through HttpDebugger, whose returned id pairs a request with its response. Replies are
 * read, decompressed, unwrapped from JSON string quoting and deserialized, and HTTP errors that
 * carry a body become SelestoException.
 */
using Broker.HttpDebugger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace Selesto.Client
{
    class RESTClient
    {
        /// <summary>
        /// Used for both the Accept and the Content-Type header of every request.
        /// </summary>
        const string content_type = "application/json";

        DateTime last_request;
        /// <summary>
        /// Source of api_key for the Api-Key header; it is read again on each authenticated
        /// request, so a changed key applies from the next call.
        /// </summary>
        Context context;
        public RESTClient(Context context)
        {
            this.context = context;
        }

        public void DelayIfNeeded()
        {
            last_request = DateTime.Now;
        }

        /// <summary>
        /// Joins the entries in enumeration order as key=value pairs separated by '&amp;',
        /// URL-encoding both sides; for example, {a: "x y", b: "1"} gives "a=x+y&amp;b=1". A null
        /// dictionary yields an empty string.
        /// </summary>
        static string DictionaryToQueryString(Dictionary<string, string> data)
        {
            if (data == null) return string.Empty;

            string  get = string.Empty;
            foreach (var item in data)
                get += $"{WebUtility.UrlEncode(item.Key)}={WebUtility.UrlEncode(item.Value)}&";

            // Drops the separator left after the last pair; an empty dictionary stays an empty
            // string.
            get = get.TrimEnd('&');

            return get;
        }

        /// <summary>
        /// Builds a query string either from a Dictionary&lt;string, object&gt; or, for any other
        /// object, from its public readable properties via reflection. Null values are left out
        /// entirely rather than sent empty. Example: new { page = 2, q = "a b", tag = (string)null
        /// } gives "page=2&amp;q=a+b".
        /// </summary>
        static string ObjectToQueryString(object data)
        {
            if (data == null) return string.Empty;

            string result = string.Empty;

            // Other dictionary types, such as Dictionary<string, string>, do not match here and go
            // to the reflection branch.
            if (data is Dictionary<string, object>)
            {
                var dictionary_data = data as Dictionary<string, object>;
                foreach (var item in dictionary_data)
                {
                    var value = item.Value;
                    if (value is null)
                        continue;

                    // Values are formatted with the invariant culture, so a decimal 1.5 stays "1.5"
                    // under a comma-decimal culture.
                    result += $"{WebUtility.UrlEncode(item.Key)}={WebUtility.UrlEncode(Convert.ToString(value, CultureInfo.InvariantCulture))}&";
                }
            }
            else
            {
                PropertyInfo[] properties = data.GetType().GetProperties();
                foreach (var property in properties.Where(p => p.CanRead))
                {
                    var value = property.GetValue(data);
                    if (value is null)
                        continue;

                    result += $"{WebUtility.UrlEncode(property.Name)}={WebUtility.UrlEncode(Convert.ToString(value, CultureInfo.InvariantCulture))}&";
                }
            }

            result = result.TrimEnd('&');

            return result;
        }

        /// <summary>
        /// Sends data as query-encoded content, or body as JSON when a body is given, and
        /// deserializes the reply into T; with T = string the reply text is returned as is.
        /// </summary>
        public T Post<T>(string url, Dictionary<string, string> data, object body = null, bool auth = true)
        {
            DelayIfNeeded();
            var result = HttpCommand(RESTClient.Method.POST, url, data, body, auth);
            return Unserialize<T>(result);
        }

        public T Put<T>(string url, Dictionary<string, string> data, object body = null, bool auth = true)
        {
            DelayIfNeeded();
            var result = HttpCommand(RESTClient.Method.PUT, url, data, body, auth);
            return Unserialize<T>(result);
        }

        /// <summary>
        /// Sends a DELETE with an empty request body and returns the reply text without
        /// deserializing it.
        /// </summary>
        public string Delete(string url, bool auth = true)
        {
            return HttpCommand(RESTClient.Method.DELETE, url, null, null, auth);
        }

        /// <summary>
        /// Performs one non-GET request and returns the unescaped reply text, or null if the body
        /// could not be read. The request stream is written and closed before GetResponse, because
        /// HttpWebRequest expects exactly ContentLength bytes to be written before the response is
        /// requested.
        /// </summary>
        string HttpCommand(Method method, string url, Dictionary<string, string> data, object body = null, bool auth = true)
        {
            DelayIfNeeded();

            string result = null;

            var request = (HttpWebRequest)WebRequest.Create(url);
            // ToString("F") yields the enum member name, so Method.POST becomes "POST".
            request.Method = method.ToString("F");
            request.Accept = content_type;
            request.ContentType = content_type;
            // Lets the framework inflate gzip or deflate replies; ReadResponseBody also checks
            // Content-Encoding itself.
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;

            if (auth)
                request.Headers["Api-Key"] = context.api_key;

            request.Headers["X-ClientID"] = "YOUR_CLIENT_ID";

            // Stays empty when neither data nor body is given, so the request still sends
            // Content-Length 0.
            var payload = "";

            if (data != null)
                payload = DictionaryToQueryString(data);

            // The body takes precedence: when both are given, the query-encoded data is discarded
            // and only the JSON is sent.
            if (body != null)
                payload = JsonConvert.SerializeObject(body);

            // Content-Length is the UTF-8 byte count, not the character count; for example, "ł" is
            // one character but two bytes.
            byte[] byteData = Encoding.UTF8.GetBytes(payload);
            request.ContentLength = byteData.Length;

            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(byteData, 0, byteData.Length);
            }

            long id = 0;
            try
            {
                // The id returned here is handed back with the response, so the debugger can match
                // the two.
                id = HttpDebugger.DebugRequest(this, request, Encoding.UTF8.GetString(byteData));

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    result = ReadResponseBody(response);

                    result = Unescape(result);

                    HttpDebugger.DebugResponse(this, id, response, result);
                    response.Close();
                }
            }
            catch (WebException ex)
            {
                string response_body = "";
                // ex.Response is null for failures with no HTTP reply, such as timeouts, and
                // ReadResponseBody then returns null. Any read error is swallowed, so the original
                // exception is still reported.
                try { response_body = ReadResponseBody(ex.Response); } catch { }

                HttpDebugger.DebugResponse(this, id, (HttpWebResponse)ex.Response, response_body);

                // A server-supplied body is preferred: it becomes the SelestoException message,
                // with the WebException as the inner exception. Otherwise the WebException itself
                // propagates.
                if (!string.IsNullOrEmpty(response_body))
                    throw new SelestoException(response_body, ex);

                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Turns a reply that is a JSON-encoded string back into its content; for example, the
        /// quoted text "{\"a\":1}" becomes {"a":1}. Only escaped quotes are unescaped, and other
        /// backslash sequences stay as written. Unquoted text is only trimmed of whitespace, and
        /// null passes through.
        /// </summary>
        private string Unescape(string json)
        {
            if (json is null)
                return json;

            json = json.Trim();

            if (json.StartsWith("\"") && json.EndsWith("\""))
            {
                // Trim('"') removes every quote at either end, not just one, so a reply of ""
                // becomes empty.
                json = json.Trim('"');
                json = json.Replace("\\\"", "\"");
            }

            return json;
        }

        /// <summary>
        /// Convenience overload that discards the raw reply text.
        /// </summary>
        public T Get<T>(string url, bool auth = true, object data = null)
        {
            return Get<T>(url, auth, out _, data);
        }

        /// <summary>
        /// Issues a GET with data encoded into the query string and deserializes the reply into T.
        /// raw_data receives the unescaped reply text. When the reply is empty, raw_data stays null
        /// and default(T) is returned without deserializing.
        /// </summary>
        public T Get<T>(string url, bool auth, out string raw_data, object data = null)
        {
            DelayIfNeeded();
            string result = null;
            raw_data = null;

            HttpWebRequest request;
            // The '?' is always appended, so with no data a URL such as ".../orders" becomes
            // ".../orders?".
            var url_with_get_params = $"{url}?{ObjectToQueryString(data)}";
            request = (HttpWebRequest)WebRequest.Create(url_with_get_params);

            // Set as a literal because the Method enum has no GET member.
            request.Method = "GET";
            request.Accept = content_type;
            request.ContentType = content_type;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

            if (auth)
                request.Headers["Api-Key"] = context.api_key;

            request.Headers["X-ClientID"] = "YOUR_CLIENT_ID";

            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            request.AllowWriteStreamBuffering = false;

            long id = 0;
            try
            {
                id = HttpDebugger.DebugRequest(this, request, null);

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    result = ReadResponseBody(response);

                    result = Unescape(result);

                    HttpDebugger.DebugResponse(this, id, response, result);
                    response.Close();
                }
            }
            catch (WebException ex)
            {
                string response_body = "";
                try { response_body = ReadResponseBody(ex.Response); } catch { }

                // Unlike HttpCommand, this path also unescapes the error body before logging it
                // and using it as the exception message.
                response_body = Unescape(response_body);
                HttpDebugger.DebugResponse(this, id, (HttpWebResponse)ex.Response, response_body);

                if (!string.IsNullOrEmpty(response_body))
                    throw new SelestoException(response_body, ex);

                // Without a body, the WebException is wrapped in a plain Exception that carries
                // the same message.
                throw new Exception(ex.Message, ex);
            }

            if (!string.IsNullOrEmpty(result))
            {
                raw_data = result;
                return Unserialize<T>(result);
            }
            else
                return default;
        }

        /// <summary>
        /// Reads a response body as text and returns null for a null response, a missing stream or
        /// any read failure. gzip or deflate named in Content-Encoding is decompressed here;
        /// otherwise the stream is read as is. StreamReader decodes as UTF-8 unless a byte-order
        /// mark says otherwise.
        /// </summary>
        static string ReadResponseBody(WebResponse response)
        {
            if (response == null) return null;

            try
            {
                HttpWebResponse response_with_content_encoding = response as HttpWebResponse;
                Stream response_stream = response.GetResponseStream();
                if (response_stream is null)
                    return null;

                // ContentEncoding is tried first; the raw header is used only when that property
                // is null.
                var content_encoding = response_with_content_encoding?.ContentEncoding ?? response_with_content_encoding?.Headers["Content-Encoding"] ?? string.Empty;

                if (!string.IsNullOrEmpty(content_encoding))
                {
                    // Matches by substring and ignores case, so "GZIP" or "x-gzip" also select
                    // gzip.
                    if (content_encoding.IndexOf("gzip", StringComparison.OrdinalIgnoreCase) >= 0)
                        using (var gZipStream = new GZipStream(response_stream, CompressionMode.Decompress))
                        using (var streamReader = new StreamReader(gZipStream))
                            return streamReader.ReadToEnd();

                    else if (content_encoding.IndexOf("deflate", StringComparison.OrdinalIgnoreCase) >= 0)
                        using (var deflateStream = new DeflateStream(response_stream, CompressionMode.Decompress))
                        using (var streamReader = new StreamReader(deflateStream))
                            return streamReader.ReadToEnd();
                }

                using (var streamReader = new StreamReader(response_stream))
                    return streamReader.ReadToEnd();
            }
            catch
            {
                // Any failure, including corrupt compressed data, is treated as having no body.
                return null;
            }
        }

        /// <summary>
        /// Encodes the text as UTF-8 bytes and then as Base64; for example, "ab" gives "YWI=".
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Reverses Base64Encode; Convert.FromBase64String throws FormatException on text that is
        /// not valid Base64.
        /// </summary>
        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Returns the text unchanged when T is string and otherwise deserializes it with Json.NET.
        /// Every deserialization failure, including a null input, is rethrown as a plain Exception
        /// whose message is prefixed to the serializer's message and whose inner exception is the
        /// original.
        /// </summary>
        public static T Unserialize<T>(string json)
        {
            if (typeof(T) == typeof(string))
                return (T)Convert.ChangeType(json, typeof(T));

            T result = default;

            try
            {
                result = JsonConvert.DeserializeObject<T>(json);
            }
            catch (InvalidOperationException ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// Raised when an HTTP call fails and the server returned a body; both Message and body
        /// hold that body text.
        /// </summary>
        public class SelestoException : Exception
        {
            public string body { get; private set; }

            public SelestoException(string body, Exception inner_exception)
                : base(TryUnserializeMessage(body), inner_exception)
            {
                this.body = body;
            }

            static string TryUnserializeMessage(string json)
            {
                var message = json;

                return message;
            }
        }

        /// <summary>
        /// Only the verbs sent through HttpCommand; GET is handled separately by Get.
        /// </summary>
        enum Method { PUT, POST, DELETE }

        /// <summary>
        /// Serializes with Json.NET's default settings, the same call HttpCommand uses for request
        /// bodies.
        /// </summary>
        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }
    }
}

/*
 * Sends form-encoded GET, POST and PUT requests to paths under the Context's service_url and
 * returns the response body as text, alongside Base64 and JSON helpers. GetCommand puts parameters
 * into the query string. PostCommand and PutCommand share PutPostCommand, which sends the
 * parameters or a raw body as the payload. Both request paths log through HttpDebugger and turn a
 * WebException into an exception that includes the server's error body when one can be read.
 */
using Broker.HttpDebugger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ShoploClient.ShoploRESTClient
{
    class HTTP
    {
        /// <summary>
        /// Used as both Accept and Content-Type on every request.
        /// </summary>
        private const string content_type = "application/x-www-form-urlencoded";

        private Context context;

        private enum Method { PUT,POST }

        public HTTP(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Builds URL-encoded "key=value" pairs joined by '&amp;'; null or an empty dictionary
        /// gives "". Example: {a: "1 2", b: "x"} becomes "a=1+2&amp;b=x" once the trailing '&amp;'
        /// is trimmed.
        /// </summary>
        private static string DictionaryToQueryString(Dictionary<string, string> data)
        {
            if (data == null)
                return String.Empty;

            string ret = String.Empty;
            foreach (var row in data)
            {
                ret += String.Format("{0}={1}&", WebUtility.UrlEncode(row.Key), WebUtility.UrlEncode(row.Value));
            }
            ret = ret.TrimEnd('&');

            return ret;
        }

        public string GetCommand(string endpoint, Dictionary<string, string> parameters)
        {            
            String ret = null;

            // The '?' is appended even with no parameters, giving service_url + endpoint + "?".
            string url = context.service_url + endpoint + "?" + DictionaryToQueryString(parameters);
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.Accept = content_type;
            req.ContentType = content_type;
            // KeepAlive off opens a fresh connection per request, and ReadWriteTimeout bounds
            // stream reads at 60000 ms.
            req.KeepAlive = false;
            req.ReadWriteTimeout = 60000;

            // A GET has no body; this empty array only gives the debug log an empty string.
            var payload = new byte[0];

            // Debug
            long start = 0;
            try
            {
                start = HttpDebugger.DebugRequest(this, req, Encoding.UTF8.GetString(payload));

                // Process web response
                using (var response = (HttpWebResponse)req.GetResponse())
                {
                    // Read response
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        ret = reader.ReadToEnd();
                    }

                    // Debug
                    HttpDebugger.DebugResponse(this, start, response, ret);

                    response.Close();
                }
            }
            catch (WebException ex)
            {
                String file = "";
                // The error body is read best-effort: any failure, including a WebException
                // without a Response, is swallowed and leaves file empty.
                try
                {
                    using (var stream = ex.Response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            file += reader.ReadToEnd();
                        }
                    }
                }
                catch
                {
                }

                // Debug
                HttpDebugger.DebugResponse(this, start, (HttpWebResponse)ex.Response, file);

                // With a readable error body, the message becomes "<WebException message>: <body>"
                // and the original is kept as the inner exception; otherwise the WebException
                // itself is rethrown.
                if (file.Length > 0)
                {
                    throw new Exception(ex.Message + ": " + file, ex);
                }
                else
                {
                    throw ex;
                }
            }
                
            return ret;
        }

        public string PostCommand(string endpoint, Dictionary<string, string> parameters, string body = null  )
        {
            if (endpoint == null)
                throw new ArgumentNullException(nameof(endpoint));

            return PutPostCommand(HTTP.Method.POST, endpoint, parameters, body);
        }

        public string PutCommand(string url, Dictionary<string, string> parameters, string body = null)
        {
            return PutPostCommand(HTTP.Method.PUT, url, parameters, body);
        }

        private string PutPostCommand(HTTP.Method method, string endpoint, Dictionary<string, string> data, string body = null, bool auth = true)
        {
            String ret = null;

            string url = context.service_url + endpoint;
            var req = (HttpWebRequest)WebRequest.Create(url);
            // ToString("F") gives the enum name, so POST sends the verb "POST".
            req.Method = method.ToString("F");
            req.Accept = content_type;
            req.ContentType = content_type;
            req.KeepAlive = false;
            req.ReadWriteTimeout = 60000;


            // Write request payload
            var payload = "";
            if (data != null)
            {
                payload = DictionaryToQueryString(data);
            }
            // A non-null body replaces the encoded form data, so when both are given only body is
            // sent.
            if (body != null)
            {
                payload = body;
            }

            // ContentLength must be the UTF-8 byte count, not the string length: "ż" is one char
            // but two bytes.
            var buff = Encoding.UTF8.GetBytes(payload);

            // Set request content length
            req.ContentLength = buff.Length;

            // The body is written before the try block, so errors while connecting or writing
            // reach the caller without the error-body handling below.
            using (var writer = req.GetRequestStream())
                writer.Write(buff, 0, buff.Length);

            // Debug
            long start = 0;
            try
            {
                start = HttpDebugger.DebugRequest(this, req, Encoding.UTF8.GetString(buff));

                // Process web response
                using (var response = (HttpWebResponse)req.GetResponse())
                {
                    // Read response
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        ret = reader.ReadToEnd();
                    }

                    // Debug
                    HttpDebugger.DebugResponse(this, start, response, ret);

                    response.Close();
                }
            }
            catch (WebException ex)
            {
                String file = "";
                // Same best-effort error-body read and rethrow rules as in GetCommand.
                try
                {
                    using (var stream = ex.Response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            file += reader.ReadToEnd();
                        }
                    }
                }
                catch
                {
                }

                // Debug
                HttpDebugger.DebugResponse(this, start, (HttpWebResponse)ex.Response, file);

                if (file.Length > 0)
                {
                    throw new Exception(ex.Message + ": " + file, ex);
                }
                else
                {
                    throw ex;
                }
            }

            return ret;
        }

        // Kodowanie zawartości a'la base64
        public static string Base64Encode(string plainText)
        {
            // Text becomes UTF-8 bytes before encoding, so "ż" encodes to "xbw=".
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        // Dekodowanie zawartości a'la base64
        public static string Base64Decode(string base64EncodedData)
        {
            // Input that is not valid Base64 throws FormatException; the decoded bytes are read as
            // UTF-8.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        public static T Unserialize<T>(string json)
        {
            // Any exception from Json.NET, a null argument included, is rewrapped with the "Błąd
            // deserializacji danych: " prefix; the JSON text "null" returns default(T).
            T ret = default(T);
            try
            {
                ret = JsonConvert.DeserializeObject<T>(json);
            }
            catch (InvalidOperationException ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }
            return ret;
        }

        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }
    }
}

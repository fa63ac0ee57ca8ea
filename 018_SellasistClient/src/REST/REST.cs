/*
 * Wraps HttpWebRequest calls to a JSON REST API behind methods that take and return strings, and
 * adds static JSON and Base64 helpers. Every request first goes through DelayIfNeeded, which
 * spaces calls by request_rate_msec using the shared last_request timestamp. POST, PUT and DELETE
 * go through HttpCommand, which writes either a raw body or a form-encoded dictionary as the
 * payload. GET appends the dictionary to the URL instead. Both paths log the exchange through
 * HttpDebugger. Failed calls carry the server's error body in the exception, except a GET 404 with
 * the no-records marker, which is returned as data.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;

namespace SellasistClient.REST {
    internal class REST {
        /// <summary>
        /// Thrown by HttpCommand when the error response had a body; body keeps that raw text, so
        /// callers can parse it apart from the combined message.
        /// </summary>
        public class RestException : Exception {
            public string body { get; private set; }

            public RestException(string message, string body) : base(message) {
                this.body = body;
            }

            public RestException(string message, string body, Exception inner_exception) : base(message, inner_exception) {
                this.body = body;
            }
        }

        /// <summary>
        /// GetCommand matches this as a substring of the error body. It is a mutable public static,
        /// so changing it changes what GET treats as an empty result.
        /// </summary>
        public static string NO_RECORDS_FOUND = "\"error\":\"No records found\"";

        private enum Method {
            PUT,
            POST,
            DELETE
        }
        private const string content_type = "application/json";

        /// <summary>
        /// Time the previous request was let through. It is shared by all request methods, and only
        /// DelayIfNeeded reads or writes it.
        /// </summary>
        private DateTime last_request;
        /// <summary>
        /// Minimum spacing between request starts, in milliseconds.
        /// </summary>
        private int request_rate_msec;
        /// <summary>
        /// The getter throws when no token is set. The constructor stores the key without a check,
        /// so an empty key fails only when an authenticated request is built.
        /// </summary>
        private string api_key {
            get {
                if (string.IsNullOrEmpty(_token)) {
                    throw new Exception("Access token not set");
                }
                return _token;
            }
            set {
                _token = value;
            }
        }

        private string _token;

        public REST(int request_rate_msec, string api_key) {
            this.request_rate_msec = request_rate_msec;
            this.api_key = api_key;
        }

        /// <summary>
        /// Example: with request_rate_msec 500 and the previous request 200 ms ago, ms is 200 and
        /// the thread sleeps 300 ms. With a gap of 600 ms, or a gap that is not positive, it does
        /// not sleep. The timestamp is reset afterwards, so spacing counts from when this request
        /// was let through.
        /// </summary>
        private void DelayIfNeeded() {
            TimeSpan diff = DateTime.Now - last_request;
            int ms = (int)Math.Ceiling(diff.TotalMilliseconds);
            if (ms < request_rate_msec && ms > 0) {
                System.Threading.Thread.Sleep(request_rate_msec - ms);
            }
            last_request = DateTime.Now;
        }

        /// <summary>
        /// Builds key=value pairs joined by '&amp;' and URL-encodes both sides; a null value
        /// becomes the literal text null. Example: {page: 2, name: "a b"} gives
        /// page=2&amp;name=a+b. Null or empty input gives an empty string.
        /// </summary>
        private static string DictionaryToQueryString(Dictionary<string, object> data) {
            if (data == null) return string.Empty;

            string output = string.Empty;
            foreach (KeyValuePair<string, object> pair in data) {
                output += string.Format("{0}={1}&",
                    WebUtility.UrlEncode(pair.Key),
                    WebUtility.UrlEncode(pair.Value?.ToString() ?? "null")
                );
            }
            // Removes the separator the loop leaves after the last pair.
            output = output.TrimEnd(new char[] { '&' });
            return output;
        }

        public string PostCommand(string url, Dictionary<string, object> data, string body = null, bool auth = true) {
            DelayIfNeeded();
            return HttpCommand(Method.POST, url, data, body, auth);
        }

        public string PutCommand(string url, Dictionary<string, object> data, string body = null, bool auth = true) {
            return HttpCommand(Method.PUT, url, data, body, auth);
        }

        /// <summary>
        /// DELETE sends no data or body, so HttpCommand writes a zero-length payload.
        /// </summary>
        public string DeleteCommand(string url, bool auth = true) {
            return HttpCommand(Method.DELETE, url, null, null, auth);
        }

        /// <summary>
        /// Builds, sends and reads one request that is not a GET, and returns the response body
        /// text. Headers and ContentLength must be set before GetRequestStream, and the payload
        /// must be written before GetResponse.
        /// </summary>
        private string HttpCommand(Method method, string url, Dictionary<string, object> data, string body = null, bool auth = true) {
            DelayIfNeeded();

            string result = null;

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method.ToString("F");
            request.Accept = content_type;
            request.ContentType = content_type;
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            if (auth) {
                // Reading api_key here throws if no token was set.
                request.Headers["apiKey"] = api_key;
            }
            request.Headers["X-ClientID"] = "Contoso Integrations";
            request.Headers["X-Client-Id"] = Assembly.GetEntryAssembly().GetName().Name;

            // When both are given, body replaces the encoded dictionary. With neither, an empty
            // payload is sent.
            var post = "";
            if (data != null) {
                post = DictionaryToQueryString(data);
            }
            if (body != null) {
                post = body;
            }

            var postBytes = System.Text.Encoding.UTF8.GetBytes(post);
            request.ContentLength = postBytes.Length;

            // The payload is written before the try block, so an exception raised here does not
            // reach the debug logging or error-body handling below.
            using (var requestStream = request.GetRequestStream()) {
                requestStream.Write(postBytes, 0, postBytes.Length);
            }

            // Declared outside the try, so the catch block can pair the failed response with the
            // logged request.
            long debugRequestId = 0;
            try {
                debugRequestId = Broker.HttpDebugger.HttpDebugger.DebugRequest(this, request, System.Text.Encoding.UTF8.GetString(postBytes));

                using (var response = (HttpWebResponse)request.GetResponse()) {
                    using (var streamReader = new StreamReader(response.GetResponseStream())) {
                        result = streamReader.ReadToEnd();
                    }
                    Broker.HttpDebugger.HttpDebugger.DebugResponse(this, debugRequestId, response, result);
                    response.Close();
                }
            } catch (WebException ex) {
                // Reads the error body if the server sent one. A missing response or an unreadable
                // stream is swallowed, which leaves message empty.
                string message = "";
                try {
                    using (var response = ex.Response.GetResponseStream()) {
                        using (var streamReader = new StreamReader(response)) {
                            message += streamReader.ReadToEnd();
                        }
                    }
                } catch { }

                Broker.HttpDebugger.HttpDebugger.DebugResponse(this, debugRequestId, (HttpWebResponse)ex.Response, message);

                // A non-empty error body becomes a RestException that carries it; otherwise the
                // original WebException is rethrown.
                if (message.Length > 0) {
                    throw new RestException(ex.Message + ": " + message, message, ex);
                } else {
                    throw ex;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike HttpCommand, this sends no payload and always sends the API key. On failure it
        /// throws a plain Exception instead of RestException.
        /// </summary>
        public string GetCommand(string url, Dictionary<string, object> data = null) {
            DelayIfNeeded();

            string result = null;

            string url_all = url;
            if (data != null) {
                // Example: url /products with {page: 1} requests /products?page=1. An empty
                // dictionary still appends a bare '?'.
                url_all += "?" + DictionaryToQueryString(data);
            }

            var request = (HttpWebRequest)WebRequest.Create(url_all);
            request.Method = "GET";
            request.Accept = content_type;
            request.ContentType = content_type;
            request.Headers["apiKey"] = api_key;
            request.Headers["X-ClientID"] = "Contoso Integrations";
            request.Headers["X-Client-Id"] = Assembly.GetEntryAssembly().GetName().Name;
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            request.AllowWriteStreamBuffering = false;

            long debugRequestId = 0;
            try {
                debugRequestId = Broker.HttpDebugger.HttpDebugger.DebugRequest(this, request, null);

                using (var response = (HttpWebResponse)request.GetResponse()) {
                    using (var streamReader = new StreamReader(response.GetResponseStream())) {
                        result = streamReader.ReadToEnd();
                    }
                    Broker.HttpDebugger.HttpDebugger.DebugResponse(this, debugRequestId, response, result);
                    response.Close();
                }
            } catch (WebException ex) {
                string message = "";
                try {
                    using (var response = ex.Response.GetResponseStream()) {
                        using (var streamReader = new StreamReader(response)) {
                            message += streamReader.ReadToEnd();
                        }
                    }
                } catch { }

                Broker.HttpDebugger.HttpDebugger.DebugResponse(this, debugRequestId, (HttpWebResponse)ex.Response, message);

                // The error body is returned as the normal result, so a caller that deserializes
                // it gets the error object's JSON rather than a list.
                if (((HttpWebResponse)ex.Response)?.StatusCode == HttpStatusCode.NotFound && message.Contains(NO_RECORDS_FOUND)) {
                    // Komunikat o braku rekordów zwracany jest z kodem 404, a nie 200, co jest raczej niestandardowym zachowaniem.
                    return message;
                }
                if (message.Length > 0) {
                    throw new Exception(ex.Message + ": " + message, ex);
                } else {
                    throw new Exception(ex.Message, ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Encodes the UTF-8 bytes of the text; for example, "ab" becomes "YWI=".
        /// </summary>
        public static string Base64Encode(string plainText) {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }
        /// <summary>
        /// Reverses Base64Encode. Input that is not valid Base64 makes Convert.FromBase64String
        /// throw a FormatException.
        /// </summary>
        public static string Base64Decode(string base64EncodedData) {
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Any deserialization failure is rethrown as a plain Exception that prefixes the original
        /// message and keeps the original as the inner exception; both handlers behave the same.
        /// </summary>
        public static T Unserialize<T>(string json) {
            T result = default(T);
            try {
                result = JsonConvert.DeserializeObject<T>(json);
            } catch (InvalidOperationException ex) {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            } catch (Exception ex) {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }
            return result;
        }

        public static string Serialize(object o) {
            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// Replaces the key used by later requests. An empty token is accepted here and fails only
        /// when a request reads api_key.
        /// </summary>
        public void SetAccessToken(string token) {
            api_key = token;
        }
    }
}

/*
 * Sends JSON web API calls through HttpWebRequest, spacing them out in time and optionally adding
 * a bearer token. Post, Put and Delete go through HttpCommand, which writes a form-encoded or JSON
 * body. Get builds a query string from an object's properties and sends no body. Every request
 * first passes DelayIfNeeded, and all calls on one instance share its last_request timestamp.
 * Requests and replies are handed to HttpDebugger, and an error reply that has a body becomes a
 * BrarivanException whose message comes from parsing that body as an Error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Broker.HttpDebugger;
using Newtonsoft.Json;
using Brarivan.Client.Types;

namespace Brarivan.Client
{
    class RESTClient
    {
        /// <summary>
        /// HttpCommand turns these names into the HTTP verb with ToString("F"), so each name must
        /// be spelled exactly as the verb.
        /// </summary>
        enum Method
        {
            PUT,
            POST,
            DELETE
        }

        /// <summary>
        /// Used for both the Accept and the Content-Type header, on every verb.
        /// </summary>
        private const string content_type = "application/json";
        /// <summary>
        /// Starts at DateTime's default value, so the first request sees a very large gap and is
        /// not delayed.
        /// </summary>
        private DateTime last_request;
        private int request_rate;
        /// <summary>
        /// Called again on each authenticated request, so every request uses whatever token the
        /// factory returns at that moment.
        /// </summary>
        Func<AccessToken> access_token_factory;

        /// <summary>
        /// Minimum gap between requests, in milliseconds. For example, 120 requests per minute
        /// gives 60000 / 120 = 500 ms. A rate of zero or less gives 0, which turns throttling off.
        /// </summary>
        private int request_rate_msec => request_rate > 0 ? 60 * 1000 / request_rate : 0;

        public RESTClient(int request_rate, Func<AccessToken> access_token_factory)
        {
            this.request_rate = request_rate;
            this.access_token_factory = access_token_factory;
        }

        /// <summary>
        /// Sleeps away whatever is left of the minimum gap. With a 500 ms gap and 200 ms gone since
        /// the last request, it sleeps 300 ms. The timestamp is taken after the sleep, so the next
        /// gap is measured from when this request actually starts.
        /// </summary>
        private void DelayIfNeeded()
        {
            var div = DateTime.Now - last_request;
            var msec = (int)Math.Ceiling(div.TotalMilliseconds);
            if (msec < request_rate_msec && msec > 0)
            {
                Thread.Sleep(request_rate_msec - msec);
            }
            last_request = DateTime.Now;
        }

        /// <summary>
        /// Returns a null dictionary as an empty string. {"a":"1","b":"x y"} becomes
        /// "a=1&amp;b=x+y", because WebUtility.UrlEncode writes a space as "+".
        /// </summary>
        private static string DictionaryToQueryString(Dictionary<string, string> data)
        {
            if (data == null)
            {
                return string.Empty;
            }

            var formData = string.Empty;
            foreach (var item in data)
            {
                formData = $"{formData}{WebUtility.UrlEncode(item.Key)}={WebUtility.UrlEncode(item.Value)}&";
            }
            // Removes the '&' left after the last pair. An empty dictionary yields "".
            formData = formData.TrimEnd('&');
            return formData;
        }

        private static string ObjectToQueryString(object data)
        {
            if (data == null)
            {
                return string.Empty;
            }

            string formData = string.Empty;
            var props = data.GetType().GetProperties();

            // Every readable public property is sent, and properties whose value is null are left
            // out. The order follows reflection order, and values are formatted under the
            // invariant culture.
            foreach (PropertyInfo prop in props.Where(p => p.CanRead))
            {
                object propValue = prop.GetValue(data);
                if (propValue != null)
                {
                    formData += $"{WebUtility.UrlEncode(prop.Name)}={WebUtility.UrlEncode(Convert.ToString(propValue, CultureInfo.InvariantCulture))}&";
                }
            }
            formData = formData.TrimEnd('&');
            return formData;
        }

        public T Post<T>(string url, Dictionary<string, string> data = null, object setup = null, bool use_cache = true)
        {
            // use_cache is passed on as HttpCommand's auth flag, so true adds the Authorization
            // header.
            DelayIfNeeded();
            string response = HttpCommand(Method.POST, url, data, setup, use_cache);
            return Unserialize<T>(response);
        }

        public T Put<T>(string url, Dictionary<string, string> data = null, object setup = null, bool use_cache = true)
        {
            DelayIfNeeded();
            string response = HttpCommand(Method.PUT, url, data, setup, use_cache);
            return Unserialize<T>(response);
        }

        /// <summary>
        /// Returns the raw reply text without deserializing it. auth defaults to true.
        /// </summary>
        public string Delete(string url, bool auth = true)
        {
            return HttpCommand(Method.DELETE, url, null, null, auth);
        }

        private string HttpCommand(Method method, string url, Dictionary<string, string> data, object body = null, bool auth = true)
        {
            DelayIfNeeded();
            string response = null;
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            // The Accept and Content-Type headers are set the same way whether the body is
            // form-encoded or JSON.
            httpWebRequest.Method = method.ToString("F");
            httpWebRequest.Accept = content_type;
            httpWebRequest.ContentType = content_type;
            httpWebRequest.KeepAlive = false;
            httpWebRequest.ReadWriteTimeout = 60 * 1000;
            if (auth)
            {
                // Token lookup happens here, before any network I/O, so an exception from the
                // factory escapes before the request is sent.
                httpWebRequest.Headers["Authorization"] = $"Bearer {access_token_factory().access_token}";
            }
            httpWebRequest.Headers["X-ClientID"] = "Example Integrations";
            //dane z formularza HTML
            string val = "";
            if (data != null)
            {
                val = RESTClient.DictionaryToQueryString(data);
            }
            //serializacja obiektu do JSON
            if (body != null)
            {
                // This runs after the dictionary branch, so when both data and body are given, the
                // JSON body replaces the form data.
                val = JsonConvert.SerializeObject(body);
            }

            // With neither data nor body, an empty body with ContentLength 0 is still written.
            byte[] byteData = Encoding.UTF8.GetBytes(val);
            httpWebRequest.ContentLength = byteData.Length;

            // This write sits outside the try below, so a WebException thrown while connecting
            // here reaches the caller unwrapped.
            using (Stream s = httpWebRequest.GetRequestStream())
            {
                s.Write(byteData, 0, byteData.Length);
            }
            long id = 0;
            try
            {
                id = HttpDebugger.DebugRequest(this, httpWebRequest, Encoding.UTF8.GetString(byteData));
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        response = streamReader.ReadToEnd();
                    }
                    HttpDebugger.DebugResponse(this, id, httpResponse, response);
                    httpResponse.Close();
                }

            }
            catch (WebException ex)
            {
                string responseFromServer = "";
                try
                {
                    // If there is no response, such as on a timeout, ex.Response is null. The
                    // empty catch then swallows the failure and leaves responseFromServer empty,
                    // so the original exception is rethrown.
                    using (Stream data_stream = ex.Response.GetResponseStream())
                    using (var reader = new StreamReader(data_stream))
                    {
                        responseFromServer += reader.ReadToEnd();
                    }
                }
                catch
                {
                }
                HttpDebugger.DebugResponse(this, id, (HttpWebResponse)ex.Response, responseFromServer);

                // A reply body is turned into a BrarivanException with a readable message. Without a
                // body, the WebException is rethrown as is.
                if (!string.IsNullOrEmpty(responseFromServer))
                {
                    throw new BrarivanException(responseFromServer, ex);
                }
                else
                {
                    throw ex;
                }
            }
            return response;
        }

        public T Get<T>(string url, bool use_cache = true, object setup = null)
        {
            DelayIfNeeded();
            string response = null;

            // The "?" is always appended, even when setup is null and the query string is empty.
            string query = url + "?" + ObjectToQueryString(setup);
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(query);

            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = content_type;
            httpWebRequest.ContentType = content_type;
            // Here too, use_cache decides only whether the bearer token is sent.
            if (use_cache)
            {
                httpWebRequest.Headers["Authorization"] = $"Bearer {access_token_factory().access_token}";
            }
            httpWebRequest.Headers["X-ClientID"] = "Example Integrations";
            httpWebRequest.KeepAlive = false;
            httpWebRequest.ReadWriteTimeout = 60 * 1000;
            httpWebRequest.AllowWriteStreamBuffering = false;

            long id = 0;
            try
            {
                id = HttpDebugger.DebugRequest(this, httpWebRequest, null);
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        response = streamReader.ReadToEnd();
                    }
                    HttpDebugger.DebugResponse(this, id, httpResponse, response);
                    httpResponse.Close();
                }
            }
            catch (WebException ex)
            {
                string responseFromServer = "";
                try
                {
                    using (Stream data_stream = ex.Response.GetResponseStream())
                    using (var reader = new StreamReader(data_stream))
                    {
                        responseFromServer += reader.ReadToEnd();
                    }
                }
                catch
                {
                }
                HttpDebugger.DebugResponse(this, id, (HttpWebResponse)ex.Response, responseFromServer);

                if (!string.IsNullOrEmpty(responseFromServer))
                {
                    throw new BrarivanException(responseFromServer, ex);
                }
                else
                {
                    // Without a reply body, the failure is wrapped in a plain Exception that
                    // carries the same message. HttpCommand instead rethrows the WebException.
                    throw new Exception(ex.Message, ex);
                }
            }
            // An empty reply gives default(T) instead of being parsed, so callers get null for
            // reference types or 0 for numbers.
            if (!string.IsNullOrEmpty(response))
            {
                return Unserialize<T>(response);
            }
            else
            {
                return default(T);
            }

        }
        public class BrarivanException : Exception
        {
            /// <summary>
            /// Keeps the raw reply text even when the message was taken from a parsed Error.
            /// </summary>
            public string body { get; private set; }

            public BrarivanException(string body, Exception inner_exception) : base(TryUnserializeMessage(body), inner_exception)
            {
                this.body = body;
            }
            /// <summary>
            /// Uses Error.ToString() as the message when the text parses as an Error and that
            /// string is not empty. Otherwise it keeps the raw text, so a body such as "not json"
            /// becomes the message unchanged.
            /// </summary>
            private static string TryUnserializeMessage(string json)
            {
                string result = json;
                if (!string.IsNullOrEmpty(json))
                {
                    try
                    {
                        var ret_err = JsonConvert.DeserializeObject<Error>(json);
                        if (ret_err != null)
                        {
                            return string.IsNullOrEmpty(ret_err.ToString()) ? result : ret_err.ToString();
                        }
                    }
                    catch
                    {
                        //błąd deserializacji, więc nie jest to obiekt errora
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Encodes the text as UTF-8 before Base64, so "hi" gives "aGk=".
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }
        public static string Base64Decode(string base64EncodedData)
        {
            // Input that is not valid Base64 throws FormatException from Convert.FromBase64String.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Every exception from Json.NET is wrapped in a plain Exception that has a fixed prefix
        /// and keeps the original as InnerException, so callers see one exception type for any
        /// parse failure.
        /// </summary>
        public static T Unserialize<T>(string json)
        {
            T result = default(T);
            try
            {
                result = JsonConvert.DeserializeObject<T>(json);
            }
            catch (InvalidOperationException ex)
            {
                throw new Exception($"Błąd deserializacji danych: {ex.Message}", ex);
            }
            catch (Exception ex)
            {
                throw new Exception($"Błąd deserializacji danych: {ex.Message}", ex);
            }
            return result;
        }
        /// <summary>
        /// Uses Json.NET's default settings, the same as the body serialization in HttpCommand.
        /// </summary>
        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }
    }
}

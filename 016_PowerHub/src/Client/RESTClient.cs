/*
 * A blocking JSON-over-HTTP client in which Post, Put and Delete go through HttpCommand, while Get
 * builds a query string and sends its own request. Every request first passes DelayIfNeeded, which
 * reads and updates the shared last_request field to keep a minimum gap between requests.
 * Responses are trimmed and unquoted by Unescape, then turned into T by Unserialize with
 * Newtonsoft.Json. Requests and responses are handed to HttpDebugger, and a failure that carries a
 * response body becomes a PowerHubException.
 */
using Broker.HttpDebugger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using PowerHub.Client.Types;
using System.Windows.Forms;
using System.Text;

namespace PowerHub.Client
{
    class RESTClient
    {
        /// <summary>
        /// Raised when the server answers with an error and a non-empty body; body keeps the raw
        /// response text, and Message is taken from that text.
        /// </summary>
        public class PowerHubException : Exception
        {
            public string body { get; private set; }

            public PowerHubException(string body, Exception inner_exception) : base(TryUnserializeMessage(body), inner_exception)
            {
                this.body = body;
            }

            /// <summary>
            /// Returns ApiError.Message when the text parses as an ApiError with a non-empty
            /// Message, otherwise the text itself. A parse error, or JSON such as "null" that makes
            /// api_error null, is swallowed, so the raw body is used.
            /// </summary>
            private static string TryUnserializeMessage(string json)
            {
                var default_mesage = json;

                if(!string.IsNullOrEmpty(json))
                {
                    try
                    {
                        var api_error = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiError>(json);
                        if (!string.IsNullOrEmpty(api_error.Message))
                            return api_error.Message;
                    }catch{}
                }
               
                return default_mesage;
            }
        }

        /// <summary>
        /// ToString("F") turns these names into the HTTP verb, so each name must be spelled exactly
        /// as the verb.
        /// </summary>
        private enum Method
        {
            PUT,
            POST,
            DELETE
        }
        /// <summary>
        /// Sent both as Accept and as Content-Type, including on GET requests.
        /// </summary>
        private const string content_type = "application/json";

        //do limitu Api
        private DateTime last_request = new DateTime();
        /// <summary>
        /// Minimum gap in milliseconds between requests; zero or a negative value turns the wait
        /// off.
        /// </summary>
        private int request_rate_msec = 1;

        //token dostępowy
        Func<AccessToken> access_token_factory = null;

        /// <summary>
        /// The token factory is invoked anew for every request made with auth set, and its
        /// access_token goes into the access_token header.
        /// </summary>
        public RESTClient(int request_rate_msec, Func<AccessToken> access_token_factory)
        {
            this.request_rate_msec = request_rate_msec;
            this.access_token_factory = access_token_factory;
        }

        /// <summary>
        /// Sleeps for whatever remains of the gap, then stamps last_request. For example, with a
        /// rate of 500 and the last request 200 ms ago, ms is 200 and the thread sleeps 300 ms. A
        /// gap of zero or less, for example after a clock change, causes no wait.
        /// </summary>
        public void DelayIfNeeded()
        {
            if (request_rate_msec > 0)
            {
                var ts = DateTime.Now - last_request;

                var ms = (int)Math.Ceiling(ts.TotalMilliseconds);

                //if waiting is needed
                if (ms < request_rate_msec && ms > 0)
                {
                    Thread.Sleep(request_rate_msec - ms);
                }
            }

            last_request = DateTime.Now;
        }

        /// <summary>
        /// Builds form-style pairs joined by '&amp;'. For example, {"a":"x y"} gives "a=x+y",
        /// because WebUtility.UrlEncode writes a space as '+'. A null or empty dictionary gives an
        /// empty string.
        /// </summary>
        private static string DictionaryToQueryString(Dictionary<string, string> data)
        {
            if (data == null)
                return string.Empty;

            var data_string = string.Empty;

            //application/x-www-form-urlencoded
            foreach (var pair in data)
            {
                data_string += string.Format("{0}={1}&",
                    WebUtility.UrlEncode(pair.Key),
                    WebUtility.UrlEncode(pair.Value)
                );

            }
            data_string = data_string.TrimEnd('&');

            return data_string;
        }

        /// <summary>
        /// Used by Get for query parameters. A Dictionary&lt;string, object&gt; is read pair by
        /// pair, and any other object through its public readable properties. Null values are left
        /// out, and other values are written with ToString, so they follow the current culture's
        /// formatting. For example, new { id = 5, name = "a b" } gives "id=5&amp;name=a+b".
        /// </summary>
        private static string ObjectToQueryString(object data)
        {
            if (data == null)
                return string.Empty;

            var data_string = string.Empty;

            if (data is Dictionary<string, object>) //dictionary
            {
                var dictionary = data as Dictionary<string, object>;
                foreach (var pair in dictionary)
                {
                    var value = pair.Value;
                    if(value != null)
                    {
                        data_string += string.Format("{0}={1}&",
                            WebUtility.UrlEncode(pair.Key),
                            WebUtility.UrlEncode(value.ToString())
                        );
                    }   
                }
            }
            else //object
            {
                var properties = data.GetType().GetProperties().Where(p => p.CanRead); //silownia z refleksją, użyć tylko poza pętlą
                foreach (var property in properties)
                {
                    var value = property.GetValue(data); //silownia z refleksją, użyć tylko poza pętlą
                    if (value != null)
                    {
                        data_string += string.Format("{0}={1}&",
                            WebUtility.UrlEncode(property.Name),
                            WebUtility.UrlEncode(value.ToString())
                        );
                    }
                }
            }
            data_string = data_string.TrimEnd('&');

            return data_string;
        }
        
        /// <summary>
        /// Returns the response deserialized to T, so an empty response reaches Unserialize as an
        /// empty string.
        /// </summary>
        public T Post<T>(string url, object data, object body = null, bool auth = true)
        {
            DelayIfNeeded();
            string raw_data = HttpCommand(Method.POST, url, data, body, auth);
            return Unserialize<T>(raw_data);
        }

        public T Put<T>(string url, object data, object body = null, bool auth = true)
        {
            DelayIfNeeded();
            string raw_data = HttpCommand(Method.PUT, url, data, body, auth);
            return Unserialize<T>(raw_data);
        }

        /// <summary>
        /// Sends an empty body and returns the unescaped response text without deserializing it.
        /// </summary>
        public string Delete(string url, bool auth = true)
        {
            return HttpCommand(Method.DELETE, url, null, null, auth);
        }

        /// <summary>
        /// Shared path for the body-carrying verbs. It sets the headers, writes the JSON body,
        /// reads the whole response, and unescapes it. The debugger gets the request text and the
        /// response.
        /// </summary>
        private string HttpCommand(Method method, string url, object data, object body = null, bool auth = true)
        {
            DelayIfNeeded();
            string responseFromServer = null;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method.ToString("F");
            request.Accept = content_type;
            request.ContentType = content_type;
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60*1000;
            if (auth)
            {
                request.Headers["access_token"] = access_token_factory().access_token;
            }
            request.Headers["X-ClientID"] = "YOUR_CLIENT_ID";

            // data goes as the JSON body; when a body is given too, it replaces data.
            var box = "";
            if (data != null)
                box = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            if(body != null)
                box = Newtonsoft.Json.JsonConvert.SerializeObject(body);

            // An empty box still gets written, so a call with neither data nor body sends
            // Content-Length 0.
            byte[] byteArray = Encoding.UTF8.GetBytes(box);
            request.ContentLength = byteArray.Length;

            // Opening the request stream happens outside the try, so a WebException raised here
            // propagates directly and is not passed to HttpDebugger.
            using (Stream dataStream = request.GetRequestStream())
            {
                dataStream.Write(byteArray, 0, byteArray.Length);
            }

            long debug_id = 0;
            try
            {
                debug_id = HttpDebugger.DebugRequest(this, request, Encoding.UTF8.GetString(byteArray));

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        responseFromServer = reader.ReadToEnd();
                    }
                    responseFromServer = Unescape(responseFromServer);
                    HttpDebugger.DebugResponse(this, debug_id, (HttpWebResponse)response, responseFromServer);
                    response.Close();
                }
            }
            catch (WebException we)
            {
                // we.Response is null when no HTTP answer arrived, for example on a timeout.
                // Reading it then throws, the empty catch swallows that, and responseBody stays
                // empty.
                var responseBody = "";
                try
                {
                    using (var stream = we.Response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            responseBody += reader.ReadToEnd();
                        }
                    }
                }
                catch { }
                HttpDebugger.DebugResponse(this, debug_id, (HttpWebResponse)we.Response, responseBody);

                // An error body becomes a PowerHubException whose message comes from the body.
                // Without a body, the original WebException is rethrown.
                if (!string.IsNullOrEmpty(responseBody))
                    throw new PowerHubException(responseBody, we);
                else
                    throw we;
            }

            return responseFromServer;
        }


        /// <summary>
        /// Handles servers that return JSON wrapped as a string literal. For example, "{\"a\":1}"
        /// in quotes becomes {"a":1}. Trim('"') strips every leading and trailing quote, and only
        /// \" sequences are unescaped, so other escapes such as \n stay as they are.
        /// </summary>
        private string Unescape(string json)
        {
            if (json == null)
                return null;

            json = json.Trim();
            if (json.StartsWith("\"") && json.EndsWith("\""))
            {
                json = json.Trim('"');
                json = json.Replace("\\\"", "\"");
            }

            return json;
        }

        /// <summary>
        /// Convenience overload that discards the raw response text.
        /// </summary>
        public T Get<T>(string url, bool auth = true, object get_params = null)
        {
            string raw_data;
            return Get<T>(url, auth, out raw_data, get_params);
        }

        /// <summary>
        /// Unlike HttpCommand, this path writes no body and unescapes the error body before
        /// building the exception. A failure without a body is wrapped in a plain Exception that
        /// carries the WebException's message.
        /// </summary>
        public T Get<T>(string url, bool auth, out string raw_data, object get_params = null)
        {
            DelayIfNeeded();
            string responseFromServer = null;
            raw_data = null;
            
            // With no parameters the query is empty, and the dangling '?' is trimmed off, leaving
            // the bare url.
            var url_string = url + "?" + ObjectToQueryString(get_params);
            url_string = url_string.TrimEnd('?');

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url_string);

            request.Method = "GET";
            request.Accept = content_type;
            request.ContentType = content_type;
            if (auth)
            {
                request.Headers["access_token"] = access_token_factory().access_token;
            }
            request.Headers["X-ClientID"] = "YOUR_CLIENT_ID";
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60*1000;
            request.AllowWriteStreamBuffering = false;

            long debug_id = 0;
            try
            {
                debug_id = HttpDebugger.DebugRequest(this, request, null);

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        responseFromServer = reader.ReadToEnd();
                    }
                    responseFromServer = Unescape(responseFromServer);
                    HttpDebugger.DebugResponse(this, debug_id, (HttpWebResponse)response, responseFromServer);
                    response.Close();
                }
            }
            catch (WebException we)
            {
                var responseBody = "";
                try
                {
                    using (var stream = we.Response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            responseBody += reader.ReadToEnd();
                        }
                    }
                }
                catch { }
                responseBody = Unescape(responseBody);
                HttpDebugger.DebugResponse(this, debug_id, (HttpWebResponse)we.Response, responseBody);

                if(!string.IsNullOrEmpty(responseBody)) 
                    throw new PowerHubException(responseBody, we);
                else
                    throw new Exception(we.Message, we);
            }

            // An empty response returns default(T) and leaves raw_data null. Otherwise raw_data
            // holds the unescaped text that was deserialized.
            if (!string.IsNullOrEmpty(responseFromServer))
            {
                raw_data = responseFromServer;
                return Unserialize<T>(responseFromServer);
            }

            return default(T);
        }
        

        /// <summary>
        /// Round-trips text through UTF-8. For example, "hi" encodes to "aGk=". Base64Decode throws
        /// a FormatException on input that is not valid Base64.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// When T is string, the text is returned unparsed. Any other T goes through
        /// Newtonsoft.Json, and every failure is rewrapped as a plain Exception with a fixed prefix
        /// and the inner exception kept.
        /// </summary>
        public static T Unserialize<T>(string json)
        {
            if(typeof(T) == typeof(string))
                return (T)Convert.ChangeType(json, typeof(T));

            T r = default(T);

            try
            {
                r = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
            }
            catch (System.InvalidOperationException ioe)
            {
                throw new Exception("Błąd deserializacji danych: " + ioe.Message, ioe);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd deserializacji danych: " + e.Message, e);
            }

            return r;
        }

        /// <summary>
        /// Uses Newtonsoft's default settings, the same ones HttpCommand applies to request bodies.
        /// </summary>
        public static string Serialize(object o)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(o);
        }

    }
}

/*
 * Sends form-encoded or raw-body HTTP requests to the REST API with a bearer token and spaces
 * consecutive calls out by request_rate_msec. Every command passes through DelayIfNeeded, builds
 * an HttpWebRequest, hands the request and its response to HttpDebugger, and returns the response
 * body as a string. SetAccessToken must be called before any request that sends authorization,
 * because the token getter throws while the token is empty. When the server returns an error body,
 * it ends up in the exception message: HttpCommand throws ShoperException for this and GetCommand
 * throws a plain Exception. Static helpers convert between JSON and objects and between text and
 * Base64.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Net;


using Newtonsoft.Json;

using Broker.HttpDebugger;

namespace ShoperREST
{
    internal class REST
    {
        /// <summary>
        /// Carries the raw error body returned by the server alongside the combined message, so
        /// callers can inspect it separately.
        /// </summary>
        public class ShoperException : Exception
        {
            public string body { get; private set; }

            public ShoperException(string message, string body, Exception inner_exception) : base(message, inner_exception)
            {
                this.body = body;
            }
        }
        const string content_type = "application/x-www-form-urlencoded";

        /// <summary>
        /// Stamped by DelayIfNeeded after any wait, so the next interval is measured from when the
        /// current request was released.
        /// </summary>
        DateTime last_request;
        int request_rate_msec;

        public REST(int request_rate_msec)
        {
            this.request_rate_msec = request_rate_msec;
        }       
        
        /// <summary>
        /// Sleeps for what remains of the interval since the last request: with 500 ms configured
        /// and 200 ms elapsed, it sleeps 300 ms. When the interval has already passed, or the
        /// elapsed time is zero or negative, it does not wait. It then records the current time as
        /// the new reference.
        /// </summary>
        public void DelayIfNeeded()
        {
            var span = DateTime.Now - last_request;
            int ms = (int)Math.Ceiling(span.TotalMilliseconds);
            if(ms < this.request_rate_msec && ms > 0)
            {
                System.Threading.Thread.Sleep(this.request_rate_msec - ms);
            }

            last_request = DateTime.Now;
        }

        string _token;
        /// <summary>
        /// The getter throws until SetAccessToken stores a non-empty value, so authorized requests
        /// fail before sending an empty bearer.
        /// </summary>
        string token
        {
            get
            {
                if(string.IsNullOrEmpty(_token))
                {
                    throw new Exception("Access token not set");
                }

                return _token;
            } 

            set { _token = value; }
        }

        /// <summary>
        /// Builds key=value pairs joined by &amp; with both sides URL-encoded: {a:"1", b:"x y"}
        /// gives a=1&amp;b=x+y. Null returns an empty string, and an empty dictionary also yields
        /// an empty string once the trailing &amp; is trimmed.
        /// </summary>
        static string DictionaryToQueryString(Dictionary<string,string> data)
        {
            if(data == null)
            {
                return string.Empty;
            }

            string res = string.Empty;

            foreach (var pair in data)
            {
                res += string.Format("{0}={1}&", WebUtility.UrlEncode(pair.Key), WebUtility.UrlEncode(pair.Value));

            }
            res = res.TrimEnd('&');
            return res;
        }
        /// <summary>
        /// Post, Put and Delete all go through HttpCommand, which sends the token only when
        /// bearerAuth is true.
        /// </summary>
        public string PostCommand(string url, Dictionary<string,string> data, string body = null, bool bearerAuth = false)
        {
            DelayIfNeeded();
            return HttpCommand(Method.POST, url, data, body, bearerAuth);
        }

        public string PutCommand(string url, Dictionary<string,string> data, string body = null, bool bearerAuth = false)
        {
            return HttpCommand(Method.PUT, url, data, body, bearerAuth);
        }
        public string DeleteCommand(string url, bool bearerAuth = false)
        {
            return HttpCommand(Method.DELETE, url, null, null, bearerAuth);
        }

        enum Method
        {
            PUT,
            POST,
            DELETE
        }

        /// <summary>
        /// When both data and body are given, body wins and data is discarded. With neither, an
        /// empty body with ContentLength 0 is still written, including for DELETE.
        /// </summary>
        string HttpCommand(Method method, string url, Dictionary<string,string> data, string body = null, bool auth = true)
        {
            DelayIfNeeded();
            string response = null;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url); 

            // The verb comes from the enum member's name, so the members must spell HTTP methods
            // exactly.
            request.Method = method.ToString("F");
            request.Accept = content_type;
            request.ContentType = content_type;
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60 * 1000;

            if(auth)
            {
                // Reading token here throws if SetAccessToken was not called.
                request.Headers["Authorization"] = string.Format("Bearer {0}", token);
            }
            request.Headers["X-ClientID"] = "Example Integrations";

            string raw_body = "";
            if(data != null)
            {
                raw_body = DictionaryToQueryString(data);
            }
            if(body != null)
            {
                raw_body = body;
            }


            // ContentLength is the UTF-8 byte count rather than the string length, so multi-byte
            // characters are counted correctly.
            var encodedData = Encoding.UTF8.GetBytes(raw_body);
            request.ContentLength = encodedData.Length;

            using(var sw = request.GetRequestStream())
            {
                sw.Write(encodedData, 0, encodedData.Length);
            }

            var requestID = 0L;
            try
            {
                requestID = HttpDebugger.DebugRequest(this, request, Encoding.UTF8.GetString(encodedData));

                using (var resp = (HttpWebResponse)request.GetResponse())
                {
                    using (var sr = new StreamReader(resp.GetResponseStream()))
                    {
                        response = sr.ReadToEnd();
                    }

                    HttpDebugger.DebugResponse(this, requestID, resp, response);

                    resp.Close();
                }
            }
            catch (WebException x)
            {
                string error = "";

                // Reading the error body can fail, for example when the exception carries no
                // response; any failure here is swallowed and leaves error empty.
                try
                {
                    using (var respStream = x.Response.GetResponseStream())
                    using (var sr = new StreamReader(respStream))
                    {
                        error += sr.ReadToEnd();
                    }
                }
                catch
                {
                }

                HttpDebugger.DebugResponse(this, requestID, (HttpWebResponse)x.Response, error);

                // A non-empty server body becomes a ShoperException that carries that body;
                // otherwise the original WebException propagates.
                if (error.Length > 0)
                {
                    throw new ShoperException(x.Message + ": " + error, error, x);
                }
                else
                {
                    throw x;
                }
            }

            return response;
        }

        /// <summary>
        /// Always sends the bearer token and appends data as a query string after ?; for example,
        /// url /products with {page:"2"} becomes /products?page=2.
        /// </summary>
        public string GetCommand(string url, Dictionary<string,string> data)
        {
            DelayIfNeeded();
            string query_string = DictionaryToQueryString(data);

            string response = null;
            string combined = url + "?" + query_string;
            var request = (HttpWebRequest)WebRequest.Create(combined); 

            request.Method = "GET";
            request.Accept = content_type;
            request.ContentType = content_type;
            request.Headers["Authorization"] = string.Format("Bearer {0}", token);
            request.Headers["X-ClientID"] = "Example Integrations";
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60*1000;
            request.AllowWriteStreamBuffering = false;


            var requestID = 0L;
            try
            {
                requestID = HttpDebugger.DebugRequest(this, request, null);

                using (var resp = (HttpWebResponse)request.GetResponse())
                {
                    using (var sr = new StreamReader(resp.GetResponseStream()))
                    {
                        response = sr.ReadToEnd();
                    }

                    HttpDebugger.DebugResponse(this, requestID, resp, response);

                    resp.Close();
                }
            }
            catch (WebException x)
            {
                string error = "";
                try
                {
                    using (var respStream = x.Response.GetResponseStream())
                    using (var sr = new StreamReader(respStream))
                    {
                        error += sr.ReadToEnd();
                    }
                }
                catch
                {
                }

                HttpDebugger.DebugResponse(this, requestID, (HttpWebResponse)x.Response, error);

                // Unlike HttpCommand, this always wraps errors in a plain Exception and appends
                // the server body when one was read.
                if (error.Length > 0)
                {
                    throw new Exception(x.Message + ": " + error, x);
                }
                else
                {
                    throw new Exception(x.Message, x);
                }

            }

            return response;
        }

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
        /// Any deserialization failure is rethrown as an Exception with a fixed message prefix and
        /// the original as its inner exception.
        /// </summary>
        public static T Unserialize<T>(string json)
        {
            T res = default(T);
            try
            {
                res = JsonConvert.DeserializeObject<T>(json);
            }
            catch (System.InvalidOperationException x)
            {
                throw new Exception("Błąd deserializacji danych: " + x.Message, x);
            }
            catch (Exception x)
            {
                throw new Exception("Błąd deserializacji danych: " + x.Message, x);
            }

            return res;
        }
        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// Must be called before GetCommand or before any command with authorization enabled.
        /// </summary>
        public void SetAccessToken(string token)
        {
            this.token = token;
        }
    }
}

/*
 * Sends HTTP requests to a REST API through HttpWebRequest and returns the raw response text.
 * Every call first goes through DelayIfNeeded, which spaces requests using the per-minute rate
 * held in the shared Context. Each request then gets the context's bearer token and a client-id
 * header. The POST, PUT, PATCH and DELETE wrappers all pass into HttpCommand, which writes a
 * form-encoded, JSON or raw byte body. GetCommand builds its own request and puts its data in the
 * query string. Both log the request and response through HttpDebugger and turn a WebException
 * that has a response into an exception carrying the server body.
 */
using Broker.HttpDebugger;
using IxroVio.REST.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace IxroVio.REST
{
    internal class REST
    {
        /// <summary>
        /// Used for both Accept and Content-Type. HttpCommand can replace only the Content-Type,
        /// when the data dictionary carries a MimeType under "Content-Type".
        /// </summary>
        private const string content_type = "application/json";
        private Context context;

        /// <summary>
        /// Static, so the spacing is shared by every REST instance in the process, not kept per
        /// instance or per Context.
        /// </summary>
        private static DateTime last_request = DateTime.MinValue;

		/// <summary>
		/// Turns context.request_rate, in requests per minute, into the minimum gap in
		/// milliseconds, using integer division. For example, 120 gives 500 and 7 gives 8571. A
		/// rate of zero or below gives 0, which turns throttling off.
		/// </summary>
		private int request_rate_msec
		{
			get
			{
				if (context.request_rate > 0)
				{
					return 60000 / context.request_rate;
				}
				else return 0;
			}
		}

		public REST(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Sleeps only for the part of the minimum gap that has not yet passed since the previous
        /// request started. With a 500 ms gap and the last request 200 ms ago, it sleeps 300 ms.
        /// </summary>
        private void DelayIfNeeded()
        {
            TimeSpan time_diff = DateTime.Now - last_request;
            int dt = (int)Math.Ceiling(time_diff.TotalMilliseconds);
            // The dt > 0 check skips the sleep when the measured difference is not positive.
            if (dt < request_rate_msec && dt > 0)
            {
                Thread.Sleep(request_rate_msec - dt);
            }
            // Stamped after any sleep, so the gap is measured from the start of one request to the
            // start of the next, not from when the previous response finished.
            last_request = DateTime.Now;
        }

        /// <summary>
        /// Builds "key=value" pairs joined by '&amp;', with keys and values URL-encoded. A null
        /// value becomes the literal text "null", so {a:1, b:null} gives "a=1&amp;b=null". A null
        /// dictionary or an empty one gives an empty string.
        /// </summary>
        private static string DictionaryToQueryString(Dictionary<string, object> data)
        {
            if (data == null) { return string.Empty; }

            string query = string.Empty;
            foreach (var pair in data)
            {
                // Repeated string concatenation; the trailing '&' is removed afterwards instead of
                // being left off the last pair.
                query += string.Format("{0}={1}&", WebUtility.UrlEncode(pair.Key),
                    WebUtility.UrlEncode(pair.Value?.ToString() ?? "null"));
            }
            query = query.TrimEnd(new[] { '&' });
            return query;
        }

        public string PostCommand(string url, Dictionary<string, object> data, object body = null, bool auth = true)
        {
            return HttpCommand(Method.POST, url, data, body, auth);
        }

        public string PatchCommand(string url, Dictionary<string, object> data, object body = null, bool auth = true)
        {
            return HttpCommand(Method.PATCH, url, data, body, auth);
        }

        /// <summary>
        /// Sends no query data and no bearer token. The data dictionary is passed as the body, so
        /// it is JSON-serialized, and the given headers are added on top.
        /// </summary>
        public string PostCommandWithHeaders(string url, Dictionary<string, object> data, Dictionary<string, object> headers)
        {
            return HttpCommand(Method.POST, url, null, data, false, headers);
        }

        public string PutCommand(string url, Dictionary<string, object> data, object body = null, bool auth = true)
        {
            return HttpCommand(Method.PUT, url, data, body, auth);
        }

        public string DeleteCommand(string url, bool auth = true)
        {
            return HttpCommand(Method.DELETE, url, null, null, auth);
        }

        /// <summary>
        /// Same as the other DeleteCommand overload, except that a body is sent: JSON for an
        /// object, raw for a byte[].
        /// </summary>
        public string DeleteCommand(string url, object body, bool auth = true)
        {
            return HttpCommand(Method.DELETE, url, null, body, auth);
        }

        private enum Method
        {
            PUT,
            POST,
            DELETE,
            PATCH
        }

        /// <summary>
        /// Shared path for every request that has a body. It throttles, builds the request, writes
        /// the body, then reads the whole response as a string. On a WebException it returns the
        /// body for 304 and otherwise throws. Exceptions other than WebException propagate
        /// unchanged.
        /// </summary>
        private string HttpCommand(Method method, string url, Dictionary<string, object> data, object body = null, bool auth = true, Dictionary<string, object> headers = null)
        {
            DelayIfNeeded();

            string result = null;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // The "F" format gives the enum name, for example "PATCH", as the HTTP verb.
            request.Method = method.ToString("F");
            request.Accept = content_type;
            request.ContentType = content_type;

            // A MimeType in the data under "Content-Type" replaces the JSON content type;
            // GetMimeTypeAsString turns image__png into "image/png".
            if (data?.ContainsKey("Content-Type") == true && data["Content-Type"] is Media.MimeType)
            {
                request.ContentType = Media.GetMimeTypeAsString((Media.MimeType)data["Content-Type"]);
            }

            // Each request opens a fresh connection. ReadWriteTimeout limits stream reads and
            // writes to 60 s; it is separate from the connect and response Timeout.
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            if (auth)
            {
                request.Headers["Authorization"] = "Bearer " + context.access_token;
            }

            request.Headers["X-ClientID"] = "Contoso Connector";

            // Applied after Authorization and X-ClientID are set, so a caller's header with the
            // same name overwrites them. A null value is sent as an empty string.
            if (headers?.Any() == true)
            {
                foreach (var header in headers)
                {
                    request.Headers[header.Key] = header.Value?.ToString() ?? "";
                }
            }

            string p = "";

            // Body precedence: data becomes a form-style string first. Any non-byte[] body then
            // replaces it with JSON, and a byte[] body replaces everything with the raw bytes.
            if (data != null)
            {
                p = DictionaryToQueryString(data);
            }

            if (body != null && !(body is byte[]))
            {
                p = JsonConvert.SerializeObject(body);
            }

            byte[] p_data = Encoding.UTF8.GetBytes(p);
            if (body != null && body is byte[])
            {
                p_data = (byte[])body;
            }

            // ContentLength must be set before GetRequestStream. A request with no data and no
            // body still writes a zero-length body.
            request.ContentLength = p_data.Length;

            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(p_data, 0, p_data.Length);
            }

            long debug_id = 0;
            try
            {
                // The body bytes are decoded back to UTF-8 for the log only; for a byte[] body
                // that text may not be meaningful.
                debug_id = HttpDebugger.DebugRequest(this, request, Encoding.UTF8.GetString(p_data));
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        result = reader.ReadToEnd();
                    }
                    HttpDebugger.DebugResponse(this, debug_id, response, result);
                    response.Close();
                }
            }
            catch (WebException ex)
            {
                string response_body = "";
                // No response, for example on a timeout or a failed connection. It throws a
                // RestException with a null body, so FormatMessage leaves the message as is.
                if (ex.Response == null)
                {
                    HttpDebugger.DebugResponse(this, debug_id, (HttpWebResponse)null, ex.Message);
                    throw new RestException(ex.Message, null, ex);
                }
                // Reading the error body is best effort; any failure leaves response_body empty
                // and the handling continues.
                try
                {
                    using (System.IO.Stream s = ex.Response.GetResponseStream())
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(s))
                        {
                            response_body += sr.ReadToEnd();
                        }
                    }
                }
                catch { }

                HttpDebugger.DebugResponse(this, debug_id, (HttpWebResponse)ex.Response, response_body);

                // A 304 Not Modified answer is treated as success, and its (usually empty) body is
                // returned instead of thrown.
                if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.NotModified)
                {
                    return response_body;
                }

                if (!string.IsNullOrEmpty(response_body))
                {
                    throw new RestException(ex.Message + ": " + response_body, response_body, ex);
                }

                // An empty error body rethrows the original WebException with its stack trace
                // intact, so callers see either RestException or WebException.
                throw;
            }

            return result;
        }

        /// <summary>
        /// GET path with no body. A null auth_header sends the context's bearer token; otherwise
        /// auth_header is sent verbatim as the Authorization value. Errors are thrown as plain
        /// Exception, not RestException, and 304 gets no special handling.
        /// </summary>
        public string GetCommand(string url, Dictionary<string, object> data = null, string auth_header = null)
        {
            DelayIfNeeded();

            string result = null;
            string q = url;
            if (data != null)
            {
                // Appends "?" plus the encoded pairs straight onto the url. An empty dictionary
                // still adds a bare "?".
                q += "?" + DictionaryToQueryString(data);
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(q);

            request.Method = "GET";

            request.Accept = content_type;
            request.ContentType = content_type;

            if (auth_header == null)
            {
                request.Headers["Authorization"] = "Bearer " + context.access_token;
            }
            else
            {
                request.Headers["Authorization"] = auth_header;
            }

            request.Headers["X-ClientID"] = "Contoso Connector";

            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            // There is no request body to write, so write buffering is turned off.
            request.AllowWriteStreamBuffering = false;

            long debug_id = 0;
            try
            {
                debug_id = HttpDebugger.DebugRequest(this, request, null);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        result = reader.ReadToEnd();
                    }
                    HttpDebugger.DebugResponse(this, debug_id, response, result);
                    response.Close();
                }
            }
            catch (WebException ex)
            {
                string response_body = "";
                try
                {
                    using (System.IO.Stream s = ex.Response.GetResponseStream())
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(s))
                        {
                            response_body += sr.ReadToEnd();
                        }
                    }
                }
                catch { }

                HttpDebugger.DebugResponse(this, debug_id, (HttpWebResponse)ex.Response, response_body);
                if (!string.IsNullOrEmpty(response_body))
                {
                    // Only a body that begins exactly with {"message":" after trimming is parsed
                    // as ServerError, and then only its message text is appended. Any other body
                    // is appended raw.
                    if (response_body.Trim().StartsWith("{\"message\":\""))
                    {
                        var error = JsonConvert.DeserializeObject<ServerError>(response_body);
                        if (!string.IsNullOrEmpty(error?.message))
                        {
                            throw new Exception(ex.Message + ": " + error.message, ex);
                        }
                    }
                    
                    throw new Exception(ex.Message + ": " + response_body, ex);
                }
                throw new Exception(ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// Encodes the text as UTF-8 bytes before Base64, so Base64Decode reverses it exactly for
        /// any string.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Deserializes with Json.NET and rethrows any failure as a plain Exception whose message
        /// is prefixed and whose inner exception is the original. JSON "null" yields default(T).
        /// </summary>
        public static T Unserialize<T>(string json)
        {
            T r = default(T);
            try
            {
                r = JsonConvert.DeserializeObject<T>(json);
            }
            catch (InvalidOperationException ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }
            return r;
        }

        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// Keeps the raw server response body in body, separate from the message, so callers can
        /// inspect it.
        /// </summary>
        public class RestException : Exception
        {
            public string body { get; private set; }

            public RestException(string message, string body) : base(message)
            {
                this.body = body;
            }

            /// <summary>
            /// Unlike the two-argument constructor, this one runs the message through FormatMessage
            /// before passing it to the base class.
            /// </summary>
            public RestException(string message, string body, Exception inner_exception) : base(FormatMessage(message, body), inner_exception)
            {
                this.body = body;
            }

            /// <summary>
            /// When the body starts exactly with {"message":"Validation error" (no leading
            /// whitespace allowed), it is parsed as ValidationErrors. The whole message is then
            /// replaced by "[field] : description" entries joined with "; ", for example "[sku] :
            /// required; [ean] : invalid". With no errors listed, the incoming message is kept.
            /// </summary>
            private static string FormatMessage(string message, string body)
            {
                var msg = message;
                if (body != null && body.StartsWith("{\"message\":\"Validation error\""))
                {
                    var error = JsonConvert.DeserializeObject<ValidationErrors>(body);
                    if (error.errors?.Any() == true)
                        msg = string.Join("; ", error.errors.Select(e => "[" + e.field + "] : " + e.description));
                    
                }

                return msg;
            }
        }
    }
}

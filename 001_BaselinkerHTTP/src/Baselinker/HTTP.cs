/*
 * Sends form-encoded POST or PUT calls to one API endpoint and returns the raw response text. It
 * also offers static JSON and Base64 helpers. Each call first passes through a throttle that uses
 * a static last-request time shared by every instance. It then builds a body holding a method
 * field and JSON-serialized parameters, adds token and client headers, and sends it synchronously.
 * Requests, responses and failures are reported to HttpDebugger on a per-request channel, and
 * non-success status codes become exceptions carrying the status and body.
 */
using BaselinkerHTTP.Baselinker.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net;
using System.Text;
using Broker.HttpDebugger;
using System.Threading;

namespace BaselinkerHTTP.Baselinker
{
    /// <summary>
    /// Class providing methods for making HTTP queries to Baselinker API.
    /// </summary>
    class HTTP : IDisposable
    {
        /// <summary>
        /// One client per instance with a 60-second timeout, reused for every call until Dispose.
        /// </summary>
        private readonly HttpClient _httpClient;

        public HTTP(Context context)
        {
            this.context = context;
            _httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        }

        const string content_type = "application/x-www-form-urlencoded";

        /// <summary>
        /// Rejects a null method name up front. The two overloads differ only in how parameters are
        /// typed, and both serialize them the same way.
        /// </summary>
        public string PostCommand(string method, Dictionary<string, object> parameters, string body = null)
        {
            switch (method)
            {
                case null: throw new ArgumentNullException(nameof(method));
            }

            return PutPostCommand(Method.POST, method, parameters, body);
        }

        public string PostCommand(string method, object parameters, string body = null)
        {
            switch (method)
            {
                case null: throw new ArgumentNullException(nameof(method));
            }

            return PutPostCommand(Method.POST, method, parameters, body);
        }

        /// <summary>
        /// Unlike PostCommand this has no null check. The url value goes into the method form
        /// field, and the request still targets context.endpoint.
        /// </summary>
        public string PutCommand(string url, Dictionary<string, object> parameters, string body = null)
        {
            return PutPostCommand(Method.PUT, url, parameters, body);
        }

        private string PutPostCommand(Method method, string api_method, object parameters, string body = null)
        {
            // Runs first and stamps the time before sending, so spacing is measured between call
            // starts, not between responses.
            MaintainRequestLimit();

            string responseString = null;
            HttpResponseMessage response = null;

            Dictionary<string, string> requestBodyParams = new Dictionary<string, string>();

            requestBodyParams.Add("method", api_method);
            // With null parameters only the method field is sent; e.g. method getInventories with
            // parameters {} encodes as method=getInventories&parameters=%7B%7D.
            if (parameters != null)
                requestBodyParams.Add("parameters", Newtonsoft.Json.JsonConvert.SerializeObject(parameters));

            string body_string = DictionaryToQueryString(requestBodyParams);

            // A caller-supplied body replaces the whole encoded form, including method and
            // parameters.
            if (body != null)
                body_string = body;

            var be = System.Text.Encoding.UTF8.GetBytes(body_string);

            ByteArrayContent bac = new ByteArrayContent(be);
            bac.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(content_type);

            // ToString("F") yields POST or PUT as the HTTP verb.
            var rm = new HttpRequestMessage(new HttpMethod(method.ToString("F")), context.endpoint) { Content = bac };
            rm.Headers.Accept.ParseAdd(content_type);
            rm.Headers.Add("X-BLToken", context.token);
            rm.Headers.Add("X-Client", "Lantalio.pl");

            long channel = 0;

            try
            {
                // channel stays 0 if DebugRequest itself throws, so the catch then reports against
                // channel 0.
                channel = HttpDebugger.DebugRequest(this, $"{_httpClient.BaseAddress}{rm.RequestUri}", rm,
                    System.Text.Encoding.UTF8.GetString(be));

                // Blocks the calling thread until the response and body are read. A timeout
                // surfaces as an exception handled by the catch below.
                response = _httpClient.SendAsync(rm).GetAwaiter().GetResult();
                responseString = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                HttpDebugger.DebugResponse(this, channel, response, responseString);

                // This throw is caught below, which logs the message on the same channel a second
                // time before rethrowing.
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception(
                        $"HTTP Error: {(int) response.StatusCode} {response.ReasonPhrase}: {responseString}");
                }
            }
            catch (Exception e)
            {
                HttpDebugger.DebugResponse(this, channel, null, e.Message);

                throw;
            }
            
            return responseString;
        }

        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        /// <summary>
        /// Static, so all instances share one throttle. Starting a day back lets the first request
        /// go out without waiting.
        /// </summary>
        static DateTime last_request = DateTime.Now.AddDays(-1);
        private Context context;

        private void MaintainRequestLimit()
        {
            if (context.maxRequestRate == 0)
                return;

            // The gap is 60000 ms divided by the rate. E.g. a rate of 120 gives 500 ms; if 200 ms
            // have passed since the last call, it sleeps 300 ms. A rate of 0 skips all of this.
            var minTimeBetweenRequests = (int)(decimal)(60000 / context.maxRequestRate);

            var waited = (int)(DateTime.Now - last_request).TotalMilliseconds;

            if (waited < minTimeBetweenRequests)
            {
                if ((minTimeBetweenRequests - waited) > 0)
                    Thread.Sleep(minTimeBetweenRequests - waited);
            }

            last_request = DateTime.Now;
        }

        private static string DictionaryToQueryString(Dictionary<string, string> data)
        {
            if (data == null)
                return string.Empty;

            string query_string = string.Empty;

            foreach (var kv in data)
            {
                // Keys and values are URL-encoded and joined with &, and the trailing & is
                // trimmed. An empty dictionary yields an empty string.
                query_string += $"{WebUtility.UrlEncode(kv.Key)}={WebUtility.UrlEncode(kv.Value)}&";
            }
            query_string = query_string.TrimEnd('&');

            return query_string;
        }

        /// <summary>
        /// Both helpers convert between text and bytes with UTF-8.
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
        /// Any deserialization error is rethrown as a new Exception with a fixed Polish prefix,
        /// keeping the original as the inner exception.
        /// </summary>
        public static T Unserialize<T>(string json)
        {
            T OutObj = default(T);

            try
            {
                OutObj = JsonConvert.DeserializeObject<T>(json);
            }
            catch (InvalidOperationException e)
            {
                throw new Exception("Błąd deserializacji danych: " + e.Message, e);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }

            return OutObj;
        }

        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        private enum Method
        {
            PUT, POST
        }
    }
}

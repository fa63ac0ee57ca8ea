using Broker;
using IAI_Rest.REST;
using IAI_Rest.REST.Types;
using IAI_Rest.Types;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace IAI_Rest.Types
{
    /// <summary>
    /// Represents a mapping between a product/size symbol and their IAI system IDs.
    /// </summary>
    public class CheckProductExistenceMap
    {
        /// <summary>Product symbol (SKU) or size code that was checked</summary>
        public string symbol;
        
        /// <summary>Size ID for product sizes</summary>
        public string size_id;
        
        /// <summary>IAI system product ID</summary>
        public long product_id;
        
        /// <summary>IAI system product ID that was found</summary>
        public int foundProductId;

        /// <summary>
        /// Initializes a new instance of the CheckProductExistenceMap class.
        /// </summary>
        public CheckProductExistenceMap(string symbol, string size_id, long product_id, int foundProductId)
        {
            this.symbol = symbol;
            this.size_id = size_id;
            this.product_id = product_id;
            this.foundProductId = foundProductId;
        }

        /// <summary>
        /// Returns a string representation in format "symbol-size (id)".
        /// </summary>
        public override string ToString()
        {
            // The size part appears only when size_id is non-empty, giving "ABC-12 (345)" or "ABC
            // (345)".
            if (!string.IsNullOrEmpty(size_id))
                return string.Format("{0}-{1} ({2})", symbol, size_id, foundProductId);
            return string.Format("{0} ({1})", symbol, foundProductId);
        }
    }
}

namespace IAI_Rest.REST
{
    /// <summary>
    /// HTTP REST client for communicating with the IAI API.
    /// Handles authentication, rate limiting, request/response serialization, and debugging.
    /// </summary>
    internal class Client
    {
        /// <summary>
        /// Custom exception class for IAI API errors with optional response body.
        /// </summary>
        public class IAI_RestException : Exception
        {
            /// <summary>Raw response body from the API (null if not available)</summary>
            public string body { get; private set; }

            /// <summary>
            /// Initializes exception with message only.
            /// </summary>
            public IAI_RestException(string message) : base(message)
            {
            }

            /// <summary>
            /// Initializes exception with message and inner exception.
            /// </summary>
            public IAI_RestException(string message, Exception inner_exception) : base(message, inner_exception)
            {
            }

            /// <summary>
            /// Initializes exception with message, inner exception, and response body.
            /// </summary>
            public IAI_RestException(string message, string body, Exception inner_exception) : base(message, inner_exception)
            {
                // Keeps the raw reply so callers can inspect fields beyond the message.
                this.body = body;
            }

            /// <summary>
            /// Initializes exception with message and response body.
            /// </summary>
            public IAI_RestException(string message, string body) : base(message)
            {
                this.body = body;
            }
        }

        /// <summary>HTTP method enumeration for requests</summary>
        private enum Method
        {
            GET,
            PUT,
            POST,
            DELETE
        }

        /// <summary>MIME type for API requests and responses</summary>
        private const string content_type = "application/json";
        
        /// <summary>HTTP header name for API authentication key</summary>
        private const string api_key_header = "X-API-KEY";

        /// <summary>Timestamp of the last API request (used for rate limiting)</summary>
        private DateTime last_request;
        
        /// <summary>Connection context containing API credentials and configuration</summary>
        private Context context;

        /// <summary>
        /// Initializes a new instance of the Client class with the specified context.
        /// </summary>
        /// <param name="context">Connection context with API credentials and gateway settings.</param>
        public Client(Context context)
        {
            this.context = context;
            last_request = DateTime.MinValue;
        }

        /// <summary>
        /// Applies rate limiting delay if necessary based on configured request rate.
        /// Prevents exceeding API request limits by sleeping if requests are sent too quickly.
        /// </summary>
        public void DelayIfNeeded()
        {
            // A request_rate of zero or less turns throttling off, but the timestamp below is
            // still updated.
            if (context.request_rate > 0)
            {
                // The first call after construction finds MinValue and sends at once.
                if (last_request != DateTime.MinValue)
                {
                    TimeSpan diff = DateTime.Now - last_request;

                    int current_interval_ms = (int)Math.Ceiling(diff.TotalMilliseconds);
                    // Decimal division keeps the fraction before rounding up: a rate of 4 gives
                    // 250 ms, and a rate of 3 gives ceil(333.33) = 334 ms.
                    int required_interval_ms = (int)Math.Ceiling(1000m / (decimal)context.request_rate);

                    // Sleeps only for the shortfall. If the last request was 100 ms ago and 250 ms
                    // are required, it sleeps 150 ms. A zero or negative gap, for example after
                    // the system clock moved back, never sleeps.
                    if (current_interval_ms < required_interval_ms && current_interval_ms > 0)
                    {
                        System.Threading.Thread.Sleep(required_interval_ms - current_interval_ms);
                    }
                }
            }
            // Recorded after any sleep, so the next interval is measured from when this request
            // actually goes out.
            last_request = DateTime.Now;
        }

        /// <summary>
        /// Executes an HTTP POST request to the API.
        /// </summary>
        /// <param name="endpoint">API endpoint path (e.g., "products", "orders").</param>
        /// <param name="body">Request body object (will be JSON serialized).</param>
        /// <param name="query_params">Optional URL query parameters.</param>
        /// <returns>Response body as string.</returns>
        public string Post(string endpoint, object body, Dictionary<string, object> query_params = null)
        {
            return HttpCommand(Method.POST, endpoint, body, query_params);
        }

        /// <summary>
        /// Executes an HTTP PUT request to the API.
        /// </summary>
        /// <param name="endpoint">API endpoint path.</param>
        /// <param name="body">Request body object (will be JSON serialized).</param>
        /// <param name="query_params">Optional URL query parameters.</param>
        /// <returns>Response body as string.</returns>
        public string Put(string endpoint, object body, Dictionary<string, object> query_params = null)
        {
            return HttpCommand(Method.PUT, endpoint, body, query_params);
        }

        /// <summary>
        /// Executes an HTTP DELETE request to the API.
        /// </summary>
        /// <param name="endpoint">API endpoint path.</param>
        /// <param name="body">Request body object (will be JSON serialized).</param>
        /// <param name="query_params">Optional URL query parameters.</param>
        /// <returns>Response body as string.</returns>
        public string Delete(string endpoint, object body, Dictionary<string, object> query_params = null)
        {
            return HttpCommand(Method.DELETE, endpoint, body, query_params);
        }

        /// <summary>
        /// Deserializes JSON string to strongly-typed object with error handling.
        /// </summary>
        /// <typeparam name="T">Target type to deserialize to.</typeparam>
        /// <param name="json">JSON string to deserialize.</param>
        /// <returns>Deserialized object or default value if json is null.</returns>
        public T Deserialize<T>(string json)
        {
            // A null input gives default(T) without touching the JSON library.
            if (json == null)
                return default(T);

            // Only a reply that starts exactly with the errors object, with no leading whitespace
            // or other key first, is treated as an error. Anything else goes straight to normal
            // deserialization.
            if (json.StartsWith("{\"errors\":{"))
            {
                Errors errors = JsonConvert.DeserializeObject<Errors>(json);
                // The message has the form "faultString [faultCode]". If the errors member is
                // missing from the parsed object, dereferencing it throws instead.
                throw new IAI_RestException(errors.errors.faultString + " [" + errors.errors.faultCode + "]");
            }

            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Core HTTP request executor for requests with a body (POST, PUT, DELETE).
        /// Handles authentication, serialization, debugging, and error responses.
        /// </summary>
        /// <param name="method">HTTP method to use.</param>
        /// <param name="endpoint">API endpoint path (e.g., "orders", "products").</param>
        /// <param name="body">Request body object (will be JSON serialized, null for none).</param>
        /// <param name="query_params">URL query string parameters (null for no parameters).</param>
        /// <returns>Response body as string.</returns>
        private string HttpCommand(Method method, string endpoint, object body, Dictionary<string, object> query_params)
        {
            DelayIfNeeded();

            string response = null;

            string url_string = CreateURL(endpoint, query_params);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url_string);

            // The "F" format gives the enum name, such as "POST", which is used verbatim as the
            // HTTP verb.
            request.Method = method.ToString("F");
            request.Accept = content_type;
            request.ContentType = content_type;
            // Each request opens its own connection instead of reusing a pooled one.
            request.KeepAlive = false;
            // 60 000 ms bounds reads and writes on the streams only. The wait for GetResponse
            // keeps the default Timeout.
            request.ReadWriteTimeout = 60000;

            request.Headers[api_key_header] = context.api_key;
            request.Headers["X-ClientID"] = "SOLVONIX Lantalio.pl";

            // Stays empty when there is no body, so the debugger receives an empty string rather
            // than null.
            byte[] data = new byte[0];

            if (body != null)
            {
                string bodyJson = JsonConvert.SerializeObject(body);
                data = Encoding.UTF8.GetBytes(bodyJson);

                // ContentLength counts UTF-8 bytes, not characters, so "ą" counts as 2. It has to
                // be set before GetRequestStream is opened.
                request.ContentLength = data.Length;
                using (System.IO.Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }

            long timestamp = 0;

            try
            {
                // The timestamp returned here lets DebugResponse pair the reply with this request,
                // including in the error path.
                timestamp = Broker.HttpDebugger.HttpDebugger.DebugRequest(this, request, System.Text.Encoding.UTF8.GetString(data));

                using (HttpWebResponse webresponse = (HttpWebResponse)request.GetResponse())
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(webresponse.GetResponseStream()))
                    {
                        response = reader.ReadToEnd();
                    }

                    // check whether we have exception
                    if (!string.IsNullOrEmpty(response))
                    {
                        // Runs before DebugResponse. A successful HTTP reply that carries a fault
                        // throws IAI_RestException from here, and that exception is not caught by
                        // the WebException handler below.
                        CheckForFaultCodes(response);
                    }

                    Broker.HttpDebugger.HttpDebugger.DebugResponse(this, timestamp, webresponse, response);

                    webresponse.Close();
                }
            }
            catch (WebException ex)
            {
                string error = "";
                // ex.Response is null when no reply arrived, for example on a timeout or a
                // name-resolution failure. The resulting exception is swallowed and error stays
                // empty.
                try
                {
                    // show detailed message from server
                    using (System.IO.Stream stream = ex.Response.GetResponseStream())
                    {
                        using (var reader = new System.IO.StreamReader(stream))
                        {
                            error += reader.ReadToEnd();
                        }
                    }
                }
                catch { }

                // May pass a null response when the request never got a reply.
                Broker.HttpDebugger.HttpDebugger.DebugResponse(this, timestamp, (HttpWebResponse)ex.Response, error);

                // With a reply body, the exception carries both the text and the raw body. Without
                // one, the original WebException propagates.
                if (error.Length > 0)
                    throw new IAI_RestException(ex.Message + ": " + error, error, ex);
                else
                    throw ex;
            }

            return response;
        }

        /// <summary>
        /// Checks API responses for fault codes and error messages.
        /// Throws IAI_RestException if errors are detected.
        /// </summary>
        /// <param name="json">JSON response string to check.</param>
        private void CheckForFaultCodes(string json)
        {
            if (string.IsNullOrEmpty(json))
                return;

            // is it JSON?
            if (!json.StartsWith("{") || !json.EndsWith("}"))
                return;

            // try to deserialize into errors layout
            try
            {
                Errors errors = JsonConvert.DeserializeObject<Errors>(json);
                var errorString = errors?.errors?.faultString;
                var errorCode = errors?.errors?.faultCode;
                // A faultCode of "0" counts as no error, so a success reply that carries code 0
                // does not throw.
                if (errorCode == "0") errorCode = null;
                if (!string.IsNullOrEmpty(errorString) || !string.IsNullOrEmpty(errorCode))
                {
                    // Chooses the richest message available: "text (code)", then the text alone,
                    // then the code alone.
                    if (!string.IsNullOrEmpty(errorString) && !string.IsNullOrEmpty(errorCode))
                    {
                        throw new IAI_RestException(errorString + " (" + errorCode + ")", json);
                    }
                    if (!string.IsNullOrEmpty(errorString))
                    {
                        throw new IAI_RestException(errorString ?? "", json);
                    }
                    if (!string.IsNullOrEmpty(errorCode))
                    {
                        throw new IAI_RestException("faultCode = '" + errorCode + "'", json);
                    }
                }
            }
            catch (IAI_RestException ex)
            {
                throw ex;
            }
            catch (Exception)
            {
                // not this layout, keep that in mind
                return;
            }

            // The second pass looks for a faultString anywhere in the reply, not only under
            // "errors".
            try
            {
                // try go deeper
                var dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                CheckForFaultString(dict);
            }
            catch (IAI_RestException ex)
            {
                // The reply goes with the fault, so a caller can still read each line's result.
                throw new IAI_RestException(ex.Message, json);
            }
            catch (Exception)
            {
                // no error, deserialization likely failed
                return;
            }
        }

        /// <summary>
        /// Recursively searches JSON object for faultString fields indicating API errors.
        /// Throws IAI_RestException when a non-empty faultString is found.
        /// </summary>
        /// <param name="obj">Object to search (dictionary, JSON object or sequence of objects).</param>
        /// <returns>Always null.</returns>
        private string CheckForFaultString(object obj)
        {
            string ret;

            // Json.NET hands nested objects as JObject; they are searched as dictionaries too.
            if (obj is Newtonsoft.Json.Linq.JObject)
                obj = ((Newtonsoft.Json.Linq.JObject)obj).ToObject<Dictionary<string, object>>();

            if (obj is Dictionary<string, object>)
            {
                // Only a non-blank string value throws. A whitespace-only or non-string
                // faultString is ignored, and its value is still searched deeper.
                foreach (string key in ((Dictionary<string, object>)obj).Keys)
                {
                    // it's error message
                    if (key == "faultString" && (ret = ((Dictionary<string, object>)obj)[key] as string) != null && !string.IsNullOrWhiteSpace(ret))
                    {
                        // make exception!
                        throw new IAI_RestException(ret);
                    }

                    // go deeper
                    CheckForFaultString(((Dictionary<string, object>)obj)[key]);
                }
            }
            else if (obj is IEnumerable<object>)
            {
                // Walks every element so that faults inside lists are also found.
                foreach (object subitem in ((IEnumerable<object>)obj))
                {
                    CheckForFaultString(subitem);
                }
            }

            // The result is always null; the method reports a fault only by throwing.
            return null;
        }

        /// <summary>
        /// Executes an HTTP GET request to the API (without body).
        /// </summary>
        /// <param name="endpoint">API endpoint path.</param>
        /// <param name="query_params">Optional URL query parameters.</param>
        /// <returns>Response body as string.</returns>
        public string Get(string endpoint, Dictionary<string, object> query_params = null)
        {
            // The request goes out with no body, and the reply is returned without fault checking.
            // Callers detect API errors through Deserialize.
            DelayIfNeeded();

            string response = null;

            string url_string = CreateURL(endpoint, query_params);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url_string);

            request.Method = "GET";
            request.Accept = content_type;
            request.ContentType = content_type;
            request.Headers[api_key_header] = context.api_key;
            request.Headers["X-ClientID"] = "SOLVONIX Lantalio.pl";
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            request.AllowWriteStreamBuffering = false;

            long timestamp = 0;
            try
            {
                timestamp = Broker.HttpDebugger.HttpDebugger.DebugRequest(this, request, null);

                using (HttpWebResponse webresponse = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(webresponse.GetResponseStream()))
                    {
                        response = sr.ReadToEnd();
                    }

                    Broker.HttpDebugger.HttpDebugger.DebugResponse(this, timestamp, webresponse, response);

                    webresponse.Close();
                }
            }
            catch (WebException ex)
            {
                string error = "";
                try
                {
                    // show detailed message from server
                    using (System.IO.Stream stream = ex.Response.GetResponseStream())
                    {
                        using (var reader = new System.IO.StreamReader(stream))
                        {
                            error += reader.ReadToEnd();
                        }
                    }
                }
                catch { }

                Broker.HttpDebugger.HttpDebugger.DebugResponse(this, timestamp, (HttpWebResponse)ex.Response, error);

                // Unlike HttpCommand, failures are wrapped in a plain Exception, so the raw body
                // is only available inside the message text.
                if (error.Length > 0)
                    throw new Exception(ex.Message + ": " + error, ex);
                else
                    throw new Exception(ex.Message, ex);
            }

            return response;
        }

        /// <summary>
        /// Constructs complete API URL with endpoint and query parameters.
        /// </summary>
        /// <param name="endpoint">API endpoint path.</param>
        /// <param name="query_params">Optional URL query parameters to encode.</param>
        /// <returns>Complete URL string ready for request.</returns>
        private string CreateURL(string endpoint, Dictionary<string, object> query_params = null)
        {
            // A single trailing '/' on shop_url and a leading '/' on endpoint are trimmed, so "…/"
            // plus "/orders" becomes "…/<api_url>/orders". api_url is inserted exactly as given.
            string url_string = context.shop_url.TrimEnd('/') + "/" + context.api_url + "/" + endpoint.TrimStart('/');

            if (query_params != null && query_params.Any())
            {
                // If endpoint already carries a query string, the new parameters are joined with
                // '&'.
                url_string += url_string.Contains("?") ? "&" : "?";
                foreach (KeyValuePair<string, object> pair in query_params)
                {
                    // Keys and values are percent-escaped. A null value becomes an empty value, as
                    // in "key=".
                    url_string += Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value?.ToString() ?? "");
                    url_string += "&";
                }
            }

            // Removes the '&' left after the last pair. This also strips any '&' that ends the
            // endpoint itself.
            return url_string.TrimEnd('&');
        }

        /// <summary>
        /// Encodes plain text to Base64 format.
        /// </summary>
        /// <param name="plainText">Text to encode.</param>
        /// <returns>Base64-encoded string.</returns>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Decodes Base64-encoded text back to plain text.
        /// </summary>
        /// <param name="base64EncodedData">Base64-encoded text to decode.</param>
        /// <returns>Decoded plain text string.</returns>
        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Deserializes JSON string into typed object with error wrapping.
        /// Unlike Deserialize, it does not check for the API error layout.
        /// </summary>
        /// <typeparam name="T">Target type to deserialize to.</typeparam>
        /// <param name="json">JSON string to deserialize.</param>
        /// <returns>Deserialized object; throws if deserialization fails.</returns>
        public static T Unserialize<T>(string json)
        {
            // A null or empty json yields whatever the JSON library returns for it, without going
            // through the error check in Deserialize.
            T o = default(T);
            try
            {
                o = JsonConvert.DeserializeObject<T>(json);
            }
            catch (System.InvalidOperationException e)
            {
                // Both handlers wrap the failure with the same fixed prefix and keep the original
                // as the inner exception.
                throw new Exception("Błąd deserializacji danych: " + e.Message, e);
            }
            catch (System.Exception e)
            {
                throw new Exception("Błąd deserializacji danych: " + e.Message, e);
            }
            return o;
        }

        /// <summary>
        /// Serializes an object to JSON string format.
        /// </summary>
        /// <param name="o">Object to serialize.</param>
        /// <returns>JSON string representation of the object.</returns>
        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }
    }
}

namespace IAI_Rest.REST.Types
{
    /// <summary>
    /// REST API error response structure for parsing API error messages.
    /// </summary>
    internal class Errors
    {
        /// <summary>
        /// Container for error information in API responses.
        /// </summary>
        public class _Errors
        {
            /// <summary>Error code returned by the API</summary>
            public string faultCode { get; set; }
            
            /// <summary>Human-readable error message</summary>
            public string faultString { get; set; }
        }
        
        /// <summary>Container for all error information from the API</summary>
        public _Errors errors { get; set; }
    }

    /// <summary>
    /// Order management types for retrieving and processing orders from IAI.
    /// </summary>
    public class Orders
    {
        /// <summary>
        /// Types for retrieving a list of orders from the API.
        /// </summary>
        public class GetList
        {
            /// <summary>
            /// Request parameters for filtering and paginating order lists.
            /// </summary>
            public class Request
            {
                /// <summary>Request parameters including filters, sorting, and pagination</summary>
                public Params @params { get; set; }

                /// <summary>
                /// Initializes a list order request with default parameters.
                /// </summary>
                public Request()
                {
                    // params is never null, so a serialized request always contains a params
                    // object.
                    @params = new Params();
                }

                /// <summary>
                /// Parameters for filtering, sorting, and paginating order requests.
                /// </summary>
                public class Params
                {
                    /// <summary>Filter orders by prepayment status</summary>
                    public string orderPrepaidStatus { get; set; }
                    
                    /// <summary>Filter orders by their current status</summary>
                    public string[] ordersStatuses { get; set; }
                    
                    /// <summary>Sorting criteria specifying fields and sort direction</summary>
                    public object[] ordersBy { get; set; }
                    
                    /// <summary>Page number for paginated results</summary>
                    public int resultsPage { get; set; }
                    
                    /// <summary>Maximum number of orders per page</summary>
                    public int resultsLimit { get; set; }

                    /// <summary>
                    /// Initializes request parameters with default pagination (100 per page)
                    /// and sorting by order time descending.
                    /// </summary>
                    public Params()
                    {
                        // Pages start at 0 and hold 100 orders unless the caller changes these
                        // values.
                        resultsLimit = 100;
                        resultsPage = 0;
                        // The anonymous object serializes as {"order_time":"DESC"}, so by default
                        // the newest orders come first.
                        object[] defaultOrderBy =
                        {
                            new
                            {
                                order_time = "DESC"
                            }
                        };
                        this.ordersBy = defaultOrderBy;
                    }
                }
            }

            /// <summary>
            /// API response containing a list of orders with pagination information.
            /// </summary>
            public class Response
            {
                /// <summary>Array of individual order records</summary>
                public Result[] Results { get; set; }
                
                /// <summary>Total count of orders matching the filter criteria</summary>
                public int resultsNumberAll { get; set; }
                
                /// <summary>Count of orders on the current page</summary>
                public int resultsNumberPage { get; set; }
                
                /// <summary>Maximum results per page (as requested)</summary>
                public int resultsLimit { get; set; }
                
                /// <summary>Current page number in the result set</summary>
                public int resultsPage { get; set; }

                /// <summary>
                /// Complete order information from the API.
                /// </summary>
                public class Result
                {
                    /// <summary>Error information if order retrieval had issues</summary>
                    public object[] errors { get; set; }
                    
                    /// <summary>Unique order identifier</summary>
                    public string orderId { get; set; }
                    
                    /// <summary>Sequential order number</summary>
                    public long orderSerialNumber { get; set; }
                    
                    /// <summary>Type of order</summary>
                    public string orderType { get; set; }
                    
                    /// <summary>Detailed order information including status and dates</summary>
                    public Orderdetails orderDetails { get; set; }
                    
                    /// <summary>Customer information for this order</summary>
                    public Clientresult clientResult { get; set; }
                    
                    /// <summary>Internal notes about the order</summary>
                    public string orderBridgeNote { get; set; }
                }

                /// <summary>
                /// Detailed information about an order's status, dates, and products.
                /// </summary>
                public class Orderdetails
                {
                    /// <summary>Date order was last modified</summary>
                    public string orderChangeDate { get; set; }
                    
                    /// <summary>Date order was received</summary>
                    public string receivedDate { get; set; }
                    
                    /// <summary>Payment information for this order</summary>
                    public Payments payments { get; set; }
                    
                    /// <summary>Shipping/delivery information</summary>
                    public Dispatch dispatch { get; set; }
                    
                    /// <summary>Prepayment records associated with order</summary>
                    public Prepaid[] prepaids { get; set; }
                    
                    /// <summary>Current order status</summary>
                    public string orderStatus { get; set; }
                    
                    /// <summary>Login of operator who processed the order</summary>
                    public string orderOperatorLogin { get; set; }
                    
                    /// <summary>Login of person who packed the order</summary>
                    public object orderPackingPersonLogin { get; set; }
                    
                    /// <summary>API flag of the order</summary>
                    public string apiFlag { get; set; }
                    
                    /// <summary>Confirmation status of order</summary>
                    public string orderConfirmation { get; set; }
                    
                    /// <summary>Date order was added to system</summary>
                    public DateTime orderAddDate { get; set; }
                    
                    /// <summary>Customer notes added to order</summary>
                    public string clientNoteToOrder { get; set; }
                    
                    /// <summary>Customer notes for the delivery courier</summary>
                    public string clientNoteToCourier { get; set; }
                    
                    /// <summary>Store staff notes about order</summary>
                    public string orderNote { get; set; }
                    
                    /// <summary>Warehouse/stock ID where order items are stored</summary>
                    public int stockId { get; set; }
                    
                    /// <summary>Whether customer requested invoice</summary>
                    public string clientRequestInvoice { get; set; }
                    
                    /// <summary>ID of delivery address used for this order</summary>
                    public int clientDeliveryAddressId { get; set; }
                    
                    /// <summary>Flag indicating if any products were removed from stock</summary>
                    public string productRemovedInStock { get; set; }
                    
                    /// <summary>Source information about where order came from</summary>
                    public Ordersourceresults orderSourceResults { get; set; }
                    
                    /// <summary>Details about ordered products and quantities</summary>
                    public Productsresult[] productsResults { get; set; }
                    
                    /// <summary>Status of order in dropshipping fulfillment</summary>
                    public string dropshippingOrderStatus { get; set; }
                }

                /// <summary>
                /// Payment information including currency conversions and payment terms.
                /// </summary>
                public class Payments
                {
                    /// <summary>Number of days until payment is due</summary>
                    public decimal orderPaymentDays { get; set; }
                    
                    /// <summary>Type of payment</summary>
                    public string orderPaymentType { get; set; }
                    
                    /// <summary>Discount percentage applied to order</summary>
                    public decimal orderRebatePercent { get; set; }
                    
                    /// <summary>Method used to calculate order cost</summary>
                    public string orderWorthCalculateType { get; set; }
                    
                    /// <summary>Whether order includes VAT</summary>
                    public string orderVatExists { get; set; }
                    
                    /// <summary>Payment currency information</summary>
                    public Ordercurrency orderCurrency { get; set; }
                    
                    /// <summary>Base currency cost breakdown</summary>
                    public Orderbasecurrency orderBaseCurrency { get; set; }
                }

                /// <summary>
                /// Order costs in the specified payment currency.
                /// </summary>
                public class Ordercurrency
                {
                    /// <summary>Currency code</summary>
                    public string currencyId { get; set; }
                    
                    /// <summary>Exchange rate value used for conversion</summary>
                    public decimal orderCurrencyValue { get; set; }
                    
                    /// <summary>Rate applied to convert to billing currency</summary>
                    public decimal billingCurrencyRate { get; set; }
                    
                    /// <summary>Cost of products in payment currency</summary>
                    public decimal orderProductsCost { get; set; }
                    
                    /// <summary>Delivery cost in payment currency</summary>
                    public decimal orderDeliveryCost { get; set; }
                    
                    /// <summary>Payment processing fee in payment currency</summary>
                    public decimal orderPayformCost { get; set; }
                    
                    /// <summary>Insurance cost in payment currency</summary>
                    public decimal orderInsuranceCost { get; set; }
                }

                /// <summary>
                /// Order costs in the shop's base currency.
                /// </summary>
                public class Orderbasecurrency
                {
                    /// <summary>Product cost in base currency</summary>
                    public decimal orderProductsCost { get; set; }
                    
                    /// <summary>Delivery cost in base currency</summary>
                    public decimal orderDeliveryCost { get; set; }
                    
                    /// <summary>Delivery VAT amount in base currency</summary>
                    public decimal orderDeliveryVat { get; set; }
                    
                    /// <summary>Payment processing cost in base currency</summary>
                    public decimal orderPayformCost { get; set; }
                    
                    /// <summary>Payment processing VAT in base currency</summary>
                    public decimal orderPayformVat { get; set; }
                    
                    /// <summary>Insurance cost in base currency</summary>
                    public decimal orderInsuranceCost { get; set; }
                    
                    /// <summary>Insurance VAT in base currency</summary>
                    public decimal orderInsuranceVat { get; set; }
                    
                    /// <summary>Billing currency code</summary>
                    public string billingCurrency { get; set; }
                }

                /// <summary>
                /// Shipping and delivery information for the order.
                /// </summary>
                public class Dispatch
                {
                    /// <summary>Whether the courier is handled through its web service only</summary>
                    public bool courierWebserviceOnly { get; set; }
                    
                    /// <summary>Total weight of order for shipping calculation</summary>
                    public decimal deliveryWeight { get; set; }
                    
                    /// <summary>Name of shipping courier</summary>
                    public string courierName { get; set; }
                    
                    /// <summary>Courier ID in IAI system</summary>
                    public int courierId { get; set; }
                    
                    /// <summary>Package tracking ID from courier</summary>
                    public string deliveryPackageId { get; set; }
                    
                    /// <summary>Delivery date</summary>
                    public string deliveryDate { get; set; }
                    
                    /// <summary>Estimated delivery date</summary>
                    public string estimatedDeliveryDate { get; set; }
                    
                    /// <summary>Additional delivery date information</summary>
                    public string deliveryDateAdditional { get; set; }
                }

                /// <summary>
                /// Information about the source/channel where the order originated.
                /// </summary>
                public class Ordersourceresults
                {
                    /// <summary>Detailed information about previous order sources</summary>
                    public Preordersourcesdetail[] preorderSourcesDetails { get; set; }
                    
                    /// <summary>Type of source</summary>
                    public string orderSourceType { get; set; }
                    
                    /// <summary>Shop ID</summary>
                    public int shopId { get; set; }
                    
                    /// <summary>Name of auction service if applicable</summary>
                    public string auctionsServiceName { get; set; }
                    
                    /// <summary>Detailed source information</summary>
                    public Ordersourcedetails orderSourceDetails { get; set; }
                }

                /// <summary>
                /// Detailed information about the order source/channel.
                /// </summary>
                public class Ordersourcedetails
                {
                    /// <summary>Fresh flag</summary>
                    public string fresh { get; set; }
                    
                    /// <summary>Fulfillment flag</summary>
                    public string fulfillment { get; set; }
                    
                    /// <summary>URL of the source page</summary>
                    public string sourcePageUrl { get; set; }
                    
                    /// <summary>Name of the source platform/marketplace</summary>
                    public string orderSourceName { get; set; }
                    
                    /// <summary>Type ID of source</summary>
                    public int orderSourceTypeId { get; set; }
                    
                    /// <summary>Type of source</summary>
                    public string orderSourceType { get; set; }
                    
                    /// <summary>Unique ID of source instance</summary>
                    public int orderSourceId { get; set; }
                    
                    /// <summary>External ID in the source platform</summary>
                    public object orderExternalId { get; set; }
                }

                /// <summary>
                /// Information about a previous source of the order.
                /// </summary>
                public class Preordersourcesdetail
                {
                    /// <summary>Type ID of source</summary>
                    public int orderSourceTypeId { get; set; }
                    
                    /// <summary>Type of source</summary>
                    public string orderSourceType { get; set; }
                    
                    /// <summary>Name of source platform</summary>
                    public string orderSourceName { get; set; }
                    
                    /// <summary>Unique ID of source instance</summary>
                    public int orderSourceId { get; set; }
                    
                    /// <summary>Entry date</summary>
                    public string entryDate { get; set; }
                }

                /// <summary>
                /// Information about prepayments or partial payments for the order.
                /// </summary>
                public class Prepaid
                {
                    /// <summary>Unique identifier of prepayment record</summary>
                    public int prepaidId { get; set; }
                    
                    /// <summary>Sequential number of this payment in the order's payment sequence</summary>
                    public int paymentOrdinalNumber { get; set; }
                    
                    /// <summary>Reference number for this payment</summary>
                    public string paymentNumber { get; set; }
                    
                    /// <summary>Date payment was recorded in system</summary>
                    public string paymentAddDate { get; set; }
                    
                    /// <summary>Date client last modified payment information</summary>
                    public string paymentModifiedDateByClient { get; set; }
                    
                    /// <summary>Date shop last modified payment information</summary>
                    public string paymentModifiedDateByShop { get; set; }
                    
                    /// <summary>Payment status</summary>
                    public string paymentStatus { get; set; }
                    
                    /// <summary>ID of payment method/form used</summary>
                    public int payformId { get; set; }
                    
                    /// <summary>Name of payment method</summary>
                    public string payformName { get; set; }
                    
                    /// <summary>Account identifier for payment method</summary>
                    public string payformAccount { get; set; }
                    
                    /// <summary>Payment amount</summary>
                    public decimal paymentValue { get; set; }
                    
                    /// <summary>Currency code for payment</summary>
                    public string currencyId { get; set; }
                    
                    /// <summary>Type of payment</summary>
                    public string paymentType { get; set; }
                    
                    /// <summary>Voucher number for payment</summary>
                    public string voucherNumber { get; set; }
                }

                /// <summary>
                /// Product details in an order including quantities, prices, and specifications.
                /// </summary>
                public class Productsresult
                {
                    /// <summary>Product serial number in this order</summary>
                    public string productSerialNumber { get; set; }
                    
                    /// <summary>Product price in base currency (gross)</summary>
                    public decimal productOrderPriceBaseCurrency { get; set; }
                    
                    /// <summary>Product price in base currency (net)</summary>
                    public decimal productOrderPriceNetBaseCurrency { get; set; }
                    
                    /// <summary>Additional order information for this product</summary>
                    public string productOrderAdditional { get; set; }
                    
                    /// <summary>Position number in order basket</summary>
                    public int basketPosition { get; set; }
                    
                    /// <summary>Price log information</summary>
                    public string productPriceLog { get; set; }
                    
                    /// <summary>IAI system product ID</summary>
                    public int productId { get; set; }
                    
                    /// <summary>Product name/title</summary>
                    public string productName { get; set; }
                    
                    /// <summary>Product code/SKU</summary>
                    public string productCode { get; set; }
                    
                    /// <summary>Product size variant ID</summary>
                    public string sizeId { get; set; }
                    
                    /// <summary>Product size/variant name as shown in shop</summary>
                    public string sizePanelName { get; set; }
                    
                    /// <summary>External size/variant code</summary>
                    public string productSizeCodeExternal { get; set; }
                    
                    /// <summary>Warehouse/stock ID where product is located</summary>
                    public int stockId { get; set; }
                    
                    /// <summary>Quantity ordered</summary>
                    public decimal productQuantity { get; set; }
                    
                    /// <summary>Product weight for shipping</summary>
                    public decimal productWeight { get; set; }
                    
                    /// <summary>VAT percentage for product</summary>
                    public decimal productVat { get; set; }
                    
                    /// <summary>Product price on shop panel (gross)</summary>
                    public decimal productPanelPrice { get; set; }
                    
                    /// <summary>Product price on shop panel (net)</summary>
                    public decimal productPanelPriceNet { get; set; }
                    
                    /// <summary>Remarks about the product</summary>
                    public string remarksToProduct { get; set; }
                    
                    /// <summary>Serial/lot numbers assigned to product units</summary>
                    public object productSerialNumbers { get; set; }
                    
                    /// <summary>Bundle ID if product is part of a bundle</summary>
                    public int bundleId { get; set; }
                    
                    /// <summary>Order item price (gross)</summary>
                    public decimal productOrderPrice { get; set; }
                    
                    /// <summary>Order item price (net)</summary>
                    public decimal productOrderPriceNet { get; set; }
                    
                    /// <summary>Sales mode for this product in order</summary>
                    public string orderSalesMode { get; set; }
                    
                    /// <summary>Version name of the product</summary>
                    public string versionName { get; set; }
                }

                /// <summary>
                /// Customer/client information including billing, delivery, and pickup addresses.
                /// </summary>
                public class Clientresult
                {
                    /// <summary>Pickup point address if order is for pickup</summary>
                    public PickupPoint clientPickupPointAddress { get; set; }
                    
                    /// <summary>End client account information</summary>
                    public Endclientaccount endClientAccount { get; set; }
                    
                    /// <summary>Billing address (for invoices)</summary>
                    public ClientAddress clientBillingAddress { get; set; }
                    
                    /// <summary>Delivery address (for shipping)</summary>
                    public ClientDeliveryAddress clientDeliveryAddress { get; set; }
                    
                    /// <summary>Payer address</summary>
                    public PayerAddress payerAddress { get; set; }
                    
                    /// <summary>Client account information</summary>
                    public Clientaccount clientAccount { get; set; }

                    /// <summary>
                    /// Pickup point information for delivery.
                    /// </summary>
                    public class PickupPoint
                    {
                        /// <summary>Unique ID of pickup point</summary>
                        public string pickupPointId { get; set; }
                    }
                }

                /// <summary>
                /// Information about the end client account.
                /// </summary>
                public class Endclientaccount
                {
                    /// <summary>Client ID in the shop system</summary>
                    public int clientId { get; set; }
                    
                    /// <summary>Client login/username</summary>
                    public string clientLogin { get; set; }
                    
                    /// <summary>Client email address</summary>
                    public string clientEmail { get; set; }
                    
                    /// <summary>Client phone number 1</summary>
                    public string clientPhone1 { get; set; }
                    
                    /// <summary>Client phone number 2</summary>
                    public string clientPhone2 { get; set; }
                    
                    /// <summary>Client code in external system</summary>
                    public string clientCodeExternal { get; set; }
                }

                /// <summary>
                /// Client's billing address information.
                /// </summary>
                public class ClientAddress
                {
                    /// <summary>Client's first name</summary>
                    public string clientFirstName { get; set; }
                    
                    /// <summary>Client's last name</summary>
                    public string clientLastName { get; set; }
                    
                    /// <summary>Pickup point internal ID if delivery to pickup point</summary>
                    public int? clientDeliveryAddressPickupPointInternalId { get; set; }
                    
                    /// <summary>Tax identification number (NIP)</summary>
                    public string clientNip { get; set; }
                    
                    /// <summary>Company name (for business clients)</summary>
                    public string clientFirm { get; set; }
                    
                    /// <summary>Street name and number</summary>
                    public string clientStreet { get; set; }
                    
                    /// <summary>Postal code</summary>
                    public string clientZipCode { get; set; }
                    
                    /// <summary>City name</summary>
                    public string clientCity { get; set; }
                    
                    /// <summary>Country code</summary>
                    public string clientCountryId { get; set; }
                    
                    /// <summary>Phone number 1</summary>
                    public string clientPhone1 { get; set; }
                    
                    /// <summary>Phone number 2</summary>
                    public string clientPhone2 { get; set; }
                    
                    /// <summary>Province/state ID</summary>
                    public string clientProvinceId { get; set; }
                    
                    /// <summary>Province/state name</summary>
                    public string clientProvince { get; set; }
                    
                    /// <summary>Country name</summary>
                    public string clientCountryName { get; set; }
                }

                /// <summary>
                /// Client's delivery address information (where to ship the order).
                /// </summary>
                public class ClientDeliveryAddress
                {
                    /// <summary>Recipient's first name</summary>
                    public string clientDeliveryAddressFirstName { get; set; }
                    
                    /// <summary>Recipient's last name</summary>
                    public string clientDeliveryAddressLastName { get; set; }
                    
                    /// <summary>Company name (for business deliveries)</summary>
                    public string clientDeliveryAddressFirm { get; set; }
                    
                    /// <summary>Phone number 1</summary>
                    public string clientDeliveryAddressPhone1 { get; set; }
                    
                    /// <summary>Phone number 2</summary>
                    public string clientDeliveryAddressPhone2 { get; set; }
                    
                    /// <summary>Postal code</summary>
                    public string clientDeliveryAddressZipCode { get; set; }
                    
                    /// <summary>City name</summary>
                    public string clientDeliveryAddressCity { get; set; }
                    
                    /// <summary>Street name and number</summary>
                    public string clientDeliveryAddressStreet { get; set; }
                    
                    /// <summary>Country code</summary>
                    public string clientDeliveryAddressCountryId { get; set; }
                    
                    /// <summary>Pickup point address if delivering to pickup point</summary>
                    public string clientPickupPointAddress { get; set; }
                }

                /// <summary>
                /// Payer's address information.
                /// </summary>
                public class PayerAddress
                {
                    /// <summary>Payer's first name</summary>
                    public string payerAddressFirstName { get; set; }
                    
                    /// <summary>Payer's last name</summary>
                    public string payerAddressLastName { get; set; }
                    
                    /// <summary>Company name if payer is a business</summary>
                    public string payerAddressFirm { get; set; }
                    
                    /// <summary>Phone number for payer</summary>
                    public string payerAddressPhone { get; set; }
                    
                    /// <summary>Postal code</summary>
                    public string payerAddressZipCode { get; set; }
                    
                    /// <summary>City name</summary>
                    public string payerAddressCity { get; set; }
                    
                    /// <summary>Street name and number</summary>
                    public string payerAddressStreet { get; set; }
                    
                    /// <summary>Country code</summary>
                    public string payerAddressCountryId { get; set; }
                    
                    /// <summary>Tax identification number (NIP)</summary>
                    public string payerAddressNip { get; set; }
                }

                /// <summary>
                /// Client account information on the shop.
                /// </summary>
                public class Clientaccount
                {
                    /// <summary>Client ID in the shop system</summary>
                    public string clientId { get; set; }
                    
                    /// <summary>Client username/login</summary>
                    public string clientLogin { get; set; }
                    
                    /// <summary>Client's email address</summary>
                    public string clientEmail { get; set; }
                    
                    /// <summary>Client's phone number 1</summary>
                    public string clientPhone1 { get; set; }
                    
                    /// <summary>Client's phone number 2</summary>
                    public string clientPhone2 { get; set; }
                    
                    /// <summary>Client code in external system</summary>
                    public string clientCodeExternal { get; set; }
                }
            }
        }

        /// <summary>
        /// Types for adding a VAT invoice to an order.
        /// </summary>
        public class AddInvoice
        {
            /// <summary>
            /// API response from adding an invoice to an order.
            /// </summary>
            public class Response
            {
                /// <summary>Results of document creation</summary>
                public Documentsresult[] documentsResults { get; set; }
                
                /// <summary>Error information if invoice creation failed</summary>
                public Errors errors { get; set; }

                /// <summary>
                /// Error response from API when invoice creation fails.
                /// </summary>
                public class Errors
                {
                    /// <summary>Error code from API</summary>
                    public string faultCode { get; set; }
                    
                    /// <summary>Human-readable error message</summary>
                    public string faultString { get; set; }
                }

                /// <summary>
                /// Result of creating a single document for an order.
                /// </summary>
                public class Documentsresult
                {
                    /// <summary>Unique document ID assigned by IAI</summary>
                    public int id { get; set; }
                    
                    /// <summary>Order serial number document was created for</summary>
                    public string orderSerialNumber { get; set; }
                    
                    /// <summary>Document name/number</summary>
                    public string name { get; set; }
                    
                    /// <summary>Errors for this document</summary>
                    public Errors1 errors { get; set; }
                }

                /// <summary>
                /// Detailed error information for a specific document creation failure.
                /// </summary>
                public class Errors1
                {
                    /// <summary>Error code specific to this document</summary>
                    public string faultCode { get; set; }
                    
                    /// <summary>Human-readable error message</summary>
                    public string faultString { get; set; }
                }
            }
        }
    }
}

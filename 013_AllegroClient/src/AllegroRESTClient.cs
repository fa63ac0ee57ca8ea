/*
 * Wraps a marketplace REST API for order, invoice, offer, customer-return and account operations,
 * plus the OAuth device flow and refresh-token handling. The constructor picks production or
 * sandbox endpoints from the Context and applies setting overrides. Authenticated calls then read
 * the bearer token through the token property, which rereads the token file when the context asks
 * for it, unless a token is passed explicitly. Reads go through GetCommand and writes through
 * HttpCommand or UploadData; each of these spaces requests with DelayIfNeeded, logs through
 * HttpDebugger and, when an error body can be read, turns the HTTP error into an exception
 * carrying it. Paged listings issue several GET calls and merge the pages. Offer updates that are
 * still pending return an operation URL, which GetProductOfferOperation polls.
 */
namespace AllegroClient
{
    using Broker.BrokerHelpers;
    using Broker.BrokerTypes;
    using Broker.HttpDebugger;
    using JWT;
    using JWT.Algorithms;
    using JWT.Serializers;
    using Microsoft.CSharp.RuntimeBinder;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;
    using SOLVONIX;
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Web.Util;
    using AllegroClient.REST_Types;
    using System.Data;

    public partial class AllegroRESTClient : IDisposable
    {
        /// <summary>
        /// Page size sent as limit when the parameterless GetSaleOffers and the customer-returns
        /// requests list records: 50 in test mode, 1000 otherwise. A customer-returns page whose
        /// length equals it is taken as a sign that more records may follow for that status.
        /// </summary>
        readonly int AllegroApiMaximiumReturnedItemsCount;

        /// <summary>
        /// Endpoint and credential set for one environment; the active copy is built by
        /// WithSettings.
        /// </summary>
        private class Service
        {
            public string url { get; set; }
            public string clientId { get; set; }
            public string clientSecret { get; set; }
            public string serverUrl { get; set; }
            public string frontUrl { get; set; }
            public string imageUploadUrl { get; set; }
            public string deviceAuthUrl { get; set; }
            public string deviceTokenUrl { get; set; }
            public string salesCenterOrderReturnsUrl { get; set; }

        }

        /// <summary>
        /// Built-in production values. WithSettings copies them into a new Service, so these
        /// statics stay unchanged, and GetTokenExpirationDate reads its secret from here.
        /// </summary>
        private static Service service_production = new Service
        {
            clientId = "YOUR_PRODUCTION_CLIENT_ID",
            clientSecret = "YOUR_PRODUCTION_CLIENT_SECRET",
            serverUrl = "https://api.allegro.pl/",
            frontUrl = "https://allegro.pl/",
            deviceAuthUrl = "https://allegro.pl/auth/oauth/device",
            deviceTokenUrl = "https://allegro.pl/auth/oauth/token",
            imageUploadUrl = "https://upload.allegro.pl/sale/images",
            salesCenterOrderReturnsUrl = "https://salescenter.allegro.com/returns"
        };

        /// <summary>
        /// Built-in sandbox values, used the same way as the production set.
        /// </summary>
        private static Service service_sandbox = new Service
        {
            clientId = "YOUR_SANDBOX_CLIENT_ID",
            clientSecret = "YOUR_SANDBOX_CLIENT_SECRET",
            serverUrl = "https://api.allegro.pl.allegrosandbox.pl/",
            frontUrl = "https://allegro.pl.allegrosandbox.pl/",
            deviceAuthUrl = "https://allegro.pl.allegrosandbox.pl/auth/oauth/device",
            deviceTokenUrl = "https://allegro.pl.allegrosandbox.pl/auth/oauth/token",
            imageUploadUrl = "https://upload.allegro.pl.allegrosandbox.pl/sale/images",
            salesCenterOrderReturnsUrl = "https://salescenter.allegro.com.allegrosandbox.pl/returns"
        };

        /// <summary>
        /// Active endpoints for this instance, built once in the constructor from the chosen
        /// built-in set plus settings.
        /// </summary>
        Service service;

        /// <summary>
        /// Source of the tokens and of the per-account options read when filtering orders, building
        /// offers and sizing pages.
        /// </summary>
        Context context;
        /// <summary>
        /// Number of token polls GetDeviceFlowAccessTokens makes before giving up with
        /// TimeoutException.
        /// </summary>
        const int GetDeviceFlowAccessTokensMaxRetries = 5;

        /// <summary>
        /// Synthetic key added to the response-header dictionaries of GetCommand and HttpCommand.
        /// Its value is the numeric status code as text, e.g. "202" or "303", which UpdateOffer and
        /// GetProductOfferOperation compare against.
        /// </summary>
        internal const string HttpCodeHeader = "__HttpCode";
        /// <summary>
        /// Rereads the token file on every get when useTokenFile is set, so a token written to the
        /// file after this client was built is used by the next request.
        /// </summary>
        public string token { get 
            {
                if (context.useTokenFile)
                    context.ReadTokensFromTokenFile();
                return context.access_token;
            } 
        }

        /// <summary>
        /// Follows the same rereading rule as token; RefreshToken sends this value as the
        /// refresh_token form field.
        /// </summary>
        public string refresh_token
        {
            get
            {
                if (context.useTokenFile)
                    context.ReadTokensFromTokenFile();
                return context.refresh_token;
            }
        }

        /// <summary>
        /// Minimum gap between requests in milliseconds, derived in the constructor as 1000 /
        /// request_rate: 1000 / 25 = 40.
        /// </summary>
        int request_milliseconds;
        /// <summary>
        /// Time at which the previous request was let through; DelayIfNeeded compares against it
        /// and then updates it.
        /// </summary>
        DateTime last_request;

        /// <summary>
        /// Worker count of the pool that GetSaleOffers() uses to fetch the pages after the first
        /// one in parallel.
        /// </summary>
        readonly int maxThreads = 50;

        /// <summary>
        /// Requests per second allowed by DelayIfNeeded. It is turned into request_milliseconds
        /// only at construction, so changing it later has no effect.
        /// </summary>
        int request_rate = 25;

        /// <summary>
        /// Media types for the Accept and Content-Type headers; the beta ones are selected through
        /// ContentType.Beta_v1 and Beta_v2.
        /// </summary>
        static string header_contentType = "application/vnd.allegro.public.v1+json";
        static string header_contentType_beta = "application/vnd.allegro.beta.v1+json";
        static string header_contentType_beta_v2 = "application/vnd.allegro.beta.v2+json";
        /// <summary>
        /// Preferred response language: Polish first, with English as a fallback.
        /// </summary>
        static string accept_language = "pl-PL,pl;q=0.9,en-US;q=0.8,en;q=0.7";

        string[] known_carriers = new string[] { "UPS", "INPOST", "DHL", "GLS", "RUCH", "POCZTA_POLSKA", "DPD", "FEDEX", "TNT_EXPRESS", "DB_SCHENKER", "RABEN", "GEIS", "DTS", "PEKAES", "PATRON", "X_PRESS_COURIERS", "RHENUS_LOGISTICS" };
        /// <summary>
        /// Sets the process-wide TLS protocols, selects the environment and derives the rate-limit
        /// state; no network call happens here.
        /// </summary>
        public AllegroRESTClient(Context context)
        {
            try
            {
                // ServicePointManager is global, so this affects every HttpWebRequest and
                // WebClient in the process, not only this client.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | (SecurityProtocolType)12288; // TLS 1.3
            }
            catch (NotSupportedException nsex)
            {
                // A runtime that rejects the extra protocol flag falls back to TLS 1.2 alone.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            this.context = context;
            if (context.serviceType == Context.ServiceType.Production)
                service = service_production;
            else
                service = service_sandbox;
            // Settings can replace the credentials, the API server and the OAuth URLs of whichever
            // environment was chosen above.
            service = WithSettings(service);

            this.request_milliseconds = 1000 / request_rate;
            // Backdating by ten seconds makes the first DelayIfNeeded see a gap far larger than 40
            // ms, so the first request is not delayed.
            this.last_request = DateTime.Now.AddSeconds(-10);

            // Test mode shrinks the page size for offers and returns, and the parameterless
            // GetSaleOffers also stops after its first page.
            AllegroApiMaximiumReturnedItemsCount = context.test_mode ? 50 : 1000;
        }

        /// <summary>
        /// The settings AllegroServerUrl (REST API), AllegroAuthUrl (OAuth, ".../auth/oauth"),
        /// AllegroClientId and AllegroClientSecret replace the built-in values; empty ones keep them.
        /// </summary>
        static Service WithSettings(Service builtIn)
        {
            // Setting returns the named setting when it is non-empty and the fallback otherwise;
            // e.g. an empty AllegroClientId keeps builtIn.clientId.
            string Setting(string key, string value) => string.IsNullOrEmpty(BrariVio.Settings.GetString(key)) ? value : BrariVio.Settings.GetString(key);
            // The trailing slash is trimmed so that an auth setting ending in "/auth/oauth/" still
            // yields ".../auth/oauth/device" and ".../auth/oauth/token". Without the setting,
            // authUrl stays null and both built-in OAuth URLs are kept.
            var authUrl = Setting("AllegroAuthUrl", null)?.TrimEnd('/');
            // frontUrl, imageUploadUrl and salesCenterOrderReturnsUrl have no setting and are
            // copied unchanged from the built-in set.
            return new Service
            {
                clientId = Setting("AllegroClientId", builtIn.clientId),
                clientSecret = Setting("AllegroClientSecret", builtIn.clientSecret),
                serverUrl = Setting("AllegroServerUrl", builtIn.serverUrl),
                frontUrl = builtIn.frontUrl,
                deviceAuthUrl = authUrl == null ? builtIn.deviceAuthUrl : authUrl + "/device",
                deviceTokenUrl = authUrl == null ? builtIn.deviceTokenUrl : authUrl + "/token",
                imageUploadUrl = builtIn.imageUploadUrl,
                salesCenterOrderReturnsUrl = builtIn.salesCenterOrderReturnsUrl
            };
        }

        /// <summary>
        /// Exchanges the stored refresh token for a new access/refresh pair at the token endpoint,
        /// using HTTP Basic authentication with the client id and secret. It writes both tokens
        /// back to the context, and to the token file when that is in use.
        /// </summary>
        public void RefreshToken()
        {
            using (WebClient wc = new WebClient())
            {
                try
                {
                    wc.Headers.Add("Accept", header_contentType);
                    wc.Headers.Add("ContentType", header_contentType);
                    wc.Headers.Add("Authorization", string.Format("Basic {0}", Base64Encode(service.clientId + ":" + service.clientSecret)));
                    wc.Headers.Add("Accept-Language", accept_language);

                    var data = new System.Collections.Specialized.NameValueCollection();
                    data.Add("grant_type", "refresh_token");
                    // Reading refresh_token here rereads the token file first when useTokenFile is
                    // set.
                    data.Add("refresh_token", refresh_token);

                    // UploadValues sends the collection as a form-encoded POST body and returns
                    // the raw response bytes.
                    string responseInString = Encoding.UTF8.GetString(wc.UploadValues(service.deviceTokenUrl, "POST", data));

                    var refreshToken = JsonConvert.DeserializeObject<REST_Types.RefreshTokenResult>(responseInString);
                    // Both tokens are taken from the response, so the next call to this method
                    // sends the new refresh token.
                    context.access_token = refreshToken.access_token;
                    context.refresh_token = refreshToken.refresh_token;

                    // Saving after updating the context keeps file and memory in step. Without it,
                    // the token property would reread the old file values on the next request.
                    if (context.useTokenFile)
                        context.SaveTokensToTokenFile();
                }
                catch (WebException wex)
                {
                    // The WebException is rethrown with the error body appended when one can be
                    // read. Reading is best-effort because Response can be null, for example on a
                    // connection failure.
                    var msg = "";
                    try
                    {
                        using (var sr = wex.Response.GetResponseStream())
                        {
                            using (var reader = new StreamReader(sr))
                            {
                                msg += reader.ReadToEnd();
                            }
                        }
                    }
                    catch
                    {
                    }

                    if (msg.Length > 0)
                    {
                        throw new Exception(wex.Message + ": " + msg, wex);
                    }
                    else
                    {
                        throw new Exception(wex.Message, wex);
                    }


                }
                catch (Exception ex)
                {
                    // Other failures, such as a response that cannot be deserialized, get a Polish
                    // "data deserialization error" prefix. Exceptions thrown by the WebException
                    // handler above are not caught here, because sibling catch clauses do not
                    // handle each other's throws.
                    throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
                }

            }
        }

        /// <summary>
        /// Lists orders whose status is READY_FOR_PROCESSING and whose fulfillment status is one of
        /// order_statuses. It keeps those that match the context's payment filter, sorts them
        /// newest lastOrderDate first and returns at most limit items when limit is positive.
        /// </summary>
        public IEnumerable<REST_Types.GetOrdersListResult.Checkoutform> GetOrdersList(IEnumerable<string> order_statuses, int limit)
        {
            int items_limit = 100;
            var result_list = new List<REST_Types.GetOrdersListResult.Checkoutform>();
            var raw_results = new List<REST_Types.GetOrdersListResult.Checkoutform>();
            int iterations_count = 0;

            // A null status list becomes empty, which drops the fulfillment filter from the query.
            var order_statuses_array = order_statuses ?? new string[0];

            // This one-item request only reads totalCount to size the paging loop. E.g. totalCount
            // 250 with pages of 100 gives Math.Ceiling(2.5) = 3 requests, at offsets 0, 100 and
            // 200.
            var command = GetCommand(AllegroRESTClient.GetOrdersListEndpoint("READY_FOR_PROCESSING", order_statuses_array, 1, 0));
            var ret = JsonConvert.DeserializeObject<REST_Types.GetOrdersListResult>(command);
            iterations_count = (int)Math.Ceiling((decimal)ret.totalCount / items_limit);
            // A totalCount of 0 skips paging, and an empty list is returned.
            if (iterations_count > 0)
            {
                for (int i = 0; i < iterations_count; i++)
                {
                    var offset = i * items_limit;
                    command = GetCommand(AllegroRESTClient.GetOrdersListEndpoint("READY_FOR_PROCESSING", order_statuses_array, items_limit, offset));
                    ret = JsonConvert.DeserializeObject<REST_Types.GetOrdersListResult>(command);

                    // Paid keeps forms whose paid amount covers totalToPay and whose payment has
                    // finishedAt set; a missing payment or amount makes the lifted comparison
                    // false, so such forms are left out. Unpaid keeps forms with a paid amount of
                    // exactly 0 or no finishedAt, which includes forms with no payment object. A
                    // value outside these three adds nothing.
                    if (context.order_payment_status == Context.OrderPaymentStatuses.All)
                        raw_results.AddRange(ret.checkoutForms);
                    else if (context.order_payment_status == Context.OrderPaymentStatuses.Paid)
                        raw_results.AddRange(ret.checkoutForms.Where(o => (o.payment?.paidAmount?.amount >= o.summary.totalToPay.amount) && (o.payment?.finishedAt != null)));
                    else if (context.order_payment_status == Context.OrderPaymentStatuses.Unpaid)
                        raw_results.AddRange(ret.checkoutForms.Where(o => (o.payment?.paidAmount?.amount == 0) || (o.payment?.finishedAt == null)));

                    // Paging stops early once enough filtered forms are collected. The count is
                    // checked only after a whole page, so more than limit may be gathered before
                    // Take trims the list.
                    if ((limit > 0) && (raw_results.Count >= limit))
                        break;
                }
            }

            result_list.AddRange(raw_results);

            // Sorting happens after all pages are merged, so the order across pages depends only
            // on lastOrderDate.
            result_list = result_list.OrderByDescending(item => item.lastOrderDate).ToList();

            // Distinct uses the element type's equality; Take then applies the limit to the sorted
            // list.
            if (limit > 0)
                return result_list.Distinct().Take(limit);
            else
                return result_list.Distinct();
        }

        /// <summary>
        /// Returns a new map on each call, from fulfillment status code to its Polish display
        /// label.
        /// </summary>
        public Dictionary<string, string> GetOrderStatuses()
        {
            Dictionary<string, string> statuses = new Dictionary<string, string>();
            statuses.Add("NEW", "nowe");
            statuses.Add("PROCESSING", "w realizacji");
            statuses.Add("SUSPENDED", "wstrzymane");
            statuses.Add("READY_FOR_SHIPMENT", "do wysłania");
            statuses.Add("READY_FOR_PICKUP", "do odbioru");
            statuses.Add("SENT", "wysłane");
            statuses.Add("PICKED_UP", "odebrane");
            statuses.Add("CANCELLED", "anulowane");
            return statuses;
        }

        /// <summary>
        /// Builds the checkout-forms query with one fulfillment.status pair per entry. E.g.
        /// ("READY_FOR_PROCESSING", ["NEW","SENT"], 100, 200) gives
        /// "/order/checkout-forms?status=READY_FOR_PROCESSING&amp;limit=100&amp;offset=200&amp;fulfillment.status=NEW&amp;fulfillment.status=SENT".
        /// An empty list leaves a trailing "&amp;". Values are inserted as given, without URL
        /// encoding.
        /// </summary>
        internal static string GetOrdersListEndpoint(string status, IEnumerable<string> fulfillment_status, int _limit, int offset)
        {
            return string.Format("/order/checkout-forms?status={0}&limit={1}&offset={2}&", status, _limit, offset)
                + string.Join("&", fulfillment_status.Select(fs => "fulfillment.status=" + fs));
        }

        /// <summary>
        /// Fetches one checkout form by id; an HTTP error surfaces as the exception built in
        /// GetCommand.
        /// </summary>
        public REST_Types.GetOrderDetailsResult GetOrder(string order_id)
        {
            REST_Types.GetOrderDetailsResult ret = null;
            var command = GetCommand("/order/checkout-forms/" + order_id);
            ret = JsonConvert.DeserializeObject<REST_Types.GetOrderDetailsResult>(command);
            return ret;
        }

        public REST_Types.GetOrderShipmentsResult GetOrderShipments(string order_id)
        {
            REST_Types.GetOrderShipmentsResult ret = null;
            var command = GetCommand("/order/checkout-forms/" + order_id + "/shipments");
            ret = JsonConvert.DeserializeObject<REST_Types.GetOrderShipmentsResult>(command);
            return ret;
        }

        public REST_Types.GetOrderInvoicesResult GetOrderInvoices(string order_id)
        {
            REST_Types.GetOrderInvoicesResult ret = null;
            var command = GetCommand("/order/checkout-forms/" + order_id + "/invoices");
            ret = JsonConvert.DeserializeObject<REST_Types.GetOrderInvoicesResult>(command);
            return ret;
        }

        /// <summary>
        /// Registers invoice metadata (file name and number) for an order and returns the new
        /// invoice id. The file itself is sent afterwards by UploadInvoice, using that id.
        /// </summary>
        public string CreateInvoice(string order_id, string file_name, string invoice_number)
        {
            var endpoint = "order/checkout-forms/" + order_id + "/invoices";

            var create_data = new REST_Types.CreateInvoiceRequest();
            create_data.file = new REST_Types.CreateInvoiceRequest.File();
            create_data.file.name = file_name;
            create_data.invoiceNumber = invoice_number;
            // HttpCommand prefixes serverUrl, so this relative endpoint without a leading slash
            // still resolves.
            var command = HttpCommand(endpoint, create_data, CommandMethod.POST);
            var ret = JsonConvert.DeserializeObject<REST_Types.CreateInvoiceResult>(command);
            return ret.id;
        }

        /// <summary>
        /// Sends the invoice bytes as the PDF body of a PUT to the file sub-resource of an invoice
        /// created by CreateInvoice.
        /// </summary>
        public void UploadInvoice(string order_id, string invoice_id, byte[] invoice)
        {
            // UploadData takes a full URL, unlike HttpCommand, so serverUrl is joined here with
            // its trailing slash trimmed.
            var endpoint = service.serverUrl.TrimEnd('/') + "/order/checkout-forms/" + order_id + "/invoices/" + invoice_id + "/file";
            UploadData(endpoint, "PUT", invoice, "application/pdf");
        }

        /// <summary>
        /// Sets an order's fulfillment status via PUT. It throws when the response lists errors,
        /// joining their user messages one per line.
        /// </summary>
        public void SetOrderFulfillmentStatus(string order_id, string status)
        {
            var data = new Dictionary<string, string>();
            data["status"] = status;

            var endpoint = "order/checkout-forms/" + order_id + "/fulfillment";
            var command = HttpCommand(endpoint, data, CommandMethod.PUT);
            var res = JsonConvert.DeserializeObject<REST_Types.SetOrderFulfillmentResult>(command);
            // An empty response body deserializes to null, which is treated as success.
            if (res != null)
            {
                if (res.errors != null && res.errors.Any())
                {
                    throw new Exception(string.Join("\r\n", res.errors.Select(e => e.userMessage)));
                }
            }
        }

        /// <summary>
        /// Overload that discards the response headers.
        /// </summary>
        private string HttpCommand(string endpoint, object data, CommandMethod commandMethod, ContentType contentType = ContentType.Public)
        {
            return HttpCommand(endpoint, data, commandMethod, out var _, contentType);
        }

        /// <summary>
        /// Sends data as JSON with the given method to serverUrl plus endpoint and returns the raw
        /// body. headers receives every response header, keyed case-insensitively, plus
        /// HttpCodeHeader with the status code.
        /// </summary>
        private string HttpCommand(string endpoint, object data, CommandMethod commandMethod, out Dictionary<string, string> headers, ContentType contentType = ContentType.Public)
        {
            string result = null;
            headers = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            // Slashes are trimmed on both sides so exactly one joins the parts; e.g. endpoint
            // "/sale/product-offers/5" and "sale/product-offers/5" give the same URL.
            var fullUrl = service.serverUrl.TrimEnd('/') + "/" + endpoint.TrimStart('/');
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(fullUrl);
            // The "F" format yields the enum name, so the CommandMethod names double as HTTP
            // verbs.
            httpWebRequest.Method = commandMethod.ToString("F");

            // Beta_v1 and Beta_v2 switch both Accept and Content-Type to their beta media type;
            // Public uses the public v1 type.
            if (contentType == ContentType.Beta_v1)
            {
                httpWebRequest.Accept = header_contentType_beta;
                httpWebRequest.ContentType = header_contentType_beta;
            }
            else if (contentType == ContentType.Beta_v2)
            {
                httpWebRequest.Accept = header_contentType_beta_v2;
                httpWebRequest.ContentType = header_contentType_beta_v2;
            }
            else
            {
                httpWebRequest.Accept = header_contentType;
                httpWebRequest.ContentType = header_contentType;
            }

            // With KeepAlive off, each request opens its own connection. The ReadWriteTimeout of
            // 60000 ms bounds each stream read or write.
            httpWebRequest.KeepAlive = false;
            httpWebRequest.ReadWriteTimeout = 60000;
            httpWebRequest.Headers["Authorization"] = string.Format("Bearer {0}", this.token);
            httpWebRequest.Headers["Accept-Language"] = accept_language;

            httpWebRequest.UserAgent = GetUserAgentString();

            string json = null;
            // The request stream is opened and closed even when data is null, which sends an empty
            // body. The body is written before DelayIfNeeded runs, so the spacing is applied just
            // before GetResponse.
            using (var sw = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                if (data != null)
                {

                    // json is kept so it can be passed to HttpDebugger; it stays null when there
                    // is no data.
                    json = JsonConvert.SerializeObject(data);
                    sw.Write(json);
                }
            }
            long requestId = 0;
            try
            {
                DelayIfNeeded();

                requestId = HttpDebugger.DebugRequest(this, httpWebRequest, json);
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    result = streamReader.ReadToEnd();
                    HttpDebugger.DebugResponse(this, requestId, httpWebResponse, result);
                }

                // Copying the headers lets callers read values such as location and retry-after in
                // any letter case.
                if (httpWebResponse.Headers != null)
                    foreach (var header in httpWebResponse.Headers.AllKeys)
                        headers[header] = httpWebResponse.Headers[header];

                // Stored as text; e.g. status 202 becomes "202".
                headers[HttpCodeHeader] = ((int)httpWebResponse.StatusCode).ToString();
                httpWebResponse.Close();
                return result;
            }
            catch (System.Net.WebException ex)
            {
                // Reading the error body is best-effort; a missing Response leaves msg empty.
                string msg = "";
                try
                {
                    using (var sr = ex.Response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(sr))
                        {
                            msg += reader.ReadToEnd();
                        }
                    }
                }
                catch
                {
                }
                // The failed exchange is logged under the id returned by DebugRequest, with
                // whatever body could be read.
                HttpDebugger.DebugResponse(this, requestId, (HttpWebResponse)ex.Response, msg);

                if (!string.IsNullOrEmpty(msg))
                {
                    var exMessage = ex.Message + ": " + msg;
                    // A body shaped as an errors envelope is parsed, and the message becomes the
                    // joined userMessage of each entry, falling back to that entry's message; e.g.
                    // two errors give "first; second". Any other body is appended raw to the
                    // WebException message.
                    if (msg.StartsWith("{\"errors\":"))
                    {
                        var errors = JsonConvert.DeserializeObject<REST_Types.Errors>(msg);
                        if (errors?.errors?.Any() == true)
                        {
                            exMessage = string.Join("; ", errors.errors.Select(e => !string.IsNullOrEmpty(e.userMessage) ? e.userMessage : e.message));
                        }
                    }

                    throw new Exception(exMessage, ex);
                }

                // With no readable body, the original WebException is rethrown.
                throw ex;
            }
        }

        /// <summary>
        /// Fetches the shipping rate lists with a single GET and deserializes the whole response.
        /// GetCommand applies the request spacing once more after the call made here.
        /// </summary>
        internal REST_Types.GetShippingRatesResult GetShippingRates()
        {
            DelayIfNeeded();
            var url = "sale/shipping-rates";

            var responseString = GetCommand(url);
            var result = JsonConvert.DeserializeObject<REST_Types.GetShippingRatesResult>(responseString);
            return result;
        }

        /// <summary>
        /// Fetches the return policies the same way as GetShippingRates.
        /// </summary>
        public REST_Types.GetReturnPoliciesResult GetReturnPolicies()
        {
            DelayIfNeeded();
            var url = "after-sales-service-conditions/return-policies";

            var responseString = GetCommand(url);
            var result = JsonConvert.DeserializeObject<REST_Types.GetReturnPoliciesResult>(responseString);
            return result;
        }

        /// <summary>
        /// Fetches the implied-warranty (complaint) conditions the same way.
        /// </summary>
        internal REST_Types.GetImpliedWarrantiesResult GetImpliedWarranties()
        {
            DelayIfNeeded();
            var url = "after-sales-service-conditions/implied-warranties";

            var responseString = GetCommand(url);
            var result = JsonConvert.DeserializeObject<REST_Types.GetImpliedWarrantiesResult>(responseString);
            return result;
        }

        /// <summary>
        /// Fetches the warranty conditions the same way.
        /// </summary>
        internal REST_Types.GetWarrantiesResult GetWarranties()
        {
            DelayIfNeeded();
            var url = "after-sales-service-conditions/warranties";

            var responseString = GetCommand(url);
            var result = JsonConvert.DeserializeObject<REST_Types.GetWarrantiesResult>(responseString);
            return result;
        }


        /// <summary>
        /// First step of the OAuth device flow: posts client_id, with Basic client credentials, to
        /// deviceAuthUrl and returns the parsed answer. GetDeviceFlowAccessTokens then uses its
        /// device_code and interval.
        /// </summary>
        public REST_Types.DeviceFlowAuthResult GetDeviceFlowVerificationUrl()
        {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
            using (WebClient wc = new WebClient())
            {
                var data = new System.Collections.Specialized.NameValueCollection();
                wc.Headers.Add("Authorization", "Basic " + Base64Encode(service.clientId + ":" + service.clientSecret));
                wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                data.Add("client_id", service.clientId);

                var response = wc.UploadValues(service.deviceAuthUrl, "POST", data);

                // Decoded with Encoding.Default, whose code page depends on the runtime and the
                // system.
                string responseInString = Encoding.Default.GetString(response);
                return JsonConvert.DeserializeObject<REST_Types.DeviceFlowAuthResult>(responseInString);
            }
#pragma warning restore SYSLIB0014 // Type or member is obsolete
        }

        /// <summary>
        /// Blocks the calling thread for the given number of whole seconds, printing a countdown to
        /// the console; zero or a negative value only prints the first line.
        /// </summary>
        private static void Delay(int seconds)
        {
            Console.WriteLine(string.Format("Delay for {0} s.", seconds));
            if (seconds > 0)
            {
                for (int timer = seconds; timer > 0; timer--)
                {
                    Console.Write(string.Format("{0} ...", timer));
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Polls the token endpoint with the device code until the user approves, for at most
        /// GetDeviceFlowAccessTokensMaxRetries attempts. The first attempt waits 25 s and later
        /// ones wait the interval from the device authorization result; e.g. interval 5 gives waits
        /// of 25, 5, 5, 5 and 5 s, 45 s in total. On success, both tokens are stored on the context
        /// only; the token file is not written here.
        /// </summary>
        public REST_Types.GetDeviceFlowAccessTokensResult GetDeviceFlowAccessTokens(REST_Types.DeviceFlowAuthResult deviceFlowAuthResult)
        {            
#pragma warning disable SYSLIB0014 // Type or member is obsolete
            for (int i=0;i< GetDeviceFlowAccessTokensMaxRetries;i++)
            {
                int sleepTime = deviceFlowAuthResult.interval;
                if (i == 0)
                    sleepTime = 25;                

                Delay(sleepTime);
                try
                {
                    using (WebClient wc = new WebClient())
                    {

                        var data = new System.Collections.Specialized.NameValueCollection();
                        wc.Headers.Add("Authorization", "Basic " + Base64Encode(service.clientId + ":" + service.clientSecret));
                        wc.Headers.Add("Accept-Language", accept_language);
                        data.Add("grant_type", "urn:ietf:params:oauth:grant-type:device_code");
                        data.Add("device_code", deviceFlowAuthResult.device_code);
                        var url = service.deviceTokenUrl;

#pragma warning disable CA2000 // Odetnij obiekty, gdy będzie poza zakresem
                        var response = wc.UploadValues(service.deviceTokenUrl, "POST", data);
#pragma warning restore CA2000 // Odetnij obiekty, gdy będzie poza zakresem

                        string responseInString = Encoding.Default.GetString(response);
                        var result = JsonConvert.DeserializeObject<REST_Types.GetDeviceFlowAccessTokensResult>(responseInString);
                        context.access_token = result.access_token;
                        context.refresh_token = result.refresh_token;
                        return result;
                    }
                }
                catch (WebException x)
                {
                    // A WebException that carries a body is parsed. An access-denied answer ends
                    // polling with UnauthorizedAccessException; any other error, including one
                    // without a response, falls through to the next attempt. Exceptions of other
                    // types are not caught and end the method.
                    if(x.Response!=null)
                    {
                        using(var reader=new StreamReader(x.Response.GetResponseStream()))
                        {
                            var responseString = reader.ReadToEnd();
                            var result2 = JsonConvert.DeserializeObject<REST_Types.GetDeviceFlowAccessTokensResult>(responseString);
                            if(result2.is_access_denied)
                            {
                                throw new UnauthorizedAccessException();
                            }
                        }                        
                    }                    
                }
            }
            // Reached only after every attempt ended in a WebException that was not an access
            // denial.
            throw new TimeoutException();
#pragma warning restore SYSLIB0014 // Type or member is obsolete
        }

        /// <summary>
        /// Returns the user_name claim of the current access token. The decoder is called with
        /// verify set to false, so the payload is read without checking the signature or the
        /// expiry, and the secret passed has no effect on the result.
        /// </summary>
        public string GetCurrentAccountID()
        {

            IJsonSerializer serializer = new JsonNetSerializer();
            IDateTimeProvider provider = new UtcDateTimeProvider();
            IJwtValidator validator = new JwtValidator(serializer, provider);
            IBase64UrlEncoder tokenEncoder = new JwtBase64UrlEncoder();
            IJwtDecoder decoder = new JwtDecoder(serializer, validator, tokenEncoder);
            var json = decoder.Decode(token, service.clientSecret, false);
            if (json == null) throw new ArgumentNullException("json");
            var result = serializer.Deserialize<REST_Types.JWT>(json);
            return result.user_name;
        }

        /// <summary>
        /// Reads exp from a token in the same way and converts it from Unix seconds to local time.
        /// It uses the built-in client secret of the given environment, not a settings override.
        /// </summary>
        public static DateTime GetTokenExpirationDate(string token, Context.ServiceType serviceType)
        {
            IJsonSerializer serializer = new JsonNetSerializer();
            IDateTimeProvider provider = new UtcDateTimeProvider();
            IJwtValidator validator = new JwtValidator(serializer, provider);
            IBase64UrlEncoder tokenEncoder = new JwtBase64UrlEncoder();
            IJwtDecoder decoder = new JwtDecoder(serializer, validator, tokenEncoder);
            string serviceSecret = null;
            if (serviceType == Context.ServiceType.Production)
                serviceSecret = service_production.clientSecret;
            else
                serviceSecret = service_sandbox.clientSecret;
            var json = decoder.Decode(token, serviceSecret, false);
            if (json == null) throw new ArgumentNullException("json");
            var result = serializer.Deserialize<REST_Types.JWT>(json);
            // ToLocalTime treats the Unspecified-kind epoch as UTC; e.g. exp = 3600 yields one
            // hour after the epoch, expressed in the machine's time zone.
            var dtBase = new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            return dtBase.AddSeconds(result.exp);
        }

        /// <summary>
        /// Reads the login of the account behind the current token from /me.
        /// </summary>
        public string GetCurrentAccountLogin()
        {
            var command = GetCommand("/me");
            var result = JsonConvert.DeserializeObject<REST_Types.GetMeResult>(command);
            return result.login;
        }

        /// <summary>
        /// Makes the same /me call, optionally with an explicit token instead of the stored one.
        /// The company name is appended in parentheses only when it is not blank.
        /// </summary>
        public string GetCurrentAccountDisplayName(string token = null)
        {
            var command = GetCommand("/me", ContentType.Public, token);
            var result = JsonConvert.DeserializeObject<REST_Types.GetMeResult>(command);
            return result.login + (!string.IsNullOrWhiteSpace(result.company?.name) ? " (" + result.company.name + ")" : "");
        }

        /// <summary>
        /// Overload that discards the response headers.
        /// </summary>
        private string GetCommand(string endpoint, ContentType contentType = ContentType.Public, string token = null)
        {
            return GetCommand(endpoint, out var _, contentType, token);
        }
        /// <summary>
        /// Performs a rate-limited GET and returns the raw body. endpoint may be relative to
        /// serverUrl, or an absolute http/https URL such as an operation location returned earlier.
        /// </summary>
        private string GetCommand(string endpoint, out Dictionary<string, string> headers, ContentType contentType = ContentType.Public, string token = null)
        {
            string result = null;
            headers = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            var fullUrl = endpoint.StartsWith("http://") || endpoint.StartsWith("https://") ? endpoint : service.serverUrl.TrimEnd('/') + "/" + endpoint.TrimStart('/');
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(fullUrl);
            httpWebRequest.Method = "GET";
            // Redirects are not followed, so a 303 from an operation-status URL reaches the caller
            // together with its location header.
            httpWebRequest.AllowAutoRedirect = false;

            // Only Beta_v1 switches to the beta media type here; Beta_v2 and Public both send the
            // public v1 type.
            if (contentType == ContentType.Beta_v1)
            {
                httpWebRequest.Accept = header_contentType_beta;
                httpWebRequest.ContentType = header_contentType_beta;
            }
            else
            {
                httpWebRequest.Accept = header_contentType;
                httpWebRequest.ContentType = header_contentType;
            }
            // An explicit token argument takes precedence over the stored token and is not saved
            // anywhere.
            httpWebRequest.Headers["Authorization"] = string.Format("Bearer {0}", token ?? this.token);
            httpWebRequest.Headers["Accept-Language"] = accept_language;
            httpWebRequest.UserAgent = GetUserAgentString();
            httpWebRequest.KeepAlive = false;
            httpWebRequest.ReadWriteTimeout = 60000;
            httpWebRequest.AllowWriteStreamBuffering = false;

            long requestId = 0;
            try
            {
                DelayIfNeeded();

                requestId = HttpDebugger.DebugRequest(this, httpWebRequest, null);

                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        result = streamReader.ReadToEnd();
                    }

                    if (httpWebResponse.Headers != null)
                        foreach (var header in httpWebResponse.Headers.AllKeys)
                            headers[header] = httpWebResponse.Headers[header];

                    headers[HttpCodeHeader] = ((int)httpWebResponse.StatusCode).ToString();

                    HttpDebugger.DebugResponse(this, requestId, httpWebResponse, result);

                    httpWebResponse.Close();
                }

                return result;
            }
            catch (System.Net.WebException ex)
            {
                // Unlike in HttpCommand, the error body is not parsed as an errors envelope. The
                // raw body, if any, is appended to the message, and both branches throw a new
                // Exception that wraps the WebException.
                var msg = "";
                try
                {
                    using (var sr = ex.Response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(sr))
                        {
                            msg += reader.ReadToEnd();
                        }
                    }
                }
                catch
                {
                }

                HttpDebugger.DebugResponse(this, requestId, (HttpWebResponse)ex.Response, msg);

                if (msg.Length > 0)
                {
                    throw new Exception(ex.Message + ": " + msg, ex);
                }
                else
                {
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Polls a pending offer operation. A 303 answer marks it accepted and stores its location
        /// as operation_url. Any other status stores location too and sets retry_after to now plus
        /// the retry-after seconds; e.g. "5" gives five seconds from now. Both branches read
        /// headers["location"] and the second also reads "retry-after", so those headers must be
        /// present for the lookups to succeed.
        /// </summary>
        public REST_Types.GetProductOffersOperationsResult GetProductOfferOperation(OfferUpdateResult offer_update_result)
        {
            string json_ret = GetCommand(offer_update_result.operation_url, out var headers);
            var ret = JsonConvert.DeserializeObject<REST_Types.GetProductOffersOperationsResult>(json_ret);
            if (headers[HttpCodeHeader] == "303")
            {
                offer_update_result.accepted = true;
                offer_update_result.retry_after = DateTime.MinValue;
                offer_update_result.operation_url = headers["location"];
            }
            else
            {
                offer_update_result.accepted = false;
                offer_update_result.retry_after = DateTime.Now.AddSeconds(Convert.ToInt32(headers["retry-after"]));
                offer_update_result.operation_url = headers["location"];
            }
            return ret;
        }

        /// <summary>
        /// Sends a change-price command for an offer. The same new GUID is both the command id in
        /// the body and the last path segment, so every call is addressed by a fresh id. Errors
        /// listed in the output raise an exception joining their user messages with "; ".
        /// </summary>
        public void UpdatePrice(long item_id, decimal price_gross)
        {
            var up_data = new REST_Types.UpdatePriceRequest();
            var uuid = Guid.NewGuid().ToString();
            up_data.id = uuid;
            up_data.input.buyNowPrice.amount = Normalize(price_gross);
            var endpoint = string.Format("/offers/{0}/change-price-commands/{1}", item_id, uuid);
            var command = HttpCommand(endpoint, up_data, CommandMethod.PUT);
            var ret = JsonConvert.DeserializeObject<REST_Types.UpdatePriceResult>(command);
            if (ret.output.errors != null && ret.output.errors.Any())
            {
                throw new Exception(string.Join("; ", ret.output.errors.Select(e => e.userMessage)));
            }
        }

        /// <summary>
        /// Optionally rounds, then divides by 1 written with many trailing zeros, which in decimal
        /// arithmetic strips trailing zeros from the scale: 12.50m becomes 12.5m and 10.00m becomes
        /// 10m.
        /// </summary>
        private static decimal Normalize(decimal value, int? round = null)
        {
            if (round.HasValue)
            {
                value = Math.Round(value, round.Value);
            }

            return value / 1.000000000000000000000000000000000m;
        }

        /// <summary>
        /// Delegates to the product-offers variant.
        /// </summary>
        public long CreateOffer(Broker.BrokerTypes.Product product)
        {
            return CreateOffer_Products_Offers(product);
        }

        /// <summary>
        /// Creates an inactive product offer for one product, matched by its EAN sent as a GTIN,
        /// and returns the new offer id. Tax subject, invoice, condition, delivery and after-sales
        /// fields come from context defaults and are sent only when those defaults are non-blank.
        /// </summary>
        public long CreateOffer_Products_Offers(Broker.BrokerTypes.Product product)
        {
            // Rejected before any request: an empty EAN, or a name longer than 75 characters. A
            // null name passes and is simply not sent.
            if (string.IsNullOrEmpty(product.ean))
            {
                throw new Exception("Pusty kod EAN");
            }
            if (product.name?.Length > 75)
            {
                throw new Exception("Nazwa produktu jest za długa (max. 75 znaków)");
            }
            var of_data = new REST_Types.CreateProductOffers();
            of_data.productSet = new REST_Types.CreateProductOffers.Productset[] {
                                            new REST_Types.CreateProductOffers.Productset() {
                                                product= new REST_Types.CreateProductOffers.Product() {
                                                    id = product.ean,
                                                    idType= "GTIN"
                                                },
                                            quantity = new REST_Types.CreateProductOffers.Quantity() {
                                                value = 1
                                                } } };

            if (!string.IsNullOrEmpty(product.name))
                of_data.name = product.name;

            of_data.external = new REST_Types.CreateProductOffers.External();
            of_data.external.id = product.symbol;
            of_data.sellingMode = new REST_Types.CreateProductOffers.Sellingmode();
            of_data.sellingMode.format = "BUY_NOW";
            // The price is in PLN, normalized without rounding. The VAT rate is set for country
            // "PL" through SetRate.
            of_data.sellingMode.price = new REST_Types.CreateProductOffers.Price() { amount = Normalize(product.Price.price_gross), currency = "PLN" };
            of_data.taxSettings = new REST_Types.CreateProductOffers.TaxSettings();
            of_data.taxSettings.SetRate(product.Price.vat_rate, "PL");

            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_PrzedmiotOferty))
                of_data.taxSettings.subject = context.OfferDefaults_PrzedmiotOferty;

            of_data.payments = new REST_Types.CreateProductOffers.Payments();
            // The invoice type starts from default_offer_invoice_type and is replaced by
            // OfferDefaults_FakturaVat when that is set.
            of_data.payments.invoice = context.default_offer_invoice_type;
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_FakturaVat))
                of_data.payments.invoice = context.OfferDefaults_FakturaVat;


            // The condition is sent as a single parameter whose value id comes from
            // OfferDefaults_Stan; with no default, no parameters are sent.
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_Stan))
                of_data.parameters = new REST_Types.CreateProductOffers.Parameter[] {
                    new REST_Types.CreateProductOffers.Parameter() {
                        id = "11323",
                        valuesIds = new string[]{ context.OfferDefaults_Stan },
                        name="Stan"
                    }
                };


            of_data.delivery = new REST_Types.CreateProductOffers.Delivery();
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_CennikDostawy))
                of_data.delivery.shippingRates = new REST_Types.GetShippingRatesResult.Shippingrate() { id = context.OfferDefaults_CennikDostawy };
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_CzasWysylki))
                of_data.delivery.handlingTime = context.OfferDefaults_CzasWysylki;

            of_data.afterSalesServices = new REST_Types.CreateProductOffers.Aftersalesservices();
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_WarunkiZwrotow))
            {
                of_data.afterSalesServices.returnPolicy = new REST_Types.CreateProductOffers.Returnpolicy();
                of_data.afterSalesServices.returnPolicy.id = context.OfferDefaults_WarunkiZwrotow;
            }
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_Reklamacje))
            {
                of_data.afterSalesServices.impliedWarranty = new REST_Types.CreateProductOffers.Impliedwarranty();
                of_data.afterSalesServices.impliedWarranty.id = context.OfferDefaults_Reklamacje;
            }
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_Gwarancje))
            {
                of_data.afterSalesServices.warranty = new REST_Types.CreateProductOffers.Warranty();
                of_data.afterSalesServices.warranty.id = context.OfferDefaults_Gwarancje;
            }

            // Stock is sent only for a positive quantity, which also rules out null. It is cast to
            // int and capped by limit_quantity when that is positive; e.g. quantity 30 with limit
            // 10 sends 10, and limit 0 leaves 30.
            if (product.quantity > 0)
            {
                of_data.stock = new REST_Types.CreateProductOffers.Stock();
                of_data.stock.available = (int)(product.quantity.Value);

                if (context.limit_quantity > 0)
                {
                    if (of_data.stock.available > context.limit_quantity)
                    {
                        of_data.stock.available = context.limit_quantity;
                    }
                }

                of_data.stock.unit = "UNIT";
            }

            of_data.publication = new REST_Types.CreateProductOffers.Publication();
            // The offer is created unpublished. For non-draft offers, UpdateOffer with a positive
            // quantity is what sets publication to ACTIVE.
            of_data.publication.status = "INACTIVE";

            var endpoint = "/sale/product-offers";
            var command = HttpCommand(endpoint, of_data, CommandMethod.POST);

            // A body that gets here came with a success status, yet may still hold an errors list.
            // Such a list becomes an exception with "message: userMessage" per line; only
            // otherwise is the body read as the created offer.
            var errors = JsonConvert.DeserializeObject<REST_Types.Errors>(command);
            if (errors != null && errors.errors != null && errors.errors.Any())
            {
                throw new Exception(string.Join("\r\n", errors.errors.Select(e => e.message + ": " + e.userMessage)));
            }
            else
            {
                var ret = JsonConvert.DeserializeObject<REST_Types.UpdateOfferResult>(command);
                return ret.id;
            }
        }

        /// <summary>
        /// Fetches the parameter definitions of a category. Any failure, including an HTTP error
        /// from GetCommand, is rewrapped with the deserialization-error prefix.
        /// </summary>
        REST_Types.GetCategoryParametersResult GetCategoryParameters(string category_id)
        {
            try
            {
                var endpoint = "/sale/categories/" + category_id + "/parameters";
                var command = GetCommand(endpoint);
                var result = JsonConvert.DeserializeObject<REST_Types.GetCategoryParametersResult>(command);
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends raw bytes with the given method and content type to a full URL and returns the
        /// response body. Unlike the JSON helpers, it sets Accept-Language to "pl-PL" only and
        /// returns no headers.
        /// </summary>
        public string UploadData(string url, string method, byte[] data, string content_type)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = method;
            httpWebRequest.Accept = header_contentType;
            httpWebRequest.ContentType = content_type;
            httpWebRequest.Headers.Add("Accept-Language", "pl-PL");
            httpWebRequest.UserAgent = GetUserAgentString();
            httpWebRequest.KeepAlive = false;
            httpWebRequest.ReadWriteTimeout = 60000;
            httpWebRequest.Headers["Authorization"] = string.Format("Bearer {0}", this.token);

            // The whole payload is written before the rate-limit wait and the response.
            using (var sw = new BinaryWriter(httpWebRequest.GetRequestStream()))
            {
                sw.Write(data, 0, data.Length);
            }

            long requestId = 0;
            try
            {
                DelayIfNeeded();

                // The debugger receives the payload decoded as UTF-8 text, which for binary
                // content such as a PDF is not readable.
                requestId = HttpDebugger.DebugRequest(this, httpWebRequest, Encoding.UTF8.GetString(data));

                using (var httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();

                        HttpDebugger.DebugResponse(this, requestId, httpWebResponse, result);

                        return result;
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                string msg = "";
                try
                {
                    using (var sr = ex.Response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(sr))
                        {
                            msg += reader.ReadToEnd();
                        }
                    }
                }
                catch
                {
                }

                HttpDebugger.DebugResponse(this, requestId, (HttpWebResponse)ex.Response, msg);

                // With an error body, the new exception's message carries it; otherwise the
                // original WebException is rethrown.
                if (msg.Length > 0)
                {
                    throw new Exception(ex.Message + ": " + msg, ex);
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Patches an offer with only the fields given. A positive quantity sets stock and, unless
        /// is_draft, ACTIVE status; zero or less sets ENDED unless is_draft and sends no stock.
        /// Price, VAT rate and name are added when non-null. The result starts as accepted and
        /// becomes pending on a 202 answer.
        /// </summary>
        public OfferUpdateResult UpdateOffer(long item_id, int? quantity, decimal? price, decimal? vat_rate, string name, bool is_draft)
        {
            var updateResult = new OfferUpdateResult();
            updateResult.offer_id = item_id;
            updateResult.accepted = true;

            // ExpandoObject members serialize as JSON properties, so fields that are never
            // assigned are absent from the PATCH body rather than sent as null.
            dynamic up_data = new ExpandoObject();

            if (quantity != null)
            {
                if (quantity > 0)
                {
                    up_data.stock = new ExpandoObject();
                    up_data.stock.available = quantity.Value;
                    if (!is_draft) up_data.publication = new ExpandoObject();
                    if (!is_draft) up_data.publication.status = "ACTIVE";
                }
                else
                {
                    if (!is_draft) up_data.publication = new ExpandoObject();
                    if (!is_draft) up_data.publication.status = "ENDED";
                }
            }

            if (price != null)
            {
                up_data.sellingMode = new ExpandoObject();
                up_data.sellingMode.price = new ExpandoObject();
                // Decimal Math.Round rounds midpoints to even; e.g. 12.345 becomes 12.34 and
                // 12.355 becomes 12.36. A price change also resends the default invoice type.
                up_data.sellingMode.price.amount = Math.Round(price.Value, 2);
                up_data.sellingMode.price.currency = "PLN";
                up_data.payments = new ExpandoObject();
                up_data.payments.invoice = context.default_offer_invoice_type;
            }

            if (vat_rate != null)
            {
                REST_Types.GetSaleOffersResult.TaxSettings taxSetting = new REST_Types.GetSaleOffersResult.TaxSettings();
                taxSetting.SetRate(vat_rate.Value, "PL");
                // A typed TaxSettings object is nested inside the dynamic body and serialized with
                // its own properties.
                up_data.taxSettings = taxSetting;
            }

            if (name != null)
            {
                if (name?.Length > 75)
                {
                    throw new Exception("Nazwa produktu jest za długa (max. 75 znaków)");
                }
                up_data.name = name;
            }

            // With nothing to change, no request is made and the result stays accepted.
            if (((ExpandoObject)up_data).Any())
            {
                var endpoint = string.Format("/sale/product-offers/{0}", item_id);
                string command = HttpCommand(endpoint, up_data, CommandMethod.PATCH, out Dictionary<string, string> headers);

                var errors = JsonConvert.DeserializeObject<REST_Types.Errors>(command);
                if (errors != null && errors.errors != null && errors.errors.Any())
                {
                    throw new Exception(string.Join("\r\n", errors.errors.Select(e => e.message + ": " + e.userMessage)));
                }

                // A 202 answer means the change was queued. The caller then polls operation_url
                // with GetProductOfferOperation, not before retry_after.
                if (headers.ContainsKey(HttpCodeHeader)
                    && headers[HttpCodeHeader] == "202")
                {
                    updateResult.accepted = false;
                    updateResult.operation_url = headers["location"];
                    updateResult.retry_after = DateTime.Now.AddSeconds(Convert.ToInt32(headers["retry-after"]));
                }
            }

            return updateResult;
        }

        /// <summary>
        /// Sets only the external id of an offer with a one-field PATCH, throwing on a returned
        /// errors list like UpdateOffer.
        /// </summary>
        public void SetOfferExternalId(long item_id, string external_id)
        {
            dynamic up_data = new ExpandoObject();
            up_data.external = new ExpandoObject();
            up_data.external.id = external_id;
            var endpoint = string.Format("/sale/product-offers/{0}", item_id);
            string command = HttpCommand(endpoint, up_data, CommandMethod.PATCH);

            var errors = JsonConvert.DeserializeObject<REST_Types.Errors>(command);
            if (errors != null && errors.errors != null && errors.errors.Any())
            {
                throw new Exception(string.Join("\r\n", errors.errors.Select(e => e.message + ": " + e.userMessage)));
            }
        }

        /// <summary>
        /// Spaces calls so that at least request_milliseconds pass between them; e.g. with 40 ms
        /// and a previous request 15 ms ago, it sleeps 25 ms, then records the current time.
        /// </summary>
        void DelayIfNeeded()
        {
            var time_delta = DateTime.Now - last_request;
            // The gap is clamped to 0..int.MaxValue. A clock moved backwards gives 0 and so a full
            // wait, and a very old last_request cannot overflow the cast.
            int time_delta_millis = (int)Math.Max(0, Math.Min(time_delta.TotalMilliseconds, int.MaxValue));

            if (time_delta_millis < request_milliseconds)
            {
                Thread.Sleep(request_milliseconds - time_delta_millis);
            }
            last_request = DateTime.Now;
        }

        /// <summary>
        /// URL-encodes a single value with HttpUtility.
        /// </summary>
        private static string Escape(string value)
        {
            return HttpUtility.UrlEncode(value);
        }


        /// <summary>
        /// Returns a new random GUID as text, in the default hyphenated form.
        /// </summary>
        private string CreateUUID()
        {
            var uuid = Guid.NewGuid().ToString();
            return uuid;
        }

        /// <summary>
        /// Converts UTF-8 bytes to Base64; used to build the Basic authorization value from
        /// "clientId:clientSecret".
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Reverses Base64Encode; invalid Base64 input throws FormatException.
        /// </summary>
        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Lists all buy-now sale offers. The first page is fetched on the calling thread to learn
        /// totalCount, the rest in parallel through a pool of maxThreads workers, and the pool's
        /// results are appended after the first page. In test mode, only the first page is fetched.
        /// </summary>
        public IEnumerable<REST_Types.GetSaleOffersResult.Offer> GetSaleOffers()
        {
            var offers = new List<REST_Types.GetSaleOffersResult.Offer>();
            var offer_params = new Dictionary<string, object>();
            int items_limit = AllegroApiMaximiumReturnedItemsCount;
            int iterations_count = 0;
            int i = 0;

            offer_params["limit"] = items_limit;
            offer_params["sellingMode.format"] = "BUY_NOW";
            offer_params["offset"] = items_limit * i;
            var endpoint = "/sale/offers?" + offer_params.ToQueryString();
            var command = GetCommand(endpoint);

            var ret = JsonConvert.DeserializeObject<REST_Types.GetSaleOffersResult>(command);
            offers.AddRange(ret.offers);

            // E.g. totalCount 2500 with pages of 1000 gives 3 pages: offset 0 here, then offsets
            // 1000 and 2000 in the pool. With 1000 offers or fewer, the pool is not used.
            iterations_count = (int)Math.Ceiling((decimal)ret.totalCount / items_limit);
            if (context.test_mode)
                iterations_count = 1;
            if (iterations_count > 1)
            {
                var pool = new SimpleThreadPool(maxThreads);
                for (i = 1; i < iterations_count; i++)
                {
                    // Each page start is staggered by 100 ms, and WaitForAviability is called
                    // before every start.
                    Thread.Sleep(100);
                    pool.WaitForAviability(0);
                    offer_params["offset"] = items_limit * i;
                    // The URL is built now and passed as the task state, so each task keeps its
                    // own offset even though the next iteration changes offer_params.
                    var endpoint2 = "/sale/offers?" + offer_params.ToQueryString();
                    pool.StartNew(p =>
                    {
                        var endpoint3 = (string)p;
                        var command3 = GetCommand(endpoint3);
                        return JsonConvert.DeserializeObject<REST_Types.GetSaleOffersResult>(command3);
                    }, endpoint2);
                }
                // Join is given 61000 before allResults is read.
                pool.Join(61000);
                foreach (REST_Types.GetSaleOffersResult item in pool.allResults)
                {
                    offers.AddRange(item.offers);
                }
            }

            return offers;
        }

        /// <summary>
        /// Lists buy-now offers page by page, with a fixed page size of 1000 and optionally limited
        /// to the given external ids, until a page comes back shorter than the page size. E.g. 2000
        /// offers take three requests, the last returning 0 items, and 1500 offers take two. A call
        /// with no arguments binds to the parameterless overload above, not to this one.
        /// </summary>
        public IEnumerable<REST_Types.GetSaleOffersResult.Offer> GetSaleOffers(IEnumerable<string> external_ids = null)
        {
            var offers = new List<REST_Types.GetSaleOffersResult.Offer>();
            var offer_params = new Dictionary<string, object>();
            int items_limit = 1000;
            int offers_count = 0;
            int iterations_count = 0;

            offer_params["limit"] = items_limit;
            offer_params["sellingMode.format"] = "BUY_NOW";

            if (external_ids != null)
            {
                // The ids are stored as an array; ToQueryString decides how they appear in the
                // URL.
                offer_params["external_id"] = external_ids.ToArray();
            }

            do
            {
                offer_params["offset"] = items_limit * iterations_count;
                var endpoint = "/sale/offers?" + offer_params.ToQueryString();
                var command = GetCommand(endpoint);
                var ret = JsonConvert.DeserializeObject<REST_Types.GetSaleOffersResult>(command);
                offers.AddRange(ret.offers);
                offers_count = ret.offers.Count();
                iterations_count++;
            }
            while (offers_count >= items_limit);

            return offers;
        }

        /// <summary>
        /// Reads one product offer. GetProductOffer, GetProductOfferValidationErrors and
        /// GetOffer_Dynamic call the same endpoint and differ only in the shape they deserialize
        /// into.
        /// </summary>
        public REST_Types.GetProductOffersResult.Offer GetOffer(string id)
        {
            var endpoint = "/sale/product-offers/" + id;
            var command = GetCommand(endpoint);
            var offer = JsonConvert.DeserializeObject<REST_Types.GetProductOffersResult.Offer>(command);
            return offer;
        }

        public REST_Types.GetSaleProductOffersResult GetProductOffer(string item_id)
        {
            var endpoint = "/sale/product-offers/" + item_id;
            var command = GetCommand(endpoint);
            var result = JsonConvert.DeserializeObject<REST_Types.GetSaleProductOffersResult>(command);
            return result;
        }

        public IEnumerable<string> GetProductOfferValidationErrors(string item_id)
        {
            var endpoint = "/sale/product-offers/" + item_id;
            var command = GetCommand(endpoint);
            var result = JsonConvert.DeserializeObject<REST_Types.GetProductOffersResult>(command);
            // Returns null, not an empty sequence, when the response has no validation section or
            // no errors list.
            return result?.validation?.errors?.Select(e => e.userMessage);
        }

        /// <summary>
        /// frontUrl ends with a slash in both built-in sets and has no setting override, so the
        /// path is appended directly.
        /// </summary>
        public string GetOfferUrl(long offer_id)
        {
            return service.frontUrl + "offer/" + offer_id.ToString();
        }

        public string GetOrderUrl(string sub_id)
        {
            return service.frontUrl + "moje-allegro/sprzedaz/zamowienia/" + sub_id;
        }

        /// <summary>
        /// The same encoded date fills both from and to, so the link covers that single date value.
        /// </summary>
        public string GetOrderReturnUrl(DateTime orderReturnDate)
        {
            string param = StringHelper.ToCustomEncodedString(orderReturnDate);
            return service.salesCenterOrderReturnsUrl + "?from=" + param + "&to=" + param;
        }

        public object GetOffer_Dynamic(string item_id)
        {
            var endpoint = "/sale/product-offers/" + item_id;
            var command = GetCommand(endpoint);
            // Deserializing to dynamic gives a Json.NET JObject tree instead of a typed model.
            var result = JsonConvert.DeserializeObject<dynamic>(command);
            return result;
        }

        public string CreateOfferUrl(string item_id)
        {
            return service.frontUrl + "show_item.php?item=" + item_id;
        }

        /// <summary>
        /// No resources are held between calls; each request creates and closes its own objects.
        /// </summary>
        public void Dispose()
        {
        }

        static string GetUserAgentString()
        {
            var name = Assembly.GetEntryAssembly()?.GetName();

            var version = name?.Version?.ToString() ?? "0.0.0.0";

            return $"SubSync/{version} (+https://vendor.example/redir?go=allegro-app-info)";
        }

        /// <summary>
        /// Collects customer returns for the given statuses and keeps only those linked to an
        /// order. While some status filled a page and fewer than limit returns are kept, it fetches
        /// further pages. It then sorts the returns newest first and trims them to limit.
        /// brokerHasMoreElementsThanLimit reports whether the last fetch still had a full page for
        /// any status.
        /// </summary>
        public IEnumerable<CustomerReturn> GetOrderReturnList(string[] orderReturnStatusIds, int limit, out bool brokerHasMoreElementsThanLimit, Guid? startFetchingFromOrderReturnId)
        {
            // Every status starts from the same id; a null id omits the from parameter.
            var orderReturnStatusIdsVsStartFetchingFromId = orderReturnStatusIds.ToDictionary(x => x, _ => startFetchingFromOrderReturnId);
            CustomerReturn[] results = FetchAndFilterOrderReturns(orderReturnStatusIdsVsStartFetchingFromId, out var brokerResposeMaxByStatusId, out var maxIdByStatusFromRequestBeforeFilter);
            brokerHasMoreElementsThanLimit = CheckIfShouldAndFetchNextOrderReturns(orderReturnStatusIds, limit, ref results, brokerResposeMaxByStatusId, maxIdByStatusFromRequestBeforeFilter);
            return OrderAndApplayLimit(limit, results);
        }

        /// <summary>
        /// The per-status maximum id comes from the unfiltered page, so the next request continues
        /// from the largest fetched id even when that record was filtered out.
        /// </summary>
        private CustomerReturn[] FetchAndFilterOrderReturns(Dictionary<string, Guid?> orderReturnStatusIdsVsStartFetchingFromId, out string[] maxBrokerResponseByStatusId, out Dictionary<string, Guid> maxOrderReturnIdFromRequestBeforeFilter)
        {
            var ordersReturnsResponse = RequestOrderReturns(orderReturnStatusIdsVsStartFetchingFromId, out maxBrokerResponseByStatusId);
            maxOrderReturnIdFromRequestBeforeFilter = ordersReturnsResponse.GroupBy(x => x.status).Select(x => new { statusId = x.Key, maxId = x.Max(y => y.id) }).ToDictionary(x => x.statusId, x => x.maxId);
            return FilterOrderReturnsResponse(ordersReturnsResponse);
        }

        /// <summary>
        /// Requests one page per status and records the statuses whose page length equals the page
        /// size, since those may have more records.
        /// </summary>
        private CustomerReturn[] RequestOrderReturns(Dictionary<string, Guid?> orderReturnStatusIdsVsStartFetchingFromId, out string[] maxBrokerResponseByStatusIds)
        {
            maxBrokerResponseByStatusIds = Array.Empty<string>();

            var requestedThatTimeMaximumRecords = new List<string>();
            var results = new List<CustomerReturn>();

            foreach (var item in orderReturnStatusIdsVsStartFetchingFromId)
            {
                CustomerReturn[] brokerResponse = RequestOrderReturns(item.Value, item.Key);
                if (brokerResponse.Length == AllegroApiMaximiumReturnedItemsCount)
                {
                    requestedThatTimeMaximumRecords.Add(item.Key);
                }

                results.AddRange(brokerResponse);
            }

            maxBrokerResponseByStatusIds = requestedThatTimeMaximumRecords.ToArray();
            return results.ToArray();
        }

        /// <summary>
        /// Drops returns without an orderId; empty input gives an empty array.
        /// </summary>
        private CustomerReturn[] FilterOrderReturnsResponse(CustomerReturn[] ordersReturnsResponse)
        {
            if (ordersReturnsResponse?.Any() == false)
                return Array.Empty<CustomerReturn>();

            return ordersReturnsResponse.Where(x => !string.IsNullOrWhiteSpace(x.orderId)).ToArray();
        }

        /// <summary>
        /// Each round re-requests only the statuses that filled their page, starting from that
        /// status's largest id in the previous round, and unions the new rows into the result. E.g.
        /// limit 2000 and one status returning 1000 rows, 950 of them with an order: 950 &lt; 2000,
        /// so a second page is requested; if it returns 400 rows, the loop ends and false is
        /// returned.
        /// </summary>
        private bool CheckIfShouldAndFetchNextOrderReturns(string[] orderReturnStatusIds, int limit, ref CustomerReturn[] resultOrderReturns, string[] maxBrokerResponseByStatusId, Dictionary<string, Guid> maxOrderReturnIdFromRequestBeforeFilter)
        {
            bool groundZero = CheckShuouldFetchNext(limit, resultOrderReturns, maxBrokerResponseByStatusId, out var requestBeforeFilterReturnedMaxElementCount);
            while (groundZero)
            {
                orderReturnStatusIds = orderReturnStatusIds.Where(x => maxBrokerResponseByStatusId.Contains(x)).ToArray();
                var orderReturnStatusIdsVsStartFetchingFromId = orderReturnStatusIds.ToDictionary(x => x, x => (Guid?)maxOrderReturnIdFromRequestBeforeFilter[x]);
                var whereShouldStartNextRequest = FetchAndFilterOrderReturns(orderReturnStatusIdsVsStartFetchingFromId, out maxBrokerResponseByStatusId, out maxOrderReturnIdFromRequestBeforeFilter);
                resultOrderReturns = resultOrderReturns.Union(whereShouldStartNextRequest).ToArray();
                groundZero = CheckShuouldFetchNext(limit, resultOrderReturns, maxBrokerResponseByStatusId, out requestBeforeFilterReturnedMaxElementCount);
            }
            return requestBeforeFilterReturnedMaxElementCount;
        }

        /// <summary>
        /// Sorts by createdAt descending and applies limit only when it is positive.
        /// </summary>
        private IEnumerable<CustomerReturn> OrderAndApplayLimit(int limit, CustomerReturn[] ordersReturnsResponse)
        {
            var orderedOrderReturns = ordersReturnsResponse.OrderByDescending(o => o.createdAt).ToList();
            if (limit > 0)
                return orderedOrderReturns.Take(limit);
            else
                return orderedOrderReturns;
        }

        /// <summary>
        /// Fetching continues only while some status filled its page and fewer than limit returns
        /// are kept. A limit of 0 or less therefore never triggers another round, but the out value
        /// still reports whether a page was full.
        /// </summary>
        private bool CheckShuouldFetchNext(int limit, CustomerReturn[] resultOrderReturns, string[] maxBrokerResponseByStatusId, out bool requestBeforeFilterReturnedMaxElementCount)
        {
            requestBeforeFilterReturnedMaxElementCount = maxBrokerResponseByStatusId.Any();
            return requestBeforeFilterReturnedMaxElementCount && resultOrderReturns.Length < limit;
        }

        /// <summary>
        /// Builds the customer-returns query for one status: from only when an id is given, and
        /// limit set to the page size. The request uses the beta v1 media type.
        /// </summary>
        private CustomerReturn[] RequestOrderReturns(Guid? idFrom, string orderReturnStatusId)
        {
            var orederReturnsGetQueryParameters = new Dictionary<string, object>();
            if (idFrom.HasValue)
            {
                orederReturnsGetQueryParameters.Add("from", idFrom.Value);
            }

            orederReturnsGetQueryParameters.Add("status", orderReturnStatusId);
            orederReturnsGetQueryParameters["limit"] = AllegroApiMaximiumReturnedItemsCount;

            var endpoint = "/order/customer-returns?" + orederReturnsGetQueryParameters.ToQueryString();
            var command = GetCommand(endpoint, ContentType.Beta_v1);
            return JsonConvert.DeserializeObject<OrderReturnsListResult>(command).customerReturns;
        }

        /// <summary>
        /// Looks up one customer return by its id and returns it, or null when the returned list is
        /// empty.
        /// </summary>
        public CustomerReturn GetOrderReturn(Guid sub_id)
        {
            var orederReturnsGetQueryParameters = new Dictionary<string, object>
            {
                { "customerReturnId", sub_id }
            };

            var endpoint = "/order/customer-returns?" + orederReturnsGetQueryParameters.ToQueryString();
            var command = GetCommand(endpoint, ContentType.Beta_v1);

            var getSaleOffersResult = JsonConvert.DeserializeObject<REST_Types.GetSaleOffersResult>(command);

            return JsonConvert.DeserializeObject<OrderReturnsListResult>(command).customerReturns.FirstOrDefault();
        }

        /// <summary>
        /// Selects which API media type GetCommand and HttpCommand send in Accept and Content-Type.
        /// </summary>
        private enum ContentType
        {
            Public,
            Beta_v1,
            Beta_v2
        }
        /// <summary>
        /// The names are sent verbatim as the HTTP method, so they must keep the exact verb
        /// spellings.
        /// </summary>
        private enum CommandMethod
        {
            PUT,
            POST,
            PATCH
        }


    }







}

/*
 * Wraps a shop's REST API for reading and updating orders, products, categories, statuses and
 * payment methods, signing calls with OAuth 1.0a. A caller first gets access tokens from
 * GetAuthTokens, which runs the request-token, user-authorization and access-token steps. It then
 * builds a client from a Context carrying those tokens, so the constructor attaches a signing
 * authenticator to the shared RestClient. List reads go through GetEnumerableElements, which walks
 * numbered pages until a page is empty or a limit is reached. Single-object reads and writes pass
 * each response to CheckResponseForErrors before deserializing it with Json.NET, and
 * MarkOrderAsImported and ParseOrderListItemNotes use order_notes_prefix to write, and later read
 * back, a tagged line in an order's notes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Deserializers;
using RestSharp.Serialization;
using RestSharp.Serializers;
using ShoploClient.ShoploRESTClient.Types;

namespace ShoploClient.ShoploRESTClient
{
    public class ShoploRESTClient : IDisposable
    {
        /// <summary>
        /// Tag that MarkOrderAsImported puts at the start of its note line. ParseOrderListItemNotes
        /// finds lines containing it, removes them from the visible notes and returns the text
        /// after it as the document number.
        /// </summary>
        public static string order_notes_prefix = "[Zaimportowane SubSync]";

        /// <summary>
        /// Relative resource paths that RestClient resolves against context.service_url.
        /// string.Format fills {0} with a product or order id and {1} with a variant id.
        /// </summary>
        private class Endpoints
        {
            internal static string GetRequestToken = @"oauth/request_token";
            internal static string GetAccessToken = @"oauth/access_token";
            internal static string AuthorizeUrl = @"oauth/authorize";
            internal static string CreateProduct = @"products";
            internal static string GetCategories = @"categories";
            internal static string GetProductsCount = @"products/count";
            internal static string GetProductsList = @"products";
            internal static string GetProduct = @"products/{0}";
            internal static string GetOrdersList = @"orders";
            /// <summary>
            /// Used for both the GET and the PUT of a single order.
            /// </summary>
            internal static string GetOrder = @"orders/{0}";
            internal static string GetStatusesList = @"statuses";
            internal static string GetPaymentsList = @"payment";
            internal static string GetVariant = @"products/{0}/variants/{1}";
            internal static string UpdateProduct = @"products/{0}";
            internal static string UpdateVariant = @"products/{0}/variants/{1}";
        }

        private Context context;
        /// <summary>
        /// Shared RestClient used by every API call except GetAuthTokens; its authenticator is set
        /// once, in the constructor.
        /// </summary>
        private RestClient client;

        public ShoploRESTClient(Context context)
        {
            this.context = context;
                        
            client = new RestClient(context.service_url);

            // Requests are signed only when both token and secret are non-empty; with a context
            // lacking either, the client sends them unsigned.
            if (!string.IsNullOrEmpty(context.oauth_token) && !string.IsNullOrEmpty(context.oauth_token_secret))
                client.Authenticator = OAuth1Authenticator.ForProtectedResource(context.client_id, context.api_key,
                    context.oauth_token, context.oauth_token_secret);
        }

        /// <summary>
        /// Runs the three-legged OAuth 1.0a exchange on a local RestClient, so the field client
        /// keeps its authenticator and the returned tokens take effect only in a client built from
        /// a context that carries them. Throws AuthenticationException when either token step
        /// returns anything but 200, and OperationCanceledException when the dialog closes without
        /// OK.
        /// </summary>
        public void GetAuthTokens(out string oauth_token, out string oauth_token_secret)
        {
            var client = new RestClient(context.service_url);
            var request = new RestRequest(Endpoints.GetRequestToken, Method.POST);

            client.Authenticator = OAuth1Authenticator.ForRequestToken(context.client_id, context.api_key);
            request.AlwaysMultipartFormData = false;

            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
                throw new AuthenticationException(response);

            // The token endpoints answer with form-encoded text holding oauth_token and
            // oauth_token_secret, not with JSON.
            var qs = System.Web.HttpUtility.ParseQueryString(response.Content);

            string request_oauth_token = qs["oauth_token"],
                request_oauth_token_secret = qs["oauth_token_secret"];

            var access_token_url = CombineUrl(context.service_url, Endpoints.GetAccessToken);

            // The modal dialog lets the user authorize the request token. On OK its oauth_token
            // replaces the request token, while the secret from the first step is still needed to
            // sign the access-token call.
            var af = new AuthorizeForm(CombineUrl(context.service_url, Endpoints.AuthorizeUrl), request_oauth_token);
            var r = af.ShowDialog();
            if (r == System.Windows.Forms.DialogResult.OK)
            {
                request = new RestRequest(Endpoints.GetAccessToken, Method.POST);
                request_oauth_token = af.oauth_token;
                                
                client.Authenticator = OAuth1Authenticator.ForAccessToken(context.client_id, context.api_key, request_oauth_token,
                    request_oauth_token_secret);

                IRestResponse response2 = client.Execute(request);
                if (response2.StatusCode != HttpStatusCode.OK)
                    throw new AuthenticationException(response2);

                string content = response2.Content;

                qs = System.Web.HttpUtility.ParseQueryString(content);

                oauth_token = qs["oauth_token"];
                oauth_token_secret = qs["oauth_token_secret"];
            }
            else
                throw new OperationCanceledException();
        }

        /// <summary>
        /// Trims slashes from each part before joining with one slash, so "base/" and
        /// "/oauth/authorize" give "base/oauth/authorize" with no doubled separator.
        /// </summary>
        private string CombineUrl(params string[] items)
        {
            return string.Join("/", items.Select(i => i.Trim(new[] { '/' })));
        }

        #region query building

        /// <summary>
        /// Pages through a list endpoint starting at page 1, adding each page's items until a page
        /// comes back empty or, when limit is positive, until at least limit items are held. T is
        /// the page wrapper and T2 the item type its array is cast to. With limit 30 and 25 items
        /// per page, page 1 gives 25, page 2 brings the total to 50, the loop stops and Take
        /// returns 30. A limit of 0 fetches every page.
        /// </summary>
        private IEnumerable<T2> GetEnumerableElements<T, T2>(string endpoint, int limit = 0, Dictionary<string, object> parameters = null)
            where T : IEnumerableJsonResult
        {
            var results = new List<T2>();
            int current_page = 1;

            while (true)
            {
                var request = new RestRequest(endpoint, Method.GET);
                request.AddParameter("page", current_page);

                // Entries with a null value are skipped, so an optional filter can stay in the
                // dictionary without being sent; the same parameters go out with every page
                // number.
                if (parameters != null)
                {
                    foreach (var x in parameters)
                    {
                        if (x.Value?.ToString() == null)
                            continue;

                        request.AddParameter(x.Key, x.Value?.ToString());
                    }
                }

                var response = client.Execute(request);
                // Runs before deserializing, so an HTTP or API error surfaces as an exception
                // instead of as a null or partial page.
                CheckResponseForErrors(response);

                var items = JsonConvert.DeserializeObject<T>(response.Content);

                var page_results = ((IEnumerableJsonResult)items).GetEnumetingObject().Cast<T2>();
                if (page_results != null && page_results.Any())
                {
                    results.AddRange(page_results);
                    current_page++;
                }
                else
                    break;

                if (limit > 0 && results.Count >= limit)
                    break;
            }

            if (limit > 0)
                return results.Take(limit);
            else
                return results;
        }

        public IEnumerable<GetPaymentsListResult.Payment> GetPaymentMethodsList()
        {
            return GetEnumerableElements<GetPaymentsListResult, GetPaymentsListResult.Payment>(Endpoints.GetPaymentsList);
        }

        public IEnumerable<GetStatusesResult.Status> GetOrderStatusesList()
        {
            return GetEnumerableElements<GetStatusesResult, GetStatusesResult.Status>(Endpoints.GetStatusesList);
        }


        /// <summary>
        /// Asks the endpoint for orders in descending order, once per status id with order_status
        /// set to that id, and caps each query at limit. The merged lists are then sorted by id
        /// descending and cut to limit. For statuses 1 and 2 with limit 10, up to 20 orders are
        /// fetched and the 10 with the highest ids are kept. A null status_ids runs one query with
        /// no status filter.
        /// </summary>
        public IEnumerable<GetOrdersListResult.Order> GetOrdersList(IEnumerable<int> status_ids, int limit)
        {
            var parameters = new Dictionary<string, object>();
            var rval = new List<GetOrdersListResult.Order>();

            parameters.Add("order_by", "desc");            

            if (status_ids != null)
            {
                foreach (var status_id in status_ids)
                {
                    // The same dictionary is reused, with only order_status overwritten.
                    // GetEnumerableElements returns a fully built list, so it has finished reading
                    // the dictionary before the next assignment.
                    parameters["order_status"] = status_id;

                    var results = GetEnumerableElements<GetOrdersListResult, GetOrdersListResult.Order>(Endpoints.GetOrdersList, limit, parameters);
                    rval.AddRange(results);
                }
            }
            else
            {
                var results = GetEnumerableElements<GetOrdersListResult, GetOrdersListResult.Order>(Endpoints.GetOrdersList, limit, parameters);
                rval.AddRange(results);
            }

            var rval2 = rval.OrderByDescending(o => o.id).Take(limit);

            return rval2;
        }

        public GetOrderByIdResult GetOrderById(long order_id)
        {
            var request = new RestRequest(string.Format(Endpoints.GetOrder, order_id), Method.GET);
            var response = client.Execute(request);
            CheckResponseForErrors(response);

            var product = JsonConvert.DeserializeObject<GetOrderByIdResult>(response.Content);
            return product;
        }

        /// <summary>
        /// Re-reads the order, drops any earlier tagged line from its notes, appends a line made of
        /// order_notes_prefix, a space and notes, and PUTs the result together with the given
        /// status id. Existing notes "Paid" and "[prefix] 12" with notes "34" become "Paid", a line
        /// break, then "[prefix] 34". With no earlier notes, Trim removes the leading line break
        /// and leaves "[prefix] 34". When notes is null, order_notes is never assigned and only the
        /// status is put on the body.
        /// </summary>
        public void MarkOrderAsImported(long order_id, string notes, int? order_status_id)
        {
            var request = new RestRequest(string.Format(Endpoints.GetOrder, order_id), Method.GET);
            var response = client.Execute(request);
            CheckResponseForErrors(response);
            var order = JsonConvert.DeserializeObject<GetOrderByIdResult>(response.Content);

            var existing_notes = ParseOrderListItemNotes(order?.order?.notes ?? "", "\n");
            var notes_lines = existing_notes.Split(new [] {'\n'}, StringSplitOptions.RemoveEmptyEntries)
                .Where(line => !line.StartsWith(order_notes_prefix))
                .Select(line => line.Trim());

            var put_order = new PutOrder();
            put_order.order = new PutOrder.Order();
            
            if (notes != null)
            {
                var new_notes = string.Join("\n", notes_lines);

                new_notes = new_notes + "\n" + order_notes_prefix;
                new_notes = new_notes + " " + notes;

                put_order.order.order_notes = new_notes.Trim();
            }

            put_order.order.order_status = order_status_id;

            request = new RestRequest(string.Format(Endpoints.GetOrder, order_id), Method.PUT);
            request.AddJsonBody(put_order);

            response = client.Execute(request);
            CheckResponseForErrors(response);
        }

        /// <summary>
        /// Overload for callers that want only the visible notes and can discard the document
        /// number.
        /// </summary>
        public static string ParseOrderListItemNotes(string notes, string new_line_glue)
        {
            string doc_num = string.Empty;
            return ParseOrderListItemNotes(notes, new_line_glue, out doc_num);
        }

        /// <summary>
        /// Turns stored notes into display text: each literal backslash-n pair becomes a real line
        /// break, lines are split and trimmed, and lines containing order_notes_prefix are removed,
        /// with the text after the prefix returned in document_number. If several tagged lines
        /// exist, the last one wins. For "Paid", a backslash-n pair, then "[prefix] 12", with glue
        /// "\n", the result is "Paid" and document_number is "12". Null notes give an empty string.
        /// </summary>
        public static string ParseOrderListItemNotes(string notes, string new_line_glue, out string document_number)
        {
            document_number = string.Empty;
            if (notes == null)
                notes = string.Empty;
            
            // RemoveEmptyEntries runs before Trim, so a line of only spaces survives the split and
            // becomes an empty string in the output.
            var lines = notes.Replace("\\n", "\n").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim());
            var lines_parsed = new List<string>();

            foreach (var line in lines)
            {
                if (line.Contains(order_notes_prefix))
                    document_number = line.Replace(order_notes_prefix, "").Trim();
                else
                    lines_parsed.Add(line);
            }

            var rval = string.Join(new_line_glue, lines_parsed);

            return rval;
        }

        public IEnumerable<GetCategoriesResult.Category> GetCategories()
        {
            return GetEnumerableElements<GetCategoriesResult, GetCategoriesResult.Category>(Endpoints.GetCategories);
        }

        /// <summary>
        /// Fetches every page of products, asking only for the id, name and variants fields.
        /// </summary>
        public IEnumerable<GetProductsListResult.Product> GetProductsList()
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add("fields", "id,name,variants");

            return GetEnumerableElements<GetProductsListResult, GetProductsListResult.Product>(Endpoints.GetProductsList, 0, parameters);
        }

        public int GetProductsCount()
        {
            var request = new RestRequest(Endpoints.GetProductsCount, Method.GET);
            var response = client.Execute(request);
            CheckResponseForErrors(response);

            var result = JsonConvert.DeserializeObject<GetProductsCountResult>(response.Content);

            return result.count;
        }

        /// <summary>
        /// Returns the single product carried in the response's products field.
        /// </summary>
        public GetProductByIdResult.Product GetProductById(long product_id)
        {
            var request = new RestRequest(string.Format(Endpoints.GetProduct, product_id), Method.GET);
            var response = client.Execute(request);
            CheckResponseForErrors(response);

            var product = JsonConvert.DeserializeObject<GetProductByIdResult>(response.Content);
            return product.products;
        }

        /// <summary>
        /// Searches by SKU and fetches at most two products. It then keeps the variants whose sku
        /// matches case-insensitively under the current culture, one per variant id. No match
        /// throws KeyNotFoundException and more than one throws ArgumentException; otherwise
        /// variant_id receives the variant's id and its product_id is returned. Because at most two
        /// products are fetched, the count in the ambiguity message covers only those two.
        /// </summary>
        public int GetProductIdBySKU(string sku, out long variant_id)
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add("fields", "id,name,variants");
            parameters.Add("sku", sku);

            var products = GetEnumerableElements<GetProductsListResult, GetProductsListResult.Product>(Endpoints.GetProductsList, 2, parameters);

            var variants = products.SelectMany(p => p.variants.Where(v => string.Equals(v.sku, sku, StringComparison.CurrentCultureIgnoreCase))).GroupBy(v => v.id).Select(v => v.First());

            if (variants.Count() == 0)
                throw new KeyNotFoundException($"Nie znaleziono wariantu o SKU = '{sku}'");

            if (variants.Count() > 1)
                throw new ArgumentException($"SKU = '{sku}' nie jest jednoznaczny i odpowiada {variants.Count()} wariantom");

            variant_id = variants.First().id;

            return variants.First().product_id;
        }

        /// <summary>
        /// POSTs the request as JSON and returns the new product id along with the id of its first
        /// variant; a response with an empty variants array makes First throw
        /// InvalidOperationException.
        /// </summary>
        public long CreateProduct(CreateProductRequest createProductRequest, out long variant_id)
        {
            var new_product_id = 0L;

            var request = new RestRequest(Endpoints.CreateProduct, Method.POST);            
            request.AddJsonBody(createProductRequest);

            var response = client.Execute(request);
            CheckResponseForErrors(response);

            var result = JsonConvert.DeserializeObject<CreateProductResult>(response.Content);
            new_product_id = result.products.id;
            variant_id = result.products.variants.First().id;

            return new_product_id;
        }

        public long CreateProduct_TEST(out long variant_id)
        {
            var new_product_id = 0L;

            var request = new RestRequest(@"products", Method.POST);
            request.RequestFormat = DataFormat.None;
            request.AlwaysMultipartFormData = true;

            request.AddParameter("title", "makaron");

            var response = client.Execute(request);
            CheckResponseForErrors(response);            

            var result = JsonConvert.DeserializeObject<CreateProductResult>(response.Content);
            new_product_id = result.products.id;
            variant_id = result.products.variants.First().id;

            return new_product_id;
        }

        /// <summary>
        /// PUTs set wrapped under a "product" key, so {"price":10} is sent as
        /// {"product":{"price":10}}, and returns the product id read back from the response. An
        /// empty set throws ArgumentException before any request is made, and a null set makes Any
        /// throw ArgumentNullException.
        /// </summary>
        public int UpdateProduct(int product_id, Dictionary<string, object> set)
        {
            if (set.Any() == false)
                throw new ArgumentException("UpdateProduct > set");

            var request = new RestRequest(string.Format(Endpoints.UpdateProduct, product_id), Method.PUT);

            var body = new Dictionary<string, object>();
            body["product"] = set;
            request.AddJsonBody(body);
            var response = client.Execute(request);
            CheckResponseForErrors(response);

            var result = JsonConvert.DeserializeObject<GetProductByIdResult>(response.Content);
            return result.products.id;
        }

        /// <summary>
        /// Same shape as UpdateProduct, but the body is wrapped under "variant", the request goes
        /// to one variant of the product, and the variant's id is returned.
        /// </summary>
        public int UpdateVariant(int product_id, long variant_id, Dictionary<string, object> set)
        {
            if (set.Any() == false)
                throw new ArgumentException("UpdateVariant > set");

            var request = new RestRequest(string.Format(Endpoints.UpdateVariant, product_id, variant_id), Method.PUT);

            var body = new Dictionary<string, object>();
            body["variant"] = set;
            request.AddJsonBody(body);
            var response = client.Execute(request);
            CheckResponseForErrors(response);

            var result = JsonConvert.DeserializeObject<GetVariantByIdResult>(response.Content);
            return result.variant.id;
        }

        /// <summary>
        /// Turns failures into exceptions in this order: any status other than 200, including other
        /// 2xx codes; a null body; a body containing {"status":"err" anywhere; or a body starting
        /// with {"error":. The last two are deserialized as RequestError, so its status, error and
        /// error_msg fields appear in the message.
        /// </summary>
        private void CheckResponseForErrors(IRestResponse response)
        {
            if (response.StatusCode != HttpStatusCode.OK)
                throw new Exception($"Błąd warstwy HTTP ({response.StatusCode} ({(int)response.StatusCode})): {response.Content}");

            if (response.Content == null)
                throw new ArgumentNullException("response.Content");

            if (response.Content.Contains("{\"status\":\"err\""))
            {
                var error = JsonConvert.DeserializeObject<RequestError>(response.Content);
                throw new Exception($"Błąd odpowiedzi serwera, status = '{error.status}', kod = '{error.error}', treść = '{error.error_msg}'");
            }

            if (response.Content.StartsWith("{\"error\":"))
            {
                var error = JsonConvert.DeserializeObject<RequestError>(response.Content);
                throw new Exception($"Błąd odpowiedzi serwera, status = '{error.status}', kod = '{error.error}', treść = '{error.error_msg}'");
            }
        }
        #endregion query building

        public void Dispose()
        {
            
        }
    }
}

/*
 * Connects broker command types to the shop's REST API. It reads orders, stores and products from
 * the shop and maps them into broker objects, and it writes order statuses, invoices, product data
 * and stock levels back. Every request goes through one REST.Client built from the Context, and
 * Context settings choose which identifier field, language, stock and filters are used. Order
 * reads page through the search endpoint and turn each raw result into an Order with CollectOrder.
 * Product reads combine the paged size list with a product catalogue held in memory for the life
 * of the instance. Stock changes either set absolute quantities or book computed differences as
 * PW/RW warehouse documents.
 */
using Broker.BrokerTypes;
using IAI_Rest.REST;
using IAI_Rest.REST.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IAI_Rest
{
    /// <summary>
    /// Keeps one REST client, a lazily loaded store list and a lazily loaded product catalogue for
    /// each instance. Neither cache is ever refreshed, so an instance keeps returning the store
    /// names and catalogue it loaded first.
    /// </summary>
    public class IAI_RestClient : IDisposable
    {
        /// <summary>
        /// Settings read by almost every method: identifier field, default language, stock and shop
        /// mask, filters and invoice mode. The client is built from the context given at
        /// construction, so assigning a new context later changes what this class reads but does
        /// not create a new client.
        /// </summary>
        public Context context { get; set; }
        /// <summary>
        /// All HTTP traffic goes through this object. Get, Post and Put return the response body as
        /// a string, and Deserialize turns that string into the typed response classes.
        /// </summary>
        private REST.Client client { get; set; }

        #region cache

        /// <summary>
        /// Fixed table of known order status ids and their display names. GetOrderList and
        /// CollectOrder match ids against it exactly and throw for an order whose status is
        /// missing. SetOrderStatus matches case-insensitively and only to pick a message.
        /// </summary>
        private static IdNamePair[] order_statuses = {
            new IdNamePair("finished_ext", "status zamówienia: realizowane w programie F/K"),
            new IdNamePair("finished", "wykonane"),
            new IdNamePair("new", "nieobsłużone"),
            new IdNamePair("complainted", "reklamacja"),
            new IdNamePair("payment_waiting", "oczekuje na wpłatę"),
            new IdNamePair("delivery_waiting", "oczekuje na dostawę"),
            new IdNamePair("on_order", "realizowane"),
            new IdNamePair("packed", "pakowane"),
            new IdNamePair("packed_fulfillment", "pakowane fulfillment"),
            new IdNamePair("packed_ready", "spakowane"),
            new IdNamePair("ready", "gotowe"),
            new IdNamePair("returned", "zwrot"),
            new IdNamePair("wait_for_dispatch", "oczekuje na termin wysłania"),
            new IdNamePair("suspended", "wstrzymane"),
            new IdNamePair("joined", "połączone"),
            new IdNamePair("missing", "zgubione"),
            new IdNamePair("lost", "stracone"),
            new IdNamePair("false", "fałszywe"),
            new IdNamePair("canceled", "Klient anulował")
        };

        /// <summary>
        /// Checked by GetOrders(order_ids) before any orders are fetched. It starts empty in both
        /// constructors and is reset to empty at the start of each GetOrders(order_statuses, limit)
        /// call.
        /// </summary>
        private IEnumerable<REST.Types.Orders.GetList.Response.Result> order_cache;
        /// <summary>
        /// Null until the first GetStoreProducts call. After that it holds the whole catalogue,
        /// reduced to default-language names, for the rest of the instance's life.
        /// </summary>
        private IEnumerable<REST.Types.Products.GetProductsList.Response.Result> _store_products;

        #endregion

        #region cons

        /// <summary>
        /// Loads the Context from stored settings and then sets up the same way as the other
        /// constructor.
        /// </summary>
        public IAI_RestClient()
        {
            this.context = new Context(fromSettings: true);
            this.client = new REST.Client(this.context);
            this.order_cache = new REST.Types.Orders.GetList.Response.Result[] { };
            // Init has to run in both constructors, because CollectOrder reads stores.Value and
            // would fail if the Lazy were never created.
            this.Init();
        }

        /// <summary>
        /// Uses the caller's context as it is. No settings are loaded here.
        /// </summary>
        public IAI_RestClient(Context context)
        {
            this.context = context;
            this.client = new REST.Client(this.context);
            this.order_cache = new REST.Types.Orders.GetList.Response.Result[] { };
            this.Init();
        }

        #endregion

        #region ops

        /// <summary>
        /// Sends one GET to the system config endpoint and parses the reply as a JObject, then
        /// discards it. The call only succeeds or fails, and any exception from the client or the
        /// parser reaches the caller.
        /// </summary>
        public void Test()
        {
            string response = this.client.Get(SystemConfig.Get.Request.endpoint, null);

            JObject obj = this.client.Deserialize<JObject>(response);
        }

        #endregion

        #region Sklepy

        /// <summary>
        /// GetStores runs on the first read of Value, and its result is reused for every later
        /// order. With Lazy's default thread-safety mode, an exception thrown by the factory is
        /// also cached and rethrown on later reads.
        /// </summary>
        private Lazy<IEnumerable<IdNamePair>> stores;

        /// <summary>
        /// Only wires up the lazy store list. No network call happens until a store name is first
        /// needed.
        /// </summary>
        private void Init()
        {
            this.stores = new Lazy<IEnumerable<IdNamePair>>(() => this.GetStores());
        }

        /// <summary>
        /// Holds nothing to release. The REST client is not disposed here.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region Statusy

        /// <summary>
        /// Wraps the static table in a new List. Callers can add or remove entries without changing
        /// the table, but the IdNamePair objects in it are shared.
        /// </summary>
        public GetOrderStatusesCommandResult GetOrderStatuses()
        {
            return new GetOrderStatusesCommandResult
            {
                Statuses = new List<IdNamePair>(order_statuses)
            };
        }

        #endregion

        #region Zamowienia

        /// <summary>
        /// Builds summary rows from GetOrders, with the same source and shop filters applied. A
        /// limit of zero or less means no limit.
        /// </summary>
        public GetOrderListCommandResult GetOrderList(
            IEnumerable<string> order_statuses,
            int limit
        )
        {
            GetOrderListCommandResult result = new GetOrderListCommandResult();

            var iai_orders = this.GetOrders(order_statuses, limit);

            foreach (var item in iai_orders)
            {
                // An order with a status id missing from the table throws. The whole list call is
                // aborted, unlike GetOrders(order_ids), which records errors per order.
                IdNamePair status = IAI_RestClient.order_statuses
                    .Where(s => s.id == item.orderDetails.orderStatus)
                    .FirstOrDefault();

                if (status == null)
                {
                    throw new Exception("Nieprawidłowy status zamówienia '" + item.orderDetails.orderStatus + "'");
                }

                OrderListItem order = new OrderListItem();

                order.id = item.orderSerialNumber;
                order.sub_id = item.orderId;
                order.date = item.orderDetails.orderAddDate;
                // Formats the name as "First Last (email)". The billing address and client account
                // must be present, since neither is null-checked here.
                order.customer_name = item.clientResult.clientBillingAddress.clientFirstName + " " + item.clientResult.clientBillingAddress.clientLastName + " (" + item.clientResult.clientAccount.clientEmail + ")";
                // A missing client note or order note becomes an empty string, so callers never
                // see null in these fields.
                order.notes = item.orderDetails.clientNoteToOrder ?? string.Empty;
                order.document = item.orderDetails.orderNote ?? string.Empty;
                // Total in the order currency is products plus delivery plus payment-form fee plus
                // insurance. For example, 100 + 15 + 5 + 0 gives 120.
                order.total = Convert.ToDecimal(item.orderDetails.payments.orderCurrency.orderProductsCost +
                    item.orderDetails.payments.orderCurrency.orderDeliveryCost +
                    item.orderDetails.payments.orderCurrency.orderPayformCost +
                    item.orderDetails.payments.orderCurrency.orderInsuranceCost);
                order.currency = item.orderDetails.payments.orderCurrency.currencyId;
                // Gives the row its own copy of the status pair rather than the shared table
                // object.
                order.Status = new IdNamePair(status.id, status.name);

                result.Orders.Add(order);

                // Stops once limit rows exist. When limit is zero or negative, this test never
                // ends the loop early.
                if (result.Orders.Count() >= limit && limit > 0)
                {
                    break;
                }
            }

            // Bounds the list to limit rows once more. With limit ≤ 0 the list is returned whole.
            if (limit > 0)
            {
                result.Orders = result.Orders.Take(limit).ToList();
            }

            return result;
        }

        /// <summary>
        /// Pages through orders/orders/search for the given statuses and applies the context's
        /// source and shop filters to each page. It returns the raw API results and, as a side
        /// effect, empties order_cache.
        /// </summary>
        public IEnumerable<REST.Types.Orders.GetList.Response.Result> GetOrders(
            IEnumerable<string> order_statuses,
            int limit
        )
        {
            List<REST.Types.Orders.GetList.Response.Result> results = new List<REST.Types.Orders.GetList.Response.Result>();
            this.order_cache = new REST.Types.Orders.GetList.Response.Result[] { };

            int page = 0;
            // Page size follows limit when limit is between 1 and 100, and is 100 otherwise. For
            // example, limit 30 gives 30 per page, while limit 250 or limit 0 gives 100.
            int page_size = (limit <= 100 && limit > 0) ? limit : 100;
            while (true)
            {
                // The status list is re-enumerated into an array on every page. resultsPage counts
                // from 0.
                string response = this.client.Post("orders/orders/search", new REST.Types.Orders.GetList.Request
                {
                    @params = new REST.Types.Orders.GetList.Request.Params
                    {
                        ordersStatuses = order_statuses.ToArray(),
                        resultsPage = page,
                        resultsLimit = page_size,
                    }
                }, null);

                REST.Types.Orders.GetList.Response response_obj = this.client.Deserialize<REST.Types.Orders.GetList.Response>(response);
                // A reply with null Results is treated as an empty page.
                IEnumerable<REST.Types.Orders.GetList.Response.Result> resp_results = response_obj.Results ?? new REST.Types.Orders.GetList.Response.Result[] { };

                // The source filter is applied only when a non-empty filter string is set.
                if (!string.IsNullOrEmpty(this.context.order_source_filter))
                {
                    resp_results = this.FilterOrderListBySource(resp_results, this.context.order_source_filter);
                }

                // The shop filter is applied only when it holds at least one positive id. A null
                // array, or one with only zeros and negatives, leaves the page unfiltered.
                if (this.context.shop_id_filter?.Where(s => s > 0).Any() == true)
                {
                    resp_results = this.FilterOrderListByShopIds(resp_results, this.context.shop_id_filter);
                }

                // Only the filtered rows are kept, so a page can add fewer rows than it fetched.
                if (resp_results != null)
                {
                    results.AddRange(resp_results);
                }

                // The end-of-data test uses the unfiltered page count. For example, with limit 30
                // (page size 30): page 0 returns 30 rows and keeps 12, so the loop continues. Page
                // 1 returns 30 and keeps 20, giving 32 ≥ 30, so it stops. A page returning 17 raw
                // rows ends the loop either way.
                if ((response_obj.Results?.Count() ?? 0) < page_size ||
                    limit > 0 && results.Count() >= limit)
                {
                    break;
                }

                // Moves on to the next page only when neither stop condition was met.
                page++;
            }

            // Trims the overshoot from the last page. In the example above, 32 collected rows
            // become 30.
            if (limit > 0)
            {
                results = results.Take(limit).ToList();
            }

            return results;
        }

        /// <summary>
        /// Keeps orders whose source shopId is in the filter. An order with no shopId is compared
        /// as -1, so it is dropped unless the filter itself contains -1.
        /// </summary>
        private IEnumerable<REST.Types.Orders.GetList.Response.Result> FilterOrderListByShopIds(IEnumerable<REST.Types.Orders.GetList.Response.Result> orders, int[] shop_id_filter)
        {
            return orders.Where(o => shop_id_filter.Contains(o.orderDetails?.orderSourceResults?.shopId ?? -1));
        }

        /// <summary>
        /// Applies a semicolon-separated list of source service names, case-insensitively. A
        /// leading "-" excludes a name and "*" matches every name. For example, "web;-market" keeps
        /// only orders whose service is "web", while "*;-market" and "-market" keep everything
        /// except "market". The returned sequence is deferred and is evaluated when the caller
        /// enumerates it.
        /// </summary>
        private IEnumerable<REST.Types.Orders.GetList.Response.Result> FilterOrderListBySource(IEnumerable<REST.Types.Orders.GetList.Response.Result> results, string order_source_filter)
        {
            IEnumerable<REST.Types.Orders.GetList.Response.Result> filtered_results = results;

            // Lower-cases the whole string before splitting. Each order's service name is
            // lower-cased below as well, so every comparison ignores case.
            var filters = order_source_filter.ToLower().Split(';');

            // Inclusive entries are those not starting with "-", trimmed. The "-" test looks at
            // the untrimmed entry. An empty entry, such as one from a trailing ";", becomes "" and
            // matches orders with no service name.
            var filters_inclusive = filters.Where(f => !f.StartsWith("-") || f == "*").Select(f => f.Trim());
            // Exclusive entries have all leading dashes stripped and are then trimmed, so "--x"
            // excludes "x".
            var filters_exclusive = filters.Where(f => f.StartsWith("-")).Select(f => f.TrimStart('-').Trim());

            if (filters_inclusive.Any())
            {
                // An order with no service name is compared as "". It passes this step only if ""
                // or "*" is among the inclusive entries.
                filtered_results = filtered_results.Where(r =>
                    filters_inclusive.Contains((r.orderDetails?.orderSourceResults?.auctionsServiceName ?? "").ToLower()) ||
                    filters_inclusive.Contains("*")
                );
            }

            if (filters_exclusive.Any())
            {
                // Runs after the inclusive step. An entry of "-*" excludes every order, whatever
                // the inclusive list says.
                filtered_results = filtered_results.Where(r =>
                    !filters_exclusive.Contains((r.orderDetails?.orderSourceResults?.auctionsServiceName ?? "").ToLower()) &&
                    !filters_exclusive.Contains("*")
                );
            }

            return filtered_results;
        }

        /// <summary>
        /// Fetches the shop list once and turns shop ids into strings. That lets them be compared
        /// with Order.store_id, which is also a string.
        /// </summary>
        public IEnumerable<IdNamePair> GetStores()
        {
            string response = this.client.Get(REST.Types.SystemConfig.GetShopsData.Request.endpoint, null);

            REST.Types.SystemConfig.GetShopsData.Response response_obj = this.client.Deserialize<REST.Types.SystemConfig.GetShopsData.Response>(response);

            return response_obj.shops.Select(s => new IdNamePair(s.shop_id.ToString(), s.shop_name));
        }

        /// <summary>
        /// Fetches orders by serial number and maps each one with CollectOrder. Mapping failures
        /// and ids the API never returned go into Errors instead of being thrown, so one bad order
        /// does not stop the others.
        /// </summary>
        public GetOrdersCommandResult GetOrders(IEnumerable<long> order_ids)
        {
            GetOrdersCommandResult result = new GetOrdersCommandResult();

            List<REST.Types.Orders.GetList.Response.Result> iai_orders = new List<REST.Types.Orders.GetList.Response.Result>();
            List<long> remaining_order_ids = new List<long>(order_ids);
            List<long> fetched_ids = new List<long>();

            // Cached orders that match a requested id are used as they are and removed from the
            // ids still to fetch.
            foreach (var o in this.order_cache.Where(o => order_ids.Contains(o.orderSerialNumber)))
            {
                remaining_order_ids.Remove(o.orderSerialNumber);
                iai_orders.Add(o);
                fetched_ids.Add(o.orderSerialNumber);
            }

            // Requests 100 ids per call. For example, 230 remaining ids give three requests of
            // 100, 100 and 30.
            int page_size = 100;
            int pages_count = IAI_RestClient.GetPagesCount(page_size, remaining_order_ids.Count());

            for (int k = 0; k < pages_count; k++)
            {
                IEnumerable<long> page_ids = remaining_order_ids.Skip(k * page_size).Take(page_size);

                // Sends the page's ids as one comma-separated ordersSerialNumbers query value.
                string response = this.client.Get("orders/orders", new Dictionary<string, object>
                {
                    { "ordersSerialNumbers", String.Join(",", page_ids) }
                });

                REST.Types.Orders.GetList.Response response_obj = this.client.Deserialize<REST.Types.Orders.GetList.Response>(response);

                iai_orders.AddRange(response_obj.Results);
            }

            // Each order is mapped on its own. An exception from CollectOrder becomes a LineError
            // carrying the order's serial number, and the loop carries on.
            foreach (var item in iai_orders)
            {
                try
                {
                    Order order = this.CollectOrder(item);

                    result.Orders.Add(order);
                }
                catch (Exception ex)
                {
                    result.Errors.Add(new LineError
                    {
                        id = item.orderSerialNumber,
                        error = ex.Message,
                        inner_exception = ex
                    });
                }
                finally
                {
                    // Marks the order as fetched even when mapping failed. Without this, the order
                    // would also get a second "not in shop" error below.
                    fetched_ids.Add(item.orderSerialNumber);
                }
            }

            // Any requested id that was neither found in the cache nor returned by the API gets
            // its own error entry.
            foreach (long missed_order_id in order_ids.Where(o => !fetched_ids.Contains(o)))
            {
                result.Errors.Add(new LineError
                {
                    id = missed_order_id,
                    error = "W sklepie nie ma zamówienia o tym ID"
                });
            }

            return result;
        }

        /// <summary>
        /// Turns one raw API order into a broker Order. It fills in the header, the paying and
        /// shipping customers, one line per product, delivery and extra-cost lines, the source and
        /// the store name. It throws for a status missing from the table. It expects clientAccount,
        /// clientDeliveryAddress and payments.orderCurrency to be present, since they are read
        /// without null checks.
        /// </summary>
        private Order CollectOrder(REST.Types.Orders.GetList.Response.Result item)
        {
            Order order = new Order();

            // Looks the status up through GetOrderStatuses, which gives a copy of the static
            // table.
            IdNamePair status = this.GetOrderStatuses().Statuses
                .Where(s => s.id == item.orderDetails.orderStatus)
                .FirstOrDefault();

            if (status == null)
            {
                throw new Exception("Nieprawidłowy status zamówienia '" + item.orderDetails.orderStatus + "'");
            }

            order.id = item.orderSerialNumber;
            // Convert.ToDateTime parses the add date with the current culture's rules.
            order.date = Convert.ToDateTime(item.orderDetails.orderAddDate);
            order.currency = item.orderDetails.payments.orderCurrency.currencyId;
            // Picks a payment method name from the prepaids in this order: the first with status
            // "y", then the first with "n", then the first not marked "c", then the first of any
            // status. If none of these has a name, it falls back to the payments'
            // orderPaymentType.
            order.payment_method = item.orderDetails.prepaids?.Where(pf => pf?.paymentStatus == "y")?.FirstOrDefault()?.payformName
                ?? item.orderDetails.prepaids?.Where(pf => pf?.paymentStatus == "n")?.FirstOrDefault()?.payformName
                ?? item.orderDetails.prepaids?.Where(pf => pf?.paymentStatus != "c")?.FirstOrDefault()?.payformName
                ?? item.orderDetails.prepaids?.FirstOrDefault()?.payformName
                ?? item.orderDetails?.payments?.orderPaymentType;
            order.Status = new IdNamePair(status.id, status.name);
            order.notes = item.orderDetails.clientNoteToOrder ?? "";
            // Uses the same four-part total as GetOrderList: products plus delivery plus
            // payment-form fee plus insurance.
            order.total = Convert.ToDecimal(item.orderDetails.payments.orderCurrency.orderProductsCost +
                item.orderDetails.payments.orderCurrency.orderDeliveryCost +
                item.orderDetails.payments.orderCurrency.orderPayformCost +
                item.orderDetails.payments.orderCurrency.orderInsuranceCost);
            order.currency = item.orderDetails.payments.orderCurrency.currencyId;

            // customer
            order.CustomerPayment = new Customer();
            // Prefers the client's external code as the customer id. If that is empty, it uses the
            // numeric clientId as text.
            order.CustomerPayment.id = item.clientResult.clientAccount.clientCodeExternal;
            if (string.IsNullOrEmpty(order.CustomerPayment.id))
            {
                order.CustomerPayment.id = item.clientResult.clientAccount.clientId.ToString();
            }
            // Becomes null when the order has no source shop. The store-name lookup below then
            // finds nothing and stores "".
            order.store_id = item.orderDetails?.orderSourceResults?.shopId.ToString();
            // The payer address takes priority over the billing address. If neither exists,
            // CustomerPayment keeps only its id.
            if (item.clientResult.payerAddress != null)
            {
                order.CustomerPayment.first_name = item.clientResult.payerAddress.payerAddressFirstName ?? string.Empty;
                order.CustomerPayment.last_name = item.clientResult.payerAddress.payerAddressLastName ?? string.Empty;
                order.CustomerPayment.name = item.clientResult.payerAddress.payerAddressFirm ?? string.Empty;

                // Uses the firm name when given, otherwise "First Last" trimmed. For example, a
                // first name only gives just that name.
                if (string.IsNullOrWhiteSpace(order.CustomerPayment.name))
                {
                    order.CustomerPayment.name = (order.CustomerPayment.first_name + " " + order.CustomerPayment.last_name).Trim();
                }

                // The account email serves as both symbol and email.
                order.CustomerPayment.symbol = item.clientResult.clientAccount.clientEmail;
                order.CustomerPayment.email = item.clientResult.clientAccount.clientEmail;
                // Joins up to three phone numbers with ", ", dropping blanks and repeats. For
                // example, "111", null, "111" gives "111".
                order.CustomerPayment.phone = string.Join(", ", new string[]
                {
                    item.clientResult.payerAddress?.payerAddressPhone,
                    item.clientResult.clientBillingAddress?.clientPhone1,
                    item.clientResult.clientBillingAddress?.clientPhone2
                }.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct());
                order.CustomerPayment.postcode = item.clientResult.payerAddress.payerAddressZipCode ?? string.Empty;
                order.CustomerPayment.city = item.clientResult.payerAddress.payerAddressCity ?? string.Empty;
                order.CustomerPayment.address = item.clientResult.payerAddress.payerAddressStreet ?? string.Empty;
                // A missing country id defaults to "PL". The same default applies in the billing
                // and shipping branches.
                order.CustomerPayment.country_iso_code = item.clientResult.payerAddress.payerAddressCountryId ?? "PL";
                order.CustomerPayment.vat_id = item.clientResult.payerAddress.payerAddressNip ?? string.Empty;
            }
            else if (item.clientResult.clientBillingAddress != null)
            {
                order.CustomerPayment.first_name = item.clientResult.clientBillingAddress.clientFirstName ?? string.Empty;
                order.CustomerPayment.last_name = item.clientResult.clientBillingAddress.clientLastName ?? string.Empty;
                order.CustomerPayment.name = item.clientResult.clientBillingAddress.clientFirm ?? string.Empty;

                if (string.IsNullOrWhiteSpace(order.CustomerPayment.name))
                {
                    order.CustomerPayment.name = (order.CustomerPayment.first_name + " " + order.CustomerPayment.last_name).Trim();
                }

                order.CustomerPayment.symbol = item.clientResult.clientAccount.clientEmail;
                order.CustomerPayment.email = item.clientResult.clientAccount.clientEmail;
                // Only the two billing phones are available here. The repeated entries collapse
                // through Distinct, so the result has at most two numbers.
                order.CustomerPayment.phone = string.Join(", ", new string[]
                {
                    item.clientResult.clientBillingAddress?.clientPhone1,
                    item.clientResult.clientBillingAddress?.clientPhone2,
                    item.clientResult.clientBillingAddress?.clientPhone1,
                    item.clientResult.clientBillingAddress?.clientPhone2
                }.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct());
                order.CustomerPayment.postcode = item.clientResult.clientBillingAddress.clientZipCode ?? string.Empty;
                order.CustomerPayment.city = item.clientResult.clientBillingAddress.clientCity ?? string.Empty;
                order.CustomerPayment.address = item.clientResult.clientBillingAddress.clientStreet ?? string.Empty;
                order.CustomerPayment.country_iso_code = item.clientResult.clientBillingAddress.clientCountryId ?? "PL";
                order.CustomerPayment.vat_id = item.clientResult.clientBillingAddress.clientNip ?? string.Empty;
            }

            order.CustomerShipping = new Customer();
            // The shipping customer id is always the numeric clientId, unlike the payment
            // customer, which prefers the external code.
            order.CustomerShipping.id = item.clientResult.clientAccount.clientId.ToString();
            order.CustomerShipping.first_name = item.clientResult.clientDeliveryAddress.clientDeliveryAddressFirstName ?? string.Empty;
            order.CustomerShipping.last_name = item.clientResult.clientDeliveryAddress.clientDeliveryAddressLastName ?? string.Empty;
            order.CustomerShipping.name = item.clientResult.clientDeliveryAddress.clientDeliveryAddressFirm ?? string.Empty;

            if (string.IsNullOrWhiteSpace(order.CustomerShipping.name))
            {
                order.CustomerShipping.name = (order.CustomerShipping.first_name + " " + order.CustomerShipping.last_name).Trim();
            }

            order.CustomerShipping.symbol = item.clientResult.clientAccount.clientEmail;
            order.CustomerShipping.email = item.clientResult.clientAccount.clientEmail;
            // Only the two delivery-address phones are used, without blanks or repeats.
            order.CustomerShipping.phone = string.Join(", ", new string[] {
                item.clientResult.clientDeliveryAddress.clientDeliveryAddressPhone1,
                item.clientResult.clientDeliveryAddress.clientDeliveryAddressPhone2,
            }.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct());
            // Shipping falls back to the payment phones first, and then payment falls back to
            // shipping. When exactly one side has phones, both end up with them. When neither
            // does, both stay empty.
            if (string.IsNullOrWhiteSpace(order.CustomerShipping.phone))
            {
                order.CustomerShipping.phone = order.CustomerPayment.phone;
            }
            if (string.IsNullOrWhiteSpace(order.CustomerPayment.phone))
            {
                order.CustomerPayment.phone = order.CustomerShipping.phone;
            }
            order.CustomerShipping.postcode = item.clientResult.clientDeliveryAddress.clientDeliveryAddressZipCode ?? string.Empty;
            order.CustomerShipping.city = item.clientResult.clientDeliveryAddress.clientDeliveryAddressCity ?? string.Empty;
            order.CustomerShipping.address = item.clientResult.clientDeliveryAddress.clientDeliveryAddressStreet ?? string.Empty;
            order.CustomerShipping.country_iso_code = item.clientResult.clientDeliveryAddress.clientDeliveryAddressCountryId ?? "PL";
            // A shipping customer never carries a VAT id.
            order.CustomerShipping.vat_id = string.Empty;

            // Empty string when the order has no pickup point address.
            order.pickup_point = item.clientResult.clientPickupPointAddress?.pickupPointId ?? "";
            // Any value other than "n", including null, counts as a request for an invoice.
            order.want_invoice = item.orderDetails.clientRequestInvoice != "n";
            // In NIP mode the client's flag is ignored. An invoice is wanted only when
            // GetNormalizedVatId on the payment customer returns a non-blank value.
            if (this.context.want_invoice_flag == Context.WantInvoiceFlags.NIP)
            {
                order.want_invoice = !string.IsNullOrWhiteSpace(order.CustomerPayment.GetNormalizedVatId());
            }

            // order positions
            foreach (var p in item.orderDetails.productsResults)
            {
                // One product line per ordered product. Prices are copied from the API as they
                // are, with no recomputation.
                OrderPosition position = new OrderPosition();
                position.type = OrderPosition.PositionType.Product;
                position.remote_id = p.productId;
                // Uses the external size code as the line symbol, or the product code when that is
                // blank.
                position.symbol = String.IsNullOrWhiteSpace(p.productSizeCodeExternal) == true ? p.productCode : p.productSizeCodeExternal;
                position.name = p.productName;
                // Notes combine the version name and serial number. When either is missing, the
                // stray space is trimmed away.
                position.notes = (p.versionName + " " + p.productSerialNumber).Trim();
                position.quantity = Convert.ToDecimal(p.productQuantity);

                position.Price = new Price();
                position.Price.price_net = Convert.ToDecimal(p.productOrderPriceNet);
                position.Price.vat_rate = Convert.ToDecimal(p.productVat);
                position.Price.price_gross = Convert.ToDecimal(p.productOrderPrice);

                order.Positions.Add(position);
            }

            // A delivery line is added whenever the delivery cost is zero or more, so free
            // delivery still appears as a line. Only a negative cost skips it.
            if (item.orderDetails.payments.orderCurrency.orderDeliveryCost >= 0)
            {
                // delivery
                OrderPosition delivery = new OrderPosition();
                delivery.type = OrderPosition.PositionType.Shipping;
                // Uses the courier name when dispatch data has one, otherwise "Dostawa".
                delivery.name = item.orderDetails?.dispatch?.courierName ?? "Dostawa";
                delivery.Price = new Price();
                delivery.Price.price_gross = Convert.ToDecimal(item.orderDetails.payments.orderCurrency.orderDeliveryCost);
                // The VAT rate comes from the base-currency delivery VAT. A missing value gives
                // Convert.ToDecimal(null), which is 0.
                delivery.Price.vat_rate = Convert.ToDecimal(item.orderDetails.payments?.orderBaseCurrency?.orderDeliveryVat);
                // Derives the net price from the gross price and VAT rate, rounded to 2 decimals.
                delivery.Price.FromGrossToNet(2);
                delivery.quantity = 1;
                order.Positions.Add(delivery);
            }

            // The payment-form fee and insurance are merged into one additional-cost line. It is
            // added only when their sum is above zero, and it uses the delivery VAT rate.
            if ((item.orderDetails.payments.orderCurrency.orderPayformCost + item.orderDetails.payments.orderCurrency.orderInsuranceCost) > 0)
            {
                // payform
                OrderPosition payform = new OrderPosition();
                payform.type = OrderPosition.PositionType.AdditionalCost;
                payform.Price = new Price();
                payform.Price.price_gross = Convert.ToDecimal(item.orderDetails.payments.orderCurrency.orderPayformCost + item.orderDetails.payments.orderCurrency.orderInsuranceCost);
                payform.Price.vat_rate = Convert.ToDecimal(item.orderDetails.payments?.orderBaseCurrency?.orderDeliveryVat);
                payform.Price.FromGrossToNet(2);
                payform.quantity = 1;
                order.Positions.Add(payform);
            }

            // Prefers the source's own name and falls back to the auction service name.
            order.order_source = item.orderDetails?.orderSourceResults?.orderSourceDetails?.orderSourceName ??
                item.orderDetails?.orderSourceResults?.auctionsServiceName;

            // Keeps any dictionary Order already created and only adds one when it is missing.
            if (order.ExtendedProperties == null) { order.ExtendedProperties = new Dictionary<string, object>(); }

            // The first use here triggers the one GetStores call for this instance. An unmatched
            // or null store id gives "".
            order.ExtendedProperties["storeName"] = stores.Value.Where(s => s.id == order.store_id)
                    .FirstOrDefault()?.name ?? "";

            return order;
        }

        /// <summary>
        /// Ceiling division giving the number of pages: 230 items at 100 per page give 3, and 0
        /// items give 0. A page size of 0 returns 0 instead of dividing by zero.
        /// </summary>
        private static int GetPagesCount(int page_size, int total_items)
        {
            if (page_size == 0)
                return 0;

            return (int)Math.Ceiling((decimal)total_items / (decimal)page_size);
        }

        /// <summary>
        /// Sends one PUT per flag and builds one result per flag. A flag counts as successful
        /// unless the PUT throws, in which case the exception message becomes the result's message.
        /// </summary>
        public CommandResults SetOrderStatus(List<OrderStatusFlag> orderStatusFlags)
        {
            CommandResults results = new CommandResults();

            foreach (var flag in orderStatusFlags)
            {
                CommandResult result = new CommandResult();
                result.id = flag.order_id;
                result.success = true;

                try
                {
                    // Case-insensitive lookup, used only to choose a display name for the result
                    // message.
                    var status = order_statuses.Where(os => string.Compare(os.id, flag.status, true) == 0).FirstOrDefault();
                    string response = this.client.Put("orders/orders", new
                    {
                        @params = new
                        {
                            orders_details = new[]
                            {
                                new
                                {
                                    // The status id is sent exactly as given in the flag, and the
                                    // client is not emailed about the change.
                                    serial_number = flag.order_id,
                                    status_id = flag.status,
                                    settings = new
                                    {
                                        send_mail_to_client = "n"
                                    }
                                }
                            }
                        }
                    }, null);
                    // Reports the status's display name when the table knows it, otherwise the raw
                    // status string.
                    result.message = status?.name ?? flag.status;
                }
                catch (Exception ex)
                {
                    result.success = false;
                    result.message = ex.Message;
                }
                finally
                {
                    results.Results.Add(result);
                }
            }

            return results;
        }

        public CommandResults UploadInvoices(IEnumerable<OrderInvoice> orderInvoices)
        {
            CommandResults results = new CommandResults();

            foreach (var inv in orderInvoices)
            {
                CommandResult result = new CommandResult();
                result.id = inv.order_id;
                result.success = true;

                var request = new
                {
                    @params = new
                    {
                        orders_documents = new[]
                        {
                            new
                            {
                                order_serial_number = inv.order_id,
                                number = inv.local_invoice_number,
                                file = Convert.ToBase64String(inv.pdfInvoce),
                                type = "vat_invoice",
                                printed = "y",
                                dates = new
                                {
                                    number = inv.local_invoice_number,
                                    sale_date = DateTime.Now.ToString("yyyy-MM-dd")
                                }
                            }
                        }
                    }
                };

                try
                {
                    string response = this.client.Post("orders/documents", request, null);
                }
                catch (Exception ex)
                {
                    result.success = false;
                    result.message = ex.Message;
                    // The stored message ends up as the exception message followed by its stack
                    // trace.
                    result.message = ex.Message + "\r\n" + ex.StackTrace;
                }
                finally
                {
                    results.Results.Add(result);
                }
            }

            return results;
        }

        #endregion

        #region Produkty

        /// <summary>
        /// Asks products/codeExistence whether one symbol exists, using the code type given by
        /// product_id_field. Returns the product id and size id of the first hit with an id above
        /// zero, or null when there is none. Any other identifier setting throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Tuple<int, string> GetProductId(Product product)
        {
            Dictionary<string, object> filters = new Dictionary<string, object>();

            filters["identType"] = this.context.product_id_field switch
            {
                Context.ProductIdField.ProducerCode => "codeProducer",
                Context.ProductIdField.SizeCodeExternal => "codeExtern",
                _ => throw new ArgumentOutOfRangeException(nameof(this.context.product_id_field)),
            };
            filters["products"] = product.symbol;

            string response = this.client.Get("products/codeExistence", filters);
            REST.Types.Products.CodeExistence.Response response_obj = this.client.Deserialize<REST.Types.Products.CodeExistence.Response>(response);

            if (response_obj?.results?.products?.Any() == true)
            {
                foreach (var p in response_obj.results.products)
                {
                    // A null foundProductId converts to 0 and is skipped.
                    if (Convert.ToInt32(p.foundProductId) > 0)
                    {
                        return new Tuple<int, string>(Convert.ToInt32(p.foundProductId), p.foundSizeId);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Creates each product as a new single-size item and records one result per product.
        /// local_id.Value is read before the try block, so a product without local_id throws out of
        /// the whole call.
        /// </summary>
        public CommandResults CreateProducts(List<Product> products)
        {
            CommandResults results = new CommandResults();
            List<Product> created_products_with_stock = new List<Product>();
            Dictionary<string, Tuple<int, string>> symbols_mapping = new Dictionary<string, Tuple<int, string>>();

            foreach (var p in products)
            {
                CommandResult pr = new CommandResult();
                pr.id = p.local_id.Value;
                pr.success = true;

                try
                {
                    // Costs an extra lookup request per product. An existing symbol makes that
                    // item fail without sending the create request.
                    if (this.GetProductId(p) != null)
                    {
                        throw new Exception("W sklepie istnieje już produkt o symbolu '" + p.symbol + "'");
                    }

                    // Only the first category is sent. With none, categoryId is 0.
                    int? category_id = p.categories?.FirstOrDefault();
                    var request = new REST.Types.Products.CreateUpdate.Request
                    {
                        @params = new REST.Types.Products.CreateUpdate.Request.Params
                        {
                            settings = new REST.Types.Products.CreateUpdate.Request.Settings
                            {
                                settingAddingProducerAllowed = "y",
                                settingModificationType = "add",
                            },

                            products = new REST.Types.Products.CreateUpdate.Request.Products[]
                            {
                                new REST.Types.Products.CreateUpdate.Request.Products
                                {
                                    // Names and both descriptions are sent only in the context's
                                    // default language.
                                    productNames = new
                                    {
                                        productNamesLangData = new[]
                                        {
                                            new
                                            {
                                                langId = this.context.default_lang_id,
                                                productName = p.name
                                            }
                                        }
                                    },
                                    productSizeCodeExternal = p.symbol,
                                    productIndex = p.symbol,
                                    shopsMask = this.context.default_shop_mask,
                                    productRetailPrice = p.Price?.price_gross ?? 0,
                                    productRetailPriceNet = p.Price?.price_net ?? 0,
                                    productVat = p.Price?.vat_rate ?? 0,
                                    productWeight = (int)(p.weight ?? 0),
                                    producerName = p.manufacturer,
                                    categoryId = category_id ?? 0,
                                    productDescriptions = new
                                    {
                                        productDescriptionsLangData = new[]
                                        {
                                            new
                                            {
                                                langId = this.context.default_lang_id,
                                                productDescription = p.short_description ?? ""
                                            }
                                        }
                                    },
                                    productLongDescriptions = new
                                    {
                                        productLongDescriptionsLangData = new[]
                                        {
                                            new
                                            {
                                                langId = this.context.default_lang_id,
                                                productLongDescription = p.description ?? ""
                                            }
                                        }
                                    },
                                    productSizes = new object[] {
                                        new {
                                            // Every created product gets exactly one size, "uniw",
                                            // whose panel name and external code are both the
                                            // symbol.
                                            sizeId = "uniw",
                                            sizePanelName = p.symbol,
                                            sizeCodeExternal = p.symbol,
                                            productSizeWeight = (int)(p.weight ?? 0)
                                        }
                                    },
                                }
                            }
                        }
                    };

                    // The blank-symbol check runs after the existence lookup but before the create
                    // request is sent.
                    if (String.IsNullOrWhiteSpace(p.symbol))
                    {
                        throw new Exception("Pusty symbol produktu");
                    }

                    string response = this.client.Put("products/products", request, null);
                    var response_obj = this.client.Deserialize<REST.Types.Products.CreateUpdate.Response>(response);

                    // Takes the id from the first product result, and the item's message becomes
                    // that id as text.
                    int product_id = response_obj.results.productsResults.FirstOrDefault().productId;
                    pr.message = $"{product_id}";
                    // Maps the symbol to the new id and the code symbol plus "-uniw". For example,
                    // "A1" maps to "A1-uniw".
                    symbols_mapping[p.symbol] = new Tuple<int, string>(product_id, p.symbol + "-uniw");

                    // jeśli dodany, ilość > 0
                    if (product_id > 0 && p.quantity > 0)
                    {
                        created_products_with_stock.Add(p);
                    }
                }
                catch (Exception ex)
                {
                    pr.success = false;
                    pr.message = ex.Message;
                }
                finally
                {
                    results.Results.Add(pr);
                }
            }

            return results;
        }

        /// <summary>
        /// Edits existing products in batches of 30. Only the fields enabled by the flags below are
        /// filled, and the product is identified by product_id_field. Per-product outcomes are
        /// matched back to local ids by symbol.
        /// </summary>
        public CommandResults UpdateProducts(IEnumerable<Product> Products, bool update_name, bool update_desc, bool update_price, bool update_quantity, bool update_images, bool update_categories, bool update_weight, bool update_url, bool update_status, bool update_attributes, bool update_short_desc, bool update_ean, bool update_manufacturer)
        {
            CommandResults uploadResults = new CommandResults();
            List<REST.Types.Products.CreateUpdate.Request.Products> request_products = new List<REST.Types.Products.CreateUpdate.Request.Products>();

            int page_size = 30;
            int pages_count = IAI_RestClient.GetPagesCount(page_size, Products.Count());
            for (int k = 0; k < pages_count; k++)
            {
                // The same list is reused for every batch, so it is cleared first.
                request_products.Clear();

                foreach (Product p in Products.Skip(k * page_size).Take(page_size))
                {
                    var request_product = new REST.Types.Products.CreateUpdate.Request.Products();

                    // Puts the symbol into whichever code field the context uses for
                    // identification.
                    switch (this.context.product_id_field)
                    {
                        case Context.ProductIdField.ProducerCode:
                            request_product.productSizeCodeProducer = p.symbol;
                            break;

                        case Context.ProductIdField.SizeCodeExternal:
                            request_product.productSizeCodeExternal = p.symbol;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(this.context.product_id_field));
                    }

                    if (update_name)
                    {
                        request_product.productNames = new
                        {
                            productNamesLangData = new[]
                            {
                                new
                                {
                                    langId = this.context.default_lang_id,
                                    productName = p.name
                                }
                            }
                        };
                    }
                    if (update_desc)
                    {
                        request_product.productLongDescriptions = new
                        {
                            productLongDescriptionsLangData = new[]
                            {
                                new
                                {
                                    langId = this.context.default_lang_id,
                                    productLongDescription = p.description ?? ""
                                }
                            }
                        };
                    }
                    if (update_short_desc)
                    {
                        request_product.productDescriptions = new
                        {
                            productDescriptionsLangData = new[]
                            {
                                new
                                {
                                    langId = this.context.default_lang_id,
                                    productDescription = p.short_description ?? ""
                                }
                            }
                        };
                    }
                    if (update_price)
                    {
                        // With update_price set, every product must have Price set, since it is
                        // read without a null check.
                        request_product.productRetailPriceNet = p.Price.price_net;
                        request_product.productRetailPrice = p.Price.price_gross;
                        request_product.productVat = p.Price.vat_rate;
                        // Wholesale prices are sent only when the product has them.
                        if (p.WholesalePrice != null)
                        {
                            request_product.productWholesalePriceNet = p.WholesalePrice.price_net;
                            request_product.productWholesalePrice = p.WholesalePrice.price_gross;
                        }
                    }
                    if (update_categories)
                    {
                        // FirstOrDefault returns 0 for an empty list, and zero or negative ids are
                        // not sent. categories itself must not be null.
                        int category_id = p.categories.FirstOrDefault();
                        if (category_id > 0)
                        {
                            request_product.categoryId = category_id;
                        }
                    }
                    if (update_weight)
                    {
                        // Convert.ToInt32 rounds to the nearest integer, so 2.6 becomes 3, whereas
                        // CreateProducts truncates.
                        request_product.productWeight = Convert.ToInt32(p.weight);
                    }
                    if (update_status)
                    {
                        // enabled set to true sends "y". false or null sends "n".
                        request_product.productInVisible = p.enabled == true ? "y" : "n";
                    }
                    if (update_attributes)
                    {
                        // Clears the existing parameters first, so the shop's parameter set is
                        // replaced by this list. Each attribute's id is sent as the value and its
                        // name as the parameter name.
                        request_product.clearProductParameters = true;
                        request_product.productParameters = p.attributes.Select(attr => new
                        {
                            langId = this.context.default_lang_id,
                            productParameterType = "add_parameter",
                            productParameterValue = new object[]
                            {
                                new
                                {
                                    langId = this.context.default_lang_id,
                                    lang_data_value = attr.id
                                }
                            },
                            productParameterName = new object[]
                            {
                                new
                                {
                                    langId = this.context.default_lang_id,
                                    lang_data_name = attr.name,
                                }
                            }
                        }).ToArray();
                    }
                    if (update_ean)
                    {
                        // With update_ean, the EAN goes into the producer code field with producer
                        // codes set to "auto".
                        request_product.producerCodesStandard = "auto";
                        request_product.productSizeCodeProducer = p.ean;
                    }
                    if (update_manufacturer)
                    {
                        request_product.producerName = p.manufacturer;
                    }

                    request_products.Add(request_product);
                }


                // "edit" mode changes products that already exist rather than adding new ones.
                var request = new REST.Types.Products.CreateUpdate.Request
                {
                    @params = new REST.Types.Products.CreateUpdate.Request.Params
                    {
                        settings = new REST.Types.Products.CreateUpdate.Request.Settings
                        {
                            settingAddingProducerAllowed = "y",
                            settingModificationType = "edit"
                        },
                        products = request_products.ToArray()
                    }
                };

                string response;
                try
                {
                    response = this.client.Put("products/products", request, null);
                }
                catch (REST.Client.IAI_RestException ex) when (!string.IsNullOrEmpty(ex.body))
                {
                    // A reply with per-product faults is still read, so each product gets its own result.
                    response = ex.body;
                }
                // Parses whichever body is available: the normal reply or the error reply caught
                // above.
                var response_obj = this.client.Deserialize<REST.Types.Products.CreateUpdate.Response>(response);

                if (response_obj?.results?.productsResults?.Any() == true)
                {
                    foreach (var pr in response_obj?.results?.productsResults)
                    {
                        var command_result = new CommandResult();

                        // Reads the symbol back from productIndex in ProducerCode mode, otherwise
                        // from the external size code.
                        var symbol = this.context.product_id_field == Context.ProductIdField.ProducerCode ? pr.productIndex : pr.productSizeCodeExternal;

                        // Searches all products, not just this batch, comparing symbols
                        // case-insensitively.
                        var corresponding_product = Products.Where(p => string.Compare(p.symbol, symbol, ignoreCase: true) == 0).FirstOrDefault();
                        if (corresponding_product == null)
                        {
                            // A reply row that matches no product throws out of the method, and
                            // results gathered for earlier batches are not returned.
                            throw new Exception($"corresponding_product == null (symbol = '{symbol}')");
                        }

                        command_result.id = corresponding_product.local_id.GetValueOrDefault();
                        // Fault strings for one product are joined with CRLF into a single
                        // message.
                        if (pr.faults?.Any() == true)
                        {
                            command_result.success = false;
                            command_result.message = string.Join("\r\n", pr.faults.Select(f => f.faultString));
                        }
                        else
                        {
                            command_result.success = true;
                            command_result.message = pr.productId.ToString();
                        }

                        // When one product gets several reply rows, the messages are appended with
                        // ", " and the first row's success flag is kept. For example, "101" then a
                        // fault gives "101, <fault>" with success still true. Products with no
                        // reply row get no result.
                        var existing_result = uploadResults.Results.Where(r => r.id == command_result.id).FirstOrDefault();
                        if (existing_result != null)
                        {
                            existing_result.message += ", " + command_result.message;
                        }
                        else
                        {
                            uploadResults.Results.Add(command_result);
                        }
                    }
                }
            }

            return uploadResults;
        }

        /// <summary>
        /// Sets the absolute stock quantity in the default stock for each product, in batches of
        /// 30. Each reply row becomes a result.
        /// </summary>
        public IEnumerable<CommandResult> UpdateQuantities(IEnumerable<Product> Products)
        {
            int page_size = 30;
            int pages_count = IAI_RestClient.GetPagesCount(page_size, Products.Count());

            List<CommandResult> results = new List<CommandResult>();

            for (int k = 0; k < pages_count; k++)
            {
                string response_json = null;
                IEnumerable<Product> page_products = Products.Skip(k * page_size).Take(page_size);

                try
                {
                    var request = new REST.Types.Products.SetStockQuantity.Request();
                    request.@params = new REST.Types.Products.SetStockQuantity.Request.Params
                    {
                        products = page_products.Select(
                            product => new REST.Types.Products.SetStockQuantity.Request.Products
                            {
                                productSizeCodeExternal = context.product_id_field == Context.ProductIdField.ProducerCode ? null : product.symbol,
                                productSizeCodeProducer = context.product_id_field == Context.ProductIdField.ProducerCode ? product.symbol : null,
                                stockId = context.default_stock_id,
                                productSizeQuantity = product.quantity.GetValueOrDefault()
                            }
                        ).ToArray()
                    };

                    response_json = this.client.Put("products/stockQuantity", request);
                }
                catch (REST.Client.IAI_RestException ex)
                {
                    // An error reply with a body is still parsed for per-product faults. One
                    // without a body is rethrown, which ends the whole call.
                    if (!string.IsNullOrEmpty(ex.body))
                    {
                        response_json = ex.body;
                    }
                    else
                    {
                        throw ex;
                    }
                }

                // Parsed with JsonConvert directly, not through client.Deserialize.
                var response_obj = JsonConvert.DeserializeObject<REST.Types.Products.SetStockQuantity.Response>(response_json);

                foreach (var result in response_obj.results)
                {
                    CommandResult command_result = new CommandResult();
                    // Matched by whichever code the reply row returned. A row matching no product
                    // in the batch gets id 0.
                    command_result.id = page_products
                        .Where(p => string.Compare(p.symbol, result.productSizeCodeExternal ?? result.productSizeCodeProducer, ignoreCase: true) == 0)
                        .FirstOrDefault()?.local_id ?? 0;
                    // A row counts as successful exactly when it has no fault string.
                    command_result.success = String.IsNullOrEmpty(result.faultString);
                    if (!command_result.success)
                    {
                        command_result.message = result.faultString;
                    }
                    results.Add(command_result);
                }
            }

            return results;
        }

        /// <summary>
        /// Splits a combined id into product id and size code, where the product id is scaled by
        /// 10,000,000. For example, 1,230,000,004 gives product 123 and size "4", while
        /// 1,230,000,000 gives product 123 and size "uniw". It reverses MakeSizeId.
        /// </summary>
        private static void GetProductAndSizeId(long product_size_id, out long product_id, out string size_code)
        {
            long _product_id = (long)Math.Floor((decimal)product_size_id / 10000000);
            long _size_id = product_size_id - _product_id * 10000000;

            product_id = _product_id;
            size_code = _size_id == 0 ? "uniw" : _size_id.ToString();
        }

        /// <summary>
        /// For each combined id: looks up the product, finds the matching size and its attributes,
        /// and maps them into a Product. Any failure becomes a LineError for that id, and the rest
        /// continue.
        /// </summary>
        public GetProductsCommandResult GetProducts(IEnumerable<long> product_ids, bool include_descriptions, bool include_images)
        {
            var result = new GetProductsCommandResult();

            foreach (var product_size_id in product_ids)
            {
                long product_id;
                string size_code;
                IAI_RestClient.GetProductAndSizeId(product_size_id, out product_id, out size_code);

                // if product_size_id % 10000000 == 0 -> uniw

                try
                {
                    var request = new REST.Types.Products.GetProductSizesById.Request
                    {
                        @params = new REST.Types.Products.GetProductSizesById.Request.Params
                        {
                            productParams = new REST.Types.Products.GetProductSizesById.Request.ProductParams[] {
                                new REST.Types.Products.GetProductSizesById.Request.ProductParams
                                {
                                    // Only the product id is sent. The size is picked from the
                                    // reply on this side.
                                    productId = product_id
                                }
                            }
                        }
                    };

                    string response = client.Post("products/products/search", request, null);
                    var response_object = this.client.Deserialize<REST.Types.Products.GetProductSizesById.Response>(response);

                    var product = response_object.results?.FirstOrDefault();
                    if (product == null)
                    {
                        throw new Exception(String.Format("Nie odnaleziono produktu o productId = '{0}'", product_id));
                    }

                    // Size ids are compared exactly, so "uniw" matches only for a combined id
                    // whose size part is zero.
                    var size = product.productSizes?.Where(sr => sr.sizeId == size_code)?.FirstOrDefault();
                    if (size == null)
                    {
                        throw new Exception("Nie odnaleziono rozmiaru o sizeId = '" + size_code + "'");
                    }

                    // tutaj szukamy konkretnego rozmiaru po id rozmiaru i nazwie, która wyświetla się w panelu IAI, np. XL
                    var attribute_size = product.productSizesAttributes?.Where(a => string.Compare(a.sizeId, size.sizeId, true) == 0 && string.Compare(a.sizePanelName, size.sizePanelName, true) == 0)?.FirstOrDefault();
                    // The attribute entry must match both the size id and the panel name, ignoring
                    // case. Its codes supply the symbol and EAN.
                    if (attribute_size == null)
                    {
                        throw new Exception("Nie odnaleziono attribute_size");
                    }

                    var p = new Product();

                    // Takes the symbol from the same code field the context uses to identify
                    // products everywhere else.
                    switch (this.context.product_id_field)
                    {
                        case Context.ProductIdField.ProducerCode:
                            p.symbol = attribute_size.productSizeCodeProducer;
                            break;

                        case Context.ProductIdField.SizeCodeExternal:
                            p.symbol = attribute_size.productSizeCodeExternal;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(this.context.product_id_field));
                    }

                    if (String.IsNullOrWhiteSpace(p.symbol))
                    {
                        throw new Exception("Pusty symbol produktu");
                    }

                    // Keeps the caller's combined id, so it matches the ids GetProductsList hands
                    // out.
                    p.id = product_size_id;
                    // A product with more than one size is a variant and gets a model name that
                    // groups its sizes.
                    p.is_variant = product.productSizes.Count() > 1;
                    if (p.is_variant == true)
                    {
                        p.model = IAI_RestClient.MakeModelName(product);
                    }
                    // Requires a language entry for the default language. Without one, this id
                    // fails.
                    var ld = product.productDescriptionsLangData?.Where(ld => ld.langId == this.context.default_lang_id)?.FirstOrDefault();
                    if (ld == null)
                    {
                        throw new Exception("Brak opisu produktu dla języka #" + this.context.default_lang_id);
                    }
                    // Appends the size panel name to the product name unless it is blank or
                    // "uniw".
                    p.name = this.MakeProductName(ld.productName, size.sizePanelName);
                    if (include_descriptions)
                    {
                        p.description = ld.productLongDescription;
                        p.short_description = ld.productDescription;
                    }
                    p.Price = new Price();
                    p.Price.price_gross = Convert.ToDecimal(product.productRetailPrice);
                    p.Price.vat_rate = Convert.ToDecimal(product.productVat);
                    // The net price is derived from the retail gross price and VAT rate, rounded
                    // to 2 decimals.
                    p.Price.FromGrossToNet(2);
                    p.weight = Convert.ToDecimal(product.productWeight);
                    p.categories = new List<int>();
                    // In SKU mode the EAN is the producer code. Any other mode except None uses
                    // the external code.
                    if (this.context.ean_source != Context.EanSource.None)
                    {
                        p.ean = this.context.ean_source == Context.EanSource.SKU ? attribute_size.productSizeCodeProducer : attribute_size.productSizeCodeExternal;
                    }
                    // Only the product's single categoryId is reported.
                    p.categories.Add(product.categoryId);
                    if (include_images)
                    {
                        p.image_urls = new List<string>();
                        if (product.productImages?.Any() == true)
                        {
                            // Only large image URLs are collected. When the product has no images,
                            // the list stays empty.
                            p.image_urls.AddRange(product.productImages.Select(pi => pi.productImageLargeUrl));
                        }
                    }
                    p.manufacturer = product.producerName;

                    result.Products.Add(p);
                }
                catch (Exception ex)
                {
                    result.Errors.Add(new LineError
                    {
                        id = product_size_id,
                        error = ex.Message,
                        inner_exception = ex
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Lists every product size that has a symbol as its own item. Sizes come from the paged
        /// products/sizes list, and names come from the cached catalogue, which is loaded on first
        /// use.
        /// </summary>
        public GetProductsListCommandResult GetProductsList()
        {
            var result = new GetProductsListCommandResult();

            Dictionary<string, object> filters = new Dictionary<string, object>();
            int page = 0;
            int pageSize = 100;
            // The page number and page size travel as query parameters and are updated on every
            // pass.
            filters["result::page"] = page;
            filters["result::pageNumber"] = pageSize;

            REST.Types.Products.GetSizesList.Response obj = null;
            Dictionary<int, REST.Types.Products.GetSizesList.Response.Results> all_size_products = new Dictionary<int, REST.Types.Products.GetSizesList.Response.Results>();
            // Fetches pages until the reported page reaches pageAll - 1. With pageAll 3, pages 0,
            // 1 and 2 are read. With pageAll 0 or 1, only the first page is read.
            do
            {
                string response = this.client.Get("products/sizes", filters);
                obj = this.client.Deserialize<REST.Types.Products.GetSizesList.Response>(response);
                foreach (var sr in obj.results)
                {
                    // Entries are keyed, so a key repeated on a later page replaces the earlier
                    // entry.
                    all_size_products[sr.Key] = sr.Value;
                }
                page++;
                filters["result::page"] = page;
            }
            while (obj.result.page < (obj.result.pageAll - 1));

            foreach (var size_product in all_size_products)
            {
                // Entries without a positive product id are skipped.
                if (!(size_product.Value.productId > 0))
                    continue;

                // Searches the whole cached catalogue for every entry. The first call loads the
                // complete catalogue.
                var product = this.GetStoreProducts().Where(p => p.productId == size_product.Value.productId).FirstOrDefault();
                if (product == null)
                    continue;

                foreach (var sr in size_product.Value.sizesResult)
                {
                    var item = new ProductListItem();
                    switch (this.context.product_id_field)
                    {
                        case Context.ProductIdField.ProducerCode:
                            item.symbol = sr.productProducerCode;
                            break;

                        case Context.ProductIdField.SizeCodeExternal:
                            item.symbol = sr.productSizeCodeExternal;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(this.context.product_id_field));
                    }

                    // Sizes with no code in the configured field are left out.
                    if (string.IsNullOrWhiteSpace(item.symbol))
                        continue;

                    var ld = product.productDescriptionsLangData?.Where(ld => ld.langId == this.context.default_lang_id)?.FirstOrDefault();
                    // Sizes whose product has no default-language entry are left out.
                    if (ld == null)
                        continue;

                    item.name = this.MakeProductName(ld.productName, sr.sizePanelName);
                    // Combined id, for example product 57 with size "3" gives 570,000,003, and
                    // size "uniw" gives 570,000,000.
                    item.id = IAI_RestClient.MakeSizeId(product.productId, sr.sizeId);

                    // Sizes of a product with several sizes are linked through parent_id and a
                    // shared model name.
                    if (size_product.Value.sizesResult.Length > 1)
                    {
                        item.is_variant = true;
                        item.parent_id = product.productId;
                        item.model = IAI_RestClient.MakeModelName(product);
                    }

                    result.ProductListItem.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the displayed product code, or "IAI-" plus the product id when that is blank. For
        /// example, product 57 gives "IAI-57".
        /// </summary>
        private static string MakeModelName(REST.Types.Products.GetProductsList.Response.Result product)
        {
            string model_name = product.productDisplayedCode;
            if (string.IsNullOrWhiteSpace(model_name))
            {
                model_name = String.Format("IAI-{0}", product.productId);
            }

            return model_name;
        }

        /// <summary>
        /// For example, "Shirt" with "XL" gives "Shirt - XL", while a blank size or "uniw" keeps
        /// just "Shirt".
        /// </summary>
        private string MakeProductName(string productName, string sizePanelName)
        {
            if (string.IsNullOrWhiteSpace(sizePanelName) ||
              sizePanelName == "uniw")
            {
                return productName;
            }

            return productName + " - " + sizePanelName;
        }

        /// <summary>
        /// Inverse of GetProductAndSizeId. A numeric size code is added to product_id × 10,000,000,
        /// and a non-numeric code such as "uniw" adds nothing.
        /// </summary>
        private static long MakeSizeId(long product_id, string size_code)
        {
            long size_id = product_id * 10000000;
            int base_zero_size_code;
            if (int.TryParse(size_code, out base_zero_size_code))
            {
                size_id += base_zero_size_code;
            }

            return size_id;
        }

        /// <summary>
        /// Lista produktów ze sklepu z rozmiarami dla produktu
        /// </summary>
        private IEnumerable<REST.Types.Products.GetProductsList.Response.Result> GetStoreProducts()
        {
            // Loaded once per instance and never refreshed. Later calls return the same list.
            if (this._store_products == null)
            {
                REST.Types.Products.GetProductsList.Request request = new REST.Types.Products.GetProductsList.Request();
                request.@params = new REST.Types.Products.GetProductsList.Request.Params();

                List<REST.Types.Products.GetProductsList.Response.Result> all_products = new List<REST.Types.Products.GetProductsList.Response.Result>();
                REST.Types.Products.GetProductsList.Response response = null;
                // Only language data, codes and sizes are requested.
                request.@params.returnElements = new string[]
                {
                    "lang_data",
                    "code",
                    "sizes",
                };
                // Keeps requesting pages until the reply's page index reaches the last page.
                do
                {
                    string r = this.client.Post("products/products/search", request);
                    response = this.client.Deserialize<REST.Types.Products.GetProductsList.Response>(r);

                    foreach (var spr in response.results)
                    {
                        // Each product keeps only its default-language entry, with descriptions
                        // and meta fields blanked, so cached entries carry names only.
                        var ld = spr.productDescriptionsLangData.Where(ld => ld.langId == this.context.default_lang_id).FirstOrDefault();

                        ld.productDescription = null;
                        ld.productLongDescription = null;
                        ld.productMetaKeywords = null;
                        ld.productMetaTitle = null;

                        spr.productDescriptionsLangData = new REST.Types.Products.GetProductsList.Response.Result.Productdescriptionslangdata[] { ld };
                    }

                    all_products.AddRange(response.results);

                    // Advances the request's page index for the next pass.
                    request.@params.resultsPage++;
                }
                while (response.resultsPage < response.resultsNumberPage - 1);

                this._store_products = all_products;
            }

            return this._store_products;
        }

        /// <summary>
        /// Checks in batches of 50 which product symbols exist in the shop. It returns a map entry
        /// for each symbol found, and the products reported as not found go into
        /// not_found_products. A product the API does not mention at all ends up in neither list.
        /// </summary>
        public IEnumerable<IAI_Rest.Types.CheckProductExistenceMap> GetProductsIds(IEnumerable<Product> products, out List<Product> not_found_products)
        {
            var result = new List<IAI_Rest.Types.CheckProductExistenceMap>();
            not_found_products = new List<Product>();

            int page_size = 50;
            int number_of_pages = GetPagesCount(page_size, products.Count());
            for (int page = 0; page < number_of_pages; page++)
            {
                var products_in_page = products.Skip(page * page_size).Take(page_size);
                // Symbols are sent comma-joined, with the code type set by product_id_field.
                string response = this.client.Get("products/codeExistence", new Dictionary<string, object>
                {
                    { "identType", this.context.product_id_field switch
                        {
                            Context.ProductIdField.ProducerCode => "codeProducer",
                            Context.ProductIdField.SizeCodeExternal => "codeExtern",
                            _ => throw new ArgumentOutOfRangeException(nameof(this.context.product_id_field)),
                        }
                    },
                    { "products", String.Join(",", products_in_page.Select(p => p.symbol)) }
                });

                var response_obj = this.client.Deserialize<REST.Types.Products.CodeExistence.Response>(response);
                if (response_obj?.results?.products?.Any() == true)
                {
                    foreach (var p in response_obj.results?.products)
                    {
                        // The reply's requested symbol is matched against all products, ignoring
                        // case. A reply row with no match throws out of the whole call.
                        Product corresponding_product = products.Where(p2 => string.Compare(p2.symbol, p.requestProductId, ignoreCase: true) == 0).FirstOrDefault();
                        if (corresponding_product == null)
                        {
                            throw new Exception("API nie zwróciło informacji o produkcie '" + p.requestProductId + "'");
                        }
                        else
                        {
                            int foundProductId;
                            // Found means foundProductId parses as an integer above zero. Anything
                            // else counts as not found.
                            if (int.TryParse(p.foundProductId, out foundProductId) && foundProductId > 0)
                            {
                                result.Add(new IAI_Rest.Types.CheckProductExistenceMap(
                                    p.requestProductId,
                                    p.foundSizeId,
                                    corresponding_product.local_id.GetValueOrDefault(),
                                    foundProductId
                                ));
                            }
                            else
                            {
                                not_found_products.Add(corresponding_product);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Moves shop stock toward each product's target quantity by booking differences. It reads
        /// current stock per size code, computes each product's increase or decrease, and then
        /// books all increases in one PW document and all decreases in one RW document. Every
        /// product gets a result, and a failed document marks all its products as failed.
        /// </summary>
        public IEnumerable<CommandResult> UpdateQuantitiesByDocuments(IEnumerable<Product> Products, IEnumerable<IAI_Rest.Types.CheckProductExistenceMap> symbol_mapping)
        {
            List<CommandResult> results = new List<CommandResult>();
            // Current stock per size code in the default stock, filled only for codes present in
            // symbol_mapping.
            List<REST.Types.ProductStockItem> store_products = new List<REST.Types.ProductStockItem>();
            List<REST.Types.ProductStockItem> requested_increased_products = new List<REST.Types.ProductStockItem>();
            List<REST.Types.ProductStockItem> requested_desc_products = new List<REST.Types.ProductStockItem>();

            int page_size = 50;
            int number_of_pages = GetPagesCount(page_size, Products.Count());
            for (int page = 0; page < number_of_pages; page++)
            {
                var products_in_page = Products.Skip(page * page_size).Take(page_size);
                // Reads stock levels for up to 50 symbols per request, identified by the
                // configured code type.
                string response = this.client.Get("products/stocks", new Dictionary<string, object>
                {
                    { "identType", this.context.product_id_field switch
                        {
                            Context.ProductIdField.ProducerCode => "codeProducer",
                            Context.ProductIdField.SizeCodeExternal => "codeExtern",
                            _ => throw new ArgumentOutOfRangeException(nameof(this.context.product_id_field)),
                        }
                    },
                    { "products", String.Join(",", products_in_page.Select(p => p.symbol)) }
                });

                var response_obj = this.client.Deserialize<REST.Types.Products.GetStocks.Response>(response);

                // A fault in the stock reply throws out of the whole method before any document is
                // created.
                if (!String.IsNullOrEmpty(response_obj.errors?.faultString))
                {
                    throw new Exception("ProductStocks: " + response_obj.errors?.faultString);
                }

                foreach (var item in response_obj.results)
                {
                    var symbol = item.ident.identValue;
                    // Skips rows with no identifier, with a code type other than the configured
                    // one, or with no quantities.
                    if (String.IsNullOrEmpty(symbol) || item.ident.identType != ((context.product_id_field == Context.ProductIdField.ProducerCode) ? "codeProducer" : "codeExtern") || item.quantities == null)
                    {
                        continue;
                    }
                    // Only the context's default stock is considered.
                    var stocks = item.quantities?.stocks?.Where(s => s.stock_id == context.default_stock_id)?.FirstOrDefault();
                    if (stocks != null)
                    {
                        var sizes = stocks.sizes.Where(s => !String.IsNullOrEmpty(s.product_sizecode));
                        foreach (var size in sizes)
                        {
                            // The first reading for a size code is kept, and later readings for
                            // the same code are ignored.
                            var product = store_products.Where(cq => String.Compare(cq.symbol, size.product_sizecode, ignoreCase: true) == 0).FirstOrDefault();
                            if (product == null)
                            {
                                // Only codes present in symbol_mapping are recorded, together with
                                // their shop product and size ids.
                                var corresponding_product = symbol_mapping.Where(k => String.Compare(k.symbol, size.product_sizecode, ignoreCase: true) == 0).FirstOrDefault();
                                if (corresponding_product != null)
                                {
                                    product = new REST.Types.ProductStockItem
                                    {
                                        symbol = size.product_sizecode,
                                        quantity = Convert.ToDecimal(size.quantity),
                                        remote_id = corresponding_product.foundProductId,
                                        size_id = corresponding_product.size_id
                                    };
                                    store_products.Add(product);
                                }
                            }
                        }
                    }
                }
            }

            foreach (var line_product in Products)
            {
                // local_id.Value is read outside the try block, so a product without local_id
                // throws out of the whole call.
                var command_result = new CommandResult
                {
                    id = line_product.local_id.Value,
                    success = true
                };

                try
                {
                    if (String.IsNullOrWhiteSpace(line_product.symbol))
                    {
                        throw new Exception("Pusty symbol towaru");
                    }
                    var store_product = store_products.Where(cq => string.Compare(cq.symbol, line_product.symbol, ignoreCase: true) == 0)
                       .FirstOrDefault();
                    if (store_product == null)
                    {
                        // A product that exists in the shop but had no stock reading is looked up
                        // individually and treated as having stock 0.
                        var maybe_data = GetProductId(line_product);
                        if (maybe_data == null)
                        {
                            throw new Exception("W sklepie nie istnieje produkt o symbolu '" + line_product.symbol + "'");
                        }

                        store_product = new REST.Types.ProductStockItem
                        {
                            quantity = 0,
                            remote_id = maybe_data.Item1,
                            size_id = maybe_data.Item2,
                            symbol = line_product.symbol
                        };
                    }

                    // The result message is the text form of the mapping entry for this symbol.
                    var mapping = symbol_mapping.Where(k => String.Compare(k.symbol, line_product.symbol, ignoreCase: true) == 0).FirstOrDefault();
                    command_result.message = mapping.ToString();

                    // For example, a target of 12 against a stock of 5 books +7 on PW, and a
                    // target of 3 against 5 books 2 on RW. Equal amounts book nothing, and a null
                    // target quantity fails both comparisons, so it also books nothing.
                    if (line_product.quantity > store_product.quantity)
                    {
                        // The quantity field is overwritten with the difference, which is what
                        // CreateStockDocument sends.
                        store_product.quantity = (decimal)((decimal)line_product.quantity - store_product.quantity);
                        requested_increased_products.Add(store_product);
                    }
                    else if (line_product.quantity < store_product.quantity)
                    {
                        store_product.quantity = (decimal)(store_product.quantity - (decimal)line_product.quantity);
                        requested_desc_products.Add(store_product);
                    }
                }
                catch (Exception ex)
                {
                    command_result.success = false;
                    command_result.message = ex.Message;
                }
                finally
                {
                    results.Add(command_result);
                }
            }

            // Skipped entirely when nothing needs increasing.
            if (requested_increased_products.Any())
            {
                try
                {
                    CreateStockDocument(requested_increased_products, IAI_RestClient.StockDocumentType.PW);
                }
                catch (Exception ex)
                {
                    // Every product in the failed document is marked failed with the same message.
                    // It replaces any mapping message set earlier.
                    foreach (REST.Types.ProductStockItem item in requested_increased_products)
                    {
                        var local_id = Products.Where(p => String.Compare(p.symbol, item.symbol, ignoreCase: true) == 0).FirstOrDefault()?.local_id;
                        if (local_id != null)
                        {
                            CommandResult r = results.Where(r => r.id == local_id).FirstOrDefault();
                            if (r == null)
                            {
                                r = new CommandResult { id = local_id.Value };
                                results.Add(r);
                            }
                            r.message = ex.Message;
                            r.success = false;
                        }
                    }
                }
            }
            // Booked after the PW document and independently of it, so a failed PW document does
            // not stop the RW one.
            if (requested_desc_products.Any())
            {
                try
                {
                    CreateStockDocument(requested_desc_products, IAI_RestClient.StockDocumentType.RW);
                }
                catch (Exception ex)
                {
                    foreach (REST.Types.ProductStockItem item in requested_desc_products)
                    {
                        var local_id = Products.Where(p => String.Compare(p.symbol, item.symbol, ignoreCase: true) == 0).FirstOrDefault()?.local_id;
                        if (local_id != null)
                        {
                            CommandResult r = results.Where(r => r.id == local_id).FirstOrDefault();
                            if (r == null)
                            {
                                r = new CommandResult { id = local_id.Value };
                                results.Add(r);
                            }
                            r.message = ex.Message;
                            r.success = false;
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// PW is used for stock increases and RW for decreases. The lower-cased name is sent as the
        /// document type.
        /// </summary>
        enum StockDocumentType
        {
            PW,
            RW
        }

        /// <summary>
        /// Books stock movements in three calls: create the document in the default stock, add the
        /// item lines, then close it. A fault string or a non-positive document id throws. Nothing
        /// here removes a document already created when a later step fails, so that document stays
        /// unclosed.
        /// </summary>
        private void CreateStockDocument(IEnumerable<REST.Types.ProductStockItem> items, StockDocumentType stockDocumentType)
        {

            string response = this.client.Post("wms/stocksdocuments/documents", new
            {
                type = stockDocumentType.ToString("F").ToLower(),
                stock_id = this.context.default_stock_id,
                note = "Lantalio.pl"
            });

            var response_object = this.client.Deserialize<REST.Types.StocksDocuments.CreateDocument.Response>(response);

            if (!String.IsNullOrEmpty(response_object.errors?.faultString))
            {
                throw new Exception(String.Format("Błąd dodawania {0:F}: {1}", stockDocumentType, response_object.errors?.faultString));
            }
            // A document id below 1 is treated as a failure even when no fault string came back.
            if (response_object.id < 1)
            {
                throw new Exception(String.Format("Błąd dodawania {0:F}: pusty ID", stockDocumentType));
            }

            // Each line sends the shop size id, the quantity to book and the shop product id.
            response = this.client.Post("wms/stocksdocuments/products", new
            {
                id = response_object.id,
                type = stockDocumentType.ToString("F").ToLower(),
                products = items.Select(item => new
                {
                    size_id = item.size_id,
                    quantity = item.quantity,
                    product_id = item.remote_id
                }).ToArray()
            });

            var add_products_response = this.client.Deserialize<REST.Types.StocksDocuments.AddProduct.Response>(response);

            if (!String.IsNullOrEmpty(add_products_response.errors?.faultString))
            {
                throw new Exception(String.Format("Błąd dodawania pozycji {0:F}: {1}", stockDocumentType, add_products_response.errors?.faultString));
            }

            // Closing needs the same id and type as the created document.
            response = this.client.Put("wms/stocksdocuments/close", new
            {
                id = response_object.id,
                type = stockDocumentType.ToString("F").ToLower()
            });

            var close_doc_response = this.client.Deserialize<REST.Types.StocksDocuments.CloseDocument.Response>(response);

            if (!String.IsNullOrEmpty(close_doc_response.errors?.faultString))
            {
                throw new Exception(String.Format("Błąd zamykania {0:F}: {1}", stockDocumentType, close_doc_response.errors?.faultString));
            }
        }

        #endregion

        #region Faktury

        public CommandResults UploadInvoices(List<OrderInvoice> orderInvoices)
        {
            CommandResults results = new CommandResults();

            foreach (var inv in orderInvoices)
            {
                CommandResult result = new CommandResult();

                try
                {
                    result.id = inv.order_id;
                    result.success = true;

                    var request = new
                    {
                        orders_documents = new[]
                        {
                            new
                            {
                                order_serial_number = inv.order_id,
                                number = inv.local_invoice_number,
                                file = Convert.ToBase64String(inv.pdfInvoce),
                                type = "vat_invoice",
                                printed = "y",
                                dates = new
                                {
                                    number = inv.local_invoice_number,
                                    sale_date = DateTime.Now.ToString("yyyy-MM-dd")
                                }
                            }
                        }
                    };

                    string response = this.client.Post("orders/documents", request);
                    var response_object = this.client.Deserialize<REST.Types.Orders.AddInvoice.Response>(response);

                    // If any document result has a fault string, all of the results' fault strings
                    // are joined with "; " and thrown, so the item is marked failed.
                    if (response_object.documentsResults?.Where(ds =>
                        !String.IsNullOrWhiteSpace(ds.errors?.faultString)).Any() == true)
                    {
                        throw new Exception(String.Join("; ", response_object.documentsResults?.Select(ds => ds.errors.faultString)));
                    }
                }
                catch (Exception ex)
                {
                    result.success = false;
                    result.message = ex.Message;
                    // The stored message is the exception message followed by its stack trace.
                    result.message = ex.Message + "\r\n" + ex.StackTrace;
                }
                finally
                {
                    results.Results.Add(result);
                }
            }

            return results;
        }
        #endregion
    }
}

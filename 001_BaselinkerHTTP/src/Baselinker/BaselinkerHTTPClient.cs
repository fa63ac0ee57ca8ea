/*
 * Wraps the remote order and inventory API. Each operation builds a parameter dictionary or
 * request object, sends it through the HTTP helper's PostCommand under a command name, and runs
 * the raw JSON through CheckForError, which throws when the body reports an error status; the
 * typed result is then unserialized. Reference data such as extra fields, order sources, statuses,
 * manufacturers and the product map lives in static fields, so it is fetched once per process and
 * shared by every instance; the constructor's Lazy wrappers fill those caches on first use. Order
 * lists are paged by order id and kept in the instance's orders_cache, which GetOrdersById reads
 * and SetOrderAsImported and SetOrderStatus update in place. Orders are uploaded either as new
 * orders or, when an aggregated order id is supplied, by replacing the products of that existing
 * order and patching selected header fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Broker.BrokerTypes;
using BaselinkerHTTP.Baselinker.Types;

namespace BaselinkerHTTP.Baselinker {
  /// <summary>
  /// Dispose is empty, so disposing an instance releases nothing; the HTTP helper and per-instance
  /// caches simply live as long as the object.
  /// </summary>
  public class BaselinkerHTTPClient : IDisposable {
    /// <summary>
    /// FilterOrderReturnsResponse keeps only returns whose fulfillment_status equals one of these
    /// two values, and only when context.get_only_confirmed_returns is set.
    /// </summary>
    private const int baselinker_returns_accepted_fulfillment_status_accepted_Id = 5;
    private const int baselinker_returns_accepted_fulfillment_status_done_Id = 1;
    /// <summary>
    /// A response page with this many items is taken to mean more may follow, so paging continues;
    /// a shorter page ends it. The same value also serves as the 100% mark in CreateProductMap's
    /// progress and as an upper length bound in the empty-products JSON rewrite.
    /// </summary>
    private const int BaselinkerApiMaximiumReturnedItemsCount = 100;
    private Context context;
    private HTTP client;
    /// <summary>
    /// Holds the orders from the last list call. GetOrderList and GetOrderListByTopPositions
    /// replace it, GetOrdersById appends to it, and SetOrderAsImported and SetOrderStatus edit its
    /// entries so later reads see the new markers or status without another request. It stays null
    /// until one of those methods runs.
    /// </summary>
    List<Types.Orders.Order> orders_cache;
    /// <summary>
    /// Maps a symbol to its resolved product ids for this instance, filled by GetProductIds_MW and
    /// never evicted; keys use the default case-sensitive comparer, so "abc" and "ABC" are looked
    /// up separately.
    /// </summary>
    Dictionary<string, IEnumerable<long>> product_ids_cache;
    /// <summary>
    /// Filled by GetVariantIds and keyed by symbol alone, not by product id, so the first product
    /// queried for a symbol fixes the cached answer for that symbol.
    /// </summary>
    Dictionary<string, IEnumerable<long>> variant_ids_cache;
    public Lazy<IEnumerable<Types.InventoryExtraFields.Extra_Fields>> inventory_extra_fields;
    public Lazy<Types.OrderSources.GetOrderSourcesResult> order_sources;
    /// <summary>
    /// Static, so the return status list fetched by GetOrderReturnStatuses is shared by every
    /// instance for the life of the process.
    /// </summary>
    static IEnumerable<Types.OrderStatuses.Status> _order_return_statuses;
    public Lazy<Types.GetCouriersListResult> courier_list;
    /// <summary>
    /// Per-instance cache of the text-editor return extra fields only; filled by
    /// GetOrderReturnExtraFieldsCommand.
    /// </summary>
    private IdNamePair[] _order_return_text_extra_fields_cache;
    public Lazy<Types.OrderExtraFields.Extra_Fields[]> order_extra_fields;
    public Lazy<Types.OrderExtraFields.Extra_Fields[]> order_return_file_extra_fields;
    /// <summary>
    /// These static caches are shared across all client instances in the process and are never
    /// reset, so data fetched once stays in use until the process ends.
    /// </summary>
    static List<Types.InventoryManufacturers.Manufacturer> cache_inventory_manufacturers;
    static Types.OrderExtraFields.Extra_Fields[] cache_order_extra_fields;
    static Types.OrderExtraFields.Extra_Fields[] cache_order_return_extra_fields;
    static IEnumerable<Types.InventoryExtraFields.Extra_Fields> cache_inventory_extra_fields;
    static Types.OrderSources.GetOrderSourcesResult cache_order_sources;
    static IEnumerable<Types.OrderStatuses.Status> cache_order_statuses;

    /// <summary>
    /// Keeps only return extra fields whose editor_type is "text" and turns each into an IdNamePair
    /// whose id is the numeric field id as a string. The list is cached per instance.
    /// order_return_file_extra_fields sends the same command but keeps the unfiltered list in a
    /// static cache.
    /// </summary>
    public IdNamePair[] GetOrderReturnExtraFieldsCommand() {
      if (_order_return_text_extra_fields_cache == null) {
        var result = client.PostCommand("getOrderReturnExtraFields", null);
        CheckForError(result);

        var returnedValue = HTTP.Unserialize<Types.OrderReturnExtraFieldsResponse>(result);

        // An empty field list yields an empty array, which is non-null and therefore cached, so
        // later calls send no request.
        _order_return_text_extra_fields_cache = returnedValue.extra_fields.Where(x => x.editor_type == "text").Select(x => new IdNamePair() { id = x.extra_field_id.ToString(), name = x.name }).ToArray();
      }

      return _order_return_text_extra_fields_cache;
    }

    /// <summary>
    /// Writes one custom extra field on a return. The field id becomes the key inside
    /// custom_extra_fields; for example, id "12" with value "R/5" sends return_id plus
    /// custom_extra_fields {"12":"R/5"}.
    /// </summary>
    public void SetOrderReturnNumberToExtraFieldCommand(int orderReturnId, string extraFieldValue, string extraFieldId) {
      var request = new Dictionary<string, Object> {
        { "return_id", orderReturnId },
        { "custom_extra_fields", new Dictionary<string, string>() {
          { extraFieldId, extraFieldValue }
        } }
      };
      
      var result = client.PostCommand("setOrderReturnFields", request);
      CheckForError(result);
    }

    /// <summary>
    /// Attaches a file to a return's extra field as a title and file payload object, in place of
    /// the plain string used by SetOrderReturnNumberToExtraFieldCommand.
    /// </summary>
    public void SetOrderReturnFileToExtraFieldCommand(int orderReturnId, byte[] pdfFileData, string extraFieldId, string fileName) {
      // The payload is "data:" followed by the base64 of the bytes, with no media type;
      // AddOrderInvoiceFile builds the same form.
      string data = "data:" + Convert.ToBase64String(pdfFileData);
      var request = new Dictionary<string, Object> {
        { "return_id", orderReturnId },
        { "custom_extra_fields", new Dictionary<string, Object>() {
          { extraFieldId, new Types.CustomExtaFieldFilePayload() { title = fileName, file = data } }
        } }
      };

      var result = client.PostCommand("setOrderReturnFields", request);
      CheckForError(result);
    }

    /// <summary>
    /// All return ids go in one request with a single target status, so they either all pass
    /// CheckForError or the whole call throws.
    /// </summary>
    public void SetOrderReturnStatus(int[] orderReturnIds, int newStateId) {
      var request = new Dictionary<string, Object> {
        { "return_ids", orderReturnIds },
        { "status_id", newStateId }
      };

      var result = client.PostCommand("setOrderReturnStatuses", request);
      CheckForError(result);
    }

    /// <summary>
    /// On first access, fetches the manufacturer list and copies it into a List so
    /// AddInventoryManufacturer can append newly created entries. Because the backing field is
    /// static, every instance sees those additions and later lookups by name find them without
    /// refetching.
    /// </summary>
    public List<Types.InventoryManufacturers.Manufacturer> inventory_manufacturers_cache {
      get {
        if (cache_inventory_manufacturers == null) {
          cache_inventory_manufacturers = new List<Types.InventoryManufacturers.Manufacturer>(GetInventoryManufacturers());
        }
        return cache_inventory_manufacturers;
      }
    }

    public BaselinkerHTTPClient(Context context) {
      // First tries TLS 1.2 combined with one more protocol flag; if the runtime rejects that
      // value with NotSupportedException, it falls back to TLS 1.2 alone. ServicePointManager
      // settings are process-wide, so this affects every outgoing connection.
      try {
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | (System.Net.SecurityProtocolType)12288;
      } catch (NotSupportedException) {
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
      }
      this.context = context;
      this.product_ids_cache = new Dictionary<string, IEnumerable<long>>();
      this.variant_ids_cache = new Dictionary<string, IEnumerable<long>>();
      // Every request below goes through this helper, which is built from the same context that
      // supplies inventory, warehouse and filter settings.
      this.client = new HTTP(context);
      
      // Each Lazy defers its request until .Value is first read. Because the body checks a static
      // cache first, a second client instance reuses what the first one fetched instead of sending
      // the command again.
      inventory_extra_fields = new Lazy<IEnumerable<Types.InventoryExtraFields.Extra_Fields>>(() => {
        if (cache_inventory_extra_fields == null) {
          var data = new Dictionary<string, Object>();
          var result = client.PostCommand("getInventoryExtraFields", data);
          CheckForError(result);

          var returnedValue = HTTP.Unserialize<Types.InventoryExtraFields>(result);
          cache_inventory_extra_fields = returnedValue.extra_fields;
        }
        return cache_inventory_extra_fields;
      });

      // Reading products_map.Value loads the XML product map from context.product_map_path through
      // LoadProductMap, which keeps it in a static cache.
      products_map = new Lazy<Types.ProductMapXml.products>(() => {
        return LoadProductMap();
      });

      order_sources = new Lazy<Types.OrderSources.GetOrderSourcesResult>(() => {
        if (cache_order_sources == null) {
          var result = client.PostCommand("getOrderSources", new Dictionary<string, Object>());
          CheckForError(result);

          var returnedValue = HTTP.Unserialize<Types.OrderSources.GetOrderSourcesResult>(result);
          cache_order_sources = returnedValue;
        }
        return cache_order_sources;
      });

      order_extra_fields = new Lazy<Types.OrderExtraFields.Extra_Fields[]>(() => {
        if (cache_order_extra_fields == null) {
          var result = client.PostCommand("getOrderExtraFields", new Dictionary<string, Object>());
          CheckForError(result);

          var returnedValue = HTTP.Unserialize<Types.OrderExtraFields>(result);
          cache_order_extra_fields = returnedValue.extra_fields;
        }

        return cache_order_extra_fields;
      });

      // Sends the same command as GetOrderReturnExtraFieldsCommand but deserializes it into the
      // order extra-field shape and keeps every field, with no editor_type filter.
      order_return_file_extra_fields = new Lazy<Types.OrderExtraFields.Extra_Fields[]>(() => {
        if (cache_order_return_extra_fields == null) {
          var result = client.PostCommand("getOrderReturnExtraFields", new Dictionary<string, Object>());
          CheckForError(result);

          var returnedValue = HTTP.Unserialize<Types.OrderExtraFields>(result);
          cache_order_return_extra_fields = returnedValue.extra_fields;
        }

        return cache_order_return_extra_fields;
      });

      // Unlike the Lazies above, this one has no static backing cache, so each client instance
      // fetches the courier list once on its first SetOrderShippingNumber with a provider.
      this.courier_list = new Lazy<Types.GetCouriersListResult>(() => {
        return this.GetCouriersList();
      });
    }

    /// <summary>
    /// Connectivity check. It repeats the constructor's TLS setup, then sends one getOrders
    /// request; an error response throws through CheckForError, and any other response is
    /// discarded.
    /// </summary>
    public void Test() {
      try {
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | (System.Net.SecurityProtocolType)12288;
      } catch (NotSupportedException) {
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
      }
      var data = new Dictionary<string, Object>();
      data.Add("get_unconfirmed_orders", context.get_unconfirmed_orders);
      // date_from is the current time in seconds since 1970, sent as a string, so the request
      // covers essentially no past orders.
      data.Add("date_from", DateTime.Now.Subtract(new DateTime(1970, 1, 1)).TotalSeconds.ToString());
      var result = client.PostCommand("getOrders", data);
      CheckForError(result);
    }

    /// <summary>
    /// Works in two phases. A first getOrders with date_from (now minus |days_offset| days) is used
    /// only to find the lowest order id in that window. The method then pages forward with id_from
    /// until a page is shorter than the page size. Status filtering is done by the API when exactly
    /// one status is given, and locally otherwise; a null status list keeps every order. The sorted
    /// result is stored in orders_cache before limit is applied, so the cache holds every match
    /// even when limit trims the return value.
    /// </summary>
    public IEnumerable<Types.Orders.Order> GetOrderList(IEnumerable<int> orderStatusIds, int limit, bool order_by_descending = true) {
      var result = new List<Types.Orders.Order>();
      // Cleared up front, so if a request below throws, the cache is left empty rather than
      // holding an older list.
      orders_cache = new List<Types.Orders.Order>();
      // Math.Abs makes the window look back the same distance whether days_offset is stored as 7
      // or -7.
      var date_from = DateTimeOffset.Now.AddDays(Math.Abs(context.days_offset) * -1).ToUnixTimeSeconds();
      var tmpOrders = new Types.Orders.Order[]{};
      var id_from = 0L;
      var data = new Dictionary<string, object>();
      
      data.Add("get_unconfirmed_orders", context.get_unconfirmed_orders);
      if (context.importedMarkers == Context.ImportedMarkers.Custom) {
        data.Add("include_custom_extra_fields", true);
      }
      data.Add("date_from", date_from);

      var requestResult = client.PostCommand("getOrders", data);
      CheckForError(requestResult);
      // This first page only supplies its minimum order_id; its orders are not added to the
      // result, because the paging loop below fetches them again from that id.
      tmpOrders = HTTP.Unserialize<Types.Orders>(requestResult).orders;

      // The null-conditional comparison treats a missing orders array the same as an empty one,
      // leaving id_from at 0.
      if (tmpOrders?.Any() == true) {
        id_from = tmpOrders.Min(o => o.order_id);
      } else {
        id_from = 0L;
      }

      // With no orders in the date window, id_from stays 0 and no paging happens, so the method
      // returns an empty list and an empty cache.
      if (id_from > 0) {
        // Loop rule: a page with as many orders as the page size triggers another request. A
        // shorter page, or an empty one through the break below, ends paging.
        do {
          data = new Dictionary<string, object>();
          data.Add("get_unconfirmed_orders", context.get_unconfirmed_orders);
          if (context.importedMarkers == Context.ImportedMarkers.Custom) {
            data.Add("include_custom_extra_fields", true);
          }
          // Page requests carry no date_from; after the first call, the window is defined by the
          // starting order id alone.
          data.Add("id_from", id_from);

          // With a single status, the API filters server-side. With several statuses, pages come
          // back unfiltered and are narrowed locally just below, which means more pages may be
          // needed to gather the same matches.
          if (orderStatusIds?.Count() == 1) {
            data.Add("status_id", orderStatusIds.First());
          }

          requestResult = client.PostCommand("getOrders", data);
          CheckForError(requestResult);
          tmpOrders = HTTP.Unserialize<Types.Orders>(requestResult).orders;

          // Filtering happens after the request but before the page-size check, so the loop keeps
          // counting the unfiltered page length, and a page of 100 orders with few matches still
          // leads to another request.
          var tmpOrders2 = (orderStatusIds != null ? tmpOrders.Where(o => orderStatusIds.Contains(o.order_status_id)) : tmpOrders);

          result.AddRange(tmpOrders2);

          if (tmpOrders.Any()) {
            // The next page starts one past the highest id seen; a page with ids 500 through 599
            // sets id_from to 600.
            id_from = tmpOrders.Max(o => o.order_id) + 1;
          } else {
            break;
          }
        } while (tmpOrders.Count() >= BaselinkerApiMaximiumReturnedItemsCount);
      }

      // Sorting by order_id; the descending order is the default, and
      // GetOrderListByLowestPositions requests ascending order.
      if (order_by_descending) { 
        result = result.OrderByDescending(o => o.order_id).ToList();
      } else {
        result = result.OrderBy(o => o.order_id).ToList();
      }
      orders_cache = result;

      // A limit of 0 or less returns every collected order.
      if (limit > 0) {
        return result.Take(limit);
      }
      return result;
    }

    /// <summary>
    /// Fetches returns with one request per status id, all starting from
    /// startFetchingFromOrderReturnId, or from the date window alone when it is null.
    /// CheckIfShouldAndFetchNextOrderReturns keeps paging while some status returned a full page
    /// and fewer than limit filtered returns are held. The out flag ends up true only when the last
    /// round had no full page and more than limit returns were collected. The result is sorted
    /// ascending by return_id and cut to limit.
    /// </summary>
    public IEnumerable<Types.OrderReturn> GetOrderReturnList(int[] orderReturnStatusIds, int limit, out bool brokerCanHanveMoreElementsThanLimit, int? startFetchingFromOrderReturnId = null) {
      // Every status shares the same starting id. Duplicate status ids make ToDictionary throw an
      // ArgumentException.
      var orderReturnStatusIdsVsStartFetchingFromId = orderReturnStatusIds.ToDictionary(x => x, _ => startFetchingFromOrderReturnId);
      
      var resultOrderReturns = FetchAndFilterOrderReturns(orderReturnStatusIdsVsStartFetchingFromId, out var maxBrokerResponseByStatusIds, out var maxOrderReturnIdFromRequestBeforeFilter);

      brokerCanHanveMoreElementsThanLimit = CheckIfShouldAndFetchNextOrderReturns(orderReturnStatusIds, limit, ref resultOrderReturns, maxBrokerResponseByStatusIds, maxOrderReturnIdFromRequestBeforeFilter);
      brokerCanHanveMoreElementsThanLimit = !brokerCanHanveMoreElementsThanLimit && resultOrderReturns.Length > limit;
      return OrderAndApplayLimit(limit, resultOrderReturns);
    }

    /// <summary>
    /// Repeats FetchAndFilterOrderReturns for the statuses that still filled a page, merging each
    /// round into resultOrderReturns through the ref parameter. It returns whether the final round
    /// still had a status with a full page.
    /// </summary>
    private bool CheckIfShouldAndFetchNextOrderReturns(int[] orderReturnStatusIds, int limit, ref Types.OrderReturn[] resultOrderReturns, int[] maxBrokerResponseByStatusIds, Dictionary<int, int> maxOrderReturnIdFromRequestBeforeFilter) {
      var shouldFetchNext = CheckShuouldFetchNext(limit, resultOrderReturns, maxBrokerResponseByStatusIds, out var requestBeforeFilterReturnedMaxElementCount);

      while (shouldFetchNext) {
        // Narrows the status set to those whose last raw response filled a whole page; the others
        // are finished.
        orderReturnStatusIds = orderReturnStatusIds.Where(x => maxBrokerResponseByStatusIds.Contains(x)).ToArray();
        // Each remaining status continues one past its own highest unfiltered return id.
        var orderReturnStatusIdsVsStartFetchingFromId = orderReturnStatusIds.ToDictionary(x => x, x => (int?)maxOrderReturnIdFromRequestBeforeFilter[x] + 1);

        var tmpData = this.FetchAndFilterOrderReturns(orderReturnStatusIdsVsStartFetchingFromId, out maxBrokerResponseByStatusIds, out maxOrderReturnIdFromRequestBeforeFilter);
        // Union appends the new round while dropping elements that compare equal to ones already
        // held.
        resultOrderReturns = resultOrderReturns.Union(tmpData).ToArray();

        shouldFetchNext = CheckShuouldFetchNext(limit, resultOrderReturns, maxBrokerResponseByStatusIds, out requestBeforeFilterReturnedMaxElementCount);
      }

      return requestBeforeFilterReturnedMaxElementCount;
    }

    /// <summary>
    /// The out value is true when any status in the last round returned a full page; the return
    /// value also requires fewer than limit collected returns. For example, with limit 50, 30 held
    /// and one full status, it fetches again. When limit is 0 or less, Length &lt; limit is never
    /// true, so no extra rounds run.
    /// </summary>
    private bool CheckShuouldFetchNext(int limit, Types.OrderReturn[] resultOrderReturns, int[] maxBrokerResponseByStatusIds, out bool requestBeforeFilterReturnedMaxElementCount) {
      requestBeforeFilterReturnedMaxElementCount = maxBrokerResponseByStatusIds.Any();
      return requestBeforeFilterReturnedMaxElementCount && (resultOrderReturns.Length < limit);
    }

    /// <summary>
    /// Records each status's highest return_id from the raw response before filtering, so the next
    /// round's start point is not lowered by returns the filter drops. If a page holds ids 1 to 100
    /// and 100 is filtered out, that status still continues from 101.
    /// </summary>
    private Types.OrderReturn[] FetchAndFilterOrderReturns(Dictionary<int, int?> orderReturnStatusIdsVsStartFetchingFromId, out int[] maxBrokerResponseByStatusId, out Dictionary<int, int> maxOrderReturnIdFromRequestBeforeFilter) {
      var orderReturnsFromBrokerBeforeFilter = RequestOrderReturns(orderReturnStatusIdsVsStartFetchingFromId, out maxBrokerResponseByStatusId);
      // Grouping uses the status_id reported on each return, so the dictionary has keys only for
      // statuses that came back with at least one return.
      maxOrderReturnIdFromRequestBeforeFilter = orderReturnsFromBrokerBeforeFilter.GroupBy(x => x.status_id)
        .Select(x => new {
          statusId = x.Key,
          maxId = x.Max(y => y.return_id)
          }
        ).ToDictionary(x => x.statusId, x => x.maxId);

      return FilterOrderReturnsResponse(orderReturnsFromBrokerBeforeFilter);
    }

    /// <summary>
    /// Drops entries with a non-positive return_id, sorts ascending, and applies limit only when it
    /// is above 0.
    /// </summary>
    private IEnumerable<Types.OrderReturn> OrderAndApplayLimit(int limit, Types.OrderReturn[] ordersReturnsResponse) {
      var result = ordersReturnsResponse.Where(x => x.return_id > 0).OrderBy(o => o.return_id).ToList();

      if (limit > 0) {
        return result.Take(limit);
      }

      return result;
    }

    /// <summary>
    /// An empty array returns an empty array at once. Otherwise the optional fulfillment-status
    /// filter is applied, and returns with order_id 0 are always dropped.
    /// </summary>
    private Types.OrderReturn[] FilterOrderReturnsResponse(Types.OrderReturn[] ordersReturnsResponse) {
      if (ordersReturnsResponse?.Any() == false) {
        return Array.Empty<Types.OrderReturn>();
      }

      if (context.get_only_confirmed_returns) {
        ordersReturnsResponse = ordersReturnsResponse.Where(x => x.fulfillment_status == baselinker_returns_accepted_fulfillment_status_accepted_Id || x.fulfillment_status == baselinker_returns_accepted_fulfillment_status_done_Id).ToArray();
      }

      return ordersReturnsResponse.Where(x => x.order_id != 0).ToArray();
    }

    /// <summary>
    /// Sends one request per status and marks a status as full when its raw response length equals
    /// the page size exactly. The caller uses those marks to decide which statuses need another
    /// page.
    /// </summary>
    private Types.OrderReturn[] RequestOrderReturns(Dictionary<int, int?> orderReturnStatusIdsVsStartFetchingFromId, out int[] maxBrokerResponseByStatusIds) {
      // The same date window as GetOrderList: now minus |days_offset| days, in Unix seconds.
      var date_from = DateTimeOffset.Now.AddDays(Math.Abs(context.days_offset) * -1).ToUnixTimeSeconds();
      maxBrokerResponseByStatusIds = Array.Empty<int>();
      var overLimitResponseStatusIds = new List<int>();
      var result = new List<Types.OrderReturn>();

      foreach (var x in orderReturnStatusIdsVsStartFetchingFromId) {
        var rawResponse = RequestOrderReturns(x.Value, date_from, x.Key);
        if (rawResponse.Length == BaselinkerApiMaximiumReturnedItemsCount) {
          overLimitResponseStatusIds.Add(x.Key);
        }

        result.AddRange(rawResponse);
      }

      maxBrokerResponseByStatusIds = overLimitResponseStatusIds.ToArray();
      return result.ToArray();
    }


    /// <summary>
    /// When idFrom has a value, both id_from and date_from are sent; when it is null, only the date
    /// window and status bound the request.
    /// </summary>
    private Types.OrderReturn[] RequestOrderReturns(int? idFrom, long date_from, int orderReturnStatusId) {
      var data = new Dictionary<string, object>();
      if (idFrom.HasValue) {
        data.Add("id_from", idFrom.Value);
      }
      data.Add("get_unconfirmed_orders", context.get_unconfirmed_orders);
      if (context.importedMarkers == Context.ImportedMarkers.Custom) {
        data.Add("include_custom_extra_fields", true);
      }
      data.Add("date_from", date_from);
      data.Add("status_id", orderReturnStatusId);

      var requestResult = client.PostCommand("getOrderReturns", data);
      CheckForError(requestResult);
      return  HTTP.Unserialize<Types.OrderReturns>(requestResult).returns;
    }

    /// <summary>
    /// Fetches a single return by id and yields the first entry of the returns list, or null when
    /// the list is empty.
    /// </summary>
    public Types.OrderReturn GetOrderReturn(int orderReturnId) {
      var data = new Dictionary<string, object> {
        { "return_id", orderReturnId }
      };

      var httpRequestResult = client.PostCommand("getOrderReturns", data);
      return HTTP.Unserialize<Types.OrderReturns>(httpRequestResult).returns.FirstOrDefault();
    }

    /// <summary>
    /// Sends one request per status id, with no date window or paging, and keeps the first limit
    /// orders of each response in the order the API returned them. It then sorts everything
    /// descending and replaces orders_cache. A null status list sends nothing. Take with a limit of
    /// 0 or less keeps none, unlike GetOrderList, where such a limit means no limit.
    /// </summary>
    public IEnumerable<Types.Orders.Order> GetOrderListByTopPositions(IEnumerable<int> orderStatusIds, int limit) {
      var result = new List<Types.Orders.Order>();
      orders_cache = new List<Types.Orders.Order>();

      var date_from = DateTimeOffset.Now.AddDays(Math.Abs(context.days_offset) * -1).ToUnixTimeSeconds();

      foreach (var s in orderStatusIds ?? new int[] { }) {
        var data = new Dictionary<string, object>();
        data.Add("get_unconfirmed_orders", context.get_unconfirmed_orders);
        if (context.importedMarkers == Context.ImportedMarkers.Custom) {
          data.Add("include_custom_extra_fields", true);
        }
        data.Add("status_id", s);
        var requestResult = client.PostCommand("getOrders", data);
        CheckForError(requestResult);
        var tmpOrders = HTTP.Unserialize<Types.Orders>(requestResult).orders;

        result.AddRange(tmpOrders.Take(limit));
      }
      result = result.OrderByDescending(o => o.order_id).ToList();
      this.orders_cache = result;
      return result;
    }

    /// <summary>
    /// The same paged fetch as GetOrderList, sorted ascending by order_id, so limit keeps the
    /// lowest ids.
    /// </summary>
    public IEnumerable<Types.Orders.Order> GetOrderListByLowestPositions(IEnumerable<int> orderStatusIds, int limit) {
      return this.GetOrderList(orderStatusIds, limit, order_by_descending: false);
    }

    /// <summary>
    /// Serves each id from orders_cache when present; otherwise it requests that single order and
    /// appends the response to both the result and the cache. An id listed twice costs only one
    /// request and appears twice in the result. An id the API does not return adds nothing and is
    /// requested again on the next call. The result is a deferred descending sort over the
    /// collected list.
    /// </summary>
    public IEnumerable<Types.Orders.Order> GetOrdersById(IEnumerable<long> order_ids) {
      var orders = new List<Types.Orders.Order>();
      if (this.orders_cache == null) this.orders_cache = new List<Types.Orders.Order>();
      foreach (var order_id in order_ids) {
        var order = this.orders_cache.Where(o => o.order_id == order_id).FirstOrDefault();
        if (order != null) {
          orders.Add(order);
        } else {
          var data = new Dictionary<string, object>();
          data.Add("order_id", order_id.ToString());
          data.Add("get_unconfirmed_orders", context.get_unconfirmed_orders);
          // Custom extra fields are always requested here, as the string "true", whatever the
          // importedMarkers mode, so cached entries carry them for SetOrderAsImported.
          data.Add("include_custom_extra_fields", "true");
          var requestResult = client.PostCommand("getOrders", data);
          CheckForError(requestResult);
          var r =HTTP.Unserialize<Types.Orders>(requestResult);
          orders.AddRange(r.orders);
          this.orders_cache.AddRange(r.orders);
        }
      }
      var result = orders.OrderByDescending(o => o.order_id);
      return result;
    }

    /// <summary>
    /// Returns the API's transaction data for one order; the id is sent as a string.
    /// </summary>
    public Types.OrderTransaction GetOrderTransactions(Int64 order_id) {
      var data = new Dictionary<string, object>();
      data.Add("order_id", order_id.ToString());
      var requestResult = client.PostCommand("getOrderTransactionData", data);
      CheckForError(requestResult);
      return HTTP.Unserialize<Types.OrderTransaction>(requestResult);
    }

    /// <summary>
    /// The storage list is sorted by storage_id before it is returned.
    /// </summary>
    public IEnumerable<Types.ProductStorages.Storage> GetProductStocks() {
      var data = new Dictionary<string, object>();
      var requestResult = client.PostCommand("getStoragesList", data);
      CheckForError(requestResult);
      var result = HTTP.Unserialize<Types.ProductStorages>(requestResult);
      return result.storages.OrderBy(o => o.storage_id);
    }

    /// <summary>
    /// Fetched once per process into the static cache. The cached value is a deferred OrderBy over
    /// the deserialized array, so each enumeration re-sorts the array without sending a request.
    /// </summary>
    public IEnumerable<Types.OrderStatuses.Status> GetOrderStatuses() {
      if (cache_order_statuses == null) {
        var data = new Dictionary<string, object>();
        var requestResult = client.PostCommand("getOrderStatusList", data);
        CheckForError(requestResult);
        var statuses = HTTP.Unserialize<Types.OrderStatuses>(requestResult);
        cache_order_statuses = statuses.statuses.OrderBy(o => o.id);
      }
      return cache_order_statuses;
    }

    /// <summary>
    /// Same pattern as GetOrderStatuses, for return statuses, with its own static cache.
    /// </summary>
    public IEnumerable<Types.OrderStatuses.Status> GetOrderReturnStatuses() {
      if (_order_return_statuses == null) {
        var data = new Dictionary<string, object>();
        var requestResult = client.PostCommand("getOrderReturnStatusList", data);
        CheckForError(requestResult);
        var statuses = HTTP.Unserialize<Types.OrderStatuses>(requestResult);
        _order_return_statuses = statuses.statuses.OrderBy(o => o.id);
      }
      return _order_return_statuses;
    }

    /// <summary>
    /// Requests pages 1 through context.maxProductPages and stops early once a page holds fewer
    /// than 1000 products. Entries are keyed by product id, so a later page overwrites an earlier
    /// entry with the same key. A maxProductPages below 1 sends nothing and returns an empty
    /// dictionary.
    /// </summary>
    public Dictionary<Int64, Types.InventoryProducts.Product> GetProductList_MW() {
      var result = new Dictionary<Int64, Types.InventoryProducts.Product>();

      var max_page_size = 1000;

      for (int page = 1; page <= this.context.maxProductPages; page++) {
        var parameters = new Types.InventoryProducts.GetInventoryProductsList() {
          inventory_id = context.inventory.id,
          page = page
        };
        var requestResult = this.client.PostCommand("getInventoryProductsList", parameters);
        this.CheckForError(requestResult);
        var results = HTTP.Unserialize<Types.InventoryProducts.GetInventoryProductsListResult>(requestResult);
        foreach (var p in results.products) {
          result[p.Key] = p.Value;
        }
        if (results.products.Count < max_page_size) break;
      }

      return result;
    }

    /// <summary>
    /// Requests full data for all given product ids in one call; CreateProductMap calls it with one
    /// id at a time, and order mapping calls it with every resolved id.
    /// </summary>
    public Types.InventoryProducts.GetInventoryProductsDataResult GetProducts_MW(IEnumerable<Int64> product_ids) {
      var parameters = new Types.InventoryProducts.GetInventoryProductsData() {
        inventory_id = context.inventory.id,
        products = product_ids
      };
      var requestResult = this.client.PostCommand("getInventoryProductsData", parameters);
      this.CheckForError(requestResult);
      var result = HTTP.Unserialize<Types.InventoryProducts.GetInventoryProductsDataResult>(requestResult);
      return result;
    }

    /// <summary>
    /// The warehouse, inventory and price group getters below each send one parameterless request
    /// and copy the returned array into a new list.
    /// </summary>
    public IEnumerable<Types.InventoryWarehouses.Warehouse> GetInventoryWarehouses() {
      var result = new List<Types.InventoryWarehouses.Warehouse>();

      var requestResult = client.PostCommand("getInventoryWarehouses", new Dictionary<string, object>());
      CheckForError(requestResult);
      var queryResult = HTTP.Unserialize<Types.InventoryWarehouses>(requestResult);
      result.AddRange(queryResult.warehouses);

      return result;
    }

    public IEnumerable<Types.Inventories.Inventory> GetInventories() {
      var result = new List<Types.Inventories.Inventory>();

      var requestResult = client.PostCommand("getInventories", new Dictionary<string, object>());
      CheckForError(requestResult);
      var queryResult = HTTP.Unserialize<Types.Inventories>(requestResult);
      result.AddRange(queryResult.inventories);

      return result;
    }

    public IEnumerable<Types.InventoryPriceGroups.Price_Groups> GetInventoryPriceGroups() {
      var result = new List<Types.InventoryPriceGroups.Price_Groups>();

      var requestResult = client.PostCommand("getInventoryPriceGroups", new Dictionary<string, object>());
      CheckForError(requestResult);
      var queryResult = HTTP.Unserialize<Types.InventoryPriceGroups>(requestResult);
      result.AddRange(queryResult.price_groups);

      return result;
    }

    /// <summary>
    /// Resolves a symbol to product ids according to context.productIdField. In ID mode, the symbol
    /// is parsed and returned with no request. In EAN or SKU mode, the inventory list is filtered
    /// by that value, and when use_product_map is set, variant ids from the local map are appended.
    /// Blank symbols, non-numeric symbols in ID mode, and symbols longer than
    /// MaxProductSymbolLength throw.
    /// </summary>
    public IEnumerable<Int64> GetProductIds_MW(string symbol) {
      if (string.IsNullOrWhiteSpace(symbol)) {
        throw new Exception("Pusty symbol produktu");
      }

      if (context.productIdField == Context.ProductIdField.ID) {
        if (!Int64.TryParse(symbol, out Int64 temp)) {
          throw new Exception("'" + symbol + "' nie jest prawidłowym ID produktu, jeśli wybrano mapowanie produktów po ID");
        }

        return new long[] { temp };
      }

      // The length limit applies only in EAN and SKU modes, because ID mode has already returned
      // above.
      if (symbol.Length > context.MaxProductSymbolLength) {
        throw new Exception(string.Format("Symbol produktu '{0}' jest za długi (maksymalnie {1})", symbol, this.context.MaxProductSymbolLength));
      }

      // The cache is checked after validation, so an invalid symbol throws every time instead of
      // being cached.
      if (product_ids_cache.ContainsKey(symbol)) return product_ids_cache[symbol];
      var data = new Dictionary<string, Object>();
      data.Add("inventory_id", context.inventory.id);
      if (context.productIdField == Context.ProductIdField.EAN) {
        data.Add("filter_ean", symbol);
      } else {
        data.Add("filter_sku", symbol);
      }

      var result = client.PostCommand("getInventoryProductsList", data);
      CheckForError(result);

      // For a body between 11 and 99 characters, an empty products array is rewritten as an empty
      // object so it can deserialize into the dictionary-typed products member. Longer bodies,
      // which hold real products, are left untouched.
      if (result?.Length < BaselinkerApiMaximiumReturnedItemsCount && result?.Length > 10) {
        result = result.Replace("\"products\":[]", "\"products\":{}");
      }
      var values = HTTP.Unserialize<Types.InventoryProducts.GetInventoryProductsListResult>(result);
      // The list response is keyed by product id, so the keys themselves are the ids.
      var productIds = new List<Int64>(values.products.Keys.Select(k => Convert.ToInt64(k)));

      if (context.use_product_map) {
        productIds.AddRange(GetVariantIdsFromMapping(symbol));
      }

      // Add is used rather than an indexer; the early return above ensures the key is not already
      // present.
      product_ids_cache.Add(symbol, productIds);
      return productIds;
    }

    /// <summary>
    /// Looks through every variant in the local product map and compares variant_sku
    /// case-insensitively with the symbol, or variant_ean in EAN mode. Matching variant ids are
    /// returned without duplicates. A map that is missing or has no product array throws; products
    /// with null variants count as having none.
    /// </summary>
    private IEnumerable<Int64> GetVariantIdsFromMapping(string symbol) {
      // This is where products_map is first read in the common path, so the XML file is loaded
      // here and any file or parse error surfaces from this call.
      if (products_map.Value?.product == null) {
        throw new Exception("Nieprawidłowa lub uszkodzona mapa produktów");
      }

      var candidates = products_map.Value.product.SelectMany(p => p.variants ?? new Types.ProductMapXml.productsProductVariant[0]).Where(v => string.Compare(context.productIdField != Context.ProductIdField.EAN ? v?.variant_sku : v?.variant_ean, symbol, true) == 0);
      if (candidates.Any()) {
        return candidates.Select(v => v.variant_id).Distinct();
      }
      return new long[] { };
    }

    /// <summary>
    /// The same update as the overload below, with the warnings discarded.
    /// </summary>
    public void UpdateProductQuantity(Dictionary<Int64, Dictionary<string, Int32>> request) {
      Dictionary<string, string> warnings;
      this.UpdateProductQuantity(request, out warnings);
    }

    /// <summary>
    /// Sends the prepared stock map for context.inventory.id. API errors throw through
    /// CheckForError. The API's warnings object is returned as a string dictionary, which is empty
    /// when absent or when it does not convert to string pairs.
    /// </summary>
    public void UpdateProductQuantity(Dictionary<Int64, Dictionary<string, Int32>> request, out Dictionary<string, string> warnings) {
      warnings = new Dictionary<string, string>();
      var data = new Types.UpdateInventoryProductsStock();
      data.inventory_id = context.inventory.id;
      data.products = request;
      var result = client.PostCommand("updateInventoryProductsStock", data);
      Dictionary<string, string> _warnings;
      CheckForError(result, out _warnings);
      warnings = _warnings;
    }

    /// <summary>
    /// Builds {id: {"bl_&lt;warehouse id&gt;": quantity}} over every configured warehouse. When
    /// productStocks has entries, each warehouse takes the quantity of the stock whose store_id
    /// equals the warehouse id parsed as an integer, and warehouses with no match are left out.
    /// Otherwise every warehouse gets the same quantity. The key is variant_id when positive, else
    /// product_id; for example, warehouses 3 and 7, no stocks, quantity 5, variant 0 and product 42
    /// give {42: {bl_3: 5, bl_7: 5}}.
    /// </summary>
    public Dictionary<Int64, Dictionary<string, Int32>> CreateUpdateProductQuantityRequest(Int64 product_id, Int64 variant_id, Int32 quantity, IEnumerable<ProductStock> productStocks) {
      var result = new Dictionary<Int64, Dictionary<string, Int32>>();
      var temp = new Dictionary<string, Int32>();
      foreach (var warehouse in context.warehouses) {
        if (productStocks?.Any() == true) {

          // Convert.ToInt32 throws when a warehouse id is not numeric, so this path requires
          // numeric warehouse ids.
          ProductStock productStock = productStocks.Where(ps => ps.store_id == Convert.ToInt32(warehouse.id)).FirstOrDefault();
          if (productStock != null) { 
            temp["bl_" + warehouse.id] = (int)productStock.quantity;
          }
        } else {
          temp["bl_" + warehouse.id] = quantity;
        }
      }
      result[variant_id > 0 ? variant_id : product_id] = temp;
      return result;
    }

    /// <summary>
    /// The same price update as the overload below, with the warnings discarded.
    /// </summary>
    public void UpdateProductPrice(Dictionary<Int64, Dictionary<string, decimal>> request) {
      Dictionary<string, string> warnings;
      this.UpdateProductPrice(request, out warnings);
    }

    public void UpdateProductPrice(Dictionary<Int64, Dictionary<string, decimal>> request, out Dictionary<string, string> warnings) {
      warnings = new Dictionary<string, string>();
      var data = new Types.UpdateInventoryProductsPrices();
      data.inventory_id = context.inventory.id;
      data.products = request;
      var result = client.PostCommand("updateInventoryProductsPrices", data);
      Dictionary<string, string> _warnings;
      CheckForError(result, out _warnings);
      warnings = _warnings;
    }

    /// <summary>
    /// Mirrors CreateUpdateProductQuantityRequest for prices, keyed by price group id. With a
    /// non-empty price_mapping, only groups present in the mapping get a price, using that entry's
    /// gross price. Otherwise every configured group gets price_gross.
    /// </summary>
    public Dictionary<Int64, Dictionary<string, decimal>> CreateUpdateProductPriceRequest(Int64 product_id, Int64 variant_id, decimal price_gross, Dictionary<string, Price> price_mapping) {
      var result = new Dictionary<Int64, Dictionary<string, decimal>>();
      var temp = new Dictionary<string, decimal>();
      foreach (var price in context.price_groups) {
        if (price_mapping?.Any() == true) {
          if (price_mapping.ContainsKey(price.id)) {
            temp[price.id] = price_mapping[price.id].price_gross;
          }
        } else {
          temp[price.id] = price_gross;
        }
      }
      result[variant_id > 0 ? variant_id : product_id] = temp;
      return result;
    }

    /// <summary>
    /// In ID mode, returns the parsed symbol with no request. Otherwise, it loads the product's
    /// data and returns at most one variant id: the first variant whose SKU, or EAN in EAN mode,
    /// equals the symbol ignoring case. An empty result is cached as well, so a miss is not retried
    /// for that symbol.
    /// </summary>
    public IEnumerable<Int64> GetVariantIds(Int64 product_id, string symbol) {
      if (string.IsNullOrWhiteSpace(symbol)) {
        throw new Exception("Pusty symbol produktu");
      }
      
      if (context.productIdField == Context.ProductIdField.ID) {
        if (!Int64.TryParse(symbol, out Int64 temp)) {
          throw new Exception("'" + symbol + "' nie jest prawidłowym ID wariantu, jeśli wybrano mapowanie produktów po ID");
        }

        return new long[] { temp };
      }

      if (variant_ids_cache.ContainsKey(symbol)) return variant_ids_cache[symbol];
      var data = new Dictionary<string, Object>();
      data.Add("inventory_id", context.inventory.id);
      data.Add("products", new Int64[] { product_id });
      var variantIds = new List<Int64>();
      var result = client.PostCommand("getInventoryProductsData", data);
      CheckForError(result);

      // Uses the same short-body rewrite as GetProductIds_MW, so an empty products array
      // deserializes as an empty dictionary.
      if (result?.Length < BaselinkerApiMaximiumReturnedItemsCount && result?.Length > 10) {
        result = result.Replace("\"products\":[]", "\"products\":{}");
      }
      var values = HTTP.Unserialize<Types.InventoryProducts.GetInventoryProductsDataResult>(result);

      if (values.products.Any()) {
        // Only the first returned product is examined, which is the single product_id requested.
        var products = values.products.First().Value;
        if (products.variants != null) {
          foreach (var p in products.variants) {
            var symbol_to_check = (context.productIdField == Context.ProductIdField.EAN) ? p.Value.ean : p.Value.sku;

            // A null SKU or EAN becomes "", which cannot match because the symbol was checked to
            // be non-blank.
            symbol_to_check = symbol_to_check ?? "";
            if (symbol_to_check.ToUpper() == symbol.ToUpper()) {
              variantIds.Add(p.Key);
              break;
            }
          }
        }
      }

      variant_ids_cache.Add(symbol, variantIds);
      return variantIds;
    }

    /// <summary>
    /// Sends two requests, one scoped to context.inventory.id and one with no inventory filter, and
    /// concatenates both category lists without removing duplicates.
    /// </summary>
    public IEnumerable<Types.InventoryCategories.Category> GetCategories_MW() {
      var result = new List<Types.InventoryCategories.Category>();

      {
        var data = new Dictionary<string, object>();
        data.Add("inventory_id", context.inventory.id);
        string jsonString = client.PostCommand("getInventoryCategories", data);
        CheckForError(jsonString);
        var t = HTTP.Unserialize<Types.InventoryCategories.GetInventoryCategoriesResult>(jsonString);
        result.AddRange(t.categories);
      }

      {
        var data = new Dictionary<string, object>();
        string jsonString = client.PostCommand("getInventoryCategories", data);
        CheckForError(jsonString);
        var t = HTTP.Unserialize<Types.InventoryCategories.GetInventoryCategoriesResult>(jsonString);
        result.AddRange(t.categories);
      }
      return result;
    }

    /// <summary>
    /// Unlike courier_list, a direct call always sends a fresh request.
    /// </summary>
    public Types.GetCouriersListResult GetCouriersList() {
      var result = client.PostCommand("getCouriersList", new Dictionary<string, object>());
      CheckForError(result);
      var queryResult = HTTP.Unserialize<Types.GetCouriersListResult>(result);
      return queryResult;
    }

    /// <summary>
    /// Lists the form fields a courier needs, selected by its courier_code.
    /// </summary>
    public Types.GetCourierFieldsResult GetCourierFields(string code) {
      var parameters = new Dictionary<string, object>();
      parameters["courier_code"] = code;

      var result = client.PostCommand("getCourierFields", parameters);
      CheckForError(result);
      var queryResult = HTTP.Unserialize<Types.GetCourierFieldsResult>(result);
      return queryResult;
    }

    /// <summary>
    /// CreatePackage and GetLabel pass the typed request objects straight through and return the
    /// unserialized result after the error check.
    /// </summary>
    public Types.CreatePackageResult CreatePackage(Types.CreatePackageRequest request) {
      var result = client.PostCommand("createPackage", request);
      CheckForError(result);
      var queryResult = HTTP.Unserialize<Types.CreatePackageResult>(result);
      return queryResult;
    }

    public Types.GetLabelResult GetLabel(Types.GetLabelRequest request) {
      var result = client.PostCommand("getLabel", request);
      CheckForError(result);
      var queryResult = HTTP.Unserialize<Types.GetLabelResult>(result);
      return queryResult;
    }

    /// <summary>
    /// Sends addInventoryProduct with an existing product_id to change that product. Every nullable
    /// argument that is null is left out of the request, and names, descriptions, features and the
    /// manufacturer code go under text_fields. The manufacturer is matched by name, ignoring case,
    /// in the cached list and is created when missing. The product's own extra_fields are then
    /// merged over the built parameters, and any API warnings are flattened into the out string.
    /// </summary>
    public void UpdateProduct_MW(Int64 product_id, String ean, String symbol, String name
      , int? tax_rate, decimal? weight, string description, string description_extra1, string man_name, string man_code, int? category_id, IEnumerable<Byte[]> images, IEnumerable<IdNamePair> features
      , Dimensions dimensions
      , string location
      , Broker.BrokerTypes.Product product
      , IEnumerable<string> tags
      , out String warnings
    ) {
      var parameters = new Dictionary<string, object>();
      warnings = null;
      parameters.Add("inventory_id", context.inventory.id);
      parameters.Add("product_id", product_id);
      if (ean != null) parameters.Add("ean", ean);
      if (tax_rate.HasValue) parameters.Add("tax_rate", tax_rate.Value);
      if (weight.HasValue) parameters.Add("weight", weight.Value);

      if (man_name != null) {
        int? manufacturer_id = null;
        // A null man_name sends no manufacturer. An empty one also sends nothing, because the
        // inner check requires a non-empty name.
        if (!string.IsNullOrEmpty(man_name)) {
          manufacturer_id = inventory_manufacturers_cache.Where(m => string.Compare(m.name, man_name, true) == 0)?.FirstOrDefault()?.manufacturer_id;
          if (!manufacturer_id.HasValue) {
            manufacturer_id = AddInventoryManufacturer(man_name);
          }
          parameters.Add("manufacturer_id", manufacturer_id);
        }
      }

      // When enabled, the product's "_symbol" extended property, if non-blank, is sent as the
      // store SKU.
      if (context.updateProductActionSetErpProductSymbolAsStoreSku) {
        var epJson = product.GetExtendedProperties_Json();
        object productSymbol;

        if (epJson?.TryGetValue("_symbol", out productSymbol) == true && (!String.IsNullOrWhiteSpace(productSymbol?.ToString()))) {
          parameters.Add("sku", productSymbol.ToString());
        }
      }

      var texts = new Dictionary<string, Object>();
      if (name != null) texts.Add("name", name);
      if (description != null) texts.Add("description", description);
      if (description_extra1 != null) texts.Add("description_extra1", description_extra1);
      // category_id is a top-level parameter, not one of the text fields.
      if (category_id.HasValue) parameters.Add("category_id", category_id);

      if (features != null) {
        var t = new Dictionary<string, string>();
        foreach (var f in features) {
          t[f.id] = f.name;
        }
        texts.Add("features", t);
      }
      // The same location text is assigned to every configured warehouse under its "bl_" key.
      if (location != null) {
        var t = new Dictionary<string, string>();
        foreach (var warehouse in context.warehouses) {
          t["bl_" + warehouse.id] = location;
        }
        parameters.Add("locations", t);
      }
      if (tags?.Any() == true) {
        parameters.Add("tags", tags.ToArray());
      }
      // Looks up the configured manufacturer-code field by name, ignoring case, among the
      // inventory extra fields. Its text_fields key is context.extra_field_discriminator followed
      // by the field id. If no field has that name, the code is silently not sent.
      if (!string.IsNullOrEmpty(context.manufacturer_code_extra_field) && man_code != null) {
        var z = inventory_extra_fields.Value.Where(ef => string.Compare(ef.name, context.manufacturer_code_extra_field, true) == 0).FirstOrDefault();
        if (z != null) {
          texts[context.extra_field_discriminator + "" + z.extra_field_id] = man_code;
        }
      }

      if (texts.Any()) {
        parameters.Add("text_fields", texts);
      }

      // When both the existing parameter and the incoming value are Dictionary<string, object>,
      // their keys are merged and the incoming values win. Otherwise the incoming value replaces
      // the parameter outright, which can override any key set above. locations is a string
      // dictionary, so an extra field named locations replaces it rather than merging.
      if (product.extra_fields?.Any() == true) {
        foreach (var c in product.extra_fields) {
          if (parameters.ContainsKey(c.Key) && parameters[c.Key] is Dictionary<String, object> && c.Value is Dictionary<String, object>) {
            var upd_d = (Dictionary<String, object>)parameters[c.Key];
            foreach (var kv in (Dictionary<String, object>)c.Value) {
              upd_d[kv.Key] = kv.Value;
            }
            parameters[c.Key] = upd_d;
            continue;
          }
          parameters[c.Key] = c.Value;
        }
      }

      if (dimensions != null) {
        parameters.Add("width", dimensions.width);
        parameters.Add("height", dimensions.height);
        parameters.Add("length", dimensions.depth);
      }

      if (images != null) {
        // Each image's bytes are turned into the API's image string by Types.Image; the Select is
        // deferred and is evaluated when the request is serialized.
        parameters.Add("images", images.Select(i => new BaselinkerHTTP.Baselinker.Types.Image(i).ToString()));
      }

      var result = client.PostCommand("addInventoryProduct", parameters);
      CheckForError(result);

      var queryResult = HTTP.Unserialize<Types.CreateProductResult>(result);
      if (queryResult.warnings != null) {
        warnings = GetStringsFromErrorObject(queryResult.warnings);
      }
    }

    /// <summary>
    /// Creates a new inventory product and returns its id. In EAN mode, the product symbol is sent
    /// as ean and the SKU comes from the "_symbol" extended property, falling back to the symbol.
    /// In ID and SKU modes, the symbol is sent as sku and product.ean is added when present. Prices
    /// and stock are built per price group and warehouse from the context, and warnings are
    /// flattened like in UpdateProduct_MW.
    /// </summary>
    public Int64 CreateProduct_MW(Broker.BrokerTypes.Product product, Dimensions dimensions, string location, out String warnings) {
      var parameters = new Dictionary<string, object>();

      warnings = null;
      parameters.Add("inventory_id", context.inventory.id);
      var symbol = product.symbol;
      var productIdUpdateSymbol = symbol;
      if (context.productIdField == Context.ProductIdField.EAN) {
        var epJson = product.GetExtendedProperties_Json();
        object productSymbol;
        if (epJson?.TryGetValue("_symbol", out productSymbol) == true && (!String.IsNullOrWhiteSpace(productSymbol?.ToString()))) {
          productIdUpdateSymbol = productSymbol.ToString();
        }
      }
      if (context.productIdField == Context.ProductIdField.EAN) {
        parameters.Add("ean", symbol);
        parameters.Add("sku", productIdUpdateSymbol);
      } else {
        parameters.Add("sku", symbol);
        if (product.ean != null) parameters.Add("ean", product.ean);
      }
      if (product.Price?.vat_rate != null) parameters.Add("tax_rate", product.Price.vat_rate);
      if (product.weight != null) parameters.Add("weight", product.weight);

      if (product.manufacturer != null) {
        int? manufacturer_id = null;
        if (!string.IsNullOrEmpty(product.manufacturer)) {
          manufacturer_id = inventory_manufacturers_cache.Where(m => string.Compare(m.name, product.manufacturer, true) == 0)?.FirstOrDefault()?.manufacturer_id;
          if (manufacturer_id == null) {
            manufacturer_id = AddInventoryManufacturer(product.manufacturer);
          }
          parameters.Add("manufacturer_id", manufacturer_id);
        }
      }

      var texts = new Dictionary<string, Object>();
      if (product.name != null) texts.Add("name", product.name);
      if (product.description != null) texts.Add("description", product.description);
      if (product.short_description != null) texts.Add("description_extra1", product.short_description);
      // Only the first category is sent; an empty or null category list sends none.
      if (product.categories?.FirstOrDefault() != null) parameters.Add("category_id", product.categories?.FirstOrDefault());
      if (dimensions != null) {
        parameters.Add("width", dimensions.width);
        parameters.Add("height", dimensions.height);
        parameters.Add("length", dimensions.depth);
      }

      if (location != null) {
        var t = new Dictionary<string, string>();
        foreach (var warehouse in context.warehouses) {
          t["bl_" + warehouse.id] = location;
        }
        parameters.Add("locations", t);
      }

      if (product.attributes != null) {
        var t = new Dictionary<string, string>();
        foreach (var attr in product.attributes) {
          t[attr.id] = attr.name;
        }
        texts.Add("features", t);
      }

      // Unlike UpdateProduct_MW, the manufacturer code is written whenever the configured field is
      // found, even if product.manufacturer_code is null.
      if (!string.IsNullOrEmpty(context.manufacturer_code_extra_field)) {
        var z = inventory_extra_fields.Value.Where(ef => string.Compare(ef.name, context.manufacturer_code_extra_field, true) == 0).FirstOrDefault();
        if (z != null) {
          texts[context.extra_field_discriminator + "" + z.extra_field_id] = product.manufacturer_code;
        }
      }

      if (texts.Any()) {
        parameters.Add("text_fields", texts);
      }

      if (product.extra_fields?.Any() == true) {
        foreach (var c in product.extra_fields) {
          if (parameters.ContainsKey(c.Key) && parameters[c.Key] is Dictionary<String, object> && c.Value is Dictionary<String, object>) {
            var upd_d = (Dictionary<String, object>)parameters[c.Key];
            foreach (var kv in (Dictionary<String, object>)c.Value) {
              upd_d[kv.Key] = kv.Value;
            }
            parameters[c.Key] = upd_d;
            continue;
          }
          parameters[c.Key] = c.Value;
        }
      }

      // With a non-empty PriceMapping, only mapped groups get a price. Otherwise each group gets
      // the base gross price, or the promo price when use_promo_prices is set and the promo is
      // positive and not above the base. With a base of 100: promo 80 gives 80, promo 120 gives
      // 100, and promo 0 gives 100.
      if (product.Price?.price_gross != null) {
        var prices = new Dictionary<string, object>();
        foreach (var p in context.price_groups) {
          if (product.PriceMapping?.Any() == true) {
            if (product.PriceMapping.ContainsKey(p.id)) {
              prices[p.id] = product.PriceMapping[p.id].price_gross;
            }
          } else {
            var price = product.Price.price_gross;
            if (context.use_promo_prices) {
              if (product.PromoPrice != null && product.PromoPrice.price_gross <= product.Price.price_gross && product.PromoPrice.price_gross > 0) {
                price = product.PromoPrice.price_gross;
              }
            }
            prices[p.id] = price;
          }
        }
        if (prices.Any()) {
          parameters.Add("prices", prices);
        }
      }

      // Builds stock the same way as CreateUpdateProductQuantityRequest: per-warehouse stock
      // entries when present, otherwise product.quantity for every warehouse. A null quantity
      // sends no stock at all.
      if (product.quantity != null) {
        var stocks = new Dictionary<string, object>();
        foreach (var warehouse in context.warehouses) {
          if (product.ProductStock?.Any() == true) {

            ProductStock productStock = product.ProductStock.Where(ps => ps.store_id == Convert.ToInt32(warehouse.id)).FirstOrDefault();
            if (productStock != null) {
              stocks["bl_" + warehouse.id] = (int)productStock.quantity;
            }
          } else {
            stocks["bl_" + warehouse.id] = product.quantity;
          }
        }
        if (stocks.Any()) {
          parameters.Add("stock", stocks);
        }
      }

      if (product.images != null) {
        parameters.Add("images", product.images.Select(i => new BaselinkerHTTP.Baselinker.Types.Image(i).ToString()));
      }

      var result = client.PostCommand("addInventoryProduct", parameters);
      CheckForError(result);

      var queryResult = HTTP.Unserialize<Types.CreateProductResult>(result);
      if (queryResult.warnings != null) {
        warnings = GetStringsFromErrorObject(queryResult.warnings);
      }
      return queryResult.product_id;
    }

    /// <summary>
    /// Asks for the full payment history of one order instead of only the latest entries.
    /// </summary>
    public Types.GetOrderPaymentsResult GetTransactions(Int64 order_id) {
      var parameters = new Dictionary<string, object>();

      parameters.Add("order_id", order_id);
      parameters.Add("show_full_history", true);

      var result = client.PostCommand("getOrderPaymentsHistory", parameters);
      CheckForError(result);
      var queryResult = HTTP.Unserialize<Types.GetOrderPaymentsResult>(result);
      return queryResult;
    }

    /// <summary>
    /// Walks a JSON token recursively. Properties, objects and arrays are descended into, and every
    /// other token is appended as "value (path)" followed by CRLF. For example, {"a":{"b":"x"}}
    /// yields "x (a.b)\r\n". A bare scalar token has no children and yields "".
    /// </summary>
    static string GetStringsFromErrorObject(Newtonsoft.Json.Linq.JToken error) {
      var result = "";
      var children = error.Children();
      foreach (var child in children) {
        if (child is Newtonsoft.Json.Linq.JProperty || child is Newtonsoft.Json.Linq.JObject || child is Newtonsoft.Json.Linq.JArray) {
          result += GetStringsFromErrorObject(child);
        } else {
          result += string.Format("{0} ({1})\r\n", child, child.Path);
        }
      }
      return result;
    }

    /// <summary>
    /// Marks an order as imported by writing the imported mark and the document number into the
    /// fields the importedMarkers mode selects. With clear set, both markers become empty strings.
    /// Any configured failed-order extra field is always reset to "". A request is sent only when
    /// something besides order_id was added, and the matching cached order is then updated to
    /// mirror the written values.
    /// </summary>
    public void SetOrderAsImported(Int64 order_id, string dokument, bool clear = false) {
      // In None mode, nothing is sent and the cache is not touched.
      if (context.importedMarkers == Context.ImportedMarkers.None) return;
      var custom_extra_fields = new Dictionary<string, string>();
      var marker1 = clear ? "" : Types.Orders.Order.ImportedMark;
      var marker2 = clear ? "" : dokument;
      // Marker and document are joined with a space and cut to 50 characters; this joined form is
      // used only in the single-field modes.
      var joinedMarkers = (marker1 + " " + marker2).Trim();
      if (joinedMarkers.Length > 50) {
        joinedMarkers = joinedMarkers.Substring(0, 50);
      }
      var parameters = new Dictionary<string, object>();
      parameters.Add("order_id", order_id.ToString());
      // In the two-field mode, each marker goes to its own field untruncated. In all three
      // extra_field modes, empty markers are not sent. Custom mode, by contrast, writes the
      // configured fields even when the value is "".
      if (context.importedMarkers == Context.ImportedMarkers.Extra1_Extra2) {
        if (!string.IsNullOrEmpty(marker1)) {
          parameters.Add("extra_field_1", marker1);
        }
        if (!string.IsNullOrEmpty(marker2)) {
          parameters.Add("extra_field_2", marker2);
        }
      } else if (context.importedMarkers == Context.ImportedMarkers.Extra_1) {
        if (!string.IsNullOrEmpty(joinedMarkers)) {
          parameters.Add("extra_field_1", joinedMarkers);
        }
      } else if (context.importedMarkers == Context.ImportedMarkers.Extra_2) {
        if (!string.IsNullOrEmpty(joinedMarkers)) {
          parameters.Add("extra_field_2", joinedMarkers);
        }
      } else if (context.importedMarkers == Context.ImportedMarkers.Custom) {
        if (!string.IsNullOrEmpty(context.importedMarkerField1)) {
          custom_extra_fields[context.importedMarkerField1] = marker1;
        }
        if (!string.IsNullOrEmpty(context.importedMarkerField2)) {
          custom_extra_fields[context.importedMarkerField2] = marker2;
        }
      }
      if(!String.IsNullOrEmpty(context.failed_order_extra_field?.id)) {
        custom_extra_fields[context.failed_order_extra_field.id] = "";
      }
      if (custom_extra_fields.Any()) {
        parameters["custom_extra_fields"] = custom_extra_fields;
      }
      // order_id is always present, so a count above 1 means at least one field is actually being
      // written.
      if (parameters.Count > 1) {
        var requestResult = client.PostCommand("setOrderFields", parameters);
        CheckForError(requestResult);
      }

      if (orders_cache != null) {  // safety check for context of use - situation when export of lightspeed orders goes wrong by reason unknown
        var order_cache = orders_cache.Where(o => o.order_id == order_id).FirstOrDefault();
        if (order_cache != null) {
          if (context.importedMarkers == Context.ImportedMarkers.Extra1_Extra2) {
            order_cache.extra_field_1 = marker1;
            order_cache.extra_field_2 = marker2;
          } else if (context.importedMarkers == Context.ImportedMarkers.Extra_1) {
            order_cache.extra_field_1 = joinedMarkers;
          } else if (context.importedMarkers == Context.ImportedMarkers.Extra_2) {
            order_cache.extra_field_2 = joinedMarkers;
          }
          if (custom_extra_fields.Any()) {
            if (order_cache.custom_extra_fields == null) {
              order_cache.custom_extra_fields = new Dictionary<string, object>();
            }
            foreach (var kv in custom_extra_fields) {
              order_cache.custom_extra_fields[kv.Key] = kv.Value;
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns the invoices list of one order, as deserialized, after the error check.
    /// </summary>
    public IEnumerable<Types.GetOrderInvoicesResult.Invoice> GetOrderInvoices(Int64 order_id) {
      var parameters = new Types.GetOrderInvoicesRequest() { order_id = order_id };
      var result = client.PostCommand("getInvoices", parameters);
      CheckForError(result);
      var invoices = HTTP.Unserialize<Types.GetOrderInvoicesResult>(result);
      return invoices.invoices;
    }

    /// <summary>
    /// Reuses the invoice request type because both commands take only an order_id. A null result
    /// yields null instead of throwing.
    /// </summary>
    public IEnumerable<Types.OrderPackages.GetOrderPackagesResult.Package> GetOrderPackages(Int64 order_id) {
      var parameters = new Types.GetOrderInvoicesRequest() { order_id = order_id };
      var result = client.PostCommand("getOrderPackages", parameters);
      CheckForError(result);
      var packages = HTTP.Unserialize<Types.OrderPackages.GetOrderPackagesResult>(result);
      return packages?.packages;
    }

    /// <summary>
    /// Uploads a file to an existing invoice and sets the external invoice number; the file is
    /// encoded as "data:" plus base64.
    /// </summary>
    public void AddOrderInvoiceFile(Int64 invoice_id, string local_invoice_number, byte[] data) {
      var parameters = new Types.AddOrderInvoiceFileRequest() {
        invoice_id = invoice_id,
        external_invoice_number = local_invoice_number,
        file = "data:" + Convert.ToBase64String(data)

      };
      var result = client.PostCommand("addOrderInvoiceFile", parameters);
      CheckForError(result);
    }

    /// <summary>
    /// Sends one request per order, with ids and status as strings. The cached copy of each order
    /// is updated right after its own request succeeds, so if a later order fails, earlier ones are
    /// already changed both remotely and in the cache.
    /// </summary>
    public void SetOrderStatus(IEnumerable<Int64> order_ids, int status_id) {
      foreach (var order_id in order_ids) {
        var data = new Dictionary<string, object>();
        data.Add("order_id", order_id.ToString());
        data.Add("status_id", status_id.ToString());
        var result = client.PostCommand("setOrderStatus", data);
        CheckForError(result);
        if (orders_cache != null) {  // safety check for context of use - situation when export of lightspeed orders goes wrong by reason unknown
          var orders = orders_cache.Where(o => o.order_id == order_id);
          foreach (var o in orders) {
            o.order_status_id = status_id;
          }
        }
      }
    }

    /// <summary>
    /// Detects errors by looking for the exact compact text "status":"ERROR", followed by a comma,
    /// then throws an Exception carrying the response's error_code and error_message. Responses
    /// that do not contain that text pass through unchanged.
    /// </summary>
    private void CheckForError(string json) {
      if (json.Contains("\"status\":\"ERROR\",")) {
        var returnObj = HTTP.Unserialize<Types.Error>(json);
        throw new Exception("Błąd komunikacji. Kod błędu: '" + returnObj.error_code + "'. Opis błędu: '" + returnObj.error_message + "'");
      }
    }

    /// <summary>
    /// Runs the plain error check first, so an error response throws before any warnings are read.
    /// A "warnings" member is converted to string pairs; if it does not convert, an empty
    /// dictionary is returned instead of an exception.
    /// </summary>
    private void CheckForError(string json, out Dictionary<string, string> warnings) {
      warnings = new Dictionary<string, string>();
      this.CheckForError(json);

      Newtonsoft.Json.Linq.JObject parsedJson = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(json);

      if ((parsedJson?.ContainsKey("warnings") ?? false)) {
        try {
          warnings = parsedJson["warnings"].ToObject<Dictionary<string, string>>();
        } catch {
          warnings = new Dictionary<string, string>();
        }
      }
    }

    /// <summary>
    /// Exposes the HTTP helper's serializer, so callers see the same JSON form used for requests.
    /// </summary>
    public static string ObjectToJSON(object o) {
      return HTTP.Serialize(o);
    }

    public void Dispose() {
    }

    /// <summary>
    /// Creates an invoice for the order in the given numbering series and returns the new invoice
    /// id.
    /// </summary>
    public long AddInvoice(long order_id, long invoice_series) {
      var parameters = new Types.AddInoviceRequest() {
        order_id = order_id,
        series_id = invoice_series
      };
      var result = client.PostCommand("addInvoice", parameters);
      CheckForError(result);
      Types.AddInoviceResult queryResult = HTTP.Unserialize<Types.AddInoviceResult>(result);
      return queryResult.invoice_id;
    }

    /// <summary>
    /// Creates a correcting invoice for a return, with the correction reason taken from
    /// context.AddInoviceCorrectionReasonTypeId.
    /// </summary>
    public long AddInvoiceCorrection(long orderReturnId) {
      var parameters = new Types.AddInoviceCorrectionRequest() {
        return_order_id = orderReturnId,
        correcting_reason = context.AddInoviceCorrectionReasonTypeId
      };
      var result = client.PostCommand("addInvoiceCorrection", parameters);
      CheckForError(result);
      Types.AddInoviceResult queryResult = HTTP.Unserialize<Types.AddInoviceResult>(result);
      return queryResult.invoice_id;
    }

    /// <summary>
    /// An empty anonymous object is sent as the parameters; the series list is returned as
    /// deserialized.
    /// </summary>
    public IEnumerable<Types.GetInvoiceSeriesResult.Series> GetInvoiceSeries() {
      var parameters = new { };
      var result = client.PostCommand("getSeries", parameters);
      CheckForError(result);
      Types.GetInvoiceSeriesResult queryResult = HTTP.Unserialize<Types.GetInvoiceSeriesResult>(result);
      return queryResult.series;
    }

    /// <summary>
    /// Fills inventory_manufacturers_cache the first time the property is read.
    /// </summary>
    private IEnumerable<Types.InventoryManufacturers.Manufacturer> GetInventoryManufacturers() {
      var parameters = new { };
      var result = client.PostCommand("getInventoryManufacturers", parameters);
      CheckForError(result);
      Types.InventoryManufacturers.GetInventoryManufacturersResult queryResult = HTTP.Unserialize<Types.InventoryManufacturers.GetInventoryManufacturersResult>(result);
      return queryResult.manufacturers;
    }

    /// <summary>
    /// Creates a manufacturer and appends it with its new id to the static cache, so later lookups
    /// by the same name reuse it without another request.
    /// </summary>
    private int AddInventoryManufacturer(string name) {
      var parameters = new Types.InventoryManufacturers.AddInventoryManufacturer();
      parameters.name = name;
      var result = client.PostCommand("addInventoryManufacturer", parameters);
      CheckForError(result);
      Types.InventoryManufacturers.AddInventoryManufacturerResult queryResult = HTTP.Unserialize<Types.InventoryManufacturers.AddInventoryManufacturerResult>(result);
      inventory_manufacturers_cache.Add(new Types.InventoryManufacturers.Manufacturer() { manufacturer_id = queryResult.manufacturer_id, name = name });
      return queryResult.manufacturer_id;
    }

    /// <summary>
    /// Collects distinct, non-empty delivery method names from orders since the date window. It
    /// uses the same two-phase paging as GetOrderList, but the first request always includes
    /// unconfirmed orders, and page requests send only id_from. Each method name serves as both id
    /// and name of its pair.
    /// </summary>
    public GetShippingMethodsCommandResult GetShippingMethods() {
      GetShippingMethodsCommandResult returnValue = new GetShippingMethodsCommandResult();
      var orders = new List<Types.Orders.Order>();

      var date_from = DateTimeOffset.Now.AddDays(Math.Abs(context.days_offset) * -1).ToUnixTimeSeconds();
      var tmpOrders = new Types.Orders.Order[] { };
      var id_from = 0L;
      var data = new Dictionary<string, object>();
      data.Add("get_unconfirmed_orders", true);
      data.Add("date_from", date_from);

      var requestResult = client.PostCommand("getOrders", data);
      CheckForError(requestResult);
      tmpOrders = HTTP.Unserialize<Types.Orders>(requestResult).orders;

      if (tmpOrders != null && tmpOrders.Any()) {
        // As in GetOrderList, the first response only supplies its minimum order id, and paging
        // refetches from there.
        id_from = tmpOrders.Min(o => o.order_id);
      } else {
        id_from = 0L;
      }

      if (id_from > 0) {
        // Paging continues while a page holds at least the page size, and stops on a shorter or
        // empty page.
        do {
          data = new Dictionary<string, object>();

          data.Add("id_from", id_from);

          requestResult = client.PostCommand("getOrders", data);
          CheckForError(requestResult);
          tmpOrders = HTTP.Unserialize<Types.Orders>(requestResult).orders;

          orders.AddRange(tmpOrders);

          if (tmpOrders.Any()) {
            id_from = tmpOrders.Max(o => o.order_id) + 1;
          } else {
            break;
          }
        } while (tmpOrders.Count() >= BaselinkerApiMaximiumReturnedItemsCount);
      }

      orders = orders.OrderByDescending(o => o.order_id).ToList();

      var shippingMethods = orders.Where(o => !String.IsNullOrEmpty(o.delivery_method)).Select(o => o.delivery_method).Distinct();
      returnValue.ShippingMethods = new List<IdNamePair>(shippingMethods.Select(m => new IdNamePair(m, m)));

      return returnValue;
    }

    /// <summary>
    /// Maps the header and product lines of an order. For lines that resolved to an inventory
    /// product id, it fetches those products in one request and copies weight and EAN, plus the
    /// name when names are to come from the inventory. It then sends addOrder and returns the new
    /// order id.
    /// </summary>
    long AddOrder(Broker.BrokerTypes.Order order) {
      var parameters = MapOrderHeader(order);

      var products = MapOrderProducts(order);
      if(products.Where(p => p.product_id > 0).Any()) {
        var remoteProductsData = GetProducts_MW(products.Where(p => p.product_id > 0).Select(p => p.product_id.Value));
        if(remoteProductsData.products != null) {
          foreach(var product_data in remoteProductsData.products) {
            foreach(var product in products.Where(p => p.product_id == product_data.Key)) {
              product.weight = product_data.Value.weight;
              product.ean = product_data.Value.ean;
              // The name is taken from text_fields["name"] first, falling back to the product's
              // name member. A position name is replaced only when one of these is non-empty.
              if(context.upload_order_product_name == Context.UploadOrderProductNames.BaseLinker) {
                string productName = null;
                if (product_data.Value.text_fields.ContainsKey("name")) productName = product_data.Value.text_fields["name"]?.ToString();
                if (string.IsNullOrEmpty(productName)) productName = product_data.Value.name;
                if(!string.IsNullOrEmpty(productName)) product.name = productName;
              }
            }
          }
        }
      }
      parameters.products = products.ToArray();

      var result = client.PostCommand("addOrder", parameters);
      CheckForError(result);
      var queryResult = HTTP.Unserialize<Types.AddOrder.Result>(result);
      return queryResult.order_id;
    }

    /// <summary>
    /// Builds the addOrder header from the order. Currency falls back to "PLN" when IsCurrency is
    /// false. paid is 1 only for a positive payment amount. Email and phone prefer the payment
    /// customer unless context selects Shipping, and either way fall back to the other customer
    /// when blank.
    /// </summary>
    Types.AddOrder.Request MapOrderHeader(Order order) {
      var parameters = new Types.AddOrder.Request();
      parameters.order_status_id = order.Status?.id;
      parameters.date = order.date;
      parameters.currency = order.IsCurrency() ? order.currency : "PLN";
      parameters.payment_method = order.payment_method;
      parameters.paid = order.payment_amount > 0 ? 1 : 0;
      parameters.admin_comments = order.notes;
      parameters.email = !string.IsNullOrWhiteSpace(order.CustomerPayment.email) ? order.CustomerPayment.email : order.CustomerShipping.email;
      parameters.phone = !string.IsNullOrWhiteSpace(order.CustomerPayment.phone) ? order.CustomerPayment.phone : order.CustomerShipping.phone;
      if (context.upload_order_phone == Context.OrderPhoneEmailSource.Shipping) {
        parameters.phone = !string.IsNullOrWhiteSpace(order.CustomerShipping.phone) ? order.CustomerShipping.phone : order.CustomerPayment.phone;
      }

      if (context.upload_order_email == Context.OrderPhoneEmailSource.Shipping) {
        parameters.email = !string.IsNullOrWhiteSpace(order.CustomerShipping.email) ? order.CustomerShipping.email : order.CustomerPayment.email;
      }


      // Every shipping position adds its gross price to delivery_price, while the method name
      // comes from the first one; for example, two shipping lines of 10 and 5 give a price of 15.
      var deliveryPositions = order.Positions.Where(p => p.type == OrderPosition.PositionType.Shipping);
      if (deliveryPositions.Any()) {
        parameters.delivery_method = deliveryPositions.FirstOrDefault()?.name;
        parameters.delivery_price = deliveryPositions.Sum(s => s.Price.price_gross);
      }

      if (!String.IsNullOrEmpty(order.payment_method)) {
        // COD is set to 1 when the payment method contains the fixed substring, compared ignoring
        // case, or contains "COD" with exact case. For example, "Card COD" gives 1, while "cod"
        // gives 0 unless it also contains the other substring.
        parameters.payment_method_cod = (order.payment_method.IndexOf("pobrani", StringComparison.InvariantCultureIgnoreCase) > -1 || order.payment_method.IndexOf("COD", StringComparison.InvariantCulture) > -1) ? 1 : 0;
      }

      parameters.delivery_fullname = order.CustomerShipping.GetFormattedName();
      parameters.delivery_company = order.CustomerShipping.name;
      parameters.delivery_address = order.CustomerShipping.address;
      parameters.delivery_postcode = order.CustomerShipping.postcode;
      parameters.delivery_city = order.CustomerShipping.city;
      parameters.delivery_country_code = order.CustomerShipping.country_iso_code;

      parameters.invoice_fullname = order.CustomerPayment.GetFormattedName();
      parameters.invoice_company = order.CustomerPayment.name;
      parameters.invoice_nip = order.CustomerPayment.vat_id;
      parameters.invoice_address = order.CustomerPayment.address;
      parameters.invoice_postcode = order.CustomerPayment.postcode;
      parameters.invoice_city = order.CustomerPayment.city;
      parameters.invoice_country_code = order.CustomerPayment.country_iso_code;
      parameters.want_invoice = order.want_invoice ? 1 : 0;

      // Extended properties can supply both extra fields, where a null value becomes "".
      // custom_extra_fields must be a Dictionary<string, object>, or the cast throws
      // InvalidCastException.
      if (order.ExtendedProperties?.ContainsKey("extra_field_1") == true) {
        parameters.extra_field_1 = order.ExtendedProperties["extra_field_1"]?.ToString() ?? "";
      }
      if (order.ExtendedProperties?.ContainsKey("extra_field_2") == true) {
        parameters.extra_field_2 = order.ExtendedProperties["extra_field_2"]?.ToString() ?? "";
      }
      if (order.ExtendedProperties?.ContainsKey("custom_extra_fields") == true) {
        parameters.custom_extra_fields = (Dictionary<string, object>) order.ExtendedProperties["custom_extra_fields"];
      }

      return parameters;
    }

    /// <summary>
    /// Maps every non-shipping position to an order product. In ID mode, the symbol is converted to
    /// a long, which throws for non-numeric text. In EAN or SKU mode, the symbol fills that field
    /// and is resolved to a product id through GetProductIds_MW. Every line uses the first
    /// configured warehouse, so an empty warehouse list throws.
    /// </summary>
    IEnumerable<Types.AddOrder.Request.Product> MapOrderProducts(Order order) {
      var products = new List<Types.AddOrder.Request.Product>();

      foreach (var p in order.Positions.Where(p => p.type != OrderPosition.PositionType.Shipping)) {
        var product = new Types.AddOrder.Request.Product();
        product.storage = "db";
        product.storage_id = 0;
        product.name = p.name;
        if (context.productIdField == Context.ProductIdField.ID) {
          product.product_id = Convert.ToInt64(p.symbol);
        } else if (context.productIdField == Context.ProductIdField.EAN) {
          product.ean = p.symbol;
        } else if (context.productIdField == Context.ProductIdField.SKU) {
          product.sku = p.symbol;
        } else {
          throw new ArgumentOutOfRangeException(nameof(context.productIdField));
        }

        if (context.productIdField != Context.ProductIdField.ID) {
          if (!string.IsNullOrWhiteSpace(p.symbol)) {
            var productIds = GetProductIds_MW(p.symbol);
            if (productIds?.Any() == true) {
              // When a symbol matches several products or mapped variants, the highest id is
              // chosen.
              product.product_id = productIds.Max();
            }
          }
        }
        product.warehouse_id = Convert.ToInt32(context.warehouses.First().id);
        product.price_brutto = p.Price.price_gross;
        product.quantity = (int)p.quantity;
        product.tax_rate = p.Price.vat_rate;
        products.Add(product);
      }
      return products;
    }

    /// <summary>
    /// Rewrites an existing order from the order data it is given. It fetches the order through the
    /// cache or a request, deletes each of its products, adds the freshly mapped and enriched
    /// products, and finally patches a fixed set of header fields. Each step is its own request, so
    /// an exception part-way leaves the order with whatever removals or additions already went
    /// through. It returns the existing order's id.
    /// </summary>
    long PatchOrder(Order order_erp, long order_id) {
      var order_bl = GetOrdersById(new long[] { order_id })?.FirstOrDefault();
      if(order_bl == null) {
        throw new Exception($"Nie udało się pobrać zamówienia o ID #{order_id}");
      }

      foreach(var item in order_bl.products) {
        DeleteOrderProduct(item, order_bl);
      }

      var products = MapOrderProducts(order_erp);
      
      if (products.Where(p => p.product_id > 0).Any()) {
        var remoteProductsData = GetProducts_MW(products.Where(p => p.product_id > 0).Select(p => p.product_id.Value));
        if (remoteProductsData.products != null) {
          foreach (var product_data in remoteProductsData.products) {
            foreach (var product in products.Where(p => p.product_id == product_data.Key)) {
              product.weight = product_data.Value.weight;
              product.ean = product_data.Value.ean;
              if(context.upload_order_product_name == Context.UploadOrderProductNames.BaseLinker) {
                string productName = null;
                if (product_data.Value.text_fields.ContainsKey("name")) productName = product_data.Value.text_fields["name"]?.ToString();
                if (string.IsNullOrEmpty(productName)) productName = product_data.Value.name;
                if(!string.IsNullOrEmpty(productName)) product.name = productName;
              }
            }
          }
        }
      }

      foreach (var item in products) {
        AddOrderProduct(item, order_bl);
      }

      var requestParameters = MapOrderHeader(order_erp);

      // Only these properties are patched. Status, date, currency, paid, delivery method and
      // delivery price from the mapped header are never sent here, so an existing order keeps its
      // own values for them.
      var patchProperties = new List<string>() {
        nameof(requestParameters.payment_method),
        nameof(requestParameters.admin_comments),
        nameof(requestParameters.email),
        nameof(requestParameters.phone),
        nameof(requestParameters.delivery_fullname),
        nameof(requestParameters.delivery_company),
        nameof(requestParameters.delivery_address),
        nameof(requestParameters.delivery_postcode),
        nameof(requestParameters.delivery_city),
        nameof(requestParameters.delivery_country_code),
        nameof(requestParameters.invoice_fullname),
        nameof(requestParameters.invoice_company),
        nameof(requestParameters.invoice_nip),
        nameof(requestParameters.invoice_address),
        nameof(requestParameters.invoice_postcode),
        nameof(requestParameters.invoice_city),
        nameof(requestParameters.invoice_country_code),
        nameof(requestParameters.want_invoice)
      };
      // The extra fields join the patch only when the order supplied them, so an order without
      // them leaves the stored values alone.
      if (requestParameters.extra_field_1 != null) {
        patchProperties.Add(nameof(requestParameters.extra_field_1));
      }
      if (requestParameters.extra_field_2 != null) {
        patchProperties.Add(nameof(requestParameters.extra_field_2));
      }
      if (requestParameters.custom_extra_fields != null) {
        patchProperties.Add(nameof(requestParameters.custom_extra_fields));
      }

      var patchRequest = new Dictionary<string, object>();

      // Reflection copies each listed public property by name, including null values, so a blank
      // value in the order data is sent as null rather than skipped.
      foreach (var property in requestParameters.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)) {
        if (patchProperties.Contains(property.Name)) {
          var value = property.GetValue(requestParameters);
          patchRequest[property.Name] = value;
        }
      }
      if (patchRequest.Any()) {
        patchRequest["order_id"] = order_bl.order_id;
        var result = client.PostCommand("setOrderFields", patchRequest);
        CheckForError(result);
      }

      
      return order_bl.order_id;
    }

    /// <summary>
    /// Copies the public instance properties of both objects into one dictionary. On a name clash,
    /// obj2's value wins; AddOrderProduct relies on this to attach order_id to a mapped product.
    /// </summary>
    static Dictionary<string, object> Merge(object obj1, object obj2) {
      var result = new Dictionary<string, object>();

      foreach (var property in obj1.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)) {
        var value = property.GetValue(obj1);
        result[property.Name] = value;
      }
      foreach (var property in obj2.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)) {
        var value = property.GetValue(obj2);
        result[property.Name] = value;
      }

      return result;
    }

    void AddOrderProduct(Types.AddOrder.Request.Product item, Types.Orders.Order order_bl) {
      var patch = Merge(item, new { order_id = order_bl.order_id });
      var result = client.PostCommand("addOrderProduct", patch);
      CheckForError(result);
    }

    /// <summary>
    /// Removes a line by its order_product_id within the given order.
    /// </summary>
    void DeleteOrderProduct(Types.Orders.Product item, Types.Orders.Order order_bl) {
      var patch = new { order_id = order_bl.order_id, order_product_id = item.order_product_id };
      var result = client.PostCommand("deleteOrderProduct", patch);
      CheckForError(result);
    }

    /// <summary>
    /// When aggregated order ids are present, patches that existing order; Single throws if there
    /// is more than one. Otherwise, creates a new order. Either way, it returns the order id.
    /// </summary>
    public long UploadOrder(Broker.BrokerTypes.Order order) {
      if(order.aggr_orders_ids?.Any() == true) {
        return PatchOrder(order, order.aggr_orders_ids.Single());
      } else {
        return AddOrder(order);
      }
    }

    /// <summary>
    /// The panel links put the id in the URL fragment and are built without any request.
    /// </summary>
    public string GetOrderUrl(long order_id) {
      return string.Format("https://panel.baselinker.com/orders.php#order:{0}", order_id);
    }
    public string GetReturnOrderUrl(long order_return_id) {
      return string.Format("https://panel.baselinker.com/orders_returns.php#return:{0}", order_return_id);
    }

    /// <summary>
    /// Builds a login link whose redirect parameter is pre-encoded and carries the export template
    /// id and the inventory id.
    /// </summary>
    public string CreateProductMapXmlUrl() {
      var url = "https://login.baselinker.com/?logged_out_from=panel-c&redirect=%2Finventory_export.php%3Ftemplate_id%3D" + context.product_map_export_template_id + "%26inventory_id%3D" + context.inventory.id + "%26inventory_type%3D0";
      return url;
    }
    /// <summary>
    /// Created in the constructor over LoadProductMap; the static field below is what actually
    /// holds the map.
    /// </summary>
    Lazy<Types.ProductMapXml.products> products_map;
    static Types.ProductMapXml.products cache_products_map;
    /// <summary>
    /// Reads and XML-deserializes the map on the first call only. After that, the static cache is
    /// returned and the path argument is ignored, so the first file loaded in the process is used
    /// by every instance. A null path falls back to context.product_map_path.
    /// </summary>
    public Types.ProductMapXml.products LoadProductMap(string path = null) {
      if (cache_products_map == null) {
        Types.ProductMapXml.products result = null;
        if (path == null) {
          path = context.product_map_path;
        }
        var content = System.IO.File.ReadAllText(path);
        result = Broker.BrokerHelpers.XmlHelper.Deserialize<Types.ProductMapXml.products>(content);
        cache_products_map = result;
      }
      return cache_products_map;
    }

    /// <summary>
    /// Builds a product map from the remote inventory. It lists all products, then sends one data
    /// request per product to read its variants, and omits products without variants. Progress is
    /// reported as 1 at the start, then as a per-product percentage, then as 100 at the end.
    /// </summary>
    public Types.ProductMapXml.products CreateProductMap(Action<Tuple<int, string>> progress = null) {
      var result = new Types.ProductMapXml.products();

      var products = new List<Types.ProductMapXml.productsProduct>();

      if (progress != null) {
        progress(new Tuple<int, string>(1, "Pobieranie listy towarów"));
      }

      var remote_products = GetProductList_MW();

      var product_count = remote_products.Count();

      if (product_count > 0) {
        int i = 0;
        foreach (var remote_product in remote_products) {

          // The percentage is computed before counting the current product; with 4 products, the
          // steps are 0, 25, 50 and 75, while the message shows "1 z 4 (0%)" for the first.
          var percent = (int)Math.Round((decimal)i / product_count * BaselinkerApiMaximiumReturnedItemsCount);
          i++;

          progress?.Invoke(new Tuple<int, string>(percent, $"{i} z {product_count} ({percent}%)"));

          var product = new Types.ProductMapXml.productsProduct();
          product.ean = remote_product.Value.ean;
          product.sku = remote_product.Value.sku;
          product.product_id = remote_product.Key;
          product.name = remote_product.Value.name;

          var remote_product_data = GetProducts_MW(new long[] { remote_product.Key });
          var remote_variants = remote_product_data.products[remote_product.Key].variants;
          var variants = new List<Types.ProductMapXml.productsProductVariant>();
          if(remote_variants?.Any() == true) {
            foreach(var variant in remote_variants) {
              var variantDo = new Types.ProductMapXml.productsProductVariant();
              variantDo.variant_id = variant.Key;
              variantDo.variant_ean = variant.Value.ean;
              variantDo.variant_sku = variant.Value.sku;
              variantDo.variant_name = variant.Value.name;
              variants.Add(variantDo);
            }
          } else {
            // A product with no variants is left out of the map entirely, though the counter has
            // already advanced, so progress still moves.
            continue;
          }
          product.variants = variants.ToArray();
          products.Add(product);
        }
      }

      if (progress != null) {
        progress(new Tuple<int, string>(BaselinkerApiMaximiumReturnedItemsCount, $"{product_count} z {product_count} (100%)"));
      }

      result.product = products.ToArray();
      return result;
    }

    /// <summary>
    /// Flattens the source map into pairs whose id is "kind/sourceId" and whose name is the
    /// source's name; kind "shop" with source "12" named "Main" gives id "shop/12".
    /// </summary>
    public IEnumerable<IdNamePair> GetOrderSources() {
      return order_sources.Value.sources.SelectMany(kind => kind.Value.Select(src => new IdNamePair(String.Format("{0}/{1}",kind.Key,src.Key), src.Value)));
    }

    /// <summary>
    /// Registers a shipping number on an order with the current time as pickup date, and never
    /// throws: any failure is caught and reported as success false with the exception message. A
    /// provider is matched against courier names or codes, ignoring case, and an unknown provider
    /// fails before any package request.
    /// </summary>
    public CommandResult SetOrderShippingNumber(long order_id, string shipping_number, string provider) {
      var result = new CommandResult();
      result.success = true;
      try {
        var parameters = new Dictionary<string, object> {
          { "order_id", order_id },
          { "package_number", shipping_number },
          {"pickup_date", DateTimeOffset.Now.ToUnixTimeSeconds()}
        };

        if (!String.IsNullOrEmpty(provider)) {
          string courier_code = this.courier_list.Value.couriers.Where(c => string.Compare(c.name, provider, true) == 0 || string.Compare(c.code, provider, true) == 0)?.FirstOrDefault()?.code;
          if(String.IsNullOrEmpty(courier_code)) {
            throw new Exception("Nie znaleziono przewoźnika o nazwie lub kodzie '" + provider + "'");
          }
          parameters["courier_code"] = courier_code;
        }

        var queryString = client.PostCommand("createPackageManual", parameters);
        
        try {
          CheckForError(queryString);
        } catch(Exception e) {
          // An error whose message contains this fixed text is swallowed, so the call still
          // reports success.
          if(e.Message?.IndexOf("Przesyłka o podanym numerze nadawczym już istnieje w zamówieniu", StringComparison.OrdinalIgnoreCase) > -1) {
          } else {
            throw;
          }
        }
      } catch (Exception ex) {
        result.success = false;
        result.message = ex.Message;
      }
      return result;
    }

    /// <summary>
    /// Resolves each key to an order extra field id by name, ignoring case, and throws before
    /// sending anything if any name is unknown. Null values are sent as empty strings, and all
    /// fields go in one setOrderFields request.
    /// </summary>
    public void SetOrderAdditionalFields(long order_id, Dictionary<string, object> fields) {
      var extra_fields = new Dictionary<string, string>();
      foreach(var field in fields) {
        var extra_field = this.order_extra_fields.Value.Where(ef => String.Compare(ef.name, field.Key, true) == 0).FirstOrDefault()?.extra_field_id;
        if(string.IsNullOrEmpty(extra_field)) {
          throw new Exception("Nie znaleziono pola zamówienia o nazwie '" + field.Key + "' w systemie BaseLinker");
        }
        extra_fields[extra_field] = field.Value?.ToString() ?? String.Empty;
      }
      
      var patchRequest = new Dictionary<string, object> { { "order_id", order_id }, { "custom_extra_fields", extra_fields } };

      var result = client.PostCommand("setOrderFields", patchRequest);
      CheckForError(result);
    }

    /// <summary>
    /// Each filter is sent only when given: event_id_from becomes last_log_id, and event types go
    /// as an array. A response without logs yields an empty sequence rather than null.
    /// </summary>
    public IEnumerable<Types.OrderJournal.Log> GetJournal(long? event_id_from, long? order_id, List<int> bl_event_types) {
      var parameters = new Dictionary<string, object>();
      if(event_id_from != null) {
        parameters["last_log_id"] = event_id_from.Value;
      }
      if(order_id != null) {
        parameters["order_id"] = order_id.Value;
      }
      if(bl_event_types?.Any() == true) {
        parameters["logs_types"] = bl_event_types.ToArray();
      }
      var result = client.PostCommand("getJournalList", parameters);
      CheckForError(result);
      var jresult = Newtonsoft.Json.JsonConvert.DeserializeObject<Types.OrderJournal>(result);
      return jresult?.logs ?? Enumerable.Empty<Types.OrderJournal.Log>();
    }
  }
}

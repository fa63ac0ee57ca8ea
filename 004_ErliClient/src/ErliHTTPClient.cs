/*
 * Wraps a shop REST API behind one HttpGateway whose base address, bearer token, per-minute
 * request rate and timeout come from the Context. Most calls run through SendWithCts, which gives
 * each operation its own five-minute cancellation token. Paged searches hand
 * ErliRequestService.GetResultForAllPages a body builder per cursor, the POST call and selectors
 * for the cursor and the result key. Orders fetched by GetOrderList or GetOrdersBy are stored in
 * an in-memory cache keyed by order id, and GetOrdersById reads that cache before requesting only
 * the ids it lacks. Batch product updates report failures as response entries rather than
 * throwing.
 */
using Broker.BrokerTypes;
using Broker.Infrastructure;
using ErliClient.Factories;
using ErliClient.Helpers;
using ErliClient.Services;
using ErliClient.Types;
using Newtonsoft.Json;
using SolvonixTools.Helpers.DataHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

#nullable enable
namespace ErliClient
{
	public class ErliHTTPClient : IDisposable
	{
		/// <summary>
		/// Kept so CreateProduct can pass the same Context to the product factory.
		/// </summary>
		private Context _context;
		private readonly HttpGateway _httpGateway;

		/// <summary>
		/// These lazies make no request until Value is first read. With PublicationOnly, threads
		/// that race on the first read may each start a request, and only one resulting task is
		/// kept. Because the factories return tasks, a failed request is stored as a faulted task,
		/// and later reads get that same failure.
		/// </summary>
		public readonly Lazy<Task<IEnumerable<ErliManufacturer>>> ManufacturerList;
		public readonly Lazy<Task<IEnumerable<IdNamePair>>> PaymentMethods;
		public readonly Lazy<Task<IEnumerable<string>>> DeliveryVendors;
		public readonly Lazy<Task<ErliStoreInfo>> StoreInfo;

		/// <summary>
		/// Posts the tracking number and delivery vendor for an order to shipping/external and
		/// discards the response. Gateway exceptions reach the caller unchanged.
		/// </summary>
		public async Task SetOrderShippmentNumber(string erliOrderId, string shippingNumber, string provider)
		{
			ErliShippmentAddRequest body = new()
			{
				Vendor = provider,
				TrackingNumber = shippingNumber,
				OrderId = erliOrderId
			};

			_ = await SendWithCts(ct =>
				_httpGateway.PostAsync($"shipping/external", body, ct, "application/json"));
		}

		/// <summary>
		/// Filled by GetOrderList, GetOrdersBy and GetOrdersById. A later fetch of the same id
		/// overwrites the entry, and nothing here removes entries.
		/// </summary>
		private readonly Dictionary<string, ErliOrder> _ordersCache = [];

		/// <summary>
		/// Only configures the gateway and the lazies, so constructing the client sends no request.
		/// RequestTimeout is read as seconds.
		/// </summary>
		public ErliHTTPClient(Context context)
		{
			_context = context;

			_httpGateway = new HttpGateway(
				new HttpGatewayOptions
				{
					BaseAddress = $"{context.ErliUrl}/svc/shop-api/",
					MaxRequestPerMinute = context.MaxRequestRate,
					Timeout = TimeSpan.FromSeconds(context.RequestTimeout),
					AuthorizationHeader = new AuthenticationHeaderValue("Bearer", context.AccessToken)
				});

			ManufacturerList = new Lazy<Task<IEnumerable<ErliManufacturer>>>(
				() => GetManufacturerList(),
				LazyThreadSafetyMode.PublicationOnly);

			// Payment methods are derived from at most 1000 payments, read 200 per page. A method
			// used by none of those payments does not appear.
			PaymentMethods = new Lazy<Task<IEnumerable<IdNamePair>>>(
				() => GetPaymentMethods(null, 200, 1000),
				LazyThreadSafetyMode.PublicationOnly);

			DeliveryVendors = new Lazy<Task<IEnumerable<string>>>(
				() => GetDeliveryVendors(),
				LazyThreadSafetyMode.PublicationOnly);

			StoreInfo = new Lazy<Task<ErliStoreInfo>>(
				() => GetStoreInfo(),
				LazyThreadSafetyMode.PublicationOnly);
		}

		/// <summary>
		/// Returns an already completed task around the constructor and does no I/O.
		/// </summary>
		public static Task<ErliHTTPClient> CreateAsync(Context context) => Task.FromResult(new ErliHTTPClient(context));
		/// <summary>
		/// Returns false only when the "me" response deserialises to null, such as a JSON null
		/// body. Request or parse errors are thrown from GetStoreInfo, not turned into false.
		/// </summary>
		public async Task<bool> TestAsync()
		{
			ErliStoreInfo storeInfo = await GetStoreInfo().ConfigureAwait(false);

			if (storeInfo != null)
				return true;

			return false;
		}

		public async Task<ErliStoreInfo> GetStoreInfo()
		{
			try
			{
				string storeInfoJson = await _httpGateway.GetAsync($"me", default(CancellationToken)).ConfigureAwait(false);
				ErliStoreInfo? storeInfo = JsonConvert.DeserializeObject<ErliStoreInfo>(storeInfoJson);

				return storeInfo!;
			}
			catch (Exception ex)
			{
				// Callers receive a plain Exception that carries only the original message, not
				// the original type.
				throw new Exception(ex.Message);
			}
		}

		public void Dispose()
		{
			_httpGateway?.Dispose();
		}

		public async Task<IEnumerable<ErliManufacturer>> GetManufacturerList()
		{
			return await SendWithCts(ct => HttpGateway.SendAndDeserialize<IEnumerable<ErliManufacturer>>(
				() => _httpGateway.GetAsync($"dictionaries/responsibleProducers", ct)));
		}

		/// <summary>
		/// Pages through categories with its own cursor loop, and one token source covers every
		/// page. Example with batchSize 200 and 450 categories: the first page returns 200, the
		/// second (cursor = Id of the 200th item) returns 200, and the third returns 50, which ends
		/// the loop with 450 items.
		/// </summary>
		public async Task<IEnumerable<ErliProductCategory>> GetCategoryList(int batchSize = 200)
		{
			List<ErliProductCategory> output = [];
			int lastCursor = 0;
			HashSet<int> seenCursors = [];
			using var cts = CreateCts();

			while (true)
			{
				// A cursor of 0 marks the first page, so the first body omits the cursor.
				object body = lastCursor != 0
					? new { cursor = lastCursor, limit = batchSize }
					: new { limit = batchSize };

				List<ErliProductCategory> categories =
					await HttpGateway.SendAndDeserialize<List<ErliProductCategory>>(() =>
							_httpGateway.PostAsync("dictionaries/category/_search", body, cts.Token, "application/json"));

				if (categories.Count == 0)
					break;

				output.AddRange(categories);

				if (categories.Count < batchSize)
					break;

				// The next cursor is the Id of the last category on this page.
				int newCursor = categories.Last().Id;

				// Sending a cursor of 0 would restart from the first page, so the loop stops
				// instead.
				if (newCursor == 0)
					break;

				// A cursor already used would request the same page again forever, so a repeat
				// ends the loop.
				if (!seenCursors.Add(newCursor))
					break;

				lastCursor = newCursor;
			}

			return output;
		}

		public async Task<IEnumerable<string>> GetDeliveryVendors()
		{
			return await SendWithCts(ct => HttpGateway.SendAndDeserialize<IEnumerable<string>>(
				() => _httpGateway.GetAsync($"dictionaries/deliveryVendors", ct)));
		}

		public async Task<IEnumerable<ErliShippingMethod>> GetShippingMethods()
		{
			return await SendWithCts(ct => HttpGateway.SendAndDeserialize<IEnumerable<ErliShippingMethod>>(
				() => _httpGateway.GetAsync($"dictionaries/shippingMethods", ct)));
		}

		private CancellationTokenSource CreateCts(TimeSpan? timeout = null)
		{
			return new CancellationTokenSource(timeout ?? TimeSpan.FromMinutes(5));
		}

		/// <summary>
		/// The token source is disposed once the awaited operation finishes. The operation must
		/// therefore complete within this await and must not keep using ct afterward.
		/// </summary>
		private async Task<T> SendWithCts<T>(Func<CancellationToken, Task<T>> operation)
		{
			using var cts = CreateCts();
			return await operation(cts.Token).ConfigureAwait(false);
		}

		/// <summary>
		/// Blank ids are dropped and duplicates removed. If any ids remain, the search filters by
		/// them and passes them on as the requested keys. Otherwise all payments are paged. The
		/// payment Id, as a string, serves as both the cursor and the key.
		/// </summary>
		public async Task<ErliPageResult<ErliPayment, string>> GetPayments(
			IEnumerable<string>? paymentIds,
			int batchSize = 200,
			int? limit = null)
		{
			List<string> paymentIdList = paymentIds?
				.Where(x => !string.IsNullOrWhiteSpace(x))
				.Distinct()
				.ToList() ?? [];

			bool hasPaymentIds = paymentIdList.Any();

			ErliPageResult<ErliPayment, string> output = await SendWithCts(ct =>
			{
				return ErliRequestService.GetResultForAllPages<ErliPayment, string>(
					lastCursor => hasPaymentIds
						? ErliPaymentSearchFactory.CreateByIds(paymentIdList, lastCursor, batchSize)
						: ErliPaymentSearchFactory.Create(lastCursor, batchSize),
					body => _httpGateway.PostAsync("payments/_search", body, ct, "application/json"),
					payment => payment.Id.ToString(),
					payment => payment.Id.ToString(),
					hasPaymentIds ? paymentIdList : null,
					batchSize,
					limit,
					ct);
			});

			return output;
		}

		public async Task<IEnumerable<IdNamePair>> GetPaymentMethods(
			IEnumerable<string>? paymentIds = null,
			int batchSize = 200,
			int limit = 1000)
		{
			var payments = await GetPayments(paymentIds, batchSize, limit);

			// Groups payments by MethodCode. Each group's name comes from the first payment in it.
			return payments.Items
				.GroupBy(x => x.MethodCode)
				.Select(g => new IdNamePair
				{
					id = g.Key,
					name = g.First().MethodName
				})
				.ToList();
		}

		/// <summary>
		/// The values in orderStatusIds are searched as order ids (OrderFilteringMode.id), after
		/// blanks and duplicates are removed. Each order's Cursor drives paging and its Id is the
		/// result key. Every fetched order is written to the cache.
		/// </summary>
		public async Task<ErliPageResult<ErliOrder, string>> GetOrderList(IEnumerable<string>? orderStatusIds = null, int batchSize = 200, int limit = 200)
		{
			List<string> orderIds = orderStatusIds?.Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList() ?? [];
			bool hasOrderIds = orderIds.Any();

			var output = await SendWithCts(ct =>
			{
				return ErliRequestService.GetResultForAllPages<ErliOrder, string>(
					lastCursor => hasOrderIds ? ErliOrderSearchFactory.CreateBy(Context.OrderFilteringMode.id, orderIds, lastCursor, batchSize) : ErliOrderSearchFactory.Create(lastCursor, batchSize),
					body => _httpGateway.PostAsync("orders/_search", body, ct, "application/json"),
					order => order.Cursor,
					order => order.Id,
					hasOrderIds ? orderIds : null,
					batchSize,
					limit,
					ct);
			});

			foreach (var item in output.Items)
				_ordersCache[item.Id] = item;

			return output;
		}

		/// <summary>
		/// The values go to the factory unfiltered. No requested keys are passed, so the result
		/// does not track which values were resolved.
		/// </summary>
		public async Task<ErliPageResult<ErliOrder, string>> GetOrdersBy(Context.OrderFilteringMode type, IEnumerable<object> values, int batchSize = 200, int? limit = null)
		{
			ErliPageResult<ErliOrder, string> output = await SendWithCts(ct =>
			{
				return ErliRequestService.GetResultForAllPages<ErliOrder, string>(
						lastCursor => ErliOrderSearchFactory.CreateBy(type, values, lastCursor, batchSize),
						body => _httpGateway.PostAsync("orders/_search", body, ct, "application/json"),
						order => order.Cursor,
						order => order.Id,
						null,
						batchSize,
						limit,
						ct);
			});

			foreach (var item in output.Items)
			{
				_ordersCache[item.Id] = item;
			}

			return output;
		}

		public async Task<ErliPageResult<ErliOrder, string>> GetOrderReturnList(IEnumerable<string> orderStatusIds, int batchSize = 200)
		{
			// The default limit of 200 applies, so returned orders are picked from at most 200
			// orders. GetOrderList filters by order id, so the status ids are not passed on.
			var output = await GetOrderList(null, batchSize);

			// Keeps only orders whose SellerStatus equals "returned", ignoring case. Requested,
			// Resolved, Unresolved and PageErrors are copied unchanged, so they describe every
			// fetched order, not only the returned ones.
			var result = new ErliPageResult<ErliOrder, string>
			{
				Items = output.Items.Where(x => string.Equals(x.SellerStatus, "returned", StringComparison.OrdinalIgnoreCase)).ToList(),
				PageErrors = output.PageErrors,
				Requested = output.Requested,
				Resolved = output.Resolved,
				Unresolved = output.Unresolved
			};

			return result;
		}

		/// <summary>
		/// Makes a direct GET for a single order. It neither reads nor fills the order cache.
		/// </summary>
		public async Task<ErliOrder> GetOrderById(string orderId)
		{
			using var cts = CreateCts();

			return await HttpGateway.SendAndDeserialize<ErliOrder>(
				() => _httpGateway.GetAsync($"orders/{orderId}", cts.Token));
		}

		/// <summary>
		/// Example: for ids A, B and C where only A is cached, A is resolved from the cache, and B
		/// and C are fetched through GetOrderList. Their resolved and unresolved keys and any page
		/// errors are merged into one result.
		/// </summary>
		public async Task<ErliPageResult<ErliOrder, string>> GetOrdersById(IEnumerable<string> orderIds, int batchSize = 200)
		{
			var result = new ErliPageResult<ErliOrder, string>();
			List<string> requestedOrderIds = orderIds?.Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList() ?? [];
			List<string> missingOrderIds = [];

			foreach (var orderId in requestedOrderIds)
			{
				result.Requested.Add(orderId);
				if (_ordersCache.TryGetValue(orderId, out var cachedOrder))
				{
					result.Items.Add(cachedOrder);
					result.Resolved.Add(orderId);
				}
				else
				{
					missingOrderIds.Add(orderId);
				}
			}

			if (missingOrderIds.Count > 0)
			{
				var fetchResult = await GetOrderList(missingOrderIds, batchSize);
				result.Items.AddRange(fetchResult.Items);
				result.PageErrors.AddRange(fetchResult.PageErrors);
				foreach (var key in fetchResult.Resolved) result.Resolved.Add(key);
				foreach (var key in fetchResult.Unresolved) result.Unresolved.Add(key);

				foreach (var item in fetchResult.Items)
					_ordersCache[item.Id] = item;
			}

			// If any page failed, every requested id that was not resolved is also recorded as
			// unresolved.
			if (result.PageErrors.Count > 0)
			{
				HashSet<string> unresolvedFromRequested = new(result.Requested);
				unresolvedFromRequested.ExceptWith(result.Resolved);
				foreach (var key in unresolvedFromRequested)
					result.Unresolved.Add(key);
			}

			return result;
		}

		public async Task SetOrderStatus(string orderId, string status)
		{
			try
			{
				var body = new
				{
					status = status
				};

				_ = await SendWithCts(ct => _httpGateway.PatchAsync($"orders/{orderId}/status", body, ct, "application/json"));
			}
			catch (Exception ex)
			{
				// Wraps any failure in a new exception with a Polish message that includes the
				// original message.
				throw new Exception($"Status zamówienia nie został zaktualizowany. Błąd: {ex.Message}");
			}
		}

		/// <summary>
		/// Here limit is the page size. No total cap is passed, and ExternalId serves as both
		/// cursor and key.
		/// </summary>
		public async Task<ErliPageResult<ErliProduct, string>> GetProductList(int limit = 200)
		{
			return await SendWithCts(ct => ErliRequestService.GetResultForAllPages<ErliProduct, string>(
						lastCursor => ErliProductSearchFactory.Create(lastCursor, limit),
						body => _httpGateway.PostAsync("products/_search", body, ct, "application/json"),
						product => product.ExternalId,
						product => product.ExternalId,
						null,
						limit,
						null,
						ct));
		}

		public async Task<Dictionary<string, ErliProduct>> GetProductsByIdAsDictionary(
			IEnumerable<string> ids,
			string searchBy = "externalId",
			int limit = 200)
		{
			Dictionary<string, ErliProduct> output = new();
			var products = await GetProductsById(ids, searchBy, limit);

			foreach (var product in products.Items)
			{
				// The dictionary key follows searchBy, and unknown values fall back to ExternalId.
				// Products with a blank key are skipped, and a later product with the same key
				// replaces an earlier one.
				string key = searchBy switch
				{
					"externalId" => product.ExternalId,
					"ean" => product.Ean,
					"symbol" => product.Sku,
					"marketplaceId" => product.MarketplaceId.ToString(),
					_ => product.ExternalId
				};

				if (string.IsNullOrWhiteSpace(key))
					continue;

				output[key] = product;
			}

			return output;
		}

		/// <summary>
		/// Paging always uses ExternalId as the cursor, whichever field is searched.
		/// </summary>
		public async Task<ErliPageResult<ErliProduct, string>> GetProductsById(IEnumerable<string> ids, string searchBy = "externalId", int batchSize = 200)
		{
			List<string> statusIds = ids?.ToList() ?? [];

			return await SendWithCts(ct => ErliRequestService.GetResultForAllPages<ErliProduct, string>(
						lastCursor => ErliProductSearchFactory.CreateByIds(statusIds, searchBy, lastCursor, batchSize),
						body => _httpGateway.PostAsync("products/_search", body, ct, "application/json"),
						product => product.ExternalId,
						// The key is the field searched by, as the ids given are values of it.
						product => searchBy switch
						{
							"ean" => product.Ean,
							"symbol" => product.Sku,
							"marketplaceId" => product.MarketplaceId.ToString(),
							_ => product.ExternalId
						},
						ids,
						batchSize,
						null,
						ct));
		}

		/// <summary>
		/// The external id is generated locally, used in the request path and returned. If the POST
		/// throws, the exception propagates and the id is not returned.
		/// </summary>
		public async Task<string> CreateProduct(Product product, string? definedSku = null, string? definedEan = null)
		{
			string externalId = ErliHelper.GenerateId(8);
			ErliProductCreate body = ErliProductCreateFactory.Create(product, _context, definedSku, definedEan);

			_ = await SendWithCts(ct => _httpGateway.PostAsync($"products/{externalId}", body, ct, "application/json"));

			return externalId;
		}

		/// <summary>
		/// Request failures never escape. Each outcome is returned as a CommandResult tagged with
		/// the product's local_id.
		/// </summary>
		public async Task<CommandResult> UpdateProduct(Product product, ErliProduct erliProduct, ErliUpdateProperties updateProperties)
		{
			try
			{
				var body = ErliUpdateProductFactory.Create<ErliProductPatch>(product, erliProduct, updateProperties);

				_ = await SendWithCts(ct => _httpGateway.PatchAsync($"products/{erliProduct.ExternalId}", body, ct, "application/json"));

				return new CommandResult
				{
					id = product.local_id.Value,
					success = true,
					message = $"Zaktualizowano produkt '{product.symbol}' (#{erliProduct.ExternalId})."
				};
			}
			catch (Exception ex)
			{
				return new CommandResult
				{
					id = product.local_id.Value,
					success = false,
					message = $"Nie udało się zaktualizować produktu '{product.symbol}': {ex.Message}"
				};
			}
		}

		/// <summary>
		/// Splits products into chunks of batchSize and sends one PATCH per chunk. For example, 250
		/// products with batchSize 100 become three requests of 100, 100 and 50. Every product ends
		/// up with a result entry, real or synthetic, unless the call aborts early.
		/// </summary>
		public async Task<List<ErliBatchUpdateResponse>> UpdateProducts(IEnumerable<(Product Product, ErliProduct ErliProduct)> products,
			ErliUpdateProperties updateProperties,
			int batchSize = 100)
		{
			List<ErliBatchUpdateResponse> results = [];
			List<(Product Product, ErliProduct ErliProduct)> productList = products?.ToList() ?? [];
			if (productList.Count == 0) return results;

			var batches = productList.ChunkBy(batchSize).ToList();

			foreach (var batch in batches)
			{
				// This runs outside the try, so two products in one chunk whose ExternalIds match
				// when case is ignored make ToDictionary throw and abort the whole call.
				Dictionary<string, Product> batchMap = batch
					.ToDictionary(x => x.Item2.ExternalId, x => x.Product, StringComparer.OrdinalIgnoreCase);

				try
				{
					var body = batch
						.Select(x => ErliUpdateProductFactory.Create<ErliProductBatchUpdate>(x.Product, x.ErliProduct, updateProperties))
						.ToList();

					var productUpdateResult = await SendWithCts(ct => HttpGateway.SendAndDeserialize<List<ErliBatchUpdateResponse>>(
							reqBody => _httpGateway.PatchAsync($"products/batch-update", reqBody, ct, "application/json"),
							body));

					results.AddRange(productUpdateResult);

					// Response items are matched to the chunk by ExternalId, ignoring case. Items
					// with a blank ExternalId match nothing.
					HashSet<string?> processedProductIds = new(productUpdateResult
						.Where(x => !string.IsNullOrWhiteSpace(x.ExternalId))
						.Select(x => x.ExternalId),
						StringComparer.OrdinalIgnoreCase);

					// Build one error per unprocessed product
					foreach (var missingProduct in batch.Where(x => !processedProductIds.Contains(x.ErliProduct.ExternalId)))
					{
						results.Add(new ErliBatchUpdateResponse
						{
							ExternalId = missingProduct.ErliProduct.ExternalId,
							Status = 500,
							Error = new ErliBatchUpdateResponseError
							{
								Name = "Missing batch response item",
								Message = $"API nie zwróciło wyniku dla produktu '{missingProduct.Product.symbol}'."
							}
						});
					}
				}
				catch (Exception ex)
				{
					// When the request or its deserialisation fails, every product in the chunk
					// gets a status 500 entry named after the exception type, and the remaining
					// chunks are still sent.
					foreach (var item in batch)
					{
						results.Add(new ErliBatchUpdateResponse
						{
							ExternalId = item.ErliProduct.ExternalId,
							Status = 500,
							Error = new ErliBatchUpdateResponseError
							{
								Name = ex.GetType().Name,
								Message = $"Nie udało się zaktualizować produktu '{item.Product.symbol}': {ex.Message}"
							}
						});
					}
				}
			}

			return results;
		}
	}
}

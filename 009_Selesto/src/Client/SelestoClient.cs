/*
 * Client for a store's REST API that reads orders, returns, statuses and products, writes
 * products, order statuses and new orders, and converts between the store's JSON types and the
 * shared Order and Product types. Every call goes through one RESTClient built from the Context,
 * which also supplies URLs, page sizes, periods and which of three code fields identifies a
 * product. Status lists are fetched lazily once per instance, and returns are cached per status
 * until Dispose. The static product cache filled by GetProductList is shared by all instances and
 * is read by the product lookup, create and update paths. UpdateProducts first corrects symbol
 * case from that cache, then builds one payload per product, merges the payloads of variants of
 * one parent, and maps the store's done indexes back to input positions.
 */
using Broker.BrokerTypes;
using Newtonsoft.Json;
using Selesto.Client.Types;
using SetStatusRequest = Selesto.Client.Types.OrderStatuses.SetStatusRequest;
using SetStatusResponse = Selesto.Client.Types.OrderStatuses.SetStatusResponse;
using Updates = Selesto.Client.Types.OrderStatuses.Updates;
using OrderReturn = Selesto.Client.Types.StoreOrderReturn.OrderReturn;
using Selesto.Enum;
using Selesto.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selesto.Client
{
	public class SelestoClient : IDisposable
	{
		/// <summary>
		/// Keyed by return status id; a status is fetched only on its first request and reused
		/// until Dispose clears the dictionary.
		/// </summary>
		internal Dictionary<string, List<OrderReturn>> _orderReturnsCache = new Dictionary<string, List<OrderReturn>>();
		/// <summary>
		/// Static, so every instance shares it; GetProductList replaces it, and until then it is
		/// empty and every lookup in it finds nothing.
		/// </summary>
		private static List<StoreProduct> productCache = new List<StoreProduct>();
		private Lazy<IEnumerable<IdNamePair>> order_statuses;
		private Lazy<IEnumerable<IdNamePair>> order_return_statuses;
		public bool is_opened { get; private set; }
		public Context context { get; private set; }
		private RESTClient client { get; set; }

		public SelestoClient(Context context)
		{
			// Process-wide AppContext switch read by SocketsHttpHandler; it is set before the
			// RESTClient is constructed.
			AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2Support", false);
			this.context = context;
			client = new RESTClient(context);

			// The factory runs on the first read of Value and its result is kept for the life of
			// this instance; Select is deferred, so each enumeration of the result builds new
			// IdNamePair objects from the fetched array.
			order_statuses = new Lazy<IEnumerable<IdNamePair>>(() =>
			{
				var response = client.Get<Selesto.Client.Types.OrderStatuses.GetList[]>(context.MakeURL("order-statuses"), true, null);
				return response.Select(item => new IdNamePair(item.value, item.text));
			});

			order_return_statuses = new Lazy<IEnumerable<IdNamePair>>(() =>
			{
				var response = client.Get<Selesto.Client.Types.OrderStatuses.GetList[]>(context.MakeURL("return-statuses"), true, null);
				return response.Select(item => new IdNamePair(item.value, item.text));
			});
		}

		public void Test()
		{
			// Reading Value forces the status request, so a failing connection or configuration
			// surfaces as an exception here.
			var order_statuses = this.order_statuses.Value;
		}

		public IEnumerable<IdNamePair> GetOrderStatuses()
		{
			return order_statuses.Value;
		}

		/// <summary>
		/// A limit of 0 means no limit; page size shrinks to the limit when the limit is smaller,
		/// e.g. default 100 and limit 20 gives pages of 20.
		/// </summary>
		public GetOrderListCommandResult GetOrderList(List<string> order_statuses = null, int limit = 0)
		{
			var result = new GetOrderListCommandResult();

			int page_size = context.default_page_size;
			int page = 1;
			int max_page = -1;

			// A negative limit leaves the page size unchanged, and the loop condition is false for
			// it, so only the first page is read and no Take is applied.
			if ((limit > 0) && (limit < page_size))
			{
				page_size = limit;
			}

			string[] statusesFilter = new string[0];
			// With no statuses the filter is an empty array, which string.Join turns into an empty
			// statuses parameter.
			if (order_statuses?.Any() ?? false)
			{
				statusesFilter = order_statuses.ToArray();
			}

			PageResponse<Types.Orders.Order> page_result = null;

			do
			{
				page_result = client.Get<PageResponse<Selesto.Client.Types.Orders.Order>>(context.MakeURL("orders"), true,
					new
					{
						pageSize = page_size,
						statuses = string.Join(",", statusesFilter),
						period = context.default_order_period,
						sort = "createdAt",
						page = page
					}
				);

				foreach (var order in page_result.results)
				{
					var order_list_item = new OrderListItem();
					// The numeric id is derived from the order number, so the same number always
					// maps to the same id that GetOrdersBySubIds uses.
					order_list_item.id = Order.ComputeSubIdHashCode(order.no);
					order_list_item.sub_id = order.no;
					order_list_item.date = order.createdAt.FromUnixTimestamp().ToLocalTime();
					// Case-insensitive match against the lazily loaded status list; an unknown
					// status leaves Status null.
					order_list_item.Status = this.order_statuses.Value.FirstOrDefault(os => string.Compare(os.id, order.status, true) == 0);
					order_list_item.total = order.total.brutto;
					order_list_item.currency = order.total.currency?.ToUpper();
					order_list_item.notes = string.Join("; ", order.employeeComment?.OrderBy(ec => ec.timestamp).Select(ec => ec.text) ?? new string[0]);
					if (string.IsNullOrEmpty(order_list_item.currency)) order_list_item.currency = "PLN";
					order_list_item.notes = order.comment;

					// A present name gives the name followed by the email in parentheses;
					// otherwise the email alone is used, and "?" when both are blank.
					if (!string.IsNullOrEmpty(order.user?.name))
						order_list_item.customer_name = (order.user?.name + " (" + order.user?.email + ")").Trim();

					if (string.IsNullOrWhiteSpace(order_list_item.customer_name))
						order_list_item.customer_name = order.user?.email;

					if (string.IsNullOrWhiteSpace(order_list_item.customer_name))
						order_list_item.customer_name = "?";

					result.Orders.Add(order_list_item);

					// Stops mid-page once the limit is reached; the do-while condition then ends
					// paging as well.
					if ((limit > 0) && (result.Orders.Count() >= limit))
						break;
				}

				max_page = page_result.maxPage;

				page++;
			}
			while ((page <= max_page) && (((limit > 0) && (result.Orders.Count() < limit)) || (limit == 0)));

			// The final order is by local date, newest first, regardless of page order, and Take
			// then keeps at most limit items.
			result.Orders = result.Orders.OrderByDescending(oi => oi.date).ToList();

			if (limit > 0)
			{
				result.Orders = result.Orders.Take(limit).ToList();
			}

			return result;
        }

        /// <summary>
        /// Splits on spaces, keeping the last word as the last name: "A B C" gives first "A B" and
        /// last "C"; one word gives an empty last name, and a null or blank name is returned as the
        /// first name unchanged.
        /// </summary>
        static void SplitFirstLastName(string name, out string first_name, out string last_name)
        {
            first_name = name;
            last_name = "";
            if (string.IsNullOrWhiteSpace(name)) return;

            string[] parts = name.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (parts.Length == 1)
            {
                first_name = parts[0];
                last_name = "";
            }
            else
            {
                first_name = string.Join(" ", parts, 0, parts.Length - 1);
                last_name = parts[parts.Length - 1];
            }

        }

        /// <summary>
        /// Each sub id is fetched with its own request; any exception for one id is recorded in
        /// Errors and the loop moves on to the next id.
        /// </summary>
        public GetOrdersCommandResult GetOrdersBySubIds(List<string> sub_ids)
		{
			var result = new GetOrdersCommandResult();

			foreach (var o in sub_ids)
			{
				try
				{
					var orderResponse = client.Get<Selesto.Client.Types.Orders.Order>(context.MakeURL("orders/" + o), true, null);

					decimal order_positions_total = 0;

					var order = new Order();
					order.id = Order.ComputeSubIdHashCode(orderResponse.no);
					order.sub_id = orderResponse.no;
					order.date = orderResponse.createdAt.FromUnixTimestamp().ToLocalTime();
					order.Status = order_statuses.Value.FirstOrDefault(os => string.Compare(os.id, orderResponse.status, true) == 0);
					order.total = orderResponse.total.brutto;
					order.total_discount = orderResponse.total.codeDiscount;
					order.currency = orderResponse.total.currency?.ToUpper();
					order.shop_notes = string.Join("; ", orderResponse.employeeComment?.OrderBy(ec => ec.timestamp).Select(ec => ec.text) ?? new string[0]);
					if (string.IsNullOrEmpty(order.currency)) order.currency = "PLN";
					order.notes = orderResponse.comment;

					var customer_payment = new Customer();
					customer_payment.id = orderResponse.user?.id;
					customer_payment.email = orderResponse.user?.email;
					customer_payment.name = orderResponse.user?.companyDetails?.name;
					customer_payment.vat_id = orderResponse.user?.companyDetails?.nip;
					// First and last name are set only when the company name differs from the user
					// name, so a user whose name equals the company name keeps only the company
					// name.
					if (customer_payment.name != orderResponse.user?.name)
					{ 
                        SplitFirstLastName(orderResponse.user?.name, out string fn, out string ln);
						customer_payment.first_name = fn; 
						customer_payment.last_name = ln; 
					}
                    
					Types.Orders.Ship customer_payment_address = orderResponse.address.invoice;
					// The invoice address is used unless both its country and name are null, in
					// which case the shipping address is used instead.
					if((customer_payment_address?.country == null) && (customer_payment_address?.name == null))
						customer_payment_address = orderResponse.address.ship;
					// Parts are joined as "street number/apartment"; with street "Main", number
					// "5" and no apartment this yields "Main 5/", and the trims below reduce it to
					// "Main 5". All parts null give an empty string.
					customer_payment.address = customer_payment_address?.street + " " + customer_payment_address?.number + "/" + customer_payment_address?.apartment;
					customer_payment.address = customer_payment.address.Replace("  ", " ").Trim().TrimEnd(new char[] { '/' });
					customer_payment.postcode = customer_payment_address?.postCode;
					customer_payment.city = customer_payment_address?.city;
					// A missing country defaults to "PL"; a present one is upper-cased.
					customer_payment.country_iso_code = customer_payment_address?.country?.ToUpper() ?? "PL";
					customer_payment.phone = customer_payment_address?.phone;

					var customer_shipping = new Customer();
					customer_shipping.id = orderResponse.user?.id;
					customer_shipping.email = orderResponse.user?.email;
					customer_shipping.name = orderResponse.user?.companyDetails?.name;
					customer_shipping.vat_id = orderResponse.user?.companyDetails?.nip;
					if (customer_shipping.name != orderResponse.user?.name)
					{ 
                        SplitFirstLastName(orderResponse.user?.name, out string fn, out string ln);
						customer_shipping.first_name = fn; 
						customer_shipping.last_name = ln; 
					}
					// Shipping prefers the ship address and falls back to the invoice address, the
					// reverse of the payer choice above.
					var customer_shipping_address = orderResponse.address.ship ?? orderResponse.address.invoice;
					customer_shipping.address = customer_shipping_address?.street + " " + customer_shipping_address?.number + "/" + customer_shipping_address?.apartment;
					customer_shipping.address = customer_shipping.address.Replace("  ", " ").Trim().TrimEnd(new char[] { '/' });
					customer_shipping.postcode = customer_shipping_address?.postCode;
					customer_shipping.city = customer_shipping_address?.city;
					customer_shipping.country_iso_code = customer_shipping_address?.country?.ToUpper() ?? "PL";
					customer_shipping.phone = customer_shipping_address?.phone;

					// Only an order with neither payer nor recipient data fails; when one side is
					// empty, the other side's object is assigned to it, so both properties then
					// refer to the same Customer.
					if (customer_payment.IsEmpty() && customer_shipping.IsEmpty())
						throw new Exception("Brak danych płatnika i odbiorcy w zamówieniu.");

					if (customer_payment.IsEmpty())
						customer_payment = customer_shipping;

					if (customer_shipping.IsEmpty())
						customer_shipping = customer_payment;

					order.CustomerPayment = customer_payment;
					order.CustomerShipping = customer_shipping;

					order.payment_method = orderResponse.payment?.name;

					// Payment amount and date are filled only for paid orders, with the amount
					// taken as the full order total.
					if (orderResponse.paid)
					{
						order.payment_amount = order.total;
						order.payment_date = orderResponse.paidAt.FromUnixTimestamp().ToLocalTime();
					}

					order.Positions = ConvertStoreOrderPositionsToErpOrderPositions(orderResponse, out order_positions_total);

					result.Orders.Add(order);
				}
				catch (Exception ex)
				{
					result.Errors.Add(new LineError() { id = Order.ComputeSubIdHashCode(o), error = ex.Message, inner_exception = ex });
				}
			}

			return result;
		}

		/// <summary>
		/// Builds one position per product line plus an optional shipping line; total returns the
		/// sum of gross price times quantity over all of them.
		/// </summary>
		public List<OrderPosition> ConvertStoreOrderPositionsToErpOrderPositions(Selesto.Client.Types.Orders.Order order, out decimal total)
		{
			var positions = new List<OrderPosition>();
			total = 0;

			foreach (var product in order.products)
			{
				var position = new OrderPosition();
				position.type = OrderPosition.PositionType.Product;
				position.name = product.name ?? "";
				position.notes = product.variantText ?? "";
				position.quantity = product.quantity;
				// The symbol comes from whichever of the three code fields
				// context.product_id_field selects.
				position.symbol = product.GetCode(context.product_id_field);
				position.Price = new Price();
				// The charged price is the discounted value when the store sends one, otherwise
				// the regular gross and net price.
				position.Price.price_gross = product.price?.discountValue ?? product.price.brutto;
				position.Price.price_net = product.price?.discountValueNetto ?? product.price.netto;
				position.Price.vat_rate = product.price.vat;

				position.OriginalPrice = new Price();
				position.OriginalPrice.price_gross = product.price.brutto;
				position.OriginalPrice.price_net = product.price.netto;
				position.OriginalPrice.vat_rate = position.Price.vat_rate;

				// OriginalPrice is kept only when it is strictly higher than the charged price:
				// regular 100 and discounted 80 keep it, while no discount gives 100 and 100 and
				// drops it.
				if (position.OriginalPrice.price_gross <= position.Price.price_gross) position.OriginalPrice = null;

				total += position.Price.price_gross * position.quantity;

				positions.Add(position);
			}

			// Delivery becomes a Shipping position with quantity 1 only when it has a non-empty
			// name.
			if (!string.IsNullOrEmpty(order.delivery?.name))
			{
				var position = new OrderPosition();
				position.type = OrderPosition.PositionType.Shipping;
				position.name = order.delivery?.name;
				position.quantity = 1;
				position.Price = new Price();
				position.Price.price_gross = order.delivery.price.brutto;
				position.Price.price_net = order.delivery.price.netto;
				position.Price.vat_rate = order.delivery.price.vat;

				total += position.Price.price_gross * position.quantity;

				positions.Add(position);
			}

			return positions;
		}

		/// <summary>
		/// Looks only in the static product cache, with no request, and matches the symbol
		/// case-insensitively against a product's own code or any of its variant codes.
		/// </summary>
		public bool CheckIfProductExistInStore(string symbol)
		{
			return productCache.Where(x => (x.GetCode(context.product_id_field)?.Equals(symbol, StringComparison.OrdinalIgnoreCase) ?? false)
			  || x.variants.Any(y => y.GetCode(context.product_id_field) != null && y.GetCode(context.product_id_field).Equals(symbol, StringComparison.OrdinalIgnoreCase))).Any();
		}

		public StoreProduct GetProduct(string symbol, ProductIdFields productIdField)
		{
			// Only the first page of results is requested; the filter key depends on which code
			// field is used, and any other enum value adds no code filter, so the first product of
			// the unfiltered list is returned.
			var filter = new Dictionary<string, object>() { { "page", 1 } };
			switch (productIdField)
			{
				case ProductIdFields.Code:
					filter.Add("productCode1", symbol);
					break;
				case ProductIdFields.Code2:
					filter.Add("productCode2", symbol);
					break;
				case ProductIdFields.Code3:
					filter.Add("productCode3", symbol);
					break;
			}
			var response = client.Get<PageResponse<StoreProduct>>(context.MakeURL("products"), true, filter);

			return response.results?.FirstOrDefault();
		}

		/// <summary>
		/// Same as GetProduct but filters on the variant code parameters, returning the product
		/// that owns the matching variant.
		/// </summary>
		public StoreProduct GetProductVariant(string symbol, ProductIdFields productIdField)
		{
			var filter = new Dictionary<string, object>() { { "page", 1 } };

			switch (productIdField)
			{
				case ProductIdFields.Code:
					filter.Add("variantCode1", symbol);
					break;
				case ProductIdFields.Code2:
					filter.Add("variantCode2", symbol);
					break;
				case ProductIdFields.Code3:
					filter.Add("variantCode3", symbol);
					break;
			}

			var response = client.Get<PageResponse<StoreProduct>>(context.MakeURL("products"), true, filter);
			return response.results?.FirstOrDefault();
		}

		/// <summary>
		/// Writes the symbol into the product code, the first variant's code and both underscore
		/// fields for the configured field; the DTO must already hold at least one variant, and an
		/// unlisted field throws.
		/// </summary>
		public void SetIdField(string productSymbol, AddOrUpdateStoreProductDto productUpdateDto)
		{
			switch (context.product_id_field)
			{
				case ProductIdFields.Code:
					productUpdateDto.code = productSymbol;
					productUpdateDto.variants[0].code = productSymbol;
					productUpdateDto._variantCode1 = productSymbol;
					productUpdateDto._code1 = productSymbol;
					break;
				case ProductIdFields.Code2:
					productUpdateDto.code2 = productSymbol;
					productUpdateDto.variants[0].code2 = productSymbol;
					productUpdateDto._variantCode2 = productSymbol;
					productUpdateDto._code2 = productSymbol;
					break;
				case ProductIdFields.Code3:
					productUpdateDto.code3 = productSymbol;
					productUpdateDto.variants[0].code3 = productSymbol;
					productUpdateDto._variantCode3 = productSymbol;
					productUpdateDto._code3 = productSymbol;
					break;

				default:
					throw new NotImplementedException();
			}
		}

		public int[] CreateProducts(IEnumerable<Product> products)
		{
			// The payloads keep the input order, so the returned doneIndexes are positions in the
			// products sequence.
			var productUpdates = products.Select(x => CreateAddOrUpdateProductRequest(x)).ToArray();

			var addRequest = new AddOrUpdateStoreProductRequest
			{
				type = "ONLY_ADD",
				updates = productUpdates,
				updateConf = new UpdateStoreProductConfig()
			};
			var response = client.Post<BulkProductsResponse>(context.MakeURL("products/bulk"), null, addRequest, true);
			return response.doneIndexes;
		}

		/// <summary>
		/// Builds a one-variant payload whose product and variant share one price object; quantity
		/// null becomes 0.
		/// </summary>
		private AddOrUpdateStoreProductDto CreateAddOrUpdateProductRequest(Product product)
		{
			var attributes = GetStoreProductAttirbutes(product);
			var storePriceDto = GetUpdateStoreProductPriceDto(product);

			var productUpdateDto = new AddOrUpdateStoreProductDto()
			{
				origin = context.add_product_origin,
				name = new Name() { pl = product.name },
				price = storePriceDto,
				description = new Description() { pl = product.description },
				manufacturer = product.manufacturer,
				variants = new List<Variant>()
				{
					new Variant
					{
						attributes = attributes,
						count = product.quantity ?? 0,
						price = storePriceDto
					}
				}
			};

			// When a cached product owns a variant with this symbol (case-insensitive), the
			// payload is aimed at that parent; SingleOrDefault throws if more than one cached
			// product matches.
			var mainProduct = productCache.SingleOrDefault(x => x.variants.Any(GetVariantPredicate(product.symbol)));
			if (mainProduct is null)
			{
				SetIdField(product.symbol, productUpdateDto);
			}
			else
			{
				SetVariantIdField(mainProduct, product.symbol, productUpdateDto);
			}

			return productUpdateDto;
		}

		/// <summary>
		/// Puts the parent's code on the product level and underscore fields and the given symbol
		/// on the single variant, so payloads for sibling variants share one product-level code.
		/// </summary>
		private void SetVariantIdField(StoreProduct mainProduct, string productSymbol, AddOrUpdateStoreProductDto productUpdateDto)
		{
			switch (context.product_id_field)
			{
				case ProductIdFields.Code:
					productUpdateDto.code = mainProduct.code;
					productUpdateDto.variants[0].code = productSymbol;
					productUpdateDto._variantCode1 = mainProduct.code;
					productUpdateDto._code1 = mainProduct.code;
					break;
				case ProductIdFields.Code2:
					productUpdateDto.code2 = mainProduct.code2;
					productUpdateDto.variants[0].code2 = productSymbol;
					productUpdateDto._variantCode2 = mainProduct.code2;
					productUpdateDto._code2 = mainProduct.code2;
					break;
				case ProductIdFields.Code3:
					productUpdateDto.code3 = mainProduct.code3;
					productUpdateDto.variants[0].code3 = productSymbol;
					productUpdateDto._variantCode3 = mainProduct.code3;
					productUpdateDto._code3 = mainProduct.code3;
					break;

				default:
					throw new NotImplementedException();
			}
		}

		private static StoreAttribute[] GetStoreProductAttirbutes(Product product)
		{
			// Each ERP attribute's id becomes the store value and its name the store name; with no
			// attributes, one attribute named "none" with value "none" is sent.
			return product.attributes.Count > 0 ? product.attributes.Select(x => new StoreAttribute() { value = new Value() { pl = x.id }, name = new Name() { pl = x.name } }).ToArray()
							   : new StoreAttribute[1] { new StoreAttribute() { name = new Name() { pl = "none" }, value = new Value() { pl = "none" } } };
		}

		public int[] UpdateProducts(List<Product> products, bool update_name, bool update_desc, bool update_quantity, bool update_price, bool update_attributes, bool update_manufacturer)
		{
			// Must run before the payloads are built: it rewrites input symbols to the store's
			// spelling, and later grouping and code comparisons are case-sensitive.
			ChangeErpProductSymbolCaseToStoreCase(products);

			var productUpdates = products.Select(x => CreateAddOrUpdateProductRequest(x)).ToArray();
			// Payloads for variants of the same cached parent are merged into one, so the combined
			// array can be shorter than products.
			var productUpdatesWithMultipleVariants = CombineMultipleVariantsToOneUpdatePayloadAndFillMissingVariantsInPayload(productUpdates);
			var updateRequest = new AddOrUpdateStoreProductRequest
			{
				type = "ONLY_UPDATE",
				updates = productUpdatesWithMultipleVariants,
				updateConf = new UpdateStoreProductConfig
				{
					name = update_name,
					description = update_desc,
					attributes = update_attributes,
					manufacturer = update_manufacturer,
					price = update_price,
					stock = update_quantity
				}
			};
			var response = client.Post<BulkProductsResponse>(context.MakeURL("products/bulk"), null, updateRequest, true);
			var doneIndexFromCombinedVariantPayload = GetDoneIndexFromCombinedVariantPayload(products, productUpdatesWithMultipleVariants, response);

			// The raw doneIndexes refer to positions in the combined payload; only the indexes
			// mapped back to the input list are returned.
			return doneIndexFromCombinedVariantPayload.Distinct().ToArray();
		}

		/// <summary>
		/// Podczas tworzenia listy przedmiotów 'productUpdatesWithMultipleVariants' następuje redukcja indeksów zawartych w odpowiedzi.
		/// Na przykład gdy produkty by miały indeksy: 2,3,4,6,7, odpowiedź 'response.doneIndexes' zawierała by tylko 2,3,4 ze względu na zredukowaną liczebność listy przedmiotów produktCache.
		/// W tym celu wyliczane są indeksy z odpowiedzi zawierające produkty ze zmniejszoną liczebnościa listy.
		/// Dodatkowo przedmiot w niektórych warunkach modyfikuje nazewnictwo własności "symbol".
		/// </summary>
		private List<int> GetDoneIndexFromCombinedVariantPayload(List<Product> products, AddOrUpdateStoreProductDto[] updates, BulkProductsResponse response)
		{
			var result = new List<int>();

			foreach (var index in response.doneIndexes)
			{
				// For every done index, each variant code in that merged payload is looked up
				// case-insensitively among the input symbols; e.g. inputs A1 and A2 merged with a
				// cached A3 give indexes 0 and 1, and A3 is skipped because no input has that
				// symbol.
				if (updates[index].variants.Count > 0)
				{
					foreach (var variant in updates[index].variants)
					{
						// FirstOrDefault maps duplicate input symbols to the first matching
						// position; the Distinct in UpdateProducts then removes repeated indexes.
						var origianlProduct = products.Where(x => x.symbol.Equals(variant.GetCode(context.product_id_field), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

						if (origianlProduct is null) continue;
						var origianlProductIndex = products.IndexOf(origianlProduct);

						result.Add(origianlProductIndex);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns all products keyed by id and at the same time rebuilds the shared static cache
		/// that the other product methods read.
		/// </summary>
		public Dictionary<string, StoreProduct> GetProductList()
		{
			Dictionary<string, StoreProduct> products = new Dictionary<string, StoreProduct>();
			// The cache is replaced before the first request, so a failure part-way leaves it
			// holding only the pages read so far.
			productCache = new List<StoreProduct>();

			int page_size = context.default_page_size;
			int page = 1;
			int max_page = -1;

			do
			{
				var page_result = client.Get<PageResponse<StoreProduct>>(context.MakeURL("products"), true,
					new
					{
						page = page,
						pageSize = page_size
					}
				);

				foreach (var product in page_result.results)
				{
					// Dictionary.Add throws if the same product id is returned twice across pages.
					products.Add(product.id, product);
					productCache.Add(product);
				}

				max_page = page_result.maxPage;

				page++;
			}
			while (page <= max_page);

			return products;
		}

		/// <summary>
		/// Sends a STATUS-type update for one order number, with the new status id as the only
		/// changed field.
		/// </summary>
		public void SetOrderStatus(string sub_id, string id)
		{
			var request = new SetStatusRequest()
			{
				no = sub_id,
				type = "STATUS",
				updates = new Updates() { status = id }
			};
			var response = client.Post<SetStatusResponse>(context.MakeURL("orders/update"), null, request, true);
		}

		public IEnumerable<IdNamePair> GetOrderReturnStatuses()
		{
			return order_return_statuses.Value;
		}

		public IdNamePair[] GetShippingMethods()
		{
			var response = client.Get<IdNamePair[]>(context.MakeURL("delivery-options"), true, null);
			return response;
		}

		public string CreateProductUrl(string id)
		{
			return context.MakeStoreAdminURL("products") + "/" + id;
		}

		/// <summary>
		/// Combines cached returns for every requested status in the order given, then returns one
		/// page of at most limit items starting at the given return id.
		/// </summary>
		public Types.StoreOrderReturn.OrderReturn[] GetOrderReturnList(string[] orderReturnStatusIds, int limit, out bool brokerHasMoreElementsThanLimit, string startFetchingFromOrderReturnId)
		{
			var returns = new List<OrderReturn>();
			foreach (var status in orderReturnStatusIds)
			{
				if (!_orderReturnsCache.ContainsKey(status))
				{
					RequestOrderReturns(status);
				}
				var relevantReturns = _orderReturnsCache[status];
				foreach (var r in relevantReturns)
				{
					// Each cached return is stamped with the status it was fetched under, which
					// overwrites the object in the cache as well.
					r.Status = status;
				}
				returns.AddRange(relevantReturns);
			}

			var startingIndex = 0;
			if (!string.IsNullOrWhiteSpace(startFetchingFromOrderReturnId)){
				// First throws when the start id is not among the combined returns; the page
				// includes that return itself.
				var lastRetrievedOR = returns.Where(x=>x._id == startFetchingFromOrderReturnId).First();
				startingIndex = returns.IndexOf(lastRetrievedOR);
				// Once a start id is given, this is true when returns are left after the page that
				// starts at it.
				brokerHasMoreElementsThanLimit = returns.Count > startingIndex + limit;
			}
			else{
				// With no start id, the page starts at 0; e.g. 25 returns and limit 10 give items
				// 0 to 9 and a true flag, while 25 returns starting at index 10 give items 10 to
				// 19 and true since 25 > 20.
				brokerHasMoreElementsThanLimit = returns.Count > limit;
			}
			var orderReturns = returns.Skip(startingIndex).Take(limit).ToArray();
			return orderReturns;
		}

		private void RequestOrderReturns(string status){


			// The key is added before any page is fetched, so if a request throws, the status
			// stays cached with the returns read so far and is not fetched again until Dispose.
			_orderReturnsCache.Add(status, new List<OrderReturn>());

			int pageSize = context.default_page_size;
			int targetPage = 1;
			// Starting maxPage at 1 lets the first iteration pass the guard; later values come
			// from each response.
			int maxPage = 1;

			do
			{
				if(targetPage > maxPage)
				{
					throw new Exception();
				}
				var pageResult = client.Get<PageResponse<OrderReturn>>(context.MakeURL("returns"), true,
					new
					{
						pageSize = pageSize,
						status = status,
						period = context.default_order_returns_period,
						page = targetPage
					}
				);

				_orderReturnsCache[status].AddRange(pageResult.results);

				maxPage = pageResult.maxPage;
				targetPage++;
			}
			while (targetPage <= maxPage);
		}

		/// <summary>
		/// Clears only the returns cache; the static product cache and the lazily loaded status
		/// lists are left as they are.
		/// </summary>
		public void Dispose()
		{
			_orderReturnsCache.Clear();
		}

		public OrderReturn GetOrderReturn(string sub_id)
		{
			var response = client.Get<OrderReturn>(context.MakeURL("returns/" + sub_id), true, null);
			return response;
		}

		public Types.Orders.Order GetOrderById(string id)
		{
			var response = client.Get<Types.Orders.Order>(context.MakeURL("orders/" + id), true, null);
			return response;
		}

		public string CreateOrder(Order order)
		{
			// The first Shipping position supplies the delivery name and price; it is also sent as
			// a product line, because positions are built from every position.
			var deliveryPositions = order.Positions.FirstOrDefault(x => x.type == OrderPosition.PositionType.Shipping);

			var positions = order.Positions.Select(x =>
			{
				var product = new Types.CreateOrder.Product()
				{
					name = x.name,
					price = new Types.CreateOrder.OrderPositionPrice() { brutto = x.Price.price_gross, vat = x.Price.vat_rate },
					quantity = x.quantity,
				};

				// The position symbol goes into whichever product code field is configured; an
				// unlisted field throws.
				switch(context.product_id_field)
				{
					case ProductIdFields.Code:
						product.code = x.symbol;
						break;
					case ProductIdFields.Code2:
						product.code2 = x.symbol;
						break;
					case ProductIdFields.Code3:
						product.code3 = x.symbol;
						break;
					default:
						throw new NotImplementedException();
				}

				return product;
			}).ToArray();

			// The ship address and user come from CustomerShipping, while invoice and options are
			// sent as empty objects.
			var request = new Types.CreateOrder.CreateOrderPayload
			{
				address = new Types.CreateOrder.Address
				{
					invoice = new Types.CreateOrder.Invoice(),
					ship = new Types.CreateOrder.Ship()
					{
						apartment = order.CustomerShipping.apartment_number ?? string.Empty,
						city = order.CustomerShipping.city,
						country = order.CustomerShipping.country_iso_code,
						name = order.CustomerShipping?.name ?? string.Empty,
						number = order.CustomerShipping.building_number,
						phone = order.CustomerShipping.phone,
						postCode = order.CustomerShipping.postcode,
						street = order.CustomerShipping.address
					}
				},
				delivery = new Types.CreateOrder.Delivery() { name = deliveryPositions?.name ?? string.Empty, price = deliveryPositions == null ? new Types.CreateOrder.Price() : new Types.CreateOrder.Price() { brutto = deliveryPositions.Price.price_gross, vat = deliveryPositions.Price.vat_rate } },
				externalId = order.id.ToString(),
				status = order.Status.id,
				user = new Types.CreateOrder.User() { email = order.CustomerShipping.email, name = order.CustomerShipping.GetFormattedName() },
				options = new Types.CreateOrder.Options(),
				payment = new Types.CreateOrder.Payment() { name = order.payment_method, type = string.Empty },
				total = new Types.CreateOrder.Total() { brutto = order.total, currency = order.currency, delivery = deliveryPositions?.Price?.price_gross ?? 0, vat = order.Positions.First().Price.vat_rate, rate = order.total_discount ?? 0 },
				products = positions
			};

			var response = client.Post<Types.CreateOrder.CreateOrderResponse>(context.MakeURL("orders/create"), null, request, true);

			// A response that is not successful becomes an exception; otherwise the store's id of
			// the new order is returned.
			if (!response.success) throw new Exception("Niedodano zamówienia. Wystąpił nieznany bląd.");

			return response.order._id;
		}

		public StoreProduct GetProductByProduct__Id(long product_id)
		{
			// Searches the static cache only and throws ArgumentOutOfRangeException when no
			// product has this id.
			return productCache.FirstOrDefault(p => p.__id == product_id) ?? throw new ArgumentOutOfRangeException(nameof(product_id));
		}

		public StoreProduct GetProductByVariant__Id(long variant_id)
		{
			// Returns the cached product that owns the variant with this id, throwing when none
			// does.
			return productCache.FirstOrDefault(p => p.variants.Any(v => v.__id == variant_id)) ?? throw new ArgumentOutOfRangeException(nameof(variant_id));
		}

		/// <summary>
		/// Sends one add request per product and returns one result per product in input order,
		/// including failed ones, because the finally block always records the result.
		/// </summary>
		public CommandResults CreateVariableProducts(List<VariableProduct> products)
		{
			var response = new CommandResults();

			foreach (var product in products)
			{
				var result = new CommandResult();

				// Evaluated before the try; a product with no id and no variants gets id 0 and is
				// recorded below as a failed result.
				result.id = product.id ?? product.variants?.FirstOrDefault()?.id ?? 0;
				result.success = true;
				result.message = "OK";

				try
				{
					// Checks run in this order, so a product lacking variants reports that before
					// any symbol problem.
					if (product.variants is null || !product.variants.Any())
					{
						throw new Exception("Produkt nie posiada wariantów.");
					}

					if (product.variants.Any(v => string.IsNullOrEmpty(v.symbol)))
					{
						throw new Exception("Produkt posiada warianty bez symbolu.");
					}

					if (string.IsNullOrEmpty(product.symbol))
					{
						throw new Exception("Produkt nie posiada symbolu.");
					}

					var productUpdateDto = new AddOrUpdateStoreProductDto()
					{
						origin = context.add_product_origin,
						name = new Name() { pl = product.name },
						description = new Description() { pl = product.description },
						manufacturer = product.manufacturer,
						price = new StorePrice()
						{
							pl = new Pl()
							{
								brutto = product.Price.price_gross,
								vat = product.Price.vat_rate
							}
						}
					};
					// SetCode fills the configured product code, and the switch below fills the
					// matching underscore field; an unlisted field throws and is caught as a
					// failed result.
					productUpdateDto.SetCode(context.product_id_field, product.symbol);
					switch(context.product_id_field)
					{
						case ProductIdFields.Code:
							productUpdateDto._code1 = product.symbol;
							break;
						case ProductIdFields.Code2:
							productUpdateDto._code2 = product.symbol;
							break;
						case ProductIdFields.Code3:
							productUpdateDto._code3 = product.symbol;
							break;

						default:
							throw new ArgumentOutOfRangeException();
					}

					productUpdateDto.variants = new List<Variant>();
					
					foreach(var productVariant in product.variants)
					{
						// Here each attribute id becomes the store name and its name the store
						// value; with no attributes, one attribute named "none" with value "none"
						// is sent.
						var attributes = productVariant.attributes.Count > 0 ? productVariant.attributes.Select(x => new StoreAttribute() { name = new Name() { pl = x.id }, value = new Value() { pl = x.name } }).ToArray()
							   : new StoreAttribute[1] { new StoreAttribute() { name = new Name() { pl = "none" }, value = new Value() { pl = "none" } } };

						var v = new Variant()
						{
							attributes = attributes,
							count = productVariant.quantity.GetValueOrDefault()
						};
						v.SetCode(context.product_id_field, productVariant.symbol);

						productUpdateDto.variants.Add(v);
					}

					var addRequest = new AddOrUpdateStoreProductRequest
					{
						type = "ONLY_ADD",
						updates = new[] { productUpdateDto },
						updateConf = new UpdateStoreProductConfig()
					};
					var addResponse = client.Post<BulkProductsResponse>(context.MakeURL("products/bulk"), null, addRequest, true);
					// Success requires at least one item processed and every processed item done;
					// anything else is reported as a failure.
					if (addResponse.total > 0 && addResponse.total == addResponse.done)
					{

					}
					else
					{
						throw new Exception("Produkt nie został dodany.");
					}
				}
				catch (Exception ex)
				{
					result.success = false;
					result.message = ex.Message;
				}
				finally
				{
					response.Results.Add(result);
				}
			}

			return response;
		}

		private AddOrUpdateStoreProductDto[] CombineMultipleVariantsToOneUpdatePayloadAndFillMissingVariantsInPayload(AddOrUpdateStoreProductDto[] productsPayload)
		{
			// Groups payloads by product-level code; sibling variants share their parent's code
			// from SetVariantIdField, while new products group by their own symbol.
			var combinedByCode = productsPayload.GroupBy(x => x.GetCode(context.product_id_field)).ToDictionary(x => x.Key, x => x.ToArray());
			foreach (var multipleVariantUpdatePayload in combinedByCode.ToList())
			{
				var variantsToAdd = new List<Variant>();
				foreach (var payload in multipleVariantUpdatePayload.Value)
				{
					variantsToAdd.Add(payload.variants[0]);
				}

				// The parent is found by exact, case-sensitive code equality; SingleOrDefault
				// throws if two cached products share the code, and with no parent the group is
				// left unmerged.
				var mainProduct = productCache
					.Where(x => x?.GetCode(context.product_id_field)?.Equals(multipleVariantUpdatePayload.Value[0].GetCode(context.product_id_field)) == true)
					.SingleOrDefault();

				if (mainProduct is null) continue;
				var variantCodesInUpdate = variantsToAdd.Select(y => y.GetCode(context.product_id_field));
				// Cached variants whose codes are not in the update are appended as cached
				// objects, so the single payload lists every variant of the parent; the comparison
				// is case-sensitive, which is why symbols are corrected earlier.
				var variantCodesToAdd = mainProduct.variants.Where(x => !variantCodesInUpdate.Contains(x.GetCode(context.product_id_field))).ToArray();
				if (variantCodesToAdd.Any())
				{
					variantsToAdd.AddRange(variantCodesToAdd);
				}

				multipleVariantUpdatePayload.Value[0].variants = variantsToAdd;

				// The group collapses to its first payload, which now carries all the variants.
				combinedByCode[multipleVariantUpdatePayload.Key] = new AddOrUpdateStoreProductDto[] { multipleVariantUpdatePayload.Value[0] };
			}
			return combinedByCode.SelectMany(x => x.Value).ToArray();
		}

		private void ChangeErpProductSymbolCaseToStoreCase(IEnumerable<Product> products)
		{
			// Optima changes case of provided string without notifying the user

			foreach (var product in products)
			{
				var erpProductSymbol = product.symbol;
				Func<Variant, bool> getVariantPredicate = GetVariantPredicate(erpProductSymbol);

				// The input symbol is matched case-insensitively against cached variant codes;
				// SingleOrDefault throws if more than one cached variant matches, and with no
				// match the symbol is left unchanged.
				var productVariant = productCache.Where(x => x.variants.Any(getVariantPredicate)).Select(x => x.variants.Where(getVariantPredicate).SingleOrDefault()).SingleOrDefault();
				if (productVariant is null) continue;

				// E.g. input "abc-1" with a cached variant coded "ABC-1" becomes "ABC-1".
				product.symbol = productVariant.GetCode(context.product_id_field);
			}

		}

		private Func<Variant, bool> GetVariantPredicate(string erpProductSymbol)
		{
			// Case-insensitive comparison on the configured code field; a variant with no code in
			// that field never matches.
			return y => y.GetCode(context.product_id_field)?.Equals(erpProductSymbol, StringComparison.OrdinalIgnoreCase) ?? false;
		}

		private StorePrice GetUpdateStoreProductPriceDto(Product product)
		{
			var discount = 0m;
			// True whenever PromoPrice is set; e.g. price 100 and promo 75 give a discount of 25.
			if (product.PromoPrice?.price_gross != null)
			{
				discount = PercentageDifference(product.Price.price_gross, product.PromoPrice.price_gross);
			}

			return new StorePrice()
			{
				pl = new Pl() { brutto = product.Price.price_gross, vat = product.Price.vat_rate, discount = discount }
			};
		}

		private static decimal PercentageDifference(decimal grossPrice, decimal grossPromoPrice)
		{
			// A zero price would divide by zero, so this case returns 0; a nonzero price with a
			// zero promo price gives 100.
			if (grossPrice == 0)
				return 0;

			decimal absoluteDifference = Math.Abs(grossPrice - grossPromoPrice);

			// Percent difference relative to the regular price: 100 and 80 give 20. A promo price
			// above the price still yields a positive value because the difference is taken as an
			// absolute value.
			return (absoluteDifference / Math.Abs(grossPrice)) * 100.0m;
		}
	}
}

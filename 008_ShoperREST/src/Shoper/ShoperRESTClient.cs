/*
 * Talks to a Shoper store's REST web API for a sync process. It reads orders, products, stocks,
 * categories, taxes, producers and other lists, and it builds or sends writes for products,
 * stocks, images, producers, attributes and orders. Every request goes through the private client
 * property, which opens a REST session and fetches an access token on first use. Every URL is
 * built by GetCommandUrl from the context's endpoint. List reads page through the API 50 records
 * at a time, and several of them also fill a cached field that a matching property reads back.
 * Product and stock changes come back as BulkCommand objects, which callers group and send through
 * ExecuteBulk in batches of at most 25.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using ShoperREST.Shoper;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using List = ShoperREST.Shoper.Types.AdditionalFields.List;
using OrderList = ShoperREST.Shoper.Types.Orders.List;
using OrderStatusList = ShoperREST.Shoper.Types.Statuses.StatusesList;
using OrderStatus = ShoperREST.Shoper.Types.Statuses.List;
using CurrencyList = ShoperREST.Shoper.Types.Currencies.CurrenciesList;
using Currency = ShoperREST.Shoper.Types.Currencies.List;
using ShippingMethod = ShoperREST.Shoper.Types.ShippingMethods.List;
using ShippingMethodList = ShoperREST.Shoper.Types.ShippingMethods;
using Category = ShoperREST.Shoper.Types.Categories.List;
using CategoryList = ShoperREST.Shoper.Types.Categories.CategoriesList;
using TaxRateList = ShoperREST.Shoper.Types.TaxRates.TaxRatesList;
using CategoriesTreeItem = ShoperREST.Shoper.Types.CategoriesTree.CategoriesTreeItem;
using Producer = ShoperREST.Shoper.Types.Producers.Producer;
using ProducersList = ShoperREST.Shoper.Types.Producers.ProducersList;
using ShoperREST.Shoper.Types;

namespace ShoperREST.Shoper {

	/// <summary>
	/// Holds one Context for its whole life. Its caches are not cleared on their own, but a direct
	/// call to the matching Get method fetches the data again and replaces the cache.
	/// </summary>
	public class ShoperRESTClient : IDisposable {
		/// <summary>
		/// Both marker fields are found later by exact default-language name, and
		/// PrepareAdditionalFields creates them when no field has that name. Changing either text
		/// makes the client create fresh fields and lose track of the ones already in the store.
		/// </summary>
		private const string additional_field_dokument = "[SubSync] Numer dokumentu sprzedaży";
		private const string additional_field_imported = "[SubSync] Zamówienie zaimportowane";
		/// <summary>
		/// Path segment placed between the configured endpoint and each command name.
		/// </summary>
		private const string endpoint_dir = "/webapi/rest/";		

		/// <summary>
		/// Domyślna kateogoria dla nowych produktów
		/// </summary>
		private Lazy<int> default_category_id;

		/// <summary>
		/// Uzyskaj domyślną kateogorię dla nowych produktów
		/// </summary>
		/// <returns></returns>
		private int GetDefaultCategoryId() {
			// A positive configured id wins and no request is made. Zero or a negative value falls
			// through to asking the store for its category tree.
			if (context.default_category_id > 0) return context.default_category_id;

			var categories = new List<CategoriesTreeItem>();
			string url = this.GetCommandUrl("categories-tree");
			var param = new Dictionary<string, string>();
			string res = this.client.GetCommand(url, param);
			categories = REST.Unserialize<List<CategoriesTreeItem>>(res);
			// The first top-level node of the tree supplies the id. When the tree comes back
			// empty, 1 is used.
			return categories.FirstOrDefault()?.id ?? 1;
		}

		/// <summary>
		/// Spłaszczona lista wszystkich kategorii dostępnych w sklepie
		/// </summary>
		public IEnumerable<CategoriesTreeItem> Categories {
			// The first read runs GetCategories, which stores its flattened result in _Categories.
			// Later reads return that cached sequence without a request.
			get {
				if (this._Categories == null)
					GetCategories();
				return this._Categories;
			}
		}

		private IEnumerable<CategoriesTreeItem> _Categories;
		/// <summary>
		/// Filled by GetTaxRates on first read. This cache is separate from the TaxRates Lazy,
		/// which calls GetTaxRates again on its own first use.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.TaxRates.List> StoreTaxRates {
			get {
				if (this._StoreTaxRates == null)
					GetTaxRates();
				return this._StoreTaxRates;
			}
		}
		private IEnumerable<ShoperREST.Shoper.Types.TaxRates.List> _StoreTaxRates;


		/// <summary>
		/// Filled by GetProductOptions on first read, then served from the cache.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.ProductOptions.List> ProductOptions { 
			get {
				if (this._ProductOptions == null)
					this.GetProductOptions();
				return this._ProductOptions;
			}
		}
		private IEnumerable<ShoperREST.Shoper.Types.ProductOptions.List> _ProductOptions;

		/// <summary>
		/// Filled by GetProducers on first read. CreateShoperProducer reloads it after adding a
		/// producer.
		/// </summary>
		public IEnumerable<Producer> Producers { 
			get {
				if (this._Producers == null) {
					this.GetProducers();
				}
				return this._Producers;
			}
		}
		private IEnumerable<Producer> _Producers;
		/// <summary>
		/// Filled by GetOptionGroups on first read, then served from the cache.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.OptionGroups.List> OptionGroups {
			get {
				if (this._OptionGroups == null) {
					this.GetOptionGroups();
				}
				return this._OptionGroups;
			}
		}
		private IEnumerable<ShoperREST.Shoper.Types.OptionGroups.List> _OptionGroups;
		/// <summary>
		/// Filled by GetOptionValues on first read, then served from the cache.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.OptionValues.List> OptionValues {
			get {
				if (this._OptionValues == null) {
					this.GetOptionValues();
				}
				return this._OptionValues;
			}
		}
		private IEnumerable<ShoperREST.Shoper.Types.OptionValues.List> _OptionValues;

		/// <summary>
		/// Maps the store's tax list to TaxRate records (tax_id to id, value to rate, name to
		/// label). It is built on first Value access, and UpdateProduct and CreateProduct use it to
		/// turn a VAT percentage into a store tax id.
		/// </summary>
		public Lazy<List<TaxRate>> TaxRates;

		public ShoperRESTClient(Context context) {
			try {
				// Sets the process-wide ServicePointManager protocol flags, so the setting affects
				// every connection made through it in the application domain, not only this
				// client. If the runtime rejects the combined value with NotSupportedException,
				// Tls12 alone is set.
				ServicePointManager.SecurityProtocol = (SecurityProtocolType)(SecurityProtocolType.Tls12 | (SecurityProtocolType)12288);
			}
			catch (NotSupportedException) {
				SecurityProtocolType t = SecurityProtocolType.Tls12;
				ServicePointManager.SecurityProtocol = t;
			}
			this.context = context;
			// None of the three Lazy values touches the network here. Each one makes its requests,
			// and opens the session through client, on first Value access. AdditionalFields also
			// creates any missing marker fields, so its first read can write to the store.
			this.AdditionalFields = new Lazy<List<ShoperREST.Shoper.Types.AdditionalFields.List>>(() => {
				var retval = this.GetAdditionalFields().ToList();
				this.PrepareAdditionalFields(retval);
				return retval;
			});
			default_category_id = new Lazy<int>(() => GetDefaultCategoryId());
			this.TaxRates = new Lazy<List<TaxRate>>(() => {
				var _rates = this.GetTaxRates();
				return new List<TaxRate>(_rates.Select(rate => new TaxRate() {
					id = rate.tax_id,
					rate = rate.value,
					label = rate.name,
				}));
			});
		}

		/// <summary>
		/// Links one product-stocks record to its product and to the code it was found by. symbol
		/// holds the stock's code or EAN depending on context.productIdField, and is_variant is
		/// true when the stock has options. The calculation unit values are carried along so
		/// UpdateStock can resend them.
		/// </summary>
		public class StockProductCodeMapping {
			public int stock_id { get; set; }
			public int product_id { get; set; }
			public string symbol { get; set; }
			public bool is_variant { get; set; }
			public int? calculation_unit_id { get; set; }
			public string calculation_unit_ratio { get; set; }

			public StockProductCodeMapping(int stock_id, int product_id, string symbol, bool is_variant, int? calculation_unit_id, string calculation_unit_ratio) {
				this.stock_id = stock_id;
				this.product_id = product_id;
				this.symbol = symbol;
				this.is_variant = is_variant;
				this.calculation_unit_id = calculation_unit_id;
				this.calculation_unit_ratio = calculation_unit_ratio;
			}
		}

		/// <summary>
		/// Creates the REST transport with the configured request_rate_msec and then logs in. The
		/// new transport is assigned through the property setter before GetAccessToken runs, so
		/// GetAccessToken's use of client finds it set instead of calling Open again.
		/// </summary>
		public void Open() {
			client = new REST(context.request_rate_msec);
			var authInfo = GetAccessToken();
			client.SetAccessToken(authInfo.access_token);
		}

		/// <summary>
		/// Posts client_id and client_secret from the context as the parameter dictionary, with no
		/// JSON body and without the bearerAuth flag the other writes pass. The response is
		/// deserialized into Auth, whose access_token Open hands to the transport.
		/// </summary>
		private Auth GetAccessToken() {
			var parameter = new Dictionary<string, string>();
			parameter.Add("client_id", context.api_user);
			parameter.Add("client_secret", context.api_password);
			string url = this.GetCommandUrl("auth");
			string response = client.PostCommand(url, parameter, null);
			return REST.Unserialize<Auth>(response);
		}

		public static string ObjectToJSON(object o) {
			return REST.Serialize(o);
		}

		/// <summary>
		/// Joins three parts: the endpoint with trailing slashes removed, the fixed segment, and
		/// the command with slashes trimmed at both ends. An endpoint ending in '/' and a command
		/// written as '/orders/' therefore still give one slash at each joint, ending in
		/// /webapi/rest/orders. Query parameters are not part of the URL; callers pass them
		/// separately.
		/// </summary>
		private string GetCommandUrl(string command) {
			return string.Format("{0}{1}{2}",
				context.endpointUrl.TrimEnd('/'),
				endpoint_dir,
				command.Trim('/')
			);
		}

		/// <summary>
		/// This is the paging loop most readers here share. page starts at 0 and total_pages at 1,
		/// so the loop always requests page 1 and then takes the page count from the response. If
		/// the API reports 3 pages, pages 1, 2 and 3 are requested. If it reports 0, the loop stops
		/// after the first request.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.AttributeGroups.List> GetAttributeGroups() {
			var retval = new List<ShoperREST.Shoper.Types.AttributeGroups.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("attribute-groups");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.AttributeGroups.AttributeGroupsList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			return retval;
		}

		/// <summary>
		/// Reads every store language with the same page-1-first loop, 50 per request.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.Languages.List> GetLanguages() {
			var retval = new List<ShoperREST.Shoper.Types.Languages.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("languages");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.Languages.LanguagesList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			return retval;
		}

		/// <summary>
		/// Posts the group as JSON to attribute-groups/insert. The response body is expected to be
		/// the bare new id; Convert.ToInt32 throws FormatException when it is not numeric.
		/// </summary>
		public int CreateAttributeGroup(ShoperREST.Shoper.Types.AttributeGroups.List field) {
			string url = this.GetCommandUrl("attribute-groups/insert");
			string response = client.PostCommand(url, null, ObjectToJSON(field), bearerAuth: true);
			return Convert.ToInt32(response);
		}

		/// <summary>
		/// Same insert pattern for a single attribute; the returned int is the id parsed from the
		/// response body.
		/// </summary>
		public int CreateAttribute(ShoperREST.Shoper.Types.Attributes.List field) {
			string url = this.GetCommandUrl("attributes/insert");
			string response = client.PostCommand(url, null, ObjectToJSON(field), bearerAuth: true);
			return Convert.ToInt32(response);
		}

		// zwraca maks limit ostatnio zaktualizowanych zamówień o wskazanych statusach
		public IEnumerable<OrderList> GetOrderList(IEnumerable<int> orderStatusIds, int limit) {
			// First asks for page 0 only to learn the page count, then walks from that page number
			// down to 0. With limit 120 and 50 per page, reading stops once three pages have given
			// 150 orders. Those are cut to the first 120 gathered, passed through Distinct and
			// sorted by order_id descending. A limit of 0 or less reads every page.
			var retval = new List<OrderList>();

			const int page_size = 50;
			int total_pages = GetOrderPagesCount(orderStatusIds, page_size);
			for (int page = total_pages ; page >= 0 ; page--) {
				string url = this.GetCommandUrl("orders");
				var param = new Dictionary<string, string>();
				// The filter is JSON in the API's filter syntax, and the doubled braces in the
				// format string become literal braces: ids 1 and 3 give {"status_id":{"IN":[1,
				// 3]}}. With no ids the filter is left out and orders of every status are read.
				if (orderStatusIds != null && orderStatusIds.Any())
					param.Add("filters", string.Format("{{\"status_id\":{{\"IN\":[{0}]}}}}", string.Join(", ", orderStatusIds)));
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.Orders.OrdersList>(res);
				retval.AddRange(fields.list);

				total_pages = fields.pages;

				// przerwij jesli mamy juz zadana ilosc zamowien do importu
				if (retval.Count >= limit && limit > 0)
					break;
			}
			return (limit > 0 ? retval.Take(limit) : retval).Distinct().OrderByDescending(o => o.order_id);
		}

		/// <summary>
		/// Requests page 0 with the same filter and page size only to read the pages total; the
		/// orders in that response are discarded. GetOrderList starts its downward walk from the
		/// returned number.
		/// </summary>
		private int GetOrderPagesCount(IEnumerable<int> orderStatusIds, int page_size) {
			var url = this.GetCommandUrl("orders");
			var param = new Dictionary<string, string>();
			if (orderStatusIds != null && orderStatusIds.Any())
				param.Add("filters", string.Format("{{\"status_id\":{{\"IN\":[{0}]}}}}", string.Join(", ", orderStatusIds)));
			param.Add("limit", page_size.ToString());
			param.Add("page", "0");
			string res = this.client.GetCommand(url, param);
			var orders = REST.Unserialize<ShoperREST.Shoper.Types.Orders.OrdersList>(res);
			return orders.pages;
		}

		/// <summary>
		/// Fetches the given orders with one order_id IN filter, paging through the result 50 at a
		/// time. Every id must come back: any id missing from the result raises
		/// KeyNotFoundException naming it, before positions are loaded. Positions are then attached
		/// by GetOrdersPositions unless skip_positions is set.
		/// </summary>
		public IEnumerable<OrderList> GetOrdersById(IEnumerable<long> order_ids, bool skip_positions = false) {
			var retval = new List<OrderList>();

			//cos poszlo zle, nie masz czego szukac
			if (!order_ids.Any())
				return retval;

			int page = 0;
			int total_pages = 1;
			int page_size = 50;
			while (page < total_pages) {
				page = page + 1;
				string url = this.GetCommandUrl("orders");
				var param = new Dictionary<string, string>();
				param.Add("filters", string.Format("{{\"order_id\":{{\"IN\":[{0}]}}}}", string.Join(", ", order_ids)));
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var orders = REST.Unserialize<ShoperREST.Shoper.Types.Orders.OrdersList>(res);
				retval.AddRange(orders.list);
				total_pages = orders.pages;
			}

			// Except compares the long ids directly, and an id repeated in order_ids is reported
			// only once.
			var not_found = order_ids.Except(retval.Select(r => r.order_id));
			if (not_found.Any())
				throw new KeyNotFoundException(string.Format("Nie znaleziono zamówień o ID: {0}", string.Join(", ", not_found)));

			if (!skip_positions)
				this.GetOrdersPositions(ref retval);

			return retval;
		}

		/// <summary>
		/// Loads the order lines for all given orders with one filtered order-products query, paged
		/// 50 at a time. Each order then gets, as an array, the lines whose order_id matches its
		/// own. An order with no lines gets an empty array. The list passed by ref keeps its
		/// identity; only its items change.
		/// </summary>
		private void GetOrdersPositions(ref List<OrderList> orders) {
			int page = 0;
			int total_pages = 1;
			int page_size = 50;
			var order_ids = orders.Select(o => o.order_id).Distinct();
			var positions = new List<ShoperREST.Shoper.Types.OrderPositions.List>();
			while (page < total_pages) {
				page = page + 1;
				string url = this.GetCommandUrl("order-products");
				var param = new Dictionary<string, string>();
				param.Add("filters", string.Format("{{\"order_id\":{{\"IN\":[{0}]}}}}", string.Join(", ", order_ids)));
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var _positions = REST.Unserialize<OrderPositions>(res);
				positions.AddRange(_positions.list);
				total_pages = _positions.pages;
			}
			foreach (var order in orders) {
				order.positions = positions.Where(i => i.order_id == order.order_id).ToArray();
			}
		}
		/// <summary>
		/// Reads every order status, 50 per page. OrderStatuses caches an id/name projection of
		/// this.
		/// </summary>
		public IEnumerable<OrderStatus> GetOrderStatuses() {
			var retval = new List<OrderStatus>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("statuses");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var statuses = REST.Unserialize<OrderStatusList>(res);
				retval.AddRange(statuses.list);
				total_pages = statuses.pages;
			}

			return retval;
		}

		/// <summary>
		/// Reads every currency, 50 per page. Currencies caches an id/name projection of this.
		/// </summary>
		public IEnumerable<Currency> GetCurrencies() {
			var retval = new List<Currency>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("currencies");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);

				var statuses = REST.Unserialize<CurrencyList>(res);
				retval.AddRange(statuses.list);
				total_pages = statuses.pages;
			}

			return retval;
		}

		/// <summary>
		/// Reads every payment method, 50 per page; no cache is kept.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.Payments.List> GetPaymentMethods() {
			var retval = new List<ShoperREST.Shoper.Types.Payments.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("payments");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);

				var methods = REST.Unserialize<ShoperREST.Shoper.Types.Payments.PaymentsList>(res);
				retval.AddRange(methods.list);
				total_pages = methods.pages;
			}

			return retval;
		}

		//HACK: jesli nie prowadzimy maga, ale uzywamy atrybutu "symbol" i kosztowalne pobieranie wszystkich produktow
		public IEnumerable<ShoperREST.Shoper.Types.Products.List> GetProductList() {
			// Reads the whole product catalogue without filters, one request per 50 products, so
			// the number of requests grows with the store's size.
			var retval = new List<ShoperREST.Shoper.Types.Products.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("products");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var products = REST.Unserialize<ShoperREST.Shoper.Types.Products.ProductList>(res);
				retval.AddRange(products.list);
				total_pages = products.pages;
			}

			return retval;
		}

		/// <summary>
		/// Splits the ids into chunks of 100 and runs one filtered search per chunk, and each
		/// search pages 50 at a time. With 250 ids, Ceiling(250 / 100) gives 3 chunks of 100, 100
		/// and 50. With no ids the chunk count is 0 and no request is made. product_ids is
		/// enumerated for Count and again for each chunk.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.Products.List> GetProductsById(IEnumerable<int> product_ids, bool throw_on_not_existent_product = true) {
			const int page_size = 100;

			int total_pages = (int)Math.Ceiling((decimal)product_ids.Count() / (decimal)page_size);

			var retval = new List<ShoperREST.Shoper.Types.Products.List>();
			for (int current_page = 0 ; current_page < total_pages ; current_page++) {
				var paged_product_ids = product_ids.Skip(current_page * page_size).Take(page_size);
				retval.AddRange(_GetProductsById(paged_product_ids, throw_on_not_existent_product));
			}
			return retval;
		}

		/// <summary>
		/// Searches one chunk with a product_id IN filter. When throw_on_not_existent_product is
		/// true, ids the store did not return raise KeyNotFoundException listing them. When it is
		/// false, those ids are simply absent from the result.
		/// </summary>
		private IEnumerable<ShoperREST.Shoper.Types.Products.List> _GetProductsById(IEnumerable<int> product_ids, bool throw_on_not_existent_product = true) {
			var retval = new List<ShoperREST.Shoper.Types.Products.List>();

			if (!product_ids.Any()) return retval;

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("products");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				param.Add("filters", string.Format("{{\"product_id\":{{\"IN\":[{0}]}}}}", string.Join(", ", product_ids)));
				string res = this.client.GetCommand(url, param);
				var products = REST.Unserialize<ShoperREST.Shoper.Types.Products.ProductList>(res);
				retval.AddRange(products.list);
				total_pages = products.pages;
			}

			var not_found = product_ids.Except(retval.Select(r => r.product_id));
			if (not_found.Any() && throw_on_not_existent_product)
				throw new KeyNotFoundException(string.Format("Nie znaleziono produktów o ID: {0}", string.Join(", ", not_found)));

			return retval;
		}

		/// <summary>
		/// Finds products whose stock code or EAN, chosen by context.productIdField, is in
		/// product_codes. The codes are serialized with JsonConvert, so each is quoted and escaped
		/// inside the IN array. An empty product_codes returns at once with an empty missing_ids
		/// and no request. Otherwise, a productIdField other than SKU or EAN throws
		/// NotImplementedException before the first request.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.Products.List> GetProductsByCode(IEnumerable<string> product_codes, out IEnumerable<string> missing_ids) {
			var retval = new List<ShoperREST.Shoper.Types.Products.List>();

			missing_ids = new string[] { };
			if (!product_codes.Any()) return retval;

			int page = 0;
			int total_pages = 1;
			const int page_size2 = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("products");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size2.ToString());
				param.Add("page", page.ToString());
				if (context.productIdField == Context.ProductIdField.SKU) {
					param.Add("filters", @"{""stock.code"":{""IN"":" + JsonConvert.SerializeObject(product_codes.Select(p => p)) + "}}");
				}
				else if (context.productIdField == Context.ProductIdField.EAN) {
					param.Add("filters", @"{""stock.ean"":{""IN"":" + JsonConvert.SerializeObject(product_codes.Select(p => p)) + "}}");
				}
				else {
					throw new NotImplementedException("Context.ProductIdField");
				}
				string res = this.client.GetCommand(url, param);
				var products = REST.Unserialize<ShoperREST.Shoper.Types.Products.ProductList>(res);
				retval.AddRange(products.list);
				total_pages = products.pages;
			}

			// Except is deferred and uses the default case-sensitive string comparison.
			// missing_ids is therefore computed only when the caller enumerates it, and a code
			// differing only in letter case counts as missing.
			missing_ids = product_codes.Except(retval.Select(r => context.productIdField == Context.ProductIdField.SKU ? r.code : r.ean));

			return retval;
		}

		/// <summary>
		/// Reads every product-stocks record in the store, 50 per page.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.ProductStocks.List> GetStockList() {
			var retval = new List<ShoperREST.Shoper.Types.ProductStocks.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("product-stocks");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				//HAcK: patrz https://www.subiekt.org.pl/forum/viewtopic.php?f=5&t=12014		[]=> array[]?
				res = res.Replace(@"""options"":[]", @"""options"":{}");
				// The text replace above turns every empty options array in the page into an empty
				// JSON object before deserializing. Non-empty options values are passed on as
				// sent.
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.ProductStocks.ProductStocksList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			return retval;
		}

		/// <summary>
		/// Same read as GetStockList narrowed by a stock_id IN filter. Unlike the order and product
		/// id lookups, ids that do not come back are neither reported nor thrown.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.ProductStocks.List> GetStocksById(IEnumerable<long> stock_ids) {
			var retval = new List<ShoperREST.Shoper.Types.ProductStocks.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("product-stocks");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				param.Add("filters", string.Format("{{\"stock_id\":{{\"IN\":[{0}]}}}}", string.Join(", ", stock_ids)));
				string res = this.client.GetCommand(url, param);
				//HAcK: patrz https://www.subiekt.org.pl/forum/viewtopic.php?f=5&t=12014		[]=> array[]?
				res = res.Replace(@"""options"":[]", @"""options"":{}");
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.ProductStocks.ProductStocksList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			return retval;
		}

		/// <summary>
		/// Looks up stocks by code or EAN on two levels. The codes are cut into chunks of
		/// context.page_codes_size, and each chunk is one filtered search paged 50 at a time. With
		/// 250 codes and a chunk size of 100 there are three searches, for 100, 100 and 50 codes.
		/// page_codes_size must be positive: with 0 the decimal division throws
		/// DivideByZeroException even for an empty list.
		/// </summary>
		public IEnumerable<StockProductCodeMapping> GetStocksByCodes(IEnumerable<string> codes, out IEnumerable<string> missing_codes) {
			var retval = new List<StockProductCodeMapping>();

			missing_codes = new string[] { };
			int total_pages = (int)Math.Ceiling((decimal)codes.Count() / (decimal)context.page_codes_size);
			for (int current_page = 0 ; current_page < total_pages ; current_page++) {
				var paged_codes = codes.Skip(current_page * context.page_codes_size).Take(context.page_codes_size);

				int page = 0;
				int total_pages2 = 1;
				const int page_size = 50;
				while (page < total_pages2) {
					page++;
					string url = this.GetCommandUrl("product-stocks");
					var param = new Dictionary<string, string>();
					param.Add("limit", page_size.ToString());
					param.Add("page", page.ToString());
					if (context.productIdField == Context.ProductIdField.SKU) {
						param.Add("filters", @"{""code"":{""IN"":" + JsonConvert.SerializeObject(paged_codes.Select(p => p)) + "}}");
					}
					else if (context.productIdField == Context.ProductIdField.EAN) {
						param.Add("filters", @"{""ean"":{""IN"":" + JsonConvert.SerializeObject(paged_codes.Select(p => p)) + "}}");
					}
					else {
						throw new NotImplementedException("Context.ProductIdField");
					}
					string res = this.client.GetCommand(url, param);
					//HACK: patrz https://www.subiekt.org.pl/forum/viewtopic.php?f=5&t=12014		[]=> array[]?
					res = res.Replace(@"""options"":[]", @"""options"":{}");

					var products = REST.Unserialize<ShoperREST.Shoper.Types.ProductStocks.ProductStocksList>(res);
					foreach (var stock in products.list) {
						// A stock whose matching field is empty is skipped, since it cannot be
						// tied back to a code. Emptiness of the other field does not matter.
						if (context.productIdField == Context.ProductIdField.SKU && string.IsNullOrEmpty(stock.code)) continue;
						if (context.productIdField == Context.ProductIdField.EAN && string.IsNullOrEmpty(stock.ean)) continue;

						// symbol takes the field the search used. is_variant is true only when
						// options is non-null and has at least one entry.
						var x = new StockProductCodeMapping(stock.stock_id, stock.product_id, context.productIdField == Context.ProductIdField.SKU ? stock.code : stock.ean, stock.options?.Any() == true, stock.calculation_unit_id, stock.calculation_unit_ratio);
						retval.Add(x);
					}
					total_pages2 = products.pages;
				}
			}
			// Missing codes are compared ignoring case, unlike in GetProductsByCode. The result is
			// deferred, so it is computed from codes and the finished list when the caller
			// enumerates it.
			missing_codes = codes.Except(retval.Select(r => r.symbol), StringComparer.OrdinalIgnoreCase);
			return retval;
		}


		/// <summary>
		/// Pola dodatkowe dodane do sklepu
		/// </summary>
		public Lazy<List<List>> AdditionalFields;

		/// <summary>
		/// Id of the field that holds the sales document number, matched exactly by
		/// default-language name, or null when none matches. The first read of AdditionalFields
		/// fetches the fields and may create this one, so reading this property can send requests
		/// and writes.
		/// </summary>
		public int? AdditionalFieldId_Dokument {
			get {
				return this.AdditionalFields.Value.Where(af => af.GetName(this.context.default_lang) == additional_field_dokument).FirstOrDefault()?.field_id;
			}
		}

		/// <summary>
		/// Same exact-name lookup for the field that marks an order as imported.
		/// </summary>
		public int? AdditionalFieldId_Imported {
			get {
				return this.AdditionalFields.Value.Where(af => af.GetName(this.context.default_lang) == additional_field_imported).FirstOrDefault()?.field_id;
			}
		}

		/// <summary>
		/// Finds the invoice-request field by the name configured in context.want_invoice_field.
		/// Unlike the two marker lookups, case is ignored. Returns null when no field matches.
		/// </summary>
		public int? AdditionalFieldId_WantInvoice {
			get {
				return this.AdditionalFields.Value.Where(af => string.Compare(af.GetName(this.context.default_lang), this.context.want_invoice_field, true) == 0).FirstOrDefault()?.field_id;
			}
		}



		/// <summary>
		/// Reads every additional field, 50 per page. The AdditionalFields initializer calls it
		/// once and then lets PrepareAdditionalFields add any missing markers.
		/// </summary>
		public IEnumerable<List> GetAdditionalFields() {
			var retval = new List<List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("additional-fields");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.AdditionalFields.AdditionalFieldsList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			return retval;
		}

		/// <summary>
		/// Builds, without sending, one PUT for product-stocks/{stock_id} holding only the groups
		/// of values whose flags are set. Returns null when no flag added anything, so callers can
		/// skip that stock.
		/// </summary>
		public BulkCommand UpdateStock(StockProductCodeMapping mapping_item, Product product, bool update_quantity, bool update_price, bool update_weight, bool update_ean, bool update_status) {
			BulkCommand command = null;
			var stockAttributes = new Dictionary<string, object>();

			if (update_price) {
				// Money values are formatted with two decimals and any comma replaced by a dot, so
				// a comma-decimal culture still sends 12.50 rather than 12,50. price_type is sent
				// as the string 1 with each price.
				stockAttributes.Add("price", string.Format("{0:F2}", product.Price.price_gross).Replace(',', '.'));
				stockAttributes.Add("price_type", "1");
				// Each extra price is added only when GetExtendedPrice finds a configured value.
				// Otherwise its keys are left out of the PUT.
				var wholesale = this.GetExtendedPrice(product, ExtendedPriceType.Wholesale);
				var special = this.GetExtendedPrice(product, ExtendedPriceType.Special);
				var purchase = this.GetExtendedPrice(product, ExtendedPriceType.Purchase);
				if (wholesale.HasValue) {
					stockAttributes["price_wholesale"] = string.Format("{0:F2}", wholesale).Replace(',', '.');
					stockAttributes["price_type_wholesale"] = "1";
				}
				if (special.HasValue) {
					stockAttributes["price_special"] = string.Format("{0:F2}", special).Replace(',', '.');
					stockAttributes["price_type_special"] = "1";
				}
				if (purchase.HasValue) {
					stockAttributes["price_buying"] = string.Format("{0:F2}", purchase).Replace(',', '.');
				}
			}

			if (update_ean) {
				stockAttributes["ean"] = product.ean;
			}
			if (update_status) {
				if (this.context.product_state_mode == Context.ProductStateModes.State) {
					// In State mode an enabled product sends availability_id as null, and a
					// disabled one sends context.ProductStatus_Inactive. A configured inactive
					// status of 0 or less throws for disabled products. Since null <= 0 is false
					// in C#, enabled products never throw here.
					int? availabilit_id = product.enabled ? null : (int?)context.ProductStatus_Inactive;
					if (availabilit_id <= 0)
						throw new Exception("Nie określono statusu aktywności produktu. Sprawdź konfigurację programu.");
					stockAttributes["availability_id"] = availabilit_id;
				}
				else {
					// For any mode other than State, the stock record gets extended = 1. In
					// Activity mode, UpdateProduct writes the active flag in the product
					// translation instead.
					stockAttributes["extended"] = 1;
				}
			}

			if (update_weight) {
				stockAttributes["weight"] = string.Format("{0:F2}", product.weight).Replace(',', '.');
				stockAttributes["weight_type"] = "1";
			}

			if (update_quantity) {
				// With extra warehouses configured, quantities go per store warehouse. Each
				// availability entry whose id is in warehouse_mapping gives its mapped store
				// warehouse a quantity parsed from the entry's name with Convert.ToDecimal, which
				// follows the current culture. If no entry maps, no quantity key is sent at all.
				if (this.context.additionalWarehousesConfiguration?.Ready() == true) {
					var warehouses = new Dictionary<int, decimal>();
					// lookup stock numbers configured in warehouses
					if (product.ProductAviability != null) {
						foreach (var warehouse_stock in product.ProductAviability) {
							if (context.additionalWarehousesConfiguration.warehouse_mapping.ContainsKey(warehouse_stock.id))
								warehouses[context.additionalWarehousesConfiguration.warehouse_mapping[warehouse_stock.id]] = Convert.ToDecimal(warehouse_stock.name);
						}
					}
					if (warehouses.Keys.Count > 0) {
						stockAttributes.Add("warehouses", warehouses);
					}
				}
				else {
					// The F0 format rounds the quantity to a whole number, so 12.6 is sent as 13.
					stockAttributes.Add("stock", string.Format("{0:F0}", product.quantity).Replace(',', '.'));
				}

				// Calculation unit id and ratio are resent from the mapping only with a quantity
				// update, when context.update_calculation_units is on and both values are present.
				if (context.update_calculation_units && mapping_item.calculation_unit_id != null && !String.IsNullOrEmpty(mapping_item.calculation_unit_ratio)) {
					stockAttributes.Add("calculation_unit_id", mapping_item.calculation_unit_id);
					stockAttributes.Add("calculation_unit_ratio", mapping_item.calculation_unit_ratio);
				}
			}

			if (stockAttributes.Any()) {
				command = new BulkCommand(
					BulkCommand.Method.PUT,
					string.Format("product-stocks/{0}", mapping_item.stock_id),
					stockAttributes
				);
			}
			return command;
		}

		/// <summary>
		/// Always returns a PUT that sets only the base gross price of one stock, formatted the
		/// same way as UpdateStock's prices.
		/// </summary>
		public BulkCommand UpdateStockPrice(long stock_id, decimal price) {
			BulkCommand command = null;
			var stockAttributes = new Dictionary<string, object>();
			stockAttributes.Add("price", string.Format("{0:F2}", price).Replace(',', '.'));
			stockAttributes.Add("price_type", "1");
			command = new BulkCommand(
				BulkCommand.Method.PUT,
				string.Format("product-stocks/{0}", stock_id),
				stockAttributes
			);
			return command;
		}

		/// <summary>
		/// Wykonaj zadane komendy za pomocą polecenia Bulk
		/// </summary>
		/// <param name="commands"></param>
		/// <returns></returns>
		public BulkResult ExecuteBulk(IEnumerable<BulkCommand> commands) {
			// A batch must hold 1 to 25 commands, and any other size throws before a request is
			// made. Count and Any each enumerate commands, so a lazy sequence is evaluated more
			// than once.
			if (commands.Count() > 25)
				throw new Exception("Too many commands in bulk call");
			if (!commands.Any())
				throw new Exception("No commands given");
			string url = this.GetCommandUrl("bulk");
			string res = null;
			try {
				res = this.client.PostCommand(url, null, REST.Serialize(commands.ToArray()), bearerAuth: true);
			}
			catch (REST.ShoperException ex) {
				throw ex;
			}
			// The bulk reply is read with JsonConvert straight into BulkResult rather than through
			// REST.Unserialize.
			return JsonConvert.DeserializeObject<BulkResult>(res);
		}

		/// <summary>
		/// Uzyskaj polecenie RESTowe do aktualizacji produktu w sklepie
		/// </summary>
		/// <param name="product_id"></param>
		/// <param name="product"></param>
		/// <returns></returns>
		public BulkCommand UpdateProduct(int product_id, Product product, bool update_name, bool update_desc, bool update_short_desc, bool update_images, bool update_price, bool update_categories, Dictionary<string, object> attributes, bool update_manufacturer, bool update_status) {
			// Builds, without sending, a PUT for products/{product_id}. It exists only when name,
			// description, short description, price, categories, attributes or manufacturer is
			// requested. update_status alone does not open that block, even in Activity mode, so
			// the active flag travels only alongside one of those.
			BulkCommand productCommand = null;
			var productAttributes = new Dictionary<string, object>();
			bool updateActiveInMain = update_status && this.context.product_state_mode == Context.ProductStateModes.Activity;
			if (update_name || update_desc || update_short_desc || update_price || update_categories || attributes != null || update_manufacturer) {
				if (update_name || update_desc || update_short_desc || updateActiveInMain) {
					// Text fields and the active flag go under translations keyed by the default
					// language. An ExpandoObject is used so only the chosen properties exist and
					// get serialized.
					var translations = new Dictionary<string, dynamic>();
					translations[this.context.default_lang] = new System.Dynamic.ExpandoObject();
					if (update_name)
						translations[this.context.default_lang].name = product.name;
					if (update_desc)
						translations[this.context.default_lang].description = product.description;
					if (update_short_desc)
						translations[this.context.default_lang].short_description = product.short_description;
					if (updateActiveInMain)
						translations[this.context.default_lang].active = product.enabled ? "1" : "0";
					productAttributes["translations"] = translations;
				}
				if (update_price) {
					// The VAT rate must equal a store tax rate exactly. A product at 23 finds the
					// tax whose value is 23 and sends its tax_id, while a rate the store lacks
					// throws. The gross price itself is sent by UpdateStock, not here.
					var rate = this.TaxRates.Value.Where(t => t.rate == product.Price.vat_rate).FirstOrDefault();
					if (rate == null) throw new Exception(string.Format("W sklepie nie istnieje stawka VAT '{0}%'", product.Price.vat_rate));
					productAttributes["tax_id"] = rate.id;
				}
				if (update_categories) {
					// The highest category id becomes the main category_id and the full list goes
					// in categories, so [3, 17, 9] gives category_id 17. Without categories only
					// category_id is set, to the default category, which may cost one
					// categories-tree request the first time.
					if (product.categories != null && product.categories.Any()) {
						productAttributes["category_id"] = product.categories.Max();
						productAttributes["categories"] = product.categories.ToArray();
					}
					else {
						productAttributes["category_id"] = this.default_category_id.Value;
					}
				}
				if (attributes != null) {
					productAttributes["attributes"] = attributes;
				}
				//broker ceny dodatkowe/opisy onetowe polecaja ustawiac w webapi - patrz example-shoper
				if (!String.IsNullOrEmpty(product.ExtendedProperties_Json)) {
					try {
						// A man_code key in the extended-properties JSON is copied to
						// additional_producer. Malformed JSON, or JSON that is not an object, is
						// swallowed so it never blocks the update.
						var props = JsonConvert.DeserializeObject<JObject>(product.ExtendedProperties_Json);
						if (props?.ContainsKey("man_code") == true)
							productAttributes["additional_producer"] = props["man_code"].ToString();
					}
					catch { }
				}
				if (update_manufacturer) {
					// Can create a producer in the store at once, before the returned command is
					// ever sent.
					this.HandleProductShoperProducer(product.manufacturer, productAttributes);
				}
				productCommand = new BulkCommand(
					BulkCommand.Method.PUT,
					string.Format("products/{0}", product_id),
					productAttributes
				);
			}

			if (update_images) {
				if (product.images != null) {
					// Old images are removed one by one with immediate DELETE requests, not as
					// bulk commands. A null images list leaves the current images alone.
					var currentImages = GetProductImages(product_id);
					foreach (var image in currentImages) {
						string itemUrl = GetCommandUrl(string.Format("product-images/{0}", image.gfx_id));
						client.DeleteCommand(itemUrl, bearerAuth: true);
					}
					// This runs even when no product command is returned. An image that fails to
					// upload fails the product, as its old images are gone.
					if (UploadProductImages(product, product_id) < product.images.Count)
						throw new Exception("Nie udało się wysłać wszystkich zdjęć produktu");
				}
			}

			return productCommand;
		}

		/// <summary>
		/// Returns a PUT for products/{product_id} whose body nests stock inside stock, setting the
		/// main product's quantity. The quantity is sent unformatted.
		/// </summary>
		public BulkCommand UpdateMainProductQuantity(int product_id, decimal quantity) {
			BulkCommand productCommand = null;
			dynamic updatedProduct = new System.Dynamic.ExpandoObject();
			updatedProduct.stock = new System.Dynamic.ExpandoObject();
			updatedProduct.stock.stock = quantity;
			productCommand = new BulkCommand(
				BulkCommand.Method.PUT,
				string.Format("products/{0}", product_id),
				updatedProduct
			);
			return productCommand;
		}

		/// <summary>
		/// Lists the images of one product through a product_id filter, 50 per page. UpdateProduct
		/// deletes exactly these before uploading new ones.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.ProductImages.ProductList.List> GetProductImages(long product_id) {
			var retval = new List<ShoperREST.Shoper.Types.ProductImages.ProductList.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("product-images");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				param.Add("filters", string.Format("{{\"product_id\":{{\"IN\":[{0}]}}}}", product_id));
				string res = this.client.GetCommand(url, param);
				var products = REST.Unserialize<ShoperREST.Shoper.Types.ProductImages.ProductList>(res);
				retval.AddRange(products.list);
				total_pages = products.pages;
			}

			return retval;
		}

		/// <summary>
		/// Sends an immediate PUT to attributes/{attribute_id} whose JSON body has a single options
		/// key holding the given values.
		/// </summary>
		public void PatchAttributeOptions(int attribute_id, IEnumerable<string> options) {
			var postData = new Dictionary<string, object>();
			//products()=>data=>attributes=>small_description (id)
			postData["options"] = options;
			var url = GetCommandUrl("attributes/" + attribute_id.ToString());
			string response = client.PutCommand(url, null, JsonConvert.SerializeObject(postData), bearerAuth: true);
		}

		/// <summary>
		/// Creates one additional field through additional-fields/insert and returns the new id
		/// parsed from the response body. PrepareAdditionalFields stores that id on the field.
		/// </summary>
		public int AddAdditionalField(List field) {
			string url = this.GetCommandUrl("additional-fields/insert");
			string response = client.PostCommand(url, null, ObjectToJSON(field), bearerAuth: true);
			return Convert.ToInt32(response);
		}

		/// <summary>
		/// Reads every shipping method, 50 per page; ShippingMethods is its only caller here.
		/// </summary>
		private IEnumerable<ShippingMethod> GetShippingMethods() {
			var retval = new List<ShippingMethod>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("shippings");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ShippingMethodList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			return retval;
		}

		/// <summary>
		/// Builds, without sending, a POST to products/insert for a new product. It carries
		/// default-language texts, code, categories, tax, attributes, producer and a nested stock
		/// with price, quantity and optional prices. Unlike UpdateProduct, no part depends on a
		/// flag.
		/// </summary>
		public BulkCommand CreateProduct(Product product, Dictionary<string, object> attributes) {
			var productAttributes = new Dictionary<string, object>();

			var translations = new Dictionary<string, object>();
			var translation_del = new Dictionary<string, object>();
			translation_del["name"] = product.name;
			translation_del["description"] = product.description;
			translation_del["short_description"] = product.short_description;
			translations[this.context.default_lang] = translation_del;
			productAttributes["translations"] = translations;

			productAttributes["code"] = product.symbol;
			productAttributes["pkwiu"] = product.symbol;
			// pkwiu reuses the symbol cut to its first 20 characters, so a 25-character symbol
			// sends only its first 20. symbol must not be null, since its Length is read.
			if (product.symbol.Length > 20) {
				productAttributes["pkwiu"] = product.symbol.Substring(0, 20);
			}
			if (!String.IsNullOrEmpty(product.ean)) {
				productAttributes["ean"] = product.ean;
			}
			// Same category rule as UpdateProduct: the highest id becomes category_id, or the
			// default category is used when the product has none.
			if (product.categories != null && product.categories.Any()) {
				productAttributes["category_id"] = product.categories.Max();
				productAttributes["categories"] = product.categories.ToArray();
			}
			else {
				productAttributes["category_id"] = this.default_category_id.Value;
			}

			//broker ceny dodatkowe/opisy onetowe polecaja ustawiac w webapi - patrz example-shoper
			if (!String.IsNullOrEmpty(product.ExtendedProperties_Json)) {
				try {
					var props = JsonConvert.DeserializeObject<JObject>(product.ExtendedProperties_Json);
					if (props?.ContainsKey("man_code") == true)
						productAttributes["additional_producer"] = props["man_code"].ToString();
				}
				catch { }
			}

			//HACK: Shoper wymaga ustawienia id stawki vat - a nas interesuje tylko wartosc int
			var rate = this.TaxRates.Value.Where(t => t.rate == product.Price.vat_rate).FirstOrDefault();
			// Throwing here means no command is returned for a product whose VAT rate the store
			// lacks.
			if (rate == null) throw new Exception(string.Format("W sklepie nie istnieje stawka VAT '{0}%'", product.Price.vat_rate));
			productAttributes["tax_id"] = rate.id;

			if (attributes != null)
				productAttributes["attributes"] = attributes;

			var productStock = new Dictionary<string, object>();
			// Price and quantity go as raw decimals here, not as the dot-formatted strings
			// UpdateStock sends.
			productStock["price"] = product.Price.price_gross;
			productStock["stock"] = product.quantity;
			// With warehouses configured, the mapped per-warehouse quantities are added next to
			// stock, which stays set from above. The else branch sets stock to the same value
			// again.
			if (this.context.additionalWarehousesConfiguration?.Ready() == true) {
				var warehouses = new Dictionary<int, decimal>();
				// lookup stock numbers configured in warehouses
				if (product.ProductAviability != null) {
					foreach (var warehouse_stock in product.ProductAviability) {
						if (context.additionalWarehousesConfiguration.warehouse_mapping.ContainsKey(warehouse_stock.id))
							warehouses[context.additionalWarehousesConfiguration.warehouse_mapping[warehouse_stock.id]] = Convert.ToDecimal(warehouse_stock.name);
					}
				}
				if (warehouses.Keys.Count > 0) {
					productStock["warehouses"] = warehouses;
				}
			} else {
				productStock["stock"] = product.quantity;
			}
			// Both extra prices are always written and hold null when not configured or not found.
			// Weight is added only when the product has one.
			productStock["stock_price_wholesale"] = this.GetExtendedPrice(product, ExtendedPriceType.Wholesale);
			productStock["stock_price_special"] = this.GetExtendedPrice(product, ExtendedPriceType.Special);
			if (product.weight.HasValue)
				productStock["weight"] = product.weight;
			productAttributes["stock"] = productStock;

			this.HandleProductShoperProducer(product.manufacturer, productAttributes);

			BulkCommand command = new BulkCommand(
				BulkCommand.Method.POST,
				"products/insert",
				productAttributes
			);
			return command;
		}

		/// <summary>
		/// Downloads an image file directly from the shop's userdata/gfx path, built from unic_name
		/// and extension, outside the REST API and without the access token. The REST client's
		/// DelayIfNeeded runs before the download.
		/// </summary>
		public byte[] GetImage(ShoperREST.Shoper.Types.ProductImages.ProductList.List image) {
			var url = context.endpointUrl.TrimEnd('/') + "/userdata/gfx/" + image.unic_name + "." + image.extension;
			client.DelayIfNeeded();
			using (var wc = new WebClient()) {
				return wc.DownloadData(url);
			}
		}

		/// <summary>
		/// Uploads each image as base64 in its own request and returns how many succeeded; failures
		/// are swallowed and not counted. The file name is the product name, or Zdjęcie when that
		/// is empty, plus the count of earlier successes. For three images where the second fails,
		/// the first and third are sent as 'Name (0)' and 'Name (1)', and 2 is returned.
		/// </summary>
		public int UploadProductImages(Product product, int product_id) {
			int imageCount = 0;

			foreach (var image in product.images) {
				try {
					var localFile = product.name;
					//Jesli zostal pobrany za pomoca GetProducts() - wlasciwosci przenoszone sa odrebnie
					if (string.IsNullOrEmpty(localFile)) {
						localFile = "Zdjęcie";
					}
					var newImage = new ShoperREST.Shoper.Types.ProductImages.ProductImage();
					newImage.product_id = product_id;
					newImage.file = localFile + $" ({imageCount})";
					newImage.content = Convert.ToBase64String(image);
					newImage.translations = new Dictionary<string, ShoperREST.Shoper.Types.ProductImages.ProductImage.Translation>();
					newImage.translations[this.context.default_lang] = new ShoperREST.Shoper.Types.ProductImages.ProductImage.Translation();

					newImage.translations[this.context.default_lang].name = localFile;

					string url = this.GetCommandUrl("product-images/insert");
					client.PostCommand(url, null, REST.Serialize(newImage), bearerAuth: true);
					imageCount++;
				}
				catch {

				}
			}
			return imageCount;
		}

		/// <summary>
		/// Each member's name forms the settings key GetExtendedPrice reads, so renaming a member
		/// changes which setting is looked up.
		/// </summary>
		private enum ExtendedPriceType {
			Wholesale, //1hurt: price_wholesale i price_type_wholesale, 
			Special, //1powykl: price_special i price_type_special 
			Purchase, //1zak: price_buying 
		}

		/// <summary>
		/// Reads the configured price mark from settings key ShoperPrice plus the member name, such
		/// as ShoperPriceWholesale. It then finds the IndividualPrice under ExtendedPrices whose
		/// mark equals it and takes its price as a net value. Wholesale and Special use the
		/// product's VAT rate, while Purchase uses 0, so its gross equals the net. Returns null
		/// when no mark is configured, no entry matches, or any step throws, as a missing mark
		/// element or an unparsable price would.
		/// </summary>
		private decimal? GetExtendedPrice(Product product, ExtendedPriceType price_type) {
			string price_name = BrariVio.Settings.GetString($"ShoperPrice{price_type.ToString("F")}");
			if (!String.IsNullOrEmpty(price_name)) {
				try {
					var price_value = product.ExtendedProperties?.Element("ExtendedPrices")
						?.Elements("IndividualPrice")?.Where(ip => ip.Element("mark").Value == price_name)
						?.FirstOrDefault()
						?.Element("price")?.Value;
					decimal? wholesale_net = price_value != null ? Convert.ToDecimal(price_value) : (decimal?)null;
					if (wholesale_net.HasValue) {
						var wholesale = new Price() {
							price_net = wholesale_net.Value,
							vat_rate = price_type == ExtendedPriceType.Purchase ? 0m : product.Price.vat_rate
						};
						// The value returned is the price_gross that FromNetToGross leaves on this
						// temporary Price.
						wholesale.FromNetToGross(2);
						return wholesale.price_gross;
					}
				}
				catch { }
			}
			return null;
		}

		/// <summary>
		/// Uzyskaj listę wszystkich kategorii dostępnych w sklepie
		/// </summary>
		/// <returns></returns>
		public IEnumerable<ShoperREST.Shoper.Types.CategoriesTree.CategoriesTreeItem> GetCategories() {
			// Combines two reads: categories-tree gives the structure and ids, and the paged
			// categories list gives names. The tree is flattened from parent 0 by
			// CategoriesTree.Flatten. Each node gets the default-language name of the category
			// with the same id, or null when none matches. The flattened result also replaces the
			// Categories cache.
			var retval = new List<CategoriesTreeItem>();

			string url = this.GetCommandUrl("categories-tree");
			var param = new Dictionary<string, string>();

			string res = this.client.GetCommand(url, param);
			retval = REST.Unserialize<List<CategoriesTreeItem>>(res);

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			var all_categories = new List<Category>();
			while (page < total_pages) {
				page++;
				url = this.GetCommandUrl("categories");
				param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<CategoryList>(res);
				all_categories.AddRange(fields.list);
				total_pages = fields.pages;
			}

			//HACK: Shoper wymaga podawania ID kategorii, ale bierze pod uwagę kategorie 'główne' tak jakby ID jej parent_id wynosiły 0
			//co więcej wczytuje informacje o kategoriach tak jakby nie były ciągiem, tylko zbiorem - nie jest zatem zalecane załatwienie
			//tej kwestii po stronie SQLc - nawet jeżeli drzewko będzie wyglądało właściwie - Shoper po prostu ją pominie

			//przypisujemy nazwy kategorii na podstawie listy. 
			var retval2 = ShoperREST.Shoper.Types.CategoriesTree.Flatten(retval, 0);
			foreach (ShoperREST.Shoper.Types.CategoriesTree.CategoriesTreeItem category in retval2) {
				category.name = all_categories.Where(c => c.category_id == category.id).FirstOrDefault()
				   ?.GetTranslation(this.context.default_lang)?.name;
			}

			this._Categories = retval2;
			return retval2;
		}

		/// <summary>
		/// Reads every availability status, 50 per page; no cache is kept.
		/// </summary>
		public IEnumerable<Availabilities.List> GetAvailabilities() {
			var retval = new List<Availabilities.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("availabilities");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<Availabilities>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			return retval;
		}

		/// <summary>
		/// Reads every store tax rate and replaces the StoreTaxRates cache.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.TaxRates.List> GetTaxRates() {
			var retval = new List<ShoperREST.Shoper.Types.TaxRates.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("taxes");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<TaxRateList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			this._StoreTaxRates = retval;
			return retval;
		}

		/// <summary>
		/// Reads every product option and replaces the ProductOptions cache.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.ProductOptions.List> GetProductOptions() {
			var retval = new List<ShoperREST.Shoper.Types.ProductOptions.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("options");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.ProductOptions.ProductOptionsList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			this._ProductOptions = retval;
			return retval;
		}

		/// <summary>
		/// Builds one DELETE bulk command per special offer whose product_id matches. Nothing is
		/// sent here, and an empty result means there was no offer to clear.
		/// </summary>
		public IEnumerable<BulkCommand> ClearProductSpecialPrice(int product_id) {
			var retval = new List<BulkCommand>();
			var offers = this.GetSpecialOffers(product_id);
			var offers_for_product = offers.Where(s => s.product_id == product_id);
			if (offers_for_product.Any()) {
				foreach (ShoperREST.Shoper.Types.SpecialOffers.List offer in offers_for_product) {
					var c = new BulkCommand(BulkCommand.Method.DELETE, string.Format("specialoffers/{0}", offer.promo_id), null);
					retval.Add(c);
				}
			}
			return retval;
		}

		/// <summary>
		/// Pages through the specialoffers list 50 at a time and returns every offer read.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.SpecialOffers.List> GetSpecialOffers(int product_id) {
			var retval = new List<ShoperREST.Shoper.Types.SpecialOffers.List>();
			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("specialoffers");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var special = REST.Unserialize<ShoperREST.Shoper.Types.SpecialOffers>(res);
				retval.AddRange(special.list);
				total_pages = special.pages;
			}
			return retval;
		}

		/// <summary>
		/// Uzyskaj listę wszystkich producentów dostępnych w sklepie
		/// </summary>
		/// <returns></returns>
		public IEnumerable<Producer> GetProducers() {
			// Reads every producer and replaces the Producers cache, which
			// HandleProductShoperProducer searches by name.
			var retval = new List<Producer>();
			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				var param = new Dictionary<string, string>();
				string url = this.GetCommandUrl("producers");
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ProducersList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			this._Producers = retval;
			return retval;
		}

		/// <summary>
		/// Reads every option group and replaces the OptionGroups cache.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.OptionGroups.List> GetOptionGroups() {
			var retval = new List<ShoperREST.Shoper.Types.OptionGroups.List>();
			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				var param = new Dictionary<string, string>();
				string url = this.GetCommandUrl("option-groups");
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.OptionGroups.OptionGroupsList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			this._OptionGroups = retval;
			return retval;
		}

		/// <summary>
		/// Reads every option value and replaces the OptionValues cache.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.OptionValues.List> GetOptionValues() {
			var retval = new List<ShoperREST.Shoper.Types.OptionValues.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				var param = new Dictionary<string, string>();
				string url = this.GetCommandUrl("option-values");
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.OptionValues.OptionValuesList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			this._OptionValues = retval;
			return retval;
		}

		/// <summary>
		/// Reads every attribute, 50 per page; no cache is kept.
		/// </summary>
		public IEnumerable<ShoperREST.Shoper.Types.Attributes.List> GetAttributes() {
			var retval = new List<ShoperREST.Shoper.Types.Attributes.List>();

			int page = 0;
			int total_pages = 1;
			const int page_size = 50;
			while (page < total_pages) {
				page++;
				string url = this.GetCommandUrl("attributes");
				var param = new Dictionary<string, string>();
				param.Add("limit", page_size.ToString());
				param.Add("page", page.ToString());
				string res = this.client.GetCommand(url, param);
				var fields = REST.Unserialize<ShoperREST.Shoper.Types.Attributes.AttributesList>(res);
				retval.AddRange(fields.list);
				total_pages = fields.pages;
			}

			return retval;
		}

		/// <summary>
		/// Makes sure both marker fields exist, matching by exact default-language name. Each
		/// missing one is created as an active, optional, hidden client field; its new id is stored
		/// on it and it is appended, so later lookups in the same list see it. When both already
		/// exist, nothing is sent.
		/// </summary>
		public void PrepareAdditionalFields(List<List> additionalFields) {
			if (!additionalFields.Where(f => f.GetName(this.context.default_lang) == additional_field_dokument).Any()) {
				var field = new List();
				field.active = 1;
				field.locate = ShoperREST.Shoper.Types.AdditionalFields.Locate.Client;
				field.type = ShoperREST.Shoper.Types.AdditionalFields.Type.hidden;
				field.req = 0;
				field.translations = new Dictionary<string, ShoperREST.Shoper.Types.AdditionalFields.Translation>();
				field.translations[this.context.default_lang] = new ShoperREST.Shoper.Types.AdditionalFields.Translation();
				field.translations[this.context.default_lang].name = additional_field_dokument;
				field.translations[this.context.default_lang].description = "Numer dokumentu sprzedaży zamówienia pobranego za pomocą integratora SubSync";
				field.field_id = AddAdditionalField(field);
				additionalFields.Add(field);
			}
			if (!additionalFields.Where(f => f.GetName(this.context.default_lang) == additional_field_imported).Any()) {
				var field = new List();
				field.active = 1;
				field.locate = ShoperREST.Shoper.Types.AdditionalFields.Locate.Client;
				field.type = ShoperREST.Shoper.Types.AdditionalFields.Type.hidden;
				field.req = 0;
				field.translations = new Dictionary<string, ShoperREST.Shoper.Types.AdditionalFields.Translation>();
				field.translations[this.context.default_lang] = new ShoperREST.Shoper.Types.AdditionalFields.Translation();
				field.translations[this.context.default_lang].name = additional_field_imported;
				field.translations[this.context.default_lang].description = "Ten znacznik wskazuje, czy zamówienie zostało już zaimportowane za pomocą integratora SubSync";
				field.field_id = AddAdditionalField(field);
				additionalFields.Add(field);
			}
		}
		/// <summary>
		/// Sends the given object, serialized to JSON, as an immediate PUT to orders/{order_id}.
		/// </summary>
		public bool UpdateOrder(long order_id, object patched_order) {
			string url = this.GetCommandUrl(string.Format("orders/{0}", order_id));
			string data = ObjectToJSON(patched_order);
			string resp = client.PutCommand(url, null, data, bearerAuth: true);
			return false;
		}

		public void Dispose() {
		}

		/// <summary>
		/// Caches for the three id/name lists below. Each is filled on first read and set nowhere
		/// else.
		/// </summary>
		List<IdNamePair> _OrderStatuses;
		List<IdNamePair> _Currencies;
		List<IdNamePair> _ShippingMethods;

		/// <summary>
		/// Pairs each status id with its default-language name; the name is null when that
		/// translation is missing.
		/// </summary>
		public List<IdNamePair> OrderStatuses {
			get {
				if (_OrderStatuses == null) {
					var values = this.GetOrderStatuses();
					this._OrderStatuses = new List<IdNamePair>(
						values.Select(s => new IdNamePair(s.status_id.ToString(), s.GetTranslation(this.context.default_lang)?.name))
					);
				}
				return this._OrderStatuses;
			}
		}

		/// <summary>
		/// Pairs each currency id with its name field, with no translation lookup.
		/// </summary>
		public List<IdNamePair> Currencies {
			get {
				if (_Currencies == null) {
					var values = this.GetCurrencies();
					this._Currencies = new List<IdNamePair>(
						values.Select(s => new IdNamePair(s.currency_id.ToString(), s.name))
					);
				}
				return this._Currencies;
			}
		}

		/// <summary>
		/// Pairs each shipping id with its default-language name, using the literal (brak nazwy)
		/// when no translation or name exists.
		/// </summary>
		public List<IdNamePair> ShippingMethods {
			get {
				if (_ShippingMethods == null) {
					var values = this.GetShippingMethods();
					this._ShippingMethods = new List<IdNamePair>(
						values.Select(m => new IdNamePair(m.shipping_id, m.GetTranslation(this.context.default_lang)?.name ?? "(brak nazwy)"))
					);
				}
				return this._ShippingMethods;
			}
		}

		#region producent
		/// <summary>
		/// Sets producer_id in the product data from the ERP manufacturer name, creating the
		/// producer when needed. The name is trimmed, cut to 250 characters and matched against the
		/// cached Producers ignoring case. A blank name leaves data unchanged. A producer id that
		/// is not numeric makes int.Parse throw FormatException.
		/// </summary>
		void HandleProductShoperProducer(string erpProductManufacturer, Dictionary<string, object> data) {
			if (!string.IsNullOrWhiteSpace(erpProductManufacturer)) {
				var producerName = erpProductManufacturer.Trim();
				if (producerName.Length > 250)
					producerName = producerName.Substring(0, 250);

				var producerId = this.Producers.Where(x => string.Equals(x.name, producerName, StringComparison.OrdinalIgnoreCase)).Select(x => x.producer_id).FirstOrDefault();
				if (string.IsNullOrWhiteSpace(producerId)) {
					producerId = CreateShoperProducer(producerName);
				}

				if (!string.IsNullOrWhiteSpace(producerId)) {
					data["producer_id"] = int.Parse(producerId);
				}
			}
		}

		/// <summary>
		/// POSTs the name to producers and uses the raw response body as the new id. The producer
		/// cache is reloaded right after, so the next product with the same name finds this
		/// producer instead of creating another.
		/// </summary>
		string CreateShoperProducer(string producerName) {
			var producer = new Dictionary<string, string> { { "name", producerName }, };

			var url = this.GetCommandUrl("producers");
			string response = client.PostCommand(url, null, ObjectToJSON(producer), bearerAuth: true);

			this._Producers = this.GetProducers();
			return response;
		}
		#endregion
		/// <summary>
		/// Every request goes through this getter, so the first use opens the session and logs in.
		/// </summary>
		private REST client {
			get {
				if (this._client == null) this.Open();
				return this._client;
			}
			set {
				this._client = value;
			}
		}

		/// <summary>
		/// Supplies the endpoint, credentials, language, id field, paging and mapping settings used
		/// throughout. It is set once in the constructor.
		/// </summary>
		private Context context;
		private REST _client;
	}
}

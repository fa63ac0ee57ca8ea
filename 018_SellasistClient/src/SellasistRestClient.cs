/*
 * Talks to the shop's REST API on behalf of a broker. It reads orders, statuses, catalogs, order
 * returns and lookup lists, and writes products, variants, orders, order fields, images and PDF
 * documents. Each call builds its URL with GetEndpointUri from the context's shop address and
 * sends it through the REST helper. Most replies are parsed with ConvertJSON, which rejects
 * non-JSON bodies and turns the no-records marker into a null result. The larger list reads page
 * with limit and offset until a page comes back short. Context switches decide the product lookup
 * field, how stock and per-group prices are sent, and whether manufacturers must exist; shipments,
 * payments and manufacturers are loaded lazily once per client to match names to ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Broker;
using Broker.BrokerTypes;
using BrokerTypes = Broker.BrokerTypes;
using Newtonsoft.Json;
using SellasistClient.REST;
using Types = SellasistClient.REST.Types;

namespace SellasistClient
{
    /// <summary>
    /// REST client for sellasist.pl
    /// </summary>
    public class SellasistRestClient : IDisposable
    {
        /// <summary>
        /// Configuration read on every call. It supplies shop_url for each URL and the switches for
        /// the product key field, order source field, stock and price mapping, manufacturer checks
        /// and PDF field ids.
        /// </summary>
        private Context context;
        /// <summary>
        /// Sends the HTTP GET, POST, PUT and DELETE requests. It is built once in the constructor
        /// from the context's request rate and API key.
        /// </summary>
        private REST.REST restClient;

        /// <summary>
        /// Only sets up state and sends no request. The three Lazy fields hold back their GETs
        /// until UploadOrder, CreateProduct or UpdateProduct first needs them, so a client used
        /// only for reads never loads those lists.
        /// </summary>
        public SellasistRestClient(Context context)
        {
            this.context = context;
            restClient = new REST.REST(context.request_rate, context.api_key);
            main_product_vat_rates = new Dictionary<long, decimal>();
            shipments = new System.Lazy<IEnumerable<Types.Shipments.GetListResult>>(() => GetShipments());
            payments = new System.Lazy<IEnumerable<Types.Payments.GetListResult>>(() => GetPayments());
            manufacturers = new Lazy<IEnumerable<Types.Manufacturers.GetListResult>>(() => GetManufacturers());
        }

        public void Dispose()
        {
            
        }

        /// <summary>
        /// Connectivity check. It succeeds only if the shop address is set, the request goes
        /// through and the reply parses as JSON. Any failure surfaces as the exception thrown by
        /// GetEndpointUri, the REST layer or ConvertJSON, and the returned statuses are discarded.
        /// </summary>
        public void Test()
        {
            this.GetOrderStatuses();
        }


        /// <summary>
        /// Returns an empty array instead of null when the reply carries the no-records marker, so
        /// callers can enumerate the result directly. The whole list comes from a single request.
        /// </summary>
        public IEnumerable<SellasistClient.REST.Types.Statuses.GetListResult> GetOrderStatuses()
        {
            string json = restClient.GetCommand(GetEndpointUri(Types.Statuses.GetListRequest.Endpoint));
            Types.Statuses.GetListResult[] result = ConvertJSON<Types.Statuses.GetListResult[]>(json);
            return result ?? new Types.Statuses.GetListResult[0];
        }

        /// <summary>
        /// Feeds the lazy shipments list that UploadOrder uses to match a shipping position's name
        /// to a shipment id. The result is empty rather than null when no records exist.
        /// </summary>
        public IEnumerable<SellasistClient.REST.Types.Shipments.GetListResult> GetShipments()
        {
            string json = restClient.GetCommand(GetEndpointUri(Types.Shipments.GetListRequest.Endpoint), null);
            Types.Shipments.GetListResult[] result = ConvertJSON<Types.Shipments.GetListResult[]>(json);
            return result ?? new Types.Shipments.GetListResult[0];
        }

        /// <summary>
        /// Feeds the lazy payments list that UploadOrder uses to match the order's payment method
        /// to a payment id. The result is empty rather than null when no records exist.
        /// </summary>
        public IEnumerable<SellasistClient.REST.Types.Payments.GetListResult> GetPayments()
        {
            string json = restClient.GetCommand(GetEndpointUri(Types.Payments.GetListRequest.Endpoint), null);
            Types.Payments.GetListResult[] result = ConvertJSON<Types.Payments.GetListResult[]>(json);
            return result ?? new Types.Payments.GetListResult[0];
        }

        /// <summary>
        /// Page size for the limit/offset loops in GetOrdersList, GetCategories and
        /// GetOrderReturnList; a reply with fewer items ends paging. It is also the divisor that
        /// turns a VAT percentage into a multiplier in the individual price conversions, e.g. 23 /
        /// 100 + 1 = 1.23.
        /// </summary>
        private const int SellAsistApiMaximiumReturnedItemsCount = 100;

        /// <summary>
        /// Fetches orders between date_from and date_to for each status id in turn and returns them
        /// with the newest id first. Only the date part is sent, so the time of day is dropped.
        /// Pages hold 100 orders, and a limit of 0 or less means no limit. When order_sources is
        /// given, each order's source or creator (chosen by context.order_source_field) is parsed
        /// with IdNamePair.Parse and kept only if it is in that list.
        /// </summary>
        public IEnumerable<SellasistClient.REST.Types.Orders.GetListResult> GetOrdersList(IEnumerable<int> order_statuses_ids, int limit, DateTime date_to, DateTime date_from, IEnumerable<IdNamePair> order_sources = null)
        {
            List<SellasistClient.REST.Types.Orders.GetListResult> orders_list = new List<Types.Orders.GetListResult>();
            int offset = 0;
            IEnumerable<SellasistClient.REST.Types.Orders.GetListResult> result = new Types.Orders.GetListResult[0];

            // No statuses means one pass with the sentinel 0. That pass leaves status_id off the
            // query and so fetches orders of every status.
            if (order_statuses_ids == null || !order_statuses_ids.Any())
                order_statuses_ids = new int[] { 0 };

            foreach (int status in order_statuses_ids)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();

                parameters["date_to"] = date_to.ToString("yyyy-MM-dd");
                parameters["date_from"] = date_from.ToString("yyyy-MM-dd");

                if (status != 0)
                    parameters["status_id"] = status;

                // Paging restarts at offset 0 for each status because each status is a separate
                // query.
                offset = 0;
                do
                {
                    parameters["limit"] = SellAsistApiMaximiumReturnedItemsCount;
                    parameters["offset"] = offset;
                    string json = restClient.GetCommand(GetEndpointUri(Types.Orders.GetListRequest.Endpoint), parameters);
                    result = ConvertJSON<IEnumerable<Types.Orders.GetListResult>>(json);
                    if (result != null)
                    {
                        // Filtering happens after the page is fetched, into a sequence of its own, so
                        // result.Count() in the loop condition counts the whole page.
                        var filtered = result;
                        // Source filtering runs only when at least one source was passed. An
                        // unknown order_source_field throws only in that case.
                        if (order_sources?.Any() ?? false)
                        {
                            //filter per order source
                            if (context.order_source_field == Context.OrderSourceFields.source)
                                filtered = result.Where(d => order_sources.Contains(IdNamePair.Parse(d.source)));
                            else if (context.order_source_field == Context.OrderSourceFields.creator)
                                filtered = result.Where(d => order_sources.Contains(IdNamePair.Parse(d.creator)));
                            else
                                throw new ArgumentOutOfRangeException("order_source_field");
                        }

                        // Only orders that passed the source filter are counted toward the limit,
                        // so with source filters more pages may be read before the limit is met.
                        orders_list.AddRange(filtered);
                        // Re-sorted by id after every page so orders_list stays newest first as it
                        // grows. The final sort below repeats this for orders gathered across
                        // several statuses.
                        orders_list = new List<SellasistClient.REST.Types.Orders.GetListResult>(orders_list.OrderByDescending(order => order.id));

                        // This break leaves only the paging loop for the current status; other
                        // statuses are still fetched unless just one was requested. Example with
                        // limit 150: pages of 100 and 100 give 200 orders, paging stops, and the
                        // final Take returns the 150 highest ids.
                        if (limit > 0 && orders_list.Count() >= limit)
                            break;
                    }

                    // Advanced even when the page parsed to null, but in that case the loop
                    // condition ends paging anyway.
                    offset += SellAsistApiMaximiumReturnedItemsCount;

                    //if returned item items count is lower than limit consider data as complete
                }
                while (result != null && result.Count() >= SellAsistApiMaximiumReturnedItemsCount);

                //breaks fetching if there is a limit for all statuses and limit of orders is reached.
                if (limit > 0 && orders_list.Count() >= limit && order_statuses_ids.Count() == 1)
                    break;
            }

            //orderby descending id and apply the limit
            orders_list = new List<SellasistClient.REST.Types.Orders.GetListResult>(orders_list.OrderByDescending(order => order.id));
            // A limit of 0 or less returns every order fetched.
            return limit > 0 ? orders_list.Take(limit) : orders_list;
        }

        /// <summary>
        /// Reads the full category list in pages of 100 and returns all pages joined in server
        /// order. It stops on a short page or on the no-records marker. Example: 230 categories
        /// take three requests at offsets 0, 100 and 200, and the last one returns 30.
        /// </summary>
        public IEnumerable<SellasistClient.REST.Types.Categories.GetListResult> GetCategories()
        {
            List<SellasistClient.REST.Types.Categories.GetListResult> results = new List<SellasistClient.REST.Types.Categories.GetListResult>();
            int offset = 0;
            SellasistClient.REST.Types.Categories.GetListResult[] items = new SellasistClient.REST.Types.Categories.GetListResult[0];

            Dictionary<string, object> parameters = new Dictionary<string, object>();

            offset = 0;
            do
            {
                parameters["limit"] = SellAsistApiMaximiumReturnedItemsCount;
                parameters["offset"] = offset;
                string json = restClient.GetCommand(GetEndpointUri(Types.Categories.GetListRequest.Endpoint), parameters);
                items = ConvertJSON<SellasistClient.REST.Types.Categories.GetListResult[]>(json);
                if (items != null)
                {
                    results.AddRange(items);
                }

                offset += SellAsistApiMaximiumReturnedItemsCount;

                //if returned item items count is lower than limit consider data as complete
            }
            while (items != null && items.Count() >= SellAsistApiMaximiumReturnedItemsCount);

            return results;
        }

        /// <summary>
        /// Looks up the given code among both products and product variants and returns every
        /// match. The code is used as symbol, EAN or catalog number depending on
        /// context.product_id_field. Product matches carry only their id; variant matches also
        /// carry the owning product's id in parent_id, which UploadOrder uses to tell the two
        /// apart. A blank code throws before any request.
        /// </summary>
        public IEnumerable<REST.Types.ProductOrVariant> ResolveProductSymbol(string symbol)
        {
            List<REST.Types.ProductOrVariant> result = new List<Types.ProductOrVariant>();
            Dictionary<string, object> parameters = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(symbol))
                throw new ArgumentNullException("symbol");

            if (context.product_id_field == Context.ProductIdField.Symbol)
                parameters["symbol"] = symbol;
            else if (context.product_id_field == Context.ProductIdField.EAN)
                parameters["ean"] = symbol;
            else if (context.product_id_field == Context.ProductIdField.catalog_number)
                parameters["catalog_number"] = symbol;
            else
                throw new ArgumentOutOfRangeException("product_id_field");

            string json = restClient.GetCommand(GetEndpointUri(Types.Products.GetListRequest.Endpoint), parameters);
            Types.Products.GetListResult[] list = ConvertJSON<Types.Products.GetListResult[]>(json);
            // Products are added before variants, so when both match, the first element that
            // UploadOrder picks is the product.
            if (list != null)
                result.AddRange(list.Select(item => new Types.ProductOrVariant() { id = item.id }));

            // The same filter parameters are reused for the variants endpoint, so both queries
            // match on the same field.
            json = restClient.GetCommand(GetEndpointUri(Types.ProductsVariants.GetListRequest.Endpoint), parameters);
            Types.ProductsVariants.GetListResult[] variants = ConvertJSON<Types.ProductsVariants.GetListResult[]>(json);
            if (variants != null)
                result.AddRange(variants.Select(item => new Types.ProductOrVariant() { id = item.id, parent_id = item.product_id }));

            return result;
        }

        /// <summary>
        /// Lists the shop's external accounts as id/login pairs in the CustomerGroups collection.
        /// These are the group ids used when context.price_mapping_mode is ExternalAccounts. The
        /// list is empty, not null, when no records exist.
        /// </summary>
        public BrokerTypes.GetCustomerGroupsCommandResult GetExternalAccounts()
        {
            BrokerTypes.GetCustomerGroupsCommandResult results = new BrokerTypes.GetCustomerGroupsCommandResult();
            results.CustomerGroups = new List<IdNamePair>();
            string json = restClient.GetCommand(GetEndpointUri(Types.ExternalAccounts.GetListRequest.Endpoint));
            Types.ExternalAccounts.GetListResult[] array = ConvertJSON<Types.ExternalAccounts.GetListResult[]>(json);
            if (array != null)
                results.CustomerGroups = new List<IdNamePair>(array.Select(d => new IdNamePair(d.id.ToString(), d.login)));
            return results;
        }

        /// <summary>
        /// Reads all product variants in batches of 1000 and stops on a null reply or a batch
        /// shorter than 1000. The batchesLimit counter caps the loop at 250 requests, so at most
        /// 250,000 variants are returned.
        /// </summary>
        public IEnumerable<Types.ProductsVariants.GetListResult> GetProductsVariants()
        {
            const int itemsInBatch = 1000;
            int batchIndex = 0;
            int batchesLimit = 250; //max iteration limit
            List<Types.ProductsVariants.GetListResult> results = new List<Types.ProductsVariants.GetListResult>();

            while (batchesLimit-- > 0)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                var offset = batchIndex * itemsInBatch;
                parameters["limit"] = itemsInBatch;
                parameters["offset"] = offset;

                string json = restClient.GetCommand(GetEndpointUri(Types.ProductsVariants.GetListRequest.Endpoint), parameters);
                var items = ConvertJSON<Types.ProductsVariants.GetListResult[]>(json);
                if (items == null)
                    break;

                results.AddRange(items);

                if (items.Length < itemsInBatch)
                    break; //last batch 

                batchIndex++;
            }

            return results;
        }

        /// <summary>
        /// Lists additional price fields as id/name pairs in CustomerGroups. These are used when
        /// context.price_mapping_mode is AdditionalPriceFields. The list is empty when no records
        /// exist.
        /// </summary>
        public BrokerTypes.GetCustomerGroupsCommandResult GetAdditionalPriceFields()
        {
            BrokerTypes.GetCustomerGroupsCommandResult results = new BrokerTypes.GetCustomerGroupsCommandResult();
            results.CustomerGroups = new List<IdNamePair>();
            string json = restClient.GetCommand(GetEndpointUri(Types.Pricesfields.GetListRequest.Endpoint));
            Types.Pricesfields.GetListResult[] array = ConvertJSON<Types.Pricesfields.GetListResult[]>(json);
            if (array != null)
                results.CustomerGroups = new List<IdNamePair>(array.Select(d => new IdNamePair(d.id.ToString(), d.name)));
            return results;
        }

        /// <summary>
        /// Builds a flat JSON body for a new product from the broker product and the context
        /// mapping, POSTs it, uploads any images to the new id and returns that id. Entries with
        /// null values are still written, because Newtonsoft.Json includes nulls by default. So
        /// price and vat go out as JSON null when the product has no Price.
        /// </summary>
        public long CreateProduct(BrokerTypes.Product product)
        {
            Dictionary<string, object> list = new Dictionary<string, object>();
            list["symbol"] = product.symbol;
            // The configured key field always receives the symbol. In EAN mode the ean value is
            // the symbol and product.ean is not used. In catalog_number mode the catalog is the
            // symbol, which also stops manufacturer_code from overwriting it further down.
            if (context.product_id_field == Context.ProductIdField.EAN)
                list["ean"] = product.symbol;
            else
                list["ean"] = product.ean;

            if (context.product_id_field == Context.ProductIdField.catalog_number)
                list["catalog"] = product.symbol;

            string json;
            Types.Products.CreateResult result;
            // location comes only from the JSON extended properties, which must be a JSON object.
            // A missing, null or empty location leaves the key out of the body.
            if (!string.IsNullOrEmpty(product.ExtendedProperties_Json))
            {
                Newtonsoft.Json.Linq.JObject json_oject = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(product.ExtendedProperties_Json);
                if (json_oject.ContainsKey("location"))
                {
                    string location_name = json_oject["location"]?.ToString();
                    if (!string.IsNullOrEmpty(location_name))
                        list["location"] = location_name;
                }
            }
            list["quantity"] = product.quantity;

            // Per-store stock goes either to supplier quantities or to storage quantities, never
            // both, depending on context.stock_mapping_suppliers. store_id is sent unchanged as
            // supplier_id or storage_id.
            if (product.ProductStock != null)
            {
                if (context.stock_mapping_suppliers)
                {
                    List<Types.Suppliers.ProductSupplierQuantity> suppliers = new List<Types.Suppliers.ProductSupplierQuantity>();
                    foreach (var item in product.ProductStock)
                        suppliers.Add(new Types.Suppliers.ProductSupplierQuantity() { supplier_id = item.store_id, quantity = item.quantity });

                    list["suppliers"] = suppliers;
                }
                else
                {
                    List<Types.Storages.StorageItem> storage = new List<Types.Storages.StorageItem>();
                    foreach (var item in product.ProductStock)
                        storage.Add(new Types.Storages.StorageItem() { storage_id = item.store_id, quantity = item.quantity });

                    list["storages"] = storage;
                }
            }

            list["price"] = product.Price?.price_gross;
            if (product.WholesalePrice != null)
                list["price_buy"] = product.WholesalePrice.price_gross;

            // Individual prices come from ExtendedPrices/IndividualPrice XML elements with a
            // non-empty customer_group. Each price is multiplied by the VAT factor and rounded to
            // 2 places: 10.00 with vat_rate 23 gives 10.00 × 1.23 = 12.30. The values are sent
            // either as named price field values or as per-account wholesale prices, depending on
            // context.price_mapping_mode.
            if (product.Price != null && (product.ExtendedProperties?.Element("ExtendedPrices")?.Elements("IndividualPrice")?.Any() ?? false))
            {
                IEnumerable<System.Xml.Linq.XElement> priceTags = product.ExtendedProperties.Element("ExtendedPrices").Elements("IndividualPrice")
                            .Where(p => !string.IsNullOrEmpty(p.Element("customer_group").Value));

                if (context.price_mapping_mode == Context.PriceMappingMode.AdditionalPriceFields)
                    list["pricesfieldsvalues"] = priceTags.Select(p => new { name = p.Element("customer_group").Value, value = Math.Round(Convert.ToDecimal(p.Element("price").Value) * (product.Price.vat_rate / SellAsistApiMaximiumReturnedItemsCount + 1), 2) });
                else if (context.price_mapping_mode == Context.PriceMappingMode.ExternalAccounts)
                    list["shops_settings"] = priceTags.Select(p => new { group_id = p.Element("customer_group").Value, wholesale_price = Math.Round(Convert.ToDecimal(p.Element("price").Value) * (product.Price.vat_rate / SellAsistApiMaximiumReturnedItemsCount + 1), 2) });
                else
                    throw new ArgumentOutOfRangeException("price_mapping_mode");
            }

            // The body starts with promotion 0 and a null promo price, so a product without a
            // qualifying promo is created with promotion off.
            list["vat"] = product.Price?.vat_rate;
            list["promotion"] = 0;
            list["price_promo"] = null;

            // A promo applies only when its price is positive and strictly below the regular gross
            // price. Example: price 100.00 with promo 79.99 sends promotion 1; a promo of 100.00
            // or 0 sends promotion 0. With no regular Price the comparison against null is false,
            // so no promo is sent.
            if (product.PromoPrice != null
                && product.PromoPrice.price_gross < product.Price?.price_gross
                && product.PromoPrice.price_gross > 0
                )
            {
                list["promotion"] = 1;
                list["price_promo"] = product.PromoPrice.price_gross;
            }

            list["status"] = (product.enabled ? 1 : 0);//1 - wlaczony, 0 wylaczony, 3 ukryty
            list["title"] = product.name;
            list["description"] = product.description;
            list["description_short"] = product.short_description;
            list["weight"] = product.weight;

            // category_id is the highest category id in the list, not the first one; the full list
            // goes in categories.
            if (product.categories?.Any() ?? false)
            {
                list["category_id"] = product.categories.Max();
                list["categories"] = product.categories.ToArray();
            }

            if (product.manufacturer_code != null && context.product_id_field != Context.ProductIdField.catalog_number)
                list["catalog"] = product.manufacturer_code;

            // Manufacturers are matched by title against the lazily loaded list, ignoring case. If
            // none matches, the product is created without manufacturer_id. When
            // context.manufacturer_existence_required is set, a KeyNotFoundException is thrown
            // instead, before any request is sent.
            if (!string.IsNullOrEmpty(product.manufacturer))
            {
                Types.Manufacturers.GetListResult manufacturer = (manufacturers.Value.Where(m => string.Compare(m.title, product.manufacturer, true) == 0)).FirstOrDefault();
                if (manufacturer == null)
                {
                    if (context.manufacturer_existence_required)
                        throw new KeyNotFoundException("Nie znaleziono producenta '" + product.manufacturer + "'");
                }
                else
                    list["manufacturer_id"] = manufacturer.id;
            }

            // The body is serialized here, after all keys are set, and the individual price
            // projections are evaluated at this point.
            json = restClient.PostCommand(GetEndpointUri(REST.Types.Products.CreateRequest.Endpoint), null, JsonConvert.SerializeObject(list), true);
            result = ConvertJSON<REST.Types.Products.CreateResult>(json);
            // Runs after the POST because the upload needs the new product_id; existing images are
            // not removed since the product was just created. If an upload throws, the product
            // already exists in the shop but its id is not returned.
            if (product.images?.Any() ?? false)
                UploadProductImages(product, result.product_id, false);

            return result.product_id;
        }

        /// <summary>
        /// Sends a PUT with only the fields whose flag is set in mode. location from the JSON
        /// extended properties is always added, whatever the mode. No request is made when nothing
        /// was collected. Unlike CreateProduct, this reads product.Price directly when update_price
        /// is set, so that flag requires a non-null Price.
        /// </summary>
        public void UpdateProduct(BrokerTypes.Product product, long product_id, BrokerTypes.ProductUpdateMode mode)
        {
            Dictionary<string, object> list = new Dictionary<string, object>();

            // In EAN mode the EAN is the lookup key, so an update never overwrites it.
            if (mode.update_ean && context.product_id_field != Context.ProductIdField.EAN)
                list["ean"] = product.ean;
            if (mode.update_quantity)
            {
                list["quantity"] = product.quantity;
                if (product.ProductStock != null)
                {
                    if (context.stock_mapping_suppliers)
                    {
                        List<Types.Suppliers.ProductSupplierQuantity> suppliers = new List<Types.Suppliers.ProductSupplierQuantity>();
                        foreach (var item in product.ProductStock)
                            suppliers.Add(new Types.Suppliers.ProductSupplierQuantity() { supplier_id = item.store_id, quantity = item.quantity });

                        list["suppliers"] = suppliers;
                    }
                    else
                    {
                        List<Types.Storages.StorageItem> storage = new List<Types.Storages.StorageItem>();
                        foreach (var item in product.ProductStock)
                            storage.Add(new Types.Storages.StorageItem() { storage_id = item.store_id, quantity = item.quantity });

                        list["storages"] = storage;
                    }
                }
            }

            if (mode.update_price)
            {
                list["price"] = product.Price.price_gross;
                list["vat"] = product.Price.vat_rate;
                list["promotion"] = 0;
                list["price_promo"] = null;

                // Same promo rule as CreateProduct. Sending promotion 0 with a null price_promo
                // clears a promo that no longer qualifies.
                if (product.PromoPrice != null
                     && product.PromoPrice.price_gross < product.Price.price_gross
                     && product.PromoPrice.price_gross > 0
                    )
                {
                    list["promotion"] = 1;
                    list["price_promo"] = product.PromoPrice.price_gross;
                }

                if (product.WholesalePrice != null)
                    list["price_buy"] = product.WholesalePrice.price_gross;

                if (product.ExtendedProperties?.Element("ExtendedPrices")?.Elements("IndividualPrice")?.Any() ?? false)
                {
                    IEnumerable<System.Xml.Linq.XElement> priceTags = product.ExtendedProperties.Element("ExtendedPrices").Elements("IndividualPrice")
                            .Where(p => !string.IsNullOrEmpty(p.Element("customer_group").Value));

                    if (context.price_mapping_mode == Context.PriceMappingMode.AdditionalPriceFields)
                        list["pricesfieldsvalues"] = priceTags.Select(p => new { name = p.Element("customer_group").Value, value = decimal.Round(Convert.ToDecimal(p.Element("price").Value) * (product.Price.vat_rate/SellAsistApiMaximiumReturnedItemsCount + 1), 2) });
                    else if (context.price_mapping_mode == Context.PriceMappingMode.ExternalAccounts)
                        list["shops_settings"] = priceTags.Select(p => new { group_id = p.Element("customer_group").Value, wholesale_price = decimal.Round(Convert.ToDecimal(p.Element("price").Value) * (product.Price.vat_rate / SellAsistApiMaximiumReturnedItemsCount + 1), 2) });
                    else
                        throw new ArgumentOutOfRangeException("price_mapping_mode");
                }
            }
            

            if (mode.update_status)
                list["status"] = (product.enabled ? 1 : 0);//1 - wlaczony, 0 wylaczony, 3 ukryty
            if (mode.update_name)
                list["title"] = product.name;
            if (mode.update_desc)
                list["description"] = product.description;
            if (mode.update_short_desc)
                list["description_short"] = product.short_description;
            if (mode.update_weight)
                list["weight"] = product.weight;
            if (mode.update_categories)
            {
                // An empty or null category list sends a null category_id, which goes together
                // with the empty categories array below to ask for no categories.
                list["category_id"] = product.categories?.Any() ?? false ? product.categories.Max() : (int?)null;
                //workaround for sate where the list is not clean on api call
                list["categories"] = product.categories?.Any() ?? false ? product.categories?.ToArray() : new int[] { };
            }
            
            // Same manufacturer matching as CreateProduct. In catalog_number mode the catalog
            // holds the lookup key and is left untouched.
            if (mode.update_manufacturer)
            {
                if (product.manufacturer_code != null && context.product_id_field != Context.ProductIdField.catalog_number)
                    list["catalog"] = product.manufacturer_code;

                if (!string.IsNullOrEmpty(product.manufacturer))
                {
                    Types.Manufacturers.GetListResult manufacturer = manufacturers.Value.Where(m => string.Compare(m.title, product.manufacturer, true) == 0).FirstOrDefault();
                    if (manufacturer == null)
                    {
                        if (context.manufacturer_existence_required)
                            throw new KeyNotFoundException("Nie znaleziono producenta '" + product.manufacturer + "'");
                    }
                    else
                        list["manufacturer_id"] = manufacturer.id;
                }
            }
            if (!string.IsNullOrEmpty(product.ExtendedProperties_Json))
            {
                Newtonsoft.Json.Linq.JObject json_oject = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(product.ExtendedProperties_Json);
                if (json_oject.ContainsKey("location"))
                {
                    string location_name = json_oject["location"]?.ToString();
                    if (!string.IsNullOrEmpty(location_name))
                        list["location"] = location_name;
                }
            }

            // The UpdateResult is parsed only so that ConvertJSON throws on a non-JSON reply; its
            // contents are not used.
            if (list.Any())
            {
                string json = restClient.PutCommand(GetEndpointUri(String.Format(REST.Types.Products.UpdateRequest.Endpoint, product_id)), null, JsonConvert.SerializeObject(list), true);
                REST.Types.Products.UpdateResult result = ConvertJSON<REST.Types.Products.UpdateResult>(json);
            }
        }

        /// <summary>
        /// Updates one variant with a PUT to the variant endpoint. When quantity or price changed,
        /// a second PUT goes to the main product with the per-store stock, each item tagged with
        /// product_variant_id. That call also carries the VAT rate, but only once per main product
        /// per client. Stock here always goes as storages, whatever context.stock_mapping_suppliers
        /// says, and only in the main product call.
        /// </summary>
        public void UpdateVariant(BrokerTypes.Product product, long product_variant_id, long product_id, BrokerTypes.ProductUpdateMode mode)
        {
            Dictionary<string, object> list = new Dictionary<string, object>();

            if (mode.update_ean && context.product_id_field != Context.ProductIdField.EAN)
                list["ean"] = product.ean;

            if (mode.update_quantity)
                list["quantity"] = product.quantity;

            if (mode.update_price)
            {
                list["price"] = product.Price.price_gross;
                list["vat"] = product.Price.vat_rate;
                list["promotion"] = 0;
                list["price_promo"] = null;

                if (product.PromoPrice != null
                     && product.PromoPrice.price_gross < product.Price.price_gross
                     && product.PromoPrice.price_gross > 0
                    )
                {
                    list["promotion"] = 1;
                    list["price_promo"] = product.PromoPrice.price_gross;
                }

                if (product.WholesalePrice != null)
                    list["price_buy"] = product.WholesalePrice.price_gross;

                if (product.ExtendedProperties?.Element("ExtendedPrices")?.Elements("IndividualPrice")?.Any() ?? false)
                {
                    IEnumerable<System.Xml.Linq.XElement> priceTags = product.ExtendedProperties.Element("ExtendedPrices").Elements("IndividualPrice")
                            .Where(p => !string.IsNullOrEmpty(p.Element("customer_group").Value));

                    if (context.price_mapping_mode == Context.PriceMappingMode.AdditionalPriceFields)
                        list["pricesfieldsvalues"] = priceTags.Select(p => new { name = p.Element("customer_group").Value, value = decimal.Round(Convert.ToDecimal(p.Element("price").Value) * (product.Price.vat_rate / SellAsistApiMaximiumReturnedItemsCount + 1), 2) });
                    else if (context.price_mapping_mode == Context.PriceMappingMode.ExternalAccounts)
                        list["shops_settings"] = priceTags.Select(p => new { group_id = p.Element("customer_group").Value, wholesale_price = decimal.Round(Convert.ToDecimal(p.Element("price").Value) * (product.Price.vat_rate / SellAsistApiMaximiumReturnedItemsCount + 1), 2) });
                    else
                        throw new ArgumentOutOfRangeException("price_mapping_mode");
                }
            }

            if (mode.update_weight)
                list["weight"] = product.weight;

            if (mode.update_status)
                list["status"] = (product.enabled ? 1 : 0);//1 - wlaczony, 0 wylaczony

            if (list.Any())
            {
                string json = restClient.PutCommand(GetEndpointUri(String.Format(REST.Types.ProductsVariants.UpdateRequest.Endpoint, product_variant_id)), null, JsonConvert.SerializeObject(list), true);
                REST.Types.ProductsVariants.UpdateResult result = ConvertJSON<REST.Types.ProductsVariants.UpdateResult>(json);
            }

            if (mode.update_quantity || mode.update_price)
            {
                // A new dictionary, so that none of the variant fields are repeated in the main
                // product call.
                list = new Dictionary<string, object>();

                if (mode.update_quantity && product.ProductStock != null)
                {
                    List<Types.Storages.StorageItem> storage = new List<Types.Storages.StorageItem>();
                    foreach (var item in product.ProductStock)
                        storage.Add(new Types.Storages.StorageItem() { storage_id = item.store_id, quantity = item.quantity, product_variant_id = product_variant_id});

                    list["storages"] = storage;
                }

                // VAT is sent to the main product only the first time this client sees product_id.
                // Later variants of the same product skip it even if their rate differs, because
                // the map is checked only for the key and keeps the first rate.
                if (mode.update_price)
                {
                    if (!main_product_vat_rates.ContainsKey(product_id))
                    {
                        list["vat"] = product.Price.vat_rate;
                        main_product_vat_rates[product_id] = product.Price.vat_rate;
                    }
                }

                // The reply to this PUT is not parsed, so a non-JSON body here does not throw a
                // parsing error.
                if (list.Any())
                {
                    //update for main product in variant mode https://bitbucket.org/sellasist/rest_api/wiki/PUT:product 
                    restClient.PutCommand(GetEndpointUri(String.Format(REST.Types.Products.UpdateRequest.Endpoint, product_id)), null, JsonConvert.SerializeObject(list), true);
                }
            }
        }

        /// <summary>
        /// Path segment that GetEndpointUri places between shop_url and each endpoint.
        /// </summary>
        private static string api_version = "api/v1"; //API version
        /// <summary>
        /// Main product ids that already received a VAT rate through UpdateVariant, with that rate.
        /// It lives as long as the client and is never cleared.
        /// </summary>
        private Dictionary<long, decimal> main_product_vat_rates;
        /// <summary>
        /// Each list is loaded on the first .Value access and then reused for the life of the
        /// client, so entries added in the shop later are not seen by this instance. In Lazy's
        /// default thread-safe mode, an exception thrown by the loader is cached and rethrown on
        /// later accesses.
        /// </summary>
        private System.Lazy<IEnumerable<Types.Shipments.GetListResult>> shipments;
        private System.Lazy<IEnumerable<Types.Payments.GetListResult>> payments;
        private System.Lazy<IEnumerable<Types.Manufacturers.GetListResult>> manufacturers;

        /// <summary>
        /// Posts the request as given; the reply is neither read nor checked.
        /// </summary>
        public void UploadDocument(Types.Invoices.PostRequest request)
        {
            restClient.PostCommand(GetEndpointUri(Types.Invoices.PostRequest.Endpoint), null, JsonConvert.SerializeObject(request), true);
        }

        /// <summary>
        /// Gets one order by id. The text replacement turns an empty external_data array into an
        /// empty object so the reply parses where an object is expected. Only that exact form, with
        /// no spaces, is matched.
        /// </summary>
        public Types.Orders.GetResult GetOrder(long order_id)        
        {
            string result = restClient.GetCommand(GetEndpointUri(string.Format(Types.Orders.GetRequest.Endpoint, order_id)));
            if (result != null)
                result = result.Replace("\"external_data\":[]", "\"external_data\":{}");//wadliwy JSON

            SellasistClient.REST.Types.Orders.GetResult order = ConvertJSON<SellasistClient.REST.Types.Orders.GetResult>(result);
            return order;
        }

        /// <summary>
        /// Reads all products in batches of 1000 until a batch is short or the no-records marker
        /// gives null. Unlike GetProductsVariants, there is no cap on the number of requests.
        /// </summary>
        public IEnumerable<REST.Types.Products.GetListResult> GetProductsList()
        {
            List<SellasistClient.REST.Types.Products.GetListResult> results = new List<Types.Products.GetListResult>();
            const int itemsInBatch = 1000;
            int offset = 0;
            SellasistClient.REST.Types.Products.GetListResult[] items = new SellasistClient.REST.Types.Products.GetListResult[0];

            Dictionary<string, object> parameters = new Dictionary<string, object>(); ;

            do
            {
                parameters["limit"] = itemsInBatch;
                parameters["offset"] = offset;
                string json = restClient.GetCommand(GetEndpointUri(Types.Products.GetListRequest.Endpoint), parameters);
                items = ConvertJSON<SellasistClient.REST.Types.Products.GetListResult[]>(json);

                if (items == null)
                    break;
                else
                    results.AddRange(items);

                offset += itemsInBatch;
            }
            while (items.Count() >= itemsInBatch);

            return results;
        }

        /// <summary>
        /// Returns null when the reply carries the no-records marker.
        /// </summary>
        public REST.Types.Products.GetResult GetProduct(long product_id)
        {
            string result = restClient.GetCommand(GetEndpointUri(string.Format(Types.Products.GetRequest.Endpoint, product_id)));
            Types.Products.GetResult product = ConvertJSON<REST.Types.Products.GetResult>(result);
            return product;
        }

        /// <summary>
        /// generic result parser
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        private T ConvertJSON<T>(string json)
        {
            //sanity check
            char first_char = json.Length > 0 ? json.Trim()[0] : '\0';
            // Rejects any body that does not start with { or [ after trimming, such as an HTML or
            // plain-text error page; an empty string becomes '\0' and throws too. The exception
            // carries the raw body.
            if (!(first_char == '{' || first_char == '['))
                throw new REST.REST.RestException(json, "Błąd parsowania JSON");

            // The no-records marker is found by substring search, so any reply containing it gives
            // default(T), which is null for the arrays and classes parsed here. Callers either
            // turn that null into an empty array, stop paging, or return it as is.
            if (json.Contains(REST.REST.NO_RECORDS_FOUND))
                return default(T);

            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Joins shop_url, api_version and endpoint with exactly one slash at each join: shop_url
        /// "S/" with endpoint "/E" gives "S/api/v1/E". Throws before any request when no shop
        /// address is configured.
        /// </summary>
        private string GetEndpointUri(string endpoint)
        {
            if (string.IsNullOrEmpty(context.shop_url))
                throw new ArgumentNullException("Nieokreślony adres panelu sklepu");

            return context.shop_url.TrimEnd('/') + "/" + api_version + "/" + endpoint.TrimStart('/');
        }

        /// <summary>
        /// Changes the order's status with a PUT and returns the id parsed from the reply.
        /// </summary>
        public long SetOrderStatus(long order_id, int status_id)
        {
            var in_data = new Types.Orders.SetStatusRequest()
            {
                status = status_id,
            };

            string result = restClient.PutCommand(GetEndpointUri(string.Format(Types.Orders.SetStatusRequest.Endpoint, order_id)), null, JsonConvert.SerializeObject(in_data), true);

            SellasistClient.REST.Types.Orders.SetStatusResult response = ConvertJSON<SellasistClient.REST.Types.Orders.SetStatusResult>(result);
            return response.id;
        }

        /// <summary>
        /// Unlike GetShipments, this returns null rather than an empty array when the reply carries
        /// the no-records marker.
        /// </summary>
        public IEnumerable<REST.Types.Storages.GetListResult> GetStorages()
        {
            string result = restClient.GetCommand(GetEndpointUri(string.Format(Types.Storages.GetListRequest.Endpoint)));
            Types.Storages.GetListResult[] array = ConvertJSON<Types.Storages.GetListResult[]>(result);
            return array;
        }

        /// <summary>
        /// Returns null when the reply carries the no-records marker.
        /// </summary>
        public IEnumerable<REST.Types.OrdersFields.GetListResult> GetOrdersFields()
        {
            string result = restClient.GetCommand(GetEndpointUri(string.Format(Types.OrdersFields.GetListRequest.Endpoint)));
            Types.OrdersFields.GetListResult[] array = ConvertJSON<Types.OrdersFields.GetListResult[]>(result);
            return array;
        }

        /// <summary>
        /// Creates the order field that holds the sales document PDF. It returns a description of
        /// the new field built locally from the request and the new id, so no second GET is needed.
        /// file_type is not set in this request, so the returned value carries the request type's
        /// default for it.
        /// </summary>
        public REST.Types.OrdersFields.GetListResult CreateInvoiceAdditionalField()
        {
            Types.OrdersFields.AddNewRequest in_data = new REST.Types.OrdersFields.AddNewRequest() { type = REST.Types.OrdersFields.TYPE_SALE_DOCUMENT_TYPE, name = "Dokument sprzedaży (PDF)" };
            string result = restClient.PostCommand(GetEndpointUri(Types.OrdersFields.AddNewRequest.Endpoint), null, JsonConvert.SerializeObject(in_data), true);
            Types.OrdersFields.AddNewResult response = ConvertJSON<Types.OrdersFields.AddNewResult>(result);

            //return created pdf 
            return new Types.OrdersFields.GetListResult() { id = response.id, name = in_data.name, file_type = in_data.file_type, type = in_data.type };
        }

        /// <summary>
        /// Works like CreateInvoiceAdditionalField, but for the order-return PDF, and sets the file
        /// field type and file type explicitly.
        /// </summary>
        internal Types.OrdersFields.GetListResult CreateOrderReturnAdditionalField()
        {
            Types.OrdersFields.AddNewRequest in_data = new REST.Types.OrdersFields.AddNewRequest() { type = REST.Types.OrdersFields.TYPE_FILE, file_type = REST.Types.OrdersFields.TYPE_FILE_TYPE, name = "Dokument zwrotu (PDF)" };
            string result = restClient.PostCommand(GetEndpointUri(Types.OrdersFields.AddNewRequest.Endpoint), null, JsonConvert.SerializeObject(in_data), true);
            Types.OrdersFields.AddNewResult response = ConvertJSON<Types.OrdersFields.AddNewResult>(result);

            //return created pdf 
            return new Types.OrdersFields.GetListResult() { id = response.id, name = in_data.name, file_type = in_data.file_type, type = in_data.type };
        }

        /// <summary>
        /// Returns null when the reply carries the no-records marker.
        /// </summary>
        public IEnumerable<REST.Types.Suppliers.GetListResult> GetSuppliers()
        {
            string result = restClient.GetCommand(GetEndpointUri(string.Format(Types.Suppliers.GetListRequest.Endpoint)));
            Types.Suppliers.GetListResult[] array = ConvertJSON<Types.Suppliers.GetListResult[]>(result);
            return array;
        }

        /// <summary>
        /// Writes the document number into the order and returns the id from the reply, which is
        /// parsed with the status-change result type.
        /// </summary>
        public long SetOrderDocumentNumber(long order_id, string notes1)
        {
            var in_data = new Types.Orders.SetDocumentNumberRequest()
            {
                document_number = notes1,
            };

            string result = restClient.PutCommand(GetEndpointUri(string.Format(Types.Orders.SetDocumentNumberRequest.Endpoint, order_id)), null, JsonConvert.SerializeObject(in_data), true);

            SellasistClient.REST.Types.Orders.SetStatusResult response = ConvertJSON<SellasistClient.REST.Types.Orders.SetStatusResult>(result);
            return response.id;
        }


        /// <summary>
        /// When remove_existing_images is set, every current image is deleted first, one DELETE per
        /// image id. Then each image in product.images is posted as a base64 data URI of the form
        /// data:image/png;base64,... . Images are sent one request each in list order, and an
        /// exception stops the remaining uploads.
        /// </summary>
        public void UploadProductImages(BrokerTypes.Product product, long product_id, bool remove_existing_images)
        {
            if (remove_existing_images)
            {
                var existing_images = GetProductImages(product_id);
                if (existing_images != null)
                {
                    foreach (var image in existing_images)
                    {
                        restClient.DeleteCommand(GetEndpointUri(string.Format(REST.Types.Images.GetProductImagesRequest.Endpoint, image.id)), true);
                    }
                }
            }

            if (product.images != null)
            {
                foreach (var image in product.images)
                {
                    var request = new Types.Images.UploadImageRequest()
                    {
                        product_id = product_id,
                        image_content = "data:" + GetImageMimetype(image) + ";base64," + Convert.ToBase64String(image)
                    };

                    var result = restClient.PostCommand(GetEndpointUri(Types.Images.UploadImageRequest.Endpoint), null, JsonConvert.SerializeObject(request), true);
                }
            }
        }

        /// <summary>
        /// Defaults to JPEG and reports PNG only when the first bytes are the PNG signature
        /// (0x89 'P' 'N' 'G'). Images of 10 bytes or fewer always report JPEG.
        /// </summary>
        internal static string GetImageMimetype(byte[] image)
        {
            string mimetype = "image/jpg";
            if (image.Length > 10)
            {
                if (image.Take(4).SequenceEqual(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }))
                    mimetype = "image/png";
            }

            return mimetype;
        }

        /// <summary>
        /// A request error whose message contains 404 is treated as no images and gives an empty
        /// array; any other error is rethrown. A reply with the no-records marker gives null, which
        /// UploadProductImages skips.
        /// </summary>
        public IEnumerable<REST.Types.Images.GetProductImagesResult> GetProductImages(long product_id)
        {
            string result = "[]";
            try
            {
                result = restClient.GetCommand(GetEndpointUri(string.Format(Types.Images.GetProductImagesRequest.Endpoint, product_id)));
            }
            catch (Exception e)
            {
                //no images match the filter
                if (!e.Message.Contains("404"))
                    throw e;
                else
                    result = "[]";
            }

            var array = ConvertJSON<Types.Images.GetProductImagesResult[]>(result);
            return array;
        }

        /// <summary>
        /// Attaches the invoice PDF to the order's configured PDF field, named after the file
        /// without its extension. Then, if context.replace_document_number is set, it sets the
        /// order's document number to the local invoice number. Because the PDF goes first, a
        /// failed number update leaves the PDF already attached. Returns the id from the upload
        /// reply.
        /// </summary>
        public int UploadInvoice(OrderInvoice invoice)
        {
            int pdf_id = UploadPdfToOrderExtraField(context.pdf_field_id, invoice.order_id, Path.GetFileNameWithoutExtension(invoice.filePath), Convert.ToBase64String(invoice.pdfInvoce));

            if (context.replace_document_number)
                SetOrderDocumentNumber(invoice.order_id, invoice.local_invoice_number);

            return pdf_id;
        }

        /// <summary>
        /// Same upload as invoices, but into context.pdf_field_order_return_id, with the
        /// caller-supplied name.
        /// </summary>
        public int UploadOrderReturnPdf(long orderId, string name, byte[] pdf)
        {
            return UploadPdfToOrderExtraField(context.pdf_field_order_return_id, orderId, name, Convert.ToBase64String(pdf));
        }

        /// <summary>
        /// Sends a single named additional field value in one PUT. The element is the
        /// AdditionalFieldWithName subtype placed in an AdditionalField array. Newtonsoft.Json
        /// serializes each element by its runtime type, so field_name is included.
        /// </summary>
        private int UploadPdfToOrderExtraField(int field_id,long orderId, string name, string base64Value)
        {
            var request = new Types.Orders.SetAdditionalFieldsRequest()
            {
                additional_fields = new Types.Orders.SetAdditionalFieldsRequest.AdditionalField[] {
                                                    new Types.Orders.SetAdditionalFieldsRequest.AdditionalFieldWithName() { field_id = field_id,
                                                    field_value = base64Value, field_name = name} }
            };

            string result = restClient.PutCommand(GetEndpointUri(string.Format(Types.Orders.SetAdditionalFieldsRequest.Endpoint, orderId)), null, JsonConvert.SerializeObject(request), true);
            Types.Orders.UploadInvoiceResult retResult = ConvertJSON<Types.Orders.UploadInvoiceResult>(result);

            return retResult.id;
        }

        /// <summary>
        /// Creates an order in the shop from a broker order and returns the id parsed from the
        /// reply. Payment and shipment are matched by name; the billing address is always sent and
        /// the shipping address only when given. Each non-shipping position becomes one cart line,
        /// with products resolved through ResolveProductSymbol, which costs two GETs per position
        /// with a symbol.
        /// </summary>
        public long UploadOrder(Order order)
        {
            var request = new Types.Orders.PostRequest()
            {
                id = order.full_order_number,
                document_number = order.full_order_number,
                date = order.date,
                currency = order.currency,
                total = order.total,
                paid = order.payment_amount ?? 0
            };
            // Without a full order number, a new GUID is used as the id so the request still
            // carries one.
            if (string.IsNullOrEmpty(request.id))
                request.id = Guid.NewGuid().ToString();
            // The order is marked paid only when the paid amount exactly equals the total. A
            // missing payment_amount counts as 0, so a zero-total order with no payment is also
            // marked paid.
            if (request.paid == order.total)
                request.payment_status = "paid";
            request.payment_name = order.payment_method;
            request.comment = order.notes ?? "";

            // payment_id stays null when no payment title matches the method name, ignoring case.
            if (!string.IsNullOrEmpty(request.payment_name))
                request.payment_id = payments.Value.Where(s => string.Compare(s.title, request.payment_name, true) == 0).FirstOrDefault()?.id;

            //ustaw status
            if (!string.IsNullOrEmpty(order.Status?.id))
                request.status = Convert.ToInt32(order.Status?.id);

            // Shipping positions become header fields. The first one's name selects the shipment
            // by title, and the gross prices of all of them are summed; null prices add nothing,
            // and with no shipping positions the sum is 0.
            var shipping = order.Positions.Where(p => p.type == OrderPosition.PositionType.Shipping);
            request.shipment_name = shipping.FirstOrDefault()?.name;
            if (!string.IsNullOrEmpty(request.shipment_name))
                request.shipment_id = shipments.Value.Where(s => string.Compare(s.title, request.shipment_name, true) == 0).FirstOrDefault()?.id;
            request.shipment_price = shipping?.Sum(s => s.Price?.price_gross);

            request.invoice = order.want_invoice ? 1 : 0;

            // The billing address and the email always come from CustomerPayment, which must not
            // be null.
            request.bill_address = new REST.Types.Orders.GetResult.Bill_Address();
            request.bill_address.company_name = order.CustomerPayment.name;
            request.bill_address.name = order.CustomerPayment.first_name;
            request.bill_address.surname = order.CustomerPayment.last_name;
            request.bill_address.street = order.CustomerPayment.address;
            request.bill_address.city = order.CustomerPayment.city;
            request.bill_address.postcode = order.CustomerPayment.postcode;
            request.bill_address.phone = order.CustomerPayment.phone;
            request.bill_address.company_nip = order.CustomerPayment.GetNormalizedVatId();
            request.email = order.CustomerPayment.email;

            // The shipping address is sent when it is given and not empty.
            if (order.CustomerShipping?.IsEmpty() == false)
            {
                // Built only when CustomerShipping exists and is not empty; otherwise no
                // shipment_address is sent. A non-empty shipping email replaces the billing email.
                request.shipment_address = new REST.Types.Orders.GetResult.Shipment_Address();
                request.shipment_address.company_name = order.CustomerShipping.name;
                request.shipment_address.name = order.CustomerShipping.first_name;
                request.shipment_address.surname = order.CustomerShipping.last_name;
                request.shipment_address.street = order.CustomerShipping.address;
                request.shipment_address.city = order.CustomerShipping.city;
                request.shipment_address.postcode = order.CustomerShipping.postcode;
                request.shipment_address.phone = order.CustomerShipping.phone;
                if (!string.IsNullOrEmpty(order.CustomerShipping.email))
                    request.email = order.CustomerShipping.email;
            }

            List<REST.Types.Orders.GetResult.Cart> carts = new List<REST.Types.Orders.GetResult.Cart>();

            // Each non-shipping position becomes a cart line, and the first match from
            // ResolveProductSymbol is used. A nonzero parent_id marks a variant: product_id gets
            // the parent and variant_id the variant. Without a match the line is sent with name,
            // quantity and price only. A position with no name uses its notes as the name;
            // otherwise the notes go to additional_information.
            foreach (OrderPosition line in order.Positions.Where(p => p.type != OrderPosition.PositionType.Shipping))
            {
                REST.Types.Orders.GetResult.Cart cart = new REST.Types.Orders.GetResult.Cart();
                cart.name = line.name;
                IEnumerable<SellasistClient.REST.Types.ProductOrVariant> products = string.IsNullOrEmpty(line.symbol) ? new SellasistClient.REST.Types.ProductOrVariant[0] : ResolveProductSymbol(line.symbol);
                SellasistClient.REST.Types.ProductOrVariant product = products?.FirstOrDefault();
                if (string.IsNullOrEmpty(cart.name))
                    cart.name = line.notes;
                else
                    cart.additional_information = line.notes;
                if (product != null)
                {
                    if (product.parent_id != 0)
                    {
                        cart.product_id = product.parent_id;
                        cart.variant_id = product.id;
                    }
                    else
                        cart.product_id = product.id;
                }
                cart.quantity = line.quantity;
                // Every non-shipping position must have a Price, since its gross price is read
                // directly.
                cart.price = line.Price.price_gross;
                carts.Add(cart);
            }
            request.carts = carts.ToArray();

            string json = restClient.PostCommand(GetEndpointUri(REST.Types.Orders.PostRequest.Endpoint), null, JsonConvert.SerializeObject(request), true);
            SellasistClient.REST.Types.Orders.PostResult response = ConvertJSON<SellasistClient.REST.Types.Orders.PostResult>(json);
            return response.GetId();
        }

        /// <summary>
        /// Feeds the lazy manufacturers list used by CreateProduct and UpdateProduct. The result is
        /// empty rather than null when no records exist.
        /// </summary>
        public IEnumerable<REST.Types.Manufacturers.GetListResult> GetManufacturers()
        {
            string result = restClient.GetCommand(GetEndpointUri(Types.Manufacturers.GetListRequest.Endpoint));
            Types.Manufacturers.GetListResult[] array = ConvertJSON<Types.Manufacturers.GetListResult[]>(result);
            return array ?? new Types.Manufacturers.GetListResult[0];
        }

        /// <summary>
        /// Pages through order returns in ascending order, 100 per request, starting at
        /// startFetchingFromOffset. It keeps returns whose status is in orderReturnStatusIds,
        /// unless that list is empty or contains "wszystkie". It stops once the kept returns reach
        /// limit, or on a short or empty page, and returns every kept return sorted by id
        /// descending, which can be more than limit. offset stays at the page that reached the
        /// limit; otherwise it ends one page past the last request.
        /// </summary>
        public IEnumerable<Types.OrderReturns.SellAssistOrderReturnListItem> GetOrderReturnList(string[] orderReturnStatusIds, int limit, out bool brokerHasMoreElementsThanLimit, int startFetchingFromOffset, out int offset)
        {
            brokerHasMoreElementsThanLimit = false;
            List<Types.OrderReturns.SellAssistOrderReturnListItem> results = new List<Types.OrderReturns.SellAssistOrderReturnListItem>();
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                { "sort", "asc" },
                { "limit", SellAsistApiMaximiumReturnedItemsCount },
            };

            offset = startFetchingFromOffset;
            Types.OrderReturns.SellAssistOrderReturnListItem[] items = null;
            do
            {
                parameters["offset"] = offset;
                string json = restClient.GetCommand(GetEndpointUri(Types.OrderReturns.GetOrderReturnListRequest.Endpoint), parameters);
                items = ConvertJSON<Types.OrderReturns.SellAssistOrderReturnListItem[]>(json);
                if (items != null)
                {
                    // The status filter runs again over all kept results after each page. Earlier
                    // items have already passed it, so only the new page's items can drop out.
                    results.AddRange(items);

                    //filter per order returns statuses
                    if (orderReturnStatusIds.Length != 0 && !orderReturnStatusIds.Contains("wszystkie"))
                        results =
                            results.Where(x => orderReturnStatusIds.Contains(x.status))
                            .ToList();               

                    // With a limit of 0 or less this is true after the first page, so only one
                    // page is read. Example: limit 150 with no status filter reads offsets s and
                    // s+100, stops at 200 kept returns, and reports more data only if that second
                    // page was full.
                    if (results.Count >= limit)
                    {
                        brokerHasMoreElementsThanLimit = items.Length == SellAsistApiMaximiumReturnedItemsCount;
                        break;
                    }
                }

                offset += SellAsistApiMaximiumReturnedItemsCount;

                //if returned item items count is lower than limit consider data as complete

            }
            while (items != null && items.Length >= SellAsistApiMaximiumReturnedItemsCount);

            //orderby descending id and apply the limit
            return results.OrderByDescending(x => x.id).ToArray();
        }

        /// <summary>
        /// Reads one return by adding its id as a path segment after the list endpoint.
        /// </summary>
        public Types.OrderReturns.SellAssistOrderReturnItem GetOrderReturn(long orderReturnId)
        {
            string result = restClient.GetCommand(GetEndpointUri($"{Types.OrderReturns.GetOrderReturnListRequest.Endpoint}/{orderReturnId}"));
            return ConvertJSON<Types.OrderReturns.SellAssistOrderReturnItem>(result);
        }

        /// <summary>
        /// Writes several additional field values in one PUT, mapping each field id to its value.
        /// Values are sent as their ToString() text, and null stays null. An empty dictionary sends
        /// nothing. The reply is parsed only so that a non-JSON body throws.
        /// </summary>
        public void SetOrderAdditionalFields(long order_id, Dictionary<int, object>dictionary)
        {
            if (!dictionary.Any())
                return;

            var in_data = new Types.Orders.SetAdditionalFieldsRequest()
            {
                additional_fields = dictionary.Select(kv => new REST.Types.Orders.SetAdditionalFieldsRequest.AdditionalField()
                                                    { field_id = kv.Key, field_value = kv.Value?.ToString()}).ToArray()
            };

            string result = restClient.PutCommand(GetEndpointUri(string.Format(Types.Orders.SetAdditionalFieldsRequest.Endpoint, order_id)), null, JsonConvert.SerializeObject(in_data), true);

            SellasistClient.REST.Types.Orders.UploadInvoiceResult response = ConvertJSON<SellasistClient.REST.Types.Orders.UploadInvoiceResult>(result);
        }

        /// <summary>
        /// The field id is substituted into the full URL after GetEndpointUri has built it from the
        /// endpoint's format string.
        /// </summary>
        public Types.Orders.GetOrderAdditionalField.OrderAdditionalFieldResponse GetOrderAdditionlField(int filedId)
        {
            var url = string.Format(GetEndpointUri(Types.Orders.GetOrderAdditionalField.Endpoint), filedId);
            string result = restClient.GetCommand(url, null);
            return ConvertJSON<Types.Orders.GetOrderAdditionalField.OrderAdditionalFieldResponse>(result);
        }
    }
}

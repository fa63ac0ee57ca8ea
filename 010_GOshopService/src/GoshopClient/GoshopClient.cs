/*
 * Connects the broker to a remote shop's SOAP API and converts between Broker.BrokerTypes objects
 * and the generated service types. Context holds the service URL, API key, product identification
 * mode and page size. GoshopSOAPClient builds an HTTP binding from the URL and attaches
 * ApiKeyEndpointBehavior, whose ApiKeyMessageInspector puts the key into an HTTP header on every
 * request. Batch methods handle one item at a time and catch exceptions per item, so one bad item
 * does not stop the rest. Order listings page through OrdersList until a page comes back short,
 * and order state names are cached once per client in order_statuses.
 */
using Broker.BrokerTypes;
using GOshopService;
using BrariVio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Product = Broker.BrokerTypes.Product;
using Order = GOshopService.Order;

namespace GoshopClient {
    /// <summary>
    /// Connection settings shared by every call of one GoshopSOAPClient; product_identification
    /// decides whether a broker product symbol is matched against the shop's SKU or its EAN.
    /// </summary>
    public class Context {
        public enum ProductIdentification {
            SKU,
            EAN
        }

        /// <summary>
        /// Any platform other than StorePlatform.Goshop is rejected with ArgumentException. SKU is
        /// set before settings are read, so it also applies when from_settings is false;
        /// service_url and api_key then stay null until set through their properties. When settings
        /// are read, GetEnum is given SKU as its default argument.
        /// </summary>
        public Context(StorePlatform storePlatform, bool from_settings = false) {
            if(storePlatform != StorePlatform.Goshop) {
                throw new ArgumentException(string.Format("Próba użycia plarformy '{0:F}' z '{1:F}'", storePlatform, StorePlatform.Goshop));
            }
            product_identification = ProductIdentification.SKU;
            if(from_settings) {
                service_url = Settings.GetString("GoshopServiceUrl");
                api_key = Settings.GetString("GoshopApiKey");
                product_identification = Settings.GetEnum("IdFieldShop", ProductIdentification.SKU);
            }
        }
        public string service_url { get; set; }
        public string api_key { get; set; }
        public ProductIdentification product_identification { get; set; }
        /// <summary>
        /// Used as the page size of every list query and as the short-page test that ends paging:
        /// with 100, pages of 100, 100 and 37 orders stop after the third call.
        /// </summary>
        public int max_page_size = 100;
    }

    /// <summary>
    /// Uwaga: Komunikacja `SOAP` pomiędzy `Broker` i `Goshop` została utworzona wg. powyższej dokumentacji. 
    /// Nie mam pojęcia na ile jest to zgodne z rzeczywistością.
    /// </summary>
    /// <example>https://www.goshop.pl/blog/format-pliku-csv/</example>
    /// <example>https://www.goshop.pl/integracja-sklepy-internetowe,236.html</example>
    /// <example>https://www.goshop.pl/api/api</example>
    /// <example>https://goshop.docs.apiary.io/#</example>
    /// <example>https://apidocs.kontalk.net/?language=om_urlencoded#settings-block</example>
    /// <example>https://github.com/encode/httpx/issues/2334</example>
    public class GoshopSOAPClient : IDisposable {
        private Context context;
        private GOshopAPISoapClient service;
        public GoshopSOAPClient(Context context) {
            this.context = context;
            // A null service_url becomes an empty string, and trailing slashes are removed so a
            // base with or without a final slash gets exactly one slash before Api.asmx; a null
            // URL leaves only the relative "/Api.asmx".
            string url = (context.service_url ?? "").TrimEnd('/') + "/Api.asmx";
            string apiKey = context.api_key;
            Binding binding = CreateBindingForUrl(url);
            // The binding and endpoint are fixed here, so changing context.service_url later does
            // not move this client to another endpoint.
            service = new GOshopAPISoapClient(binding, new EndpointAddress(url), context.api_key);
            // The behaviour must be added before the first service call, because client behaviours
            // are applied when the channel opens. Any exception while adding it is caught and
            // ignored, and construction continues.
            try {
                //https://learn.microsoft.com/en-us/dotnet/api/system.servicemodel.dispatcher.imessagefilter?view=net-5.0
                service.Endpoint.EndpointBehaviors.Add(new ApiKeyEndpointBehavior(apiKey));
            } catch { };
        }
        /// <summary>
        /// The scheme check ignores case, so "HTTPS" also selects Transport security; any other or
        /// empty URL gets no security.
        /// </summary>
        private Binding CreateBindingForUrl(string url) {
            BasicHttpBinding binding = new BasicHttpBinding();

            // Determine if the URL is HTTP or HTTPS
            if(!string.IsNullOrEmpty(url) && url.StartsWith("https", StringComparison.OrdinalIgnoreCase)) {
                // Use Transport Security for SSL/HTTPS
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            } else {
                // Use None for Security for HTTP
                binding.Security.Mode = BasicHttpSecurityMode.None;
            }

            // Message size, array length and string content quotas are all 20,971,520 bytes, so
            // large product or order lists are accepted up to that size instead of failing on the
            // default quota.
            binding.MaxReceivedMessageSize = 20971520;
            binding.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas {
                MaxArrayLength = 20971520,
                MaxBytesPerRead = 4096,
                MaxDepth = 64,
                MaxNameTableCharCount = 16384,
                MaxStringContentLength = 20971520
            };
            // Opening, closing, sending and receiving each get 30 seconds.
            binding.OpenTimeout = TimeSpan.FromSeconds(30);
            binding.CloseTimeout = TimeSpan.FromSeconds(30);
            binding.SendTimeout = TimeSpan.FromSeconds(30);
            binding.ReceiveTimeout = TimeSpan.FromSeconds(30);
            return binding;

        }
        public void Dispose() {

        }
        /// <summary>
        /// Requests one page of up to 10 orders and discards it; only whether the call throws
        /// matters, which makes it a check of the URL, binding and key.
        /// </summary>
        public void Test() {
            service.OrdersList(new OrderQuery { Page = 1, PageSize = 10 });
        }

        /// <summary>
        /// Returns one CommandResult per input product, in input order. local_id.Value is read
        /// before the try, so a product with no local_id ends the whole call with an exception
        /// instead of adding a failed result.
        /// </summary>
        public CommandResults CreateProducts(IEnumerable<Product> products) {
            CommandResults res = new CommandResults();
            foreach(var p in products) {
                CommandResult result = new CommandResult { id = p.local_id.Value, success = true };
                try {
                    if(string.IsNullOrEmpty(p.symbol)) {
                        throw new Exception("Pusty symbol produktu");
                    }
                    // Duplicate check: any existing product whose base SKU or EAN (per
                    // identification mode) equals the symbol fails this product, and the message
                    // lists the ProductIds found.
                    IEnumerable<GOshopService.Product> ex_products = GetProducts(p.symbol);
                    if(ex_products != null && ex_products.Any()) {
                        throw new Exception(string.Format("Istnieje już produkt o {0:F} = '{1}' ({2})", context.product_identification, p.symbol, string.Join(", ", ex_products.Select(ep => ep.ProductId))));
                    }
                    // The symbol goes into the base field chosen by product_identification and
                    // p.ean fills the other: in EAN mode BaseEAN is the symbol and BaseSKU is
                    // p.ean. Missing weight or price become 0, and the VAT rate is truncated to an
                    // int, so 23.0 gives 23 and 7.5 gives 7.
                    ProductAddStruct req_base = new ProductAddStruct {
                        Active = p.enabled,
                        BaseSKU = context.product_identification == Context.ProductIdentification.SKU ? p.symbol : p.ean,
                        BaseEAN = context.product_identification == Context.ProductIdentification.EAN ? p.symbol : p.ean,
                        CategoryId = p.categories?.ToArray(),                        
                        Name = p.name,
                        ProducerName = p.manufacturer,
                        FullHtmlDescription = p.description,
                        ShortDescription = p.short_description,
                        Weight = p.weight ?? 0,
                        TaxRate = (int)(p.Price?.vat_rate ?? 0),
                    };
                    
                    // Two calls make one product: ProductAdd returns the new product id, then
                    // AddBasicOption creates its base option with the same SKU and EAN, gross
                    // price and stock. If the second call fails, the product made by the first one
                    // stays and the result is reported as failed.
                    int productId = service.ProductAdd(req_base);
                    OptionAddRequest req_variant_basic = new OptionAddRequest {
                        SKU = req_base.BaseSKU, 
                        EAN = req_base.BaseEAN,
                        PriceGross = p.Price?.price_gross ?? 0, 
                        Stock = (int)(p.quantity??0), // uwaga: stan minimalny tu nie jest dostępny - nie rozumiem na czym polega ta wartość;
                        ProductId = productId
                    };
                    ProductOption addBasicOptionResult = service.AddBasicOption(req_variant_basic);

                    // On success the message is "productId/optionId", e.g. "1542/3310".
                    result.message = string.Format("{0}/{1}", productId, addBasicOptionResult.OptionId);
                } catch(Exception e) {
                    result.success = false;
                    // The failure message is the exception message, a CRLF, then the stack trace.
                    result.message = e.Message + "\r\n" + e.StackTrace;
                } finally {
                    // The finally block adds the result on success and on failure alike, keeping
                    // one entry per product.
                    res.Results.Add(result);
                }
            }
            return res;
        }
        /// <summary>
        /// Reads only the first page, so at most max_page_size matches come back; the array from
        /// ProductsList is returned as is, and the caller checks it for null.
        /// </summary>
        private IEnumerable<GOshopService.Product> GetProducts(string symbol) {
            if(string.IsNullOrEmpty(symbol)) {
                throw new Exception("Pusty symbol produktu");
            }

            ProductQuery query = new ProductQuery { Page = 1, PageSize = context.max_page_size };
            if(context.product_identification == Context.ProductIdentification.SKU) {
                query.BaseSKU = symbol;
            } else {
                query.BaseEAN = symbol;
            }
            var ex_products = service.ProductsList(query);
            return ex_products;
        }
        /// <summary>
        /// Maps every shop order state to an IdNamePair with the numeric id as a string; this reads
        /// the states afresh and neither fills nor uses the order_statuses cache.
        /// </summary>
        public GetOrderStatusesCommandResult GetOrderStatuses() {
            OrderState[] response = service.OrdersStatesList();
            GetOrderStatusesCommandResult res = new GetOrderStatusesCommandResult {
                Statuses = new List<IdNamePair>(response.Select(r => new IdNamePair(r.StateId.ToString(), r.StateName)))
            };
            return res;
        }
        /// <summary>
        /// Payment methods are gathered from existing orders: up to 10 pages of max_page_size
        /// orders (1000 with the default) are read, orders without Payment are dropped, and one
        /// entry per PaymentId is kept with the name of its first order. Methods not used by any of
        /// those orders do not appear.
        /// </summary>
        public GetPaymentMethodsCommandResult GetPaymentMethods() {
            List<Order> list = new List<Order>();
            for(int i = 1; i <= 10; i++) {
                Order[] response = service.OrdersList(new OrderQuery { 
                    PageSize = context.max_page_size, 
                    Page = i
                });
                list.AddRange(response.Where(r => r.Payment != null));
                // A page shorter than max_page_size is the last one, so paging stops before the
                // 10-page limit.
                if(response.Count() < context.max_page_size) {
                    break;
                }
            }
            GetPaymentMethodsCommandResult res = new GetPaymentMethodsCommandResult {
                Payments = new List<IdNamePair>(list.GroupBy(r => r.Payment.PaymentId).Select(r => new IdNamePair(r.First().Payment.PaymentId.ToString(), r.First().Payment.Name)))
            };
            return res;
        }

        /// <summary>
        /// Cache of state id to state name; null until order_statuses is first read, then kept
        /// unchanged for the life of this client.
        /// </summary>
        private Dictionary<int,string> _order_statuses = null;
        /// <summary>
        /// The first read fetches all order states in one call; if a StateId repeats, the later
        /// name wins.
        /// </summary>
        private Dictionary<int, string> order_statuses {
            get {
                if(_order_statuses == null) {
                    OrderState[] response = service.OrdersStatesList();
                    _order_statuses = new Dictionary<int, string>();
                    foreach(var r in response) {
                        _order_statuses[r.StateId] = r.StateName;
                    }
                }
                return _order_statuses;
            }
        }
        /// <summary>
        /// The order_statuses parameter hides the cached property of the same name, which is why
        /// the cache is reached below through this.order_statuses. Each status string goes through
        /// Convert.ToInt32, so a non-numeric value throws out of the whole call. At most 100 pages
        /// are read, 10,000 orders with the default page size.
        /// </summary>
        public GetOrderListCommandResult GetOrderList(IEnumerable<string> order_statuses, int limit) {
            List<Order> list = new List<Order>();
            int MAX_ITERATIONS = 100;
            for(int i = 1; i <= MAX_ITERATIONS; i++) {
                Order[] response = service.OrdersList(new OrderQuery {
                    PageSize = context.max_page_size,
                    Page = i,                    
                    InStateId = order_statuses.Select(os => Convert.ToInt32(os)).ToArray()
                });
                list.AddRange(response);
                // A limit of 0 or less means no limit. With limit 150, page one gives 100 and page
                // two brings the list to 200, which is cut to 150 and paging stops.
                if(list.Count() >= limit && limit > 0) {
                    list = new List<Order>(list.Take(limit));
                    break;
                }
                if(response.Count() < context.max_page_size) {
                    break;
                }
            }
            // The limit is applied before the state check below, so skipped orders can leave fewer
            // than limit items in the result.
            GetOrderListCommandResult res = new GetOrderListCommandResult();
            foreach(var order in list) {
                // The total is the shipment gross price plus the sum of item gross totals.
                OrderListItem itm = new OrderListItem {
                    id = order.OrderId,
                    date = order.CreatedOn,
                    total = order.ShipmentPriceGross + order.Items.Sum(i => i.TotalPriceGross),
                    notes = order.CustomerNotes ?? "",
                };
                // The name is built as first name, space, second name, then spaces are tidied and
                // trimmed. First name "A" with no second name gives "A" and then "A (email)"; when
                // both are empty the email alone is used.
                itm.customer_name = order.BillingFirstName + " " + order.BillingSecondName;
                itm.customer_name = itm.customer_name.Replace("  ", " ").Trim();
                if(string.IsNullOrWhiteSpace(itm.customer_name)) {
                    itm.customer_name = order.Email;
                } else {
                    itm.customer_name = itm.customer_name + " (" + order.Email + ")";
                }
                // Orders whose StateId is not in the cached state list are left out of the result
                // without any error.
                if(!this.order_statuses.ContainsKey(order.StateId)) {
                    continue;
                }
                itm.Status = new IdNamePair(order.StateId.ToString(), this.order_statuses[order.StateId]);
                res.Orders.Add(itm);
            }
            return res;
        }
        /// <summary>
        /// Shipping methods come from orders in the same way as payment methods: up to 10 pages are
        /// read, orders without Delivery are dropped, and one entry per DeliveryId is kept with its
        /// first name.
        /// </summary>
        public GetShippingMethodsCommandResult GetShippingMethods() {
            List<Order> list = new List<Order>();
            for(int i = 1; i <= 10; i++) {
                Order[] response = service.OrdersList(new OrderQuery {
                    PageSize = context.max_page_size,
                    Page = i
                });
                list.AddRange(response.Where(r => r.Delivery != null));
                if(response.Count() < context.max_page_size) {
                    break;
                }
            }
            GetShippingMethodsCommandResult res = new GetShippingMethodsCommandResult {
                ShippingMethods = new List<IdNamePair>(list.GroupBy(r => r.Delivery.DeliveryId).Select(r => new IdNamePair(r.First().Delivery.DeliveryId.ToString(), r.First().Delivery.Name)))
            };
            return res;
        }
        /// <summary>
        /// Each id needs its own OrdersList call filtered by OrdersId. The long id is cast to int
        /// for the query, and any exception for one id goes into Errors as a LineError while the
        /// loop continues with the next id.
        /// </summary>
        public GetOrdersCommandResult GetOrders(IEnumerable<long> order_ids) {
            GetOrdersCommandResult res = new GetOrdersCommandResult();
            foreach(var order_id in order_ids) { // iteruje zamówienia pojedynczo bo nie znalazłem możliwości odczytu listy zamówień na podstawie id
                try {
                    Order[] orders = service.OrdersList(new OrderQuery { 
                        OrdersId = new int[] { (int)order_id }, 
                        PageSize = 1, 
                        Page = 1 
                    });
                    // No order returned for the id gives a KeyNotFoundException, recorded as that
                    // id's error.
                    if(!orders.Any()) {
                        throw new KeyNotFoundException(string.Format("Nie znaleziono zamówienia o ID '{0}'", order_id));
                    }
                    // Keeps only the order whose OrderId equals the requested id; if none does,
                    // First throws and the id ends up in Errors.
                    Order order = orders.Where(i => i.OrderId == order_id).First();
                    // Here the state name is read with the indexer, so a state missing from the
                    // cache fails the order with KeyNotFoundException, unlike GetOrderList, which
                    // skips such orders. Both customers get country code "PL", and want_invoice is
                    // true only when BillingDocumentType is exactly "invoice".
                    var result = new Broker.BrokerTypes.Order {
                        id = order.OrderId,
                        Status = new IdNamePair(order.StateId.ToString(), this.order_statuses[order.StateId]),
                        date = order.CreatedOn,
                        total = order.ShipmentPriceGross + order.Items.Sum(i => i.TotalPriceGross),
                        notes = order.CustomerNotes ?? "",
                        payment_method = order.Payment?.Name ?? "",
                        CustomerPayment = new Broker.BrokerTypes.Customer {
                            id = order.Email,
                            first_name = order.BillingFirstName ?? "",
                            last_name = order.BillingSecondName ?? "",
                            name = order.BillingCompany ?? "",
                            address = order.BillingAddres + " " + order.BillingAddres2,
                            vat_id = order.BillingTaxIdentifier ?? "",
                            postcode = order.BillingPostal ?? "",
                            city = order.BillingCity ?? "",
                            country_iso_code = "PL",
                            phone = order.BillingPhone ?? "",
                            email = order.Email ?? "",
                        },
                        CustomerShipping = new Broker.BrokerTypes.Customer {
                            id = order.Email,
                            first_name = order.DeliveryFirstName ?? "",
                            last_name = order.DeliveryLastName ?? "",
                            name = "",
                            address = order.DeliveryAddress + " " + order.DeliveryAddress2,
                            postcode = order.DeliveryPostalCode ?? "",
                            city = order.DeliveryCity ?? "",
                            country_iso_code = "PL",
                            phone = order.DeliveryPhone ?? "",
                            email = order.Email ?? "",
                        },
                        want_invoice = order.BillingDocumentType == "invoice",
                        Positions = new List<Broker.BrokerTypes.OrderPosition>(), // dodawane niżej ...
                    };
                    // Address lines are joined with a space, tidied and trimmed, and a non-empty
                    // third line is added after a slash: lines "A", "B" and "C" become "A B/C",
                    // while "A" with an empty second line becomes "A".
                    result.CustomerPayment.address = result.CustomerPayment.address.Replace("  ", " ").Trim();
                    if(!string.IsNullOrEmpty(order.BillingAddres3)) {
                        result.CustomerPayment.address += "/" + order.BillingAddres3.Trim();
                    }
                    result.CustomerShipping.address = result.CustomerShipping.address.Replace("  ", " ").Trim();
                    if(!string.IsNullOrEmpty(order.DeliveryAddress3)) {
                        result.CustomerShipping.address += "/" + order.DeliveryAddress3.Trim();
                    }
                    // Each order item becomes a Product position whose symbol is the item's SKU or
                    // EAN per identification mode; the item name also serves as its notes.
                    foreach(var position in order.Items) {
                        OrderPosition pos = new OrderPosition {
                            type = OrderPosition.PositionType.Product,
                            name = position.Name,
                            notes = position.Name,
                            Price = new Price {
                                price_gross = position.UnitPriceGross,
                                vat_rate = position.TaxRate
                            },
                            quantity = position.Quantity,
                            symbol = context.product_identification == Context.ProductIdentification.SKU ? position.SKU : position.EAN,
                            remote_id = position.ProductId,
                        };
                        // FromGrossToNet(2) is called only after price_gross and vat_rate have
                        // been filled in.
                        pos.Price.FromGrossToNet(2);
                        result.Positions.Add(pos);
                    }
                    // Every order gets a shipping position with quantity 1, taken from
                    // order.Delivery; an order without Delivery fails here and is recorded in
                    // Errors.
                    OrderPosition delivery = new OrderPosition {
                        type = OrderPosition.PositionType.Shipping,
                        name = order.Delivery.Name,
                        notes = order.Delivery.Name,
                        Price = new Price {
                            price_gross = order.ShipmentPriceGross,
                            vat_rate = order.ShipmentTaxRate
                        },
                        quantity = 1,
                        remote_id = order.Delivery.DeliveryId,
                    };
                    delivery.Price.FromGrossToNet(2);
                    result.Positions.Add(delivery);
                    res.Orders.Add(result);
                } catch(Exception e) {
                    res.Errors.Add(new LineError { id = order_id, error = e.Message, inner_exception = e });
                }
            }
            return res;
        }

        public CommandResults UpdateProductsCommand(IEnumerable<Product> products, bool update_price, bool update_quantity, bool update_name, bool update_desc, bool update_short_desc, bool update_weight, bool update_manufacturer) {
            // At least one of the update flags must be true, otherwise the whole call throws
            // before any product is handled.
            if(!update_price && !update_quantity && !update_name && !update_desc && !update_short_desc && !update_weight && !update_manufacturer) {
                throw new Exception("Nic do zaktualizowania");
            }
            CommandResults res = new CommandResults();
            foreach(var p in products) {
                // As in CreateProducts, local_id.Value is read outside the try.
                CommandResult result = new CommandResult { id = p.local_id.Value, success = true };
                int? existing_product_id = null;
                try {
                    if(string.IsNullOrEmpty(p.symbol)) {
                        throw new Exception("Pusty symbol produktu");
                    }
                    // The Lazy wrappers record which kind of change was asked for: price and stock
                    // fill the option update, the other fields fill the product update, and
                    // IsValueCreated then decides which of the two calls run. With update_price
                    // and no Price, or update_quantity and no quantity, the product fails with an
                    // exception.
                    Lazy<ProductUpdateStruct> UPDATE_OBJECT = new Lazy<ProductUpdateStruct>();
                    Lazy<OptionUpdateRequest> VARIANT_UPDATE_OBJECT = new Lazy<OptionUpdateRequest>();
                    if(update_price) {
                        VARIANT_UPDATE_OBJECT.Value.PriceGross = p.Price.price_gross;
                    }
                    if(update_quantity) {
                        VARIANT_UPDATE_OBJECT.Value.Stock = (int)p.quantity.Value;
                    }
                    if(update_name) { // wygląda lipnie ale tak to działa - jak ustawię wszystko to wyskakuje błąd na etapie `prepare` z racji tego że wartość nie została ustawiona (taki serializator) ...
                        UPDATE_OBJECT.Value.Name = p.name;
                    }
                    if(update_desc) { // j.w.
                        UPDATE_OBJECT.Value.FullHtmlDescription = p.description;
                    }
                    if(update_short_desc) { // j.w.
                        UPDATE_OBJECT.Value.ShortDescription = p.short_description;
                    }
                    if(update_manufacturer) { // j.w.
                        UPDATE_OBJECT.Value.ProducerName = p.manufacturer;
                    }
                    if(update_weight) { // j.w.
                        UPDATE_OBJECT.Value.Weight = p.weight;
                    }
                    // The option update runs first and targets the base option by SKU or EAN. Only
                    // the first response is read; if the option is not found, the product fails,
                    // and otherwise its ProductId is kept so the product update needs no lookup.
                    if(VARIANT_UPDATE_OBJECT.IsValueCreated) { // zmiany dotyczą wariantów bazowych produktu 
                        if(context.product_identification == Context.ProductIdentification.SKU) {
                            VARIANT_UPDATE_OBJECT.Value.UpdateBySKU = p.symbol;
                        } else {
                            VARIANT_UPDATE_OBJECT.Value.UpdateByEAN = p.symbol;
                        }
                        OptionUpdateResponse variantResult = service.OptionsStockAndPriceUpdate(new OptionUpdateRequest[] { VARIANT_UPDATE_OBJECT.Value }).First();
                        if(!variantResult.ItemWasFound) {
                            throw new Exception(string.Format("Nie znaleziono wariantu o {0:F} = '{1}'", context.product_identification, p.symbol));
                        }
                        result.message = string.Format("{0}/{1}", variantResult.ProductId, variantResult.OptionId);
                        existing_product_id = variantResult.ProductId;
                    }
                    if(UPDATE_OBJECT.IsValueCreated) {
                        // Without a ProductId from the option update, products are searched by
                        // base SKU or EAN; when several match, the highest ProductId is used, so
                        // matches 12 and 40 give 40.
                        if(!existing_product_id.HasValue) { // try to read products id's
                            ProductQuery query = new ProductQuery { Page = 1, PageSize = context.max_page_size };
                            if(context.product_identification == Context.ProductIdentification.SKU) {
                                query.BaseSKU = p.symbol;
                            } else {
                                query.BaseEAN = p.symbol;
                            }
                            GOshopService.Product[] ex_prods = service.ProductsList(query);
                            if(ex_prods.Any()) {
                                existing_product_id = ex_prods.Select(ep => ep.ProductId).Max();
                            }
                        }
                        if(!existing_product_id.HasValue) {
                            throw new Exception(string.Format("Nie znaleziono produktu o {0:F} = '{1}'", context.product_identification, p.symbol));
                        }
                        UPDATE_OBJECT.Value.ProductId = existing_product_id.Value;
                        // The update responses are not examined. The message stays
                        // "productId/optionId" when the option update ran, otherwise it is the
                        // product id alone. If this call throws after the option update succeeded,
                        // the price and stock change remains even though the result is marked as
                        // failed.
                        ProductUpdateResponse[] productResult = service.ProductUpdate(new ProductUpdateStruct[] { UPDATE_OBJECT.Value });
                        if(string.IsNullOrEmpty(result.message)) {
                            result.message = string.Format("{0}", existing_product_id);
                        }
                    }
                } catch(Exception e) {
                    result.success = false;
                    result.message = e.Message + "\r\n" + e.StackTrace;
                } finally {
                    res.Results.Add(result);
                }
            }
            return res;
        }
        /// <summary>
        /// The message is the cached name of the new state, looked up before OrderUpdate, so a
        /// status id not among the shop's states throws KeyNotFoundException and no update is sent.
        /// A non-numeric status fails in Convert.ToInt32 the same way; each failure affects only
        /// its own flag.
        /// </summary>
        public CommandResults SetOrderStatus(IEnumerable<OrderStatusFlag> orderStatusFlags) {
            CommandResults res = new CommandResults();
            foreach(var flag in orderStatusFlags) {
                CommandResult result = new CommandResult { id = flag.order_id, success = true };
                try {
                    result.message = order_statuses[Convert.ToInt32(flag.status)];
                    service.OrderUpdate(new OrderUpdateQuery {
                        OrderId = (int)flag.order_id,
                        NewStateId = Convert.ToInt32(flag.status),
                    });
                } catch(Exception e) {
                    result.success = false;
                    result.message = e.Message + "\r\n" + e.StackTrace;
                } finally {
                    res.Results.Add(result);
                }
            }
            return res;
        }

    }

    /// <summary>
    /// Puts the API key into the X-GOSHOP-API-TOKEN HTTP header of each outgoing request; a null
    /// key is stored as an empty string, so the header is still sent, only empty.
    /// </summary>
    internal class ApiKeyMessageInspector : IClientMessageInspector {
        private readonly string _apiKey;
        private const string HeaderName = "X-GOSHOP-API-TOKEN";

        public ApiKeyMessageInspector(string apiKey) {
            _apiKey = apiKey ?? string.Empty;
        }

        public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState) {
            // nothing needed here
        }

        /// <summary>
        /// An HttpRequestMessageProperty already on the message is reused, so headers set elsewhere
        /// are kept, and an earlier value of this header is replaced. The property is stored back
        /// because a newly created one is not yet attached to the message. Returning null makes the
        /// correlation state passed to AfterReceiveReply null.
        /// </summary>
        public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, System.ServiceModel.IClientChannel channel) {
            HttpRequestMessageProperty httpProp;
            if(request.Properties.ContainsKey(HttpRequestMessageProperty.Name)) {
                httpProp = (HttpRequestMessageProperty)request.Properties[HttpRequestMessageProperty.Name];
            } else {
                httpProp = new HttpRequestMessageProperty();
            }

            // add the API key header (raw key only)
            httpProp.Headers[HeaderName] = _apiKey;

            // ensure the header is present on outgoing message
            request.Properties[HttpRequestMessageProperty.Name] = httpProp;
            return null;
        }
    }

    /// <summary>
    /// Only ApplyClientBehavior does work: each time the behaviour is applied to a client runtime,
    /// it registers one ApiKeyMessageInspector with the stored key. The binding, dispatch and
    /// validation members are empty.
    /// </summary>
    internal class ApiKeyEndpointBehavior : IEndpointBehavior {
        private readonly string _apiKey;
        public ApiKeyEndpointBehavior(string apiKey) { 
            _apiKey = apiKey; 
        }
        public void AddBindingParameters(
            ServiceEndpoint endpoint,
            BindingParameterCollection bindingParameters
        ) { }
        public void ApplyClientBehavior(
            ServiceEndpoint endpoint,
            System.ServiceModel.Dispatcher.ClientRuntime clientRuntime
        ) {
            clientRuntime.MessageInspectors.Add(
                new ApiKeyMessageInspector( _apiKey)
            );
        }
        public void ApplyDispatchBehavior( ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher) { }
        public void Validate(ServiceEndpoint endpoint) { }
    }
}

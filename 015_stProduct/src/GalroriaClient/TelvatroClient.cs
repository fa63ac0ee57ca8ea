/*
 * Talks to a shop back end over several SOAP services. It reads products, orders, taxes,
 * categories and lookup lists, and it creates or updates products, options, prices, images and
 * stock from broker product data. Each service client, the session hash and the lookup lists
 * (producers, currencies, taxes, order statuses) are built on first use and kept for the life of
 * the instance, so the first call of almost any method logs in. Every outgoing request is preceded
 * by RequestThrottling, which keeps a minimum gap between calls using a clock shared by all
 * instances in the process. List calls page through results by limit and offset until a short page
 * or a run cap is reached. Option lists and sent parent prices live in static caches that
 * UpdateOption reads and GetProductOrOptions fills.
 */
using Broker;
using Broker.BrokerTypes;
using GalroriaClient.Types;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Timers;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;


namespace GalroriaClient
{
    /// <summary>
    /// Per-connection state (clients, session, lookups) lives in instance fields, while the option
    /// and parent price caches and the throttle clock are static and shared by every instance in
    /// the process.
    /// </summary>
    public class TelvatroClient : IDisposable
    {
        /// <summary>
        /// Settings read throughout the class: service URL, credentials, throttle interval, price
        /// mode flags, extended price marks, currency names, date window and warehouse mapping.
        /// </summary>
        Context context;
        /// <summary>
        /// Backing fields for the SOAP clients. Each stays null until its property below is first
        /// read, and from then on that one client is reused for every call.
        /// </summary>
        private stWebApiBackend.stWebApiBackendPortTypeClient _stWebApiBackend;
        private stProduct.stProductPortTypeClient _stProduct;
        private stOrder.stOrderPortTypeClient _stOrder;
        private stUser.stUserPortTypeClient _stUser;
        private stProducer.stProducerPortTypeClient _stProducer;
        private stCategory.stCategoryPortTypeClient _stCategory;
        private stPaymentType.stPaymentTypePortTypeClient _stPayment;
        private stCurrency.stCurrencyBackendPortTypeClient _stCurrency;
        private stAdvWarehouses.aaWarehousesBackendPortTypeClient _stWarehouses;
        /// <summary>
        /// Maps a lower-cased producer name to the shop producer id. It is filled on first use and
        /// extended whenever MapProducerId creates a producer.
        /// </summary>
        private Dictionary<string, int> _producers;
        /// <summary>
        /// Maps a lower-cased currency name to the shop currency id. GetCurrencies fills it once
        /// per instance.
        /// </summary>
        private Dictionary<string, int> _currencies;
        /// <summary>
        /// Login hash sent as _session_hash with every request; the shown code never clears or
        /// renews it once set.
        /// </summary>
        private string _session;
        /// <summary>
        /// Tax list and order status list, each read once per instance and then served from these
        /// fields.
        /// </summary>
        private IEnumerable<stProduct.GetTaxListResponse> _taxes;
        private IEnumerable<stOrder.GetOrderStatusListResponse> _order_statuses;

        /// <summary>
        /// Builds the web API client on first read. When MakeServiceUrl returns null (no service
        /// URL configured), it uses the generated parameterless constructor, which takes its
        /// endpoint from the application configuration. Otherwise it points at the built URL with a
        /// binding from CreateBindingForUrl. The client properties below follow the same pattern,
        /// each with its own endpoint.
        /// </summary>
        private stWebApiBackend.stWebApiBackendPortTypeClient stWebApiBackend
        {
            get
            {
                if (_stWebApiBackend == null)
                {
                    var url = MakeServiceUrl(ServiceEndpoint.webapi);
                    if (String.IsNullOrEmpty(url))
                    {
                        _stWebApiBackend = new stWebApiBackend.stWebApiBackendPortTypeClient();
                    }
                    else
                    {
                        var binding = CreateBindingForUrl(url);
                        _stWebApiBackend = new stWebApiBackend.stWebApiBackendPortTypeClient(binding, new EndpointAddress(url));
                    }
                }

                return _stWebApiBackend;
            }
        }

        /// <summary>
        /// Product service client, built on first read from the product endpoint in the same way as
        /// stWebApiBackend.
        /// </summary>
        private stProduct.stProductPortTypeClient stProduct
        {
            get
            {
                if (_stProduct == null)
                {
                    var url = MakeServiceUrl(ServiceEndpoint.product);
                    if (String.IsNullOrEmpty(url))
                    {
                        _stProduct = new stProduct.stProductPortTypeClient();
                    }
                    else
                    {
                        var binding = CreateBindingForUrl(url);
                        _stProduct = new stProduct.stProductPortTypeClient(binding, new EndpointAddress(url));
                    }
                }

                return _stProduct;
            }
        }

        /// <summary>
        /// Order service client, built on first read from the order endpoint.
        /// </summary>
        private stOrder.stOrderPortTypeClient stOrder
        {
            get
            {
                if (_stOrder == null)
                {
                    var url = MakeServiceUrl(ServiceEndpoint.order);
                    if (String.IsNullOrEmpty(url))
                    {
                        _stOrder = new stOrder.stOrderPortTypeClient();
                    }
                    else
                    {
                        var binding = CreateBindingForUrl(url);
                        _stOrder = new stOrder.stOrderPortTypeClient(binding, new EndpointAddress(url));
                    }
                }

                return _stOrder;
            }
        }

        /// <summary>
        /// User service client, built on first read from the user endpoint.
        /// </summary>
        private stUser.stUserPortTypeClient stUser
        {
            get
            {
                if (_stUser == null)
                {
                    var url = MakeServiceUrl(ServiceEndpoint.user);
                    if (String.IsNullOrEmpty(url))
                    {
                        _stUser = new stUser.stUserPortTypeClient();
                    }
                    else
                    {
                        var binding = CreateBindingForUrl(url);
                        _stUser = new stUser.stUserPortTypeClient(binding, new EndpointAddress(url));
                    }
                }

                return _stUser;
            }
        }

        /// <summary>
        /// Producer service client, built on first read from the producer endpoint.
        /// </summary>
        private stProducer.stProducerPortTypeClient stProducer
        {
            get
            {
                if (_stProducer == null)
                {
                    var url = MakeServiceUrl(ServiceEndpoint.producer);
                    if (String.IsNullOrEmpty(url))
                    {
                        _stProducer = new stProducer.stProducerPortTypeClient();
                    }
                    else
                    {
                        var binding = CreateBindingForUrl(url);
                        _stProducer = new stProducer.stProducerPortTypeClient(binding, new EndpointAddress(url));
                    }
                }

                return _stProducer;
            }
        }

        /// <summary>
        /// Category service client, built on first read from the category endpoint.
        /// </summary>
        private stCategory.stCategoryPortTypeClient stCategory
        {
            get
            {
                if (_stCategory == null)
                {
                    var url = MakeServiceUrl(ServiceEndpoint.category);
                    if (String.IsNullOrEmpty(url))
                    {
                        _stCategory = new stCategory.stCategoryPortTypeClient();
                    }
                    else
                    {
                        var binding = CreateBindingForUrl(url);
                        _stCategory = new stCategory.stCategoryPortTypeClient(binding, new EndpointAddress(url));
                    }
                }

                return _stCategory;
            }
        }

        /// <summary>
        /// Payment type client; its endpoint path segment comes out as payment-type because of the
        /// double underscore in the enum member.
        /// </summary>
        private stPaymentType.stPaymentTypePortTypeClient stPayment
        {
            get
            {
                if (_stPayment == null)
                {
                    var url = MakeServiceUrl(ServiceEndpoint.payment__type);
                    if (String.IsNullOrEmpty(url))
                    {
                        _stPayment = new stPaymentType.stPaymentTypePortTypeClient();
                    }
                    else
                    {
                        var binding = CreateBindingForUrl(url);
                        _stPayment = new stPaymentType.stPaymentTypePortTypeClient(binding, new EndpointAddress(url));
                    }
                }

                return _stPayment;
            }
        }



        /// <summary>
        /// Currency client, built on first read from the currency endpoint.
        /// </summary>
        private stCurrency.stCurrencyBackendPortTypeClient stCurrency
        {
            get
            {
                if (_stCurrency == null)
                {
                    var url = MakeServiceUrl(ServiceEndpoint.currency);
                    if (String.IsNullOrEmpty(url))
                    {
                        _stCurrency = new stCurrency.stCurrencyBackendPortTypeClient();
                    }
                    else
                    {
                        var binding = CreateBindingForUrl(url);
                        _stCurrency = new stCurrency.stCurrencyBackendPortTypeClient(binding, new EndpointAddress(url));
                    }
                }

                return _stCurrency;
            }
        }

        /// <summary>
        /// Additional warehouse client, built on first read from the aaWarehouses endpoint; it is
        /// used only by UpdateAdditionalStock.
        /// </summary>
        private stAdvWarehouses.aaWarehousesBackendPortTypeClient stWarehouses
        {
            get
            {
                if (_stWarehouses == null)
                {
                    var url = MakeServiceUrl(ServiceEndpoint.aaWarehouses);
                    if (String.IsNullOrEmpty(url))
                    {
                        _stWarehouses = new stAdvWarehouses.aaWarehousesBackendPortTypeClient();
                    }
                    else
                    {
                        var binding = CreateBindingForUrl(url);
                        _stWarehouses = new stAdvWarehouses.aaWarehousesBackendPortTypeClient(binding, new EndpointAddress(url));
                    }
                }

                return _stWarehouses;
            }
        }

        /// <summary>
        /// Path segments of the service URLs. MakeServiceUrl uses each member name as written,
        /// except that a double underscore becomes a hyphen, so renaming a member changes the URL
        /// it calls.
        /// </summary>
        private enum ServiceEndpoint
        {
            webapi,
            product,
            order,
            user,
            producer,
            category,
            payment__type,
            currency,
            aaWarehouses
        }

        /// <summary>
        /// This is static, so every TelvatroClient in the process shares one throttling clock. Two
        /// clients working together still keep a single minimum gap between calls.
        /// </summary>
        static DateTime last_request = DateTime.MinValue;
        /// <summary>
        /// Producer lookup, loaded from the shop on first read. That first read opens a session if
        /// needed and pages through every producer.
        /// </summary>
        private Dictionary<string, int> producers
        {
            get
            {
                if (_producers == null)
                {
                    _producers = GetShopProducers();
                }

                return _producers;
            }
        }

        /// <summary>
        /// Currency lookup, loaded on first read. UpdateProduct uses it to check configured
        /// currency names and to turn them into ids.
        /// </summary>
        private Dictionary<string, int> currencies
        {
            get
            {
                if (_currencies == null)
                {
                    _currencies = GetCurrencies();
                }

                return _currencies;
            }
        }

        /// <summary>
        /// Logs in on the first read. Because of this, a wrong username or password first shows up
        /// as a failure in whichever call happens to come first.
        /// </summary>
        private string session
        {
            get
            {
                if (_session == null)
                {
                    _session = OpenSession();
                }

                return _session;
            }
        }

        /// <summary>
        /// Stores the context only; no connection is opened and no login happens until a method
        /// needs one.
        /// </summary>
        public TelvatroClient(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Logs in with the context credentials and returns the hash from the response. Through the
        /// session property this runs once per instance; TestOpenSession calls it directly and
        /// discards the hash.
        /// </summary>
        private string OpenSession()
        {
            RequestThrottling();
            var response = stWebApiBackend.doLogin(new stWebApiBackend.doLogin()
            {
                username = context.username,
                password = context.password
            });
            return response.hash;
        }

        /// <summary>
        /// Trailing slashes are trimmed so a base with or without a final slash gives the same
        /// path, then /backend.php/, the endpoint segment and /soap are appended. It returns null
        /// only when service_url is null, which sends the callers to the configured endpoint.
        /// </summary>
        private string MakeServiceUrl(ServiceEndpoint endpoint)
        {
            if (context.service_url == null)
            {
                return null;
            }
            return context.service_url.TrimEnd('/') + "/backend.php/" + endpoint.ToString("F").Replace("__", "-") + "/soap";
        }
        /// <summary>
        /// A URL starting with https (in any case) gets transport security; any other URL gets
        /// none.
        /// </summary>
        private Binding CreateBindingForUrl(String url)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();

            if (!String.IsNullOrEmpty(url) && url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            }
            else
            {
                basicHttpBinding.Security.Mode = BasicHttpSecurityMode.None;
            }

            // Messages, arrays and strings may be up to 40 MiB (41,943,040 bytes), so large
            // product and order pages fit in one response. A larger response fails on receive.
            basicHttpBinding.MaxReceivedMessageSize = 1024 * 1024 * 40;
            basicHttpBinding.ReaderQuotas = new XmlDictionaryReaderQuotas()
            {
                MaxArrayLength = 1024 * 1024 * 40,
                MaxBytesPerRead = 4096,
                MaxDepth = 64,
                MaxNameTableCharCount = 16384,
                MaxStringContentLength = 1024 * 1024 * 40
            };

            // Opening, closing, sending and receiving are each limited to 30 seconds.
            basicHttpBinding.OpenTimeout = TimeSpan.FromSeconds(30);
            basicHttpBinding.CloseTimeout = TimeSpan.FromSeconds(30);
            basicHttpBinding.SendTimeout = TimeSpan.FromSeconds(30);
            basicHttpBinding.ReceiveTimeout = TimeSpan.FromSeconds(30);

            return basicHttpBinding;
        }

        /// <summary>
        /// Pages through payment types 100 at a time. A full page asks for the next page, and a
        /// shorter page ends the loop. For example, 250 types take three calls (100, 100, 50),
        /// while exactly 200 types need a third call that returns nothing. At most 100 pages are
        /// read.
        /// </summary>
        public IEnumerable<stPaymentType.GetPaymentTypeListResponse> GetPaymentTypes()
        {
            var res = new List<stPaymentType.GetPaymentTypeListResponse>();
            var limit = 100;
            var offset = 0;
            for (var i = 0; i < 100; i++)
            {
                RequestThrottling();
                var results = stPayment.GetPaymentTypeList(new stPaymentType.GetPaymentTypeList()
                {
                    _session_hash = session,
                    _limit = limit.ToString(),
                    _offset = offset.ToString(),
                });
                res.AddRange(results);
                if (results.Count() >= limit)
                {
                    offset = limit * (i + 1);
                    continue;
                }
                else
                {
                    break;
                }
            }
            return res;
        }
        
        /// <summary>
        /// Pages through all products 1000 at a time, with the same full-page rule as
        /// GetPaymentTypes, up to 100 pages. Each call blocks on the async method's Result, so
        /// service faults arrive wrapped in an AggregateException.
        /// </summary>
        public IEnumerable<stProduct.GetProductListResponse> GetProductList()
        {
            var res = new List<stProduct.GetProductListResponse>();
            var limit = 1000;
            var offset = 0;
            for (var i = 0; i < 100; i++) // max 100K records
            {
                RequestThrottling();
                var results = stProduct.GetProductListAsync(new stProduct.GetProductList()
                {
                    _session_hash = session,
                    _offset = offset.ToString(),
                    _limit = limit.ToString(),
                }).Result;
                res.AddRange(results);
                if (results.Count() >= limit)
                {
                    offset = limit * (i + 1);
                    continue;
                }
                else
                {
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Pages through the options of one product, chosen by code and, when given, by parent id.
        /// The counter starts at 1 so that offset = limit * i gives 1000 after the first page and
        /// 2000 after the second. As a result, at most 99 pages are read.
        /// </summary>
        public IEnumerable<stProduct.GetProductOptionsListResponse> GetProductOptionsList(string code, long? parent_product_id)
        {
            var res = new List<stProduct.GetProductOptionsListResponse>();
            var limit = 1000;
            var offset = 0;
            for (var i = 1; i < 100; i++)
            {
                RequestThrottling();
                var results = stProduct.GetProductOptionsListAsync(new stProduct.GetProductOptionsList()
                {
                    _session_hash = session,
                    _offset = offset.ToString(),
                    _limit = limit.ToString(),
                    product_code = code,
                    product_id = parent_product_id?.ToString(),
                }).Result;
                res.AddRange(results);
                if (results.Count() >= limit)
                {
                    offset = limit * i;
                    continue;
                }
                else
                {
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Logs in once to check the context credentials; the returned hash is not stored in the
        /// session field.
        /// </summary>
        public void TestOpenSession()
        {
            OpenSession();
        }

        /// <summary>
        /// Option lists keyed by parent product id and shared by all instances. GetProductOrOptions
        /// merges pages into it, and UpdateOption reads it and writes each new option price into
        /// the cached entries, so later sibling updates see earlier ones.
        /// </summary>
        static Dictionary<long, stProduct.GetProductOptionsListResponse[]> GetProductOptionsListCache = new Dictionary<long, stProduct.GetProductOptionsListResponse[]>();
        /// <summary>
        /// Last parent price sent, keyed by parent product id and shared by all instances.
        /// UpdateOption skips a parent update that would send the same value again, and ClearCache
        /// empties this cache.
        /// </summary>
        static Dictionary<long, decimal> ParentProductPricesCache = new Dictionary<long, decimal>();
        /// <summary>
        /// Finds everything that carries the given code: the product itself (without a parent id)
        /// plus every option with that product_code, each returned with the searched code as
        /// symbol. CreateProduct treats an empty result as a free code.
        /// </summary>
        public IEnumerable<ProductOrOption> GetProductOrOptions(string code)
        {
            var res = new List<ProductOrOption>();
            stProduct.GetProductByCode product_request = new stProduct.GetProductByCode();
            product_request.code = code;
            product_request._session_hash = session;

            try
            {
                RequestThrottling();
                var product_result = stProduct.GetProductByCodeAsync(product_request).Result;
                // A response whose code is empty counts as no product, so nothing is added for it.
                if (!String.IsNullOrEmpty(product_result.code))
                {
                    res.Add(new ProductOrOption()
                    {
                        id = Convert.ToInt64(product_result.id),
                        symbol = code
                    });
                }
            }
            catch (Exception e)
            {
                // The fault text is taken from the inner exception when there is one, because
                // blocking on Result wraps the service fault. Only the one message compared here
                // (case-insensitively) is swallowed; any other fault is rethrown and ends the
                // lookup.
                var ex_msg = e.InnerException?.Message ?? e.Message;
                if (String.Compare(ex_msg, "Błędny numer ID.", true) != 0)
                {
                    throw;
                }
            }

            // Options are paged 100 at a time. The do-while always sends at least one request and
            // continues while a page comes back full.
            var limit = 100;
            var offset = 0;
            var results = new stProduct.GetProductOptionsListResponse[] { };
            do
            {
                var GetProductOptionsList = new stProduct.GetProductOptionsList();
                GetProductOptionsList.product_code = code;
                GetProductOptionsList._session_hash = session;
                GetProductOptionsList._limit = limit.ToString();
                GetProductOptionsList._offset = offset.ToString();

                RequestThrottling();
                results = stProduct.GetProductOptionsListAsync(GetProductOptionsList).Result;
                offset = offset + limit;

                res.AddRange(results.Select(o => new ProductOrOption()
                {
                    id = Convert.ToInt64(o.id),
                    parent_id = Convert.ToInt64(o.product_id),
                    symbol = code
                }));

                if (results.Any())
                {
                    // The whole page is filed under the parent id of its first option.
                    var parent_id = Convert.ToInt64(results.First().product_id);
                    if (!GetProductOptionsListCache.ContainsKey(parent_id))
                    {
                        GetProductOptionsListCache[parent_id] = results;
                    }
                    else
                    {
                        // Merges by option id: options already cached keep their cached entry,
                        // including any price UpdateOption wrote into it, and only new ids are
                        // appended.
                        foreach (var option in results)
                        {
                            if (!GetProductOptionsListCache[parent_id].Where(o => o.id == option.id).Any())
                            {
                                var newarray = GetProductOptionsListCache[parent_id].ToList();
                                newarray.Add(option);
                                GetProductOptionsListCache[parent_id] = newarray.ToArray();
                            }
                        }
                    }
                }
            }
            while (results.Count() >= limit);

            return res;
        }

        /// <summary>
        /// Creates a product from broker data and returns its new shop id. It first resolves the
        /// producer, category and tax, refuses a code already in use, and then sends AddProduct.
        /// Images, additional warehouse stock and extra category assignments follow, since each of
        /// them needs the new id.
        /// </summary>
        public int CreateProduct(global::Broker.BrokerTypes.Product product)
        {
            // This may create a producer on the shop even if the duplicate check below then
            // throws.
            var producer_id = MapProducerId(product.manufacturer);
            var tax_id = 0;

            // Only the first category goes into AddProduct; any further ones are assigned after
            // creation.
            int? category_id = null;
            if (product.categories != null && product.categories.Any())
            {
                category_id = product.categories.First();
            }
            // With a price, the tax is matched by VAT rate, and an unknown rate throws. Without a
            // price, the tax flagged as default is used, or id 0 when no tax is flagged.
            if (product.Price != null)
            {
                tax_id = GetTaxIdByRate(product.Price.vat_rate);
            }
            else
            {
                tax_id = Convert.ToInt32(taxes.Where(t => t.is_default == "1").FirstOrDefault()?.id ?? "0");
            }

            // The error message lists options as parent / option id pairs and products as bare
            // ids.
            var existing_products_or_options = GetProductOrOptions(product.symbol);
            if(existing_products_or_options.Any())
            {
                throw new Exception(String.Format("Istnieje już produkt lub opcja o symbolu '{0}' ({1})", product.symbol, String.Join(", ", existing_products_or_options.Select(e => e.is_option ? String.Format("{0} / {1}", e.parent_id, e.id) : String.Format("{0}", e.id)))));
            }


            // Stock and weight are always sent, as 0 when the product has none. active is 1 only
            // when enabled is exactly true.
            var request = new stProduct.AddProduct()
            {
                _session_hash = session,
                name = product.name,
                code = product.symbol,
                description = product.description,
                short_description = product.short_description,
                active = product.enabled == true ? "1" : "0",
                stock = Convert.ToDouble(product.quantity ?? 0),
                stockSpecified = true,
                tax_id = tax_id.ToString(),
                weight = Convert.ToDouble(product.weight ?? 0m),
                weightSpecified = true,
                producer_id = producer_id?.ToString(),
                category_id = category_id?.ToString(),
                man_code = product.ean,
            };

            // In gross mode the gross price is sent, and price is then set to the net value read
            // from product.Price after FromGrossToNet with 2 decimals. In net mode only the net
            // price is sent.
            if (context.prices_brutto)
            {
                request.price_brutto = Convert.ToDouble(product.Price.price_gross);
                request.price_bruttoSpecified = true;

                product.Price.FromGrossToNet(2);
                request.price = Convert.ToDouble(product.Price.price_net);
            }
            else
            {
                request.price = Convert.ToDouble(product.Price.price_net);
            }

            // A promo price counts only when its gross is above zero and below the regular gross.
            // For example, a regular 100.00 and promo 80.00 send old price 100.00 and price 80.00,
            // while a promo of 0 or 120.00 is ignored.
            var has_promo_price = false;
            if (product.PromoPrice != null && product.PromoPrice.price_gross < product.Price.price_gross && product.PromoPrice.price_gross > 0)
                has_promo_price = true;

            if (has_promo_price)
            {
                if (context.prices_brutto)
                {
                    request.old_price_brutto = request.price_brutto;
                    request.old_price_bruttoSpecified = true;
                    request.price_brutto = Convert.ToDouble(product.PromoPrice.price_gross);
                }
                else
                {
                    request.old_price = request.price;
                    request.old_priceSpecified = true;
                    request.price = Convert.ToDouble(product.PromoPrice.price_net);

                    // With net_price_recalculation, the promo net is recomputed from gross by
                    // FromGrossToNet at 6 decimals and sent rounded to 6 places, replacing the net
                    // value set just above.
                    if (context.net_price_recalculation)
                    {
                        product.PromoPrice.FromGrossToNet(6);
                        request.price = Convert.ToDouble(Math.Round(product.PromoPrice.price_net, 6));
                    }
                }
            }

            // Extra prices come from the ExtendedPrices/IndividualPrice elements. For each
            // configured mark, the first element whose mark matches exactly is used, and its price
            // text is parsed with Convert.ToDecimal in the current culture. A mark that is
            // configured but absent from the product leaves that field unsent.
            if(product.ExtendedProperties != null)
            {
                if(!String.IsNullOrEmpty(context.price_wholesale_a))
                {
                    decimal? _wholesale_a = product.ExtendedProperties.Element("ExtendedPrices")
                        ?.Elements("IndividualPrice").Where(ip => ip.Element("mark").Value == context.price_wholesale_a)?.FirstOrDefault()?.Element("price")?.Value is string _wholesale_a_price ? Convert.ToDecimal(_wholesale_a_price) : (decimal?)null;
                    if(_wholesale_a != null)
                    {
                        request.wholesale_a_netto = Convert.ToDouble(_wholesale_a);
                        request.wholesale_a_nettoSpecified = true;
                    }
                }

                if (!String.IsNullOrEmpty(context.price_wholesale_b))
                {
                    decimal? _wholesale_b = product.ExtendedProperties.Element("ExtendedPrices")
                        ?.Elements("IndividualPrice").Where(ip => ip.Element("mark").Value == context.price_wholesale_b)?.FirstOrDefault()?.Element("price")?.Value is string _wholesale_b_price ? Convert.ToDecimal(_wholesale_b_price) : (decimal?)null;
                    if (_wholesale_b != null)
                    {
                        request.wholesale_b_netto = Convert.ToDouble(_wholesale_b);
                        request.wholesale_b_nettoSpecified = true;
                    }
                }

                if (!String.IsNullOrEmpty(context.price_wholesale_c))
                {
                    decimal? _wholesale_c = product.ExtendedProperties.Element("ExtendedPrices")
                        ?.Elements("IndividualPrice").Where(ip => ip.Element("mark").Value == context.price_wholesale_c)?.FirstOrDefault()?.Element("price")?.Value is string _wholesale_c_price ? Convert.ToDecimal(_wholesale_c_price) : (decimal?)null;
                    if (_wholesale_c != null)
                    {
                        request.wholesale_c_netto = Convert.ToDouble(_wholesale_c);
                        request.wholesale_c_nettoSpecified = true;
                    }
                }

                // This runs after the promo block, so a price found under the price_old mark
                // replaces any old price the promo set.
                if (!String.IsNullOrEmpty(context.price_old))
                {
                    decimal? _old = product.ExtendedProperties.Element("ExtendedPrices")
                        ?.Elements("IndividualPrice").Where(ip => ip.Element("mark").Value == context.price_old)?.FirstOrDefault()?.Element("price")?.Value is string _old_price ? Convert.ToDecimal(_old_price) : (decimal?)null;

                    if (_old != null)
                    {
                        request.old_price = Convert.ToDouble(_old);
                        request.old_priceSpecified = true;
                    }
                }
            }

            // The Dimensions element is deserialized into the broker type, converted by
            // CalculateToCentimeters, and sent as width, height and depth.
            if (product.ExtendedProperties != null)
            {
                var _xml = product.ExtendedProperties.Element("Dimensions");
                if (_xml != null)
                {
                    var serializer = new XmlSerializer(typeof(Broker.BrokerTypes.Dimensions));
                    var object_ready = (Broker.BrokerTypes.Dimensions)serializer.Deserialize(_xml.CreateReader());
                    if (object_ready != null)
                    {
                        object_ready.CalculateToCentimeters();

                        request.width = Convert.ToDouble(object_ready.width);
                        request.widthSpecified = true;
                        request.height = Convert.ToDouble(object_ready.height);
                        request.heightSpecified = true;
                        request.depth = Convert.ToDouble(object_ready.depth);
                        request.depthSpecified = true;
                    }
                }
            }

            RequestThrottling();
            // Blocks until the shop returns the new id, which every step after this needs.
            var response = this.stProduct.AddProductAsync(request).Result;
            var product_id = Convert.ToInt32(response.id);

            if (product.images != null && product.images.Any())
            {
                UploadProductImages(product, product_id);
            }

            // Warehouse stock is pushed only when the additional warehouse configuration reports
            // Ready.
            if(context.additionalWarehousesConfiguration?.Ready() ?? false)
            {
                UpdateAdditionalStock(product, product_id);
            }

            // With two or more categories, every one of them (the first included) is assigned with
            // its own call; a single category was already set in AddProduct.
            if (product.categories?.Count() > 1)
            {
                foreach(var c_id in product.categories)
                {
                    RequestThrottling();
                    var request_category = new stProduct.AssignProductToCategory()
                    {
                        _session_hash = session,
                        category_id = c_id.ToString(),
                        id = product_id.ToString()
                    };
                    this.stProduct.AssignProductToCategoryAsync(request_category).Wait();
                }
            }

            return product_id;
        }



        /// <summary>
        /// Matches the rate against the shop's taxes after rounding both to whole numbers, so 23
        /// matches 23.00 and 7.6 matches 8. Math.Round on a double rounds halves to even, so 6.5
        /// matches 6, not 7. Any failure, including no match, is replaced by an exception naming
        /// the rate.
        /// </summary>
        private int GetTaxIdByRate(decimal vat_rate)
        {
            int tax_id;
            try
            {
                tax_id = Convert.ToInt32(taxes.Where(t => Math.Round(t.vat) == Math.Round(Convert.ToDouble(vat_rate))).First().id);
            }
            catch
            {
                throw new Exception(String.Format("W sklepie nie istnieje stawka VAT o wartości {0}%", vat_rate));
            }

            return tax_id;
        }
        /// <summary>
        /// Forgets the parent prices sent so far, so the next UpdateOption for each parent sends
        /// its price again, then asks the shop to clear its own cache. The option list cache, taxes
        /// and the other lookups are kept.
        /// </summary>
        public void ClearCache()
        {
            ParentProductPricesCache = new Dictionary<long, decimal>();
            RequestThrottling();
            stWebApiBackend.clearCache(new stWebApiBackend.clearCache()
            {
                _session_hash = session,
            });
        }

        /// <summary>
        /// Reads one order by id with a single call.
        /// </summary>
        public stOrder.GetOrderResponse GetOrder(long order_id)
        {
            RequestThrottling();
            var response = stOrder.GetOrder(new stOrder.GetOrder()
            {
                _session_hash = session,
                id = order_id.ToString()
            });
            return response;
        }

        /// <summary>
        /// Reads one shop user by id; the id is passed through as given.
        /// </summary>
        public stUser.GetUserResponse GetUser(string user_id)
        {
            RequestThrottling();
            var response = stUser.GetUser(new stUser.GetUser()
            {
                _session_hash = session,
                id = user_id
            });
            return response;
        }

        /// <summary>
        /// Returns the payment records of one order from a single call.
        /// </summary>
        public stOrder.GetOrderPaymentResponse[] GetOrderPayment(long order_id)
        {
            RequestThrottling();
            var response = stOrder.GetOrderPayment(new stOrder.GetOrderPayment()
            {
                _session_hash = session,
                order_id = order_id.ToString()
            });

            return response;
        }

        /// <summary>
        /// Pages order positions 100 at a time, up to 10 pages (1000 positions). Unlike the other
        /// pagers, it stops only on an empty page, so 150 positions take three calls: 100, then 50,
        /// then an empty one.
        /// </summary>
        public IEnumerable<stOrder.GetOrderProductListResponse> GetOrderPositions(long order_id)
        {
            RequestThrottling();
            var limit = 100;
            var offset = 0; ;
            var max_runs = 10;

            var res = new List<stOrder.GetOrderProductListResponse>();
            for (var i = 0; i < max_runs; i++) // 1000 positions
            {
                offset = limit * i;
                RequestThrottling();
                var results = stOrder.GetOrderProductList(new stOrder.GetOrderProductList()
                {
                    _session_hash = session,
                    order_id = order_id.ToString(),
                    _limit = limit.ToString(),
                    _offset = offset.ToString(),
                });
                if (results.Length > 0)
                {
                    res.AddRange(results);
                    continue;
                }
                else
                {
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// request_rate_per_milisecond is used as the minimum number of milliseconds between the
        /// starts of two requests. For example, with 500 and the last request 120 ms ago it sleeps
        /// 380 ms, and after 600 ms it does not sleep. The timestamp is updated on every call, even
        /// when throttling is off, and the sleep blocks the calling thread.
        /// </summary>
        private void RequestThrottling()
        {
            if (context.request_rate_per_milisecond > 0)
            {
                if (last_request != DateTime.MinValue)
                {
                    var delta = (int)(DateTime.Now - last_request).TotalMilliseconds;
                    var interval = context.request_rate_per_milisecond - delta;
                    if (interval > 0)
                    {
                        Thread.Sleep(interval);
                    }
                }
            }

            last_request = DateTime.Now;
        }

        /// <summary>
        /// Collects orders modified between midnight max_date_offset days ago and the end of today,
        /// once per status. It returns them highest id first without duplicates. Null statuses mean
        /// one pass with no status filter, and an empty list throws. A limit of 0 returns
        /// everything, a positive limit keeps that many of the highest ids, and a negative limit
        /// throws.
        /// </summary>
        public IEnumerable<stOrder.GetOrderListResponse> GetOrdersList(int limit, IEnumerable<int> order_statuses)
        {
            var res = new List<stOrder.GetOrderListResponse>();

            var telvatro_items_per_page_limit = 100;
            var max_runs = 100;
            var offset = 0;
            var init_date_offset = context.max_date_offset;

            if(order_statuses != null && !order_statuses.Any())
            {
                throw new ArgumentException("Proszę skonfigurować statusy zamówień");
            }

            if(order_statuses == null)
            {
                order_statuses = new int[] { 0 };
            }

            if(limit < 0)
            {
                throw new ArgumentOutOfRangeException("limit < 0");
            }

            foreach (var order_status_id in order_statuses)
            {
                // The window is recomputed for each status and starts at the beginning of that
                // day. For example, a max_date_offset of 3 starts it at midnight three days before
                // today.
                var modified_from = DateTime.Now.Date.AddDays(-1 * init_date_offset);
                offset = 0;
                for (var i = 0; i < max_runs; i++)
                {
                    RequestThrottling();
                    // Status 0 (the null case) is sent as no status, so the shop returns every
                    // status in the window.
                    var results = this.stOrder.GetOrderList(new stOrder.GetOrderList()
                    {
                        _session_hash = session,
                        _limit = telvatro_items_per_page_limit.ToString(),
                        _offset = offset.ToString(),
                        _modified_from = modified_from,
                        _modified_fromSpecified = true,
                        _modified_to = DateTime.Now.Date.AddDays(1).AddSeconds(-1),
                        _modified_toSpecified = true,
                        order_status_id = order_status_id > 0 ? order_status_id.ToString() : null,
                    });
                    // Only orders created inside the window are kept, while paging still follows
                    // the full pages of the modified-date query.
                    res.AddRange(results.Where(o => o.created_at >= modified_from));
                    if (results.Count() >= telvatro_items_per_page_limit)
                    {
                        offset = (i + 1) * telvatro_items_per_page_limit;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // Duplicates arise when an order comes back for more than one status. Ids are compared
            // as strings for Distinct and sorted as numbers, and the first copy collected is kept.
            var re = res.Select(o => o.id).Distinct().OrderByDescending(o => Convert.ToInt64(o));
            var ret = new List<stOrder.GetOrderListResponse>();
            foreach (var order_id in re)
            {
                ret.Add(res.Where(o => o.id == order_id).First());
            }

            var rett = limit > 0 ? ret.Take(limit) : ret;

            return rett;
        }

        /// <summary>
        /// Replaces the order's merchant notes with the given text.
        /// </summary>
        public void UpdateOrderNotes(long order_id, string notes)
        {
            RequestThrottling();
            this.stOrder.UpdateOrder(new stOrder.UpdateOrder()
            {
                _session_hash = session,
                id = order_id.ToString(),
                merchant_notes = notes
            });
        }

        /// <summary>
        /// Returns the new status's opt_name from the cached status list, or null when the id is
        /// not among the first 100 statuses read.
        /// </summary>
        public string SetOrderStatus(long order_id, int status_id)
        {
            RequestThrottling();
            this.stOrder.UpdateOrderStatus(new stOrder.UpdateOrderStatus()
            {
                _session_hash = session,
                id = order_id.ToString(),
                order_status_id = status_id.ToString()
            });

            return order_statuses.Where(os => os.id == status_id.ToString()).FirstOrDefault()?.opt_name;
        }

        /// <summary>
        /// Uploads the images in order and marks the first as default. Each file name is the slug
        /// of the product name plus its index, with .jpg. For example, a second image of 'Café
        /// Noir' is named cafe-noir-1.jpg.
        /// </summary>
        private void UploadProductImages(Broker.BrokerTypes.Product product, long product_id)
        {
            int i = 0;
            if (product.images != null)
            {
                foreach (var image in product.images)
                {
                    RequestThrottling();
                    this.stProduct.AddProductImageAsync(new stProduct.AddProductImage()
                    {
                        _session_hash = session,
                        is_default = (i == 0 ? "1" : "0"),
                        product_id = product_id.ToString(),
                        image = Convert.ToBase64String(image),
                        image_filename = TelvatroClient.CreateSlug(product.name + " " + i) + ".jpg"
                    }).Wait();
                    i++;
                }
            }
        }

        /// <summary>
        /// Updates one option and then keeps its parent's price at the lowest non-zero option
        /// price. Fields whose flag is off are not sent, and with every flag off it returns without
        /// any call.
        /// </summary>
        public void UpdateOption(long option_id, long parent_product_id, Broker.BrokerTypes.Product product, bool update_price, bool update_quantity, bool update_ean, bool update_status)
        {
            if (!update_quantity && !update_price && !update_ean && !update_status)
                return;
            decimal? _target_parent_price = null;

            var request = new stProduct.UpdateProductOption()
            {
                _session_hash = session,
                option_id = option_id.ToString(),
            };


            if (update_quantity)
            {
                request.stock = Convert.ToDouble(product.quantity);
                request.stockSpecified = true;
            }

            if (update_ean)
            {
                request.man_code = product.ean;
            }

            // The price is rounded to 2 places in the configured gross or net mode. With
            // net_price_recalculation it is instead the gross from FromNetToGross, at 6 places. A
            // promo sets old_price to the regular price, and without a promo old_price is sent as
            // 0.
            if (update_price)
            {
                decimal price = 0;
                var has_promo_price = false;
                if (product.PromoPrice != null && product.PromoPrice.price_gross < product.Price.price_gross && product.PromoPrice.price_gross > 0)
                    has_promo_price = true;

                if (has_promo_price)
                {
                    price = Math.Round(context.prices_brutto ? product.PromoPrice.price_gross : product.PromoPrice.price_net, 2);
                    if (context.net_price_recalculation)
                    {
                        product.PromoPrice.FromNetToGross(6);
                        price = Math.Round(product.PromoPrice.price_gross, 6);
                    }

                    request.old_price = Convert.ToDouble(context.prices_brutto ? product.Price.price_gross : product.Price.price_net);
                    request.old_priceSpecified = true;
                }
                else
                {
                    price = Math.Round(context.prices_brutto ? product.Price.price_gross : product.Price.price_net, 2);
                    if (context.net_price_recalculation)
                    {
                        product.Price.FromNetToGross(6);
                        price = Math.Round(product.Price.price_gross, 6);
                    }

                    request.old_price = 0;
                    request.old_priceSpecified = true;
                }

                // The price is sent as text with a dot as decimal separator, because ToString uses
                // the current culture and may write a comma. The cached sibling gets the same text
                // so that the invariant parse below can read it back.
                request.price = price.ToString().Replace(',', '.');

                // update parent product price
                stProduct.GetProductOptionsListResponse[] siblings = null;
                // When the parent's options are not cached yet, one request by parent id without
                // paging values fills the cache.
                if (!GetProductOptionsListCache.ContainsKey(parent_product_id))
                {
                    var GetProductOptionsList = new stProduct.GetProductOptionsList();
                    GetProductOptionsList.product_id = parent_product_id.ToString();
                    GetProductOptionsList._session_hash = session;

                    RequestThrottling();
                    siblings = stProduct.GetProductOptionsListAsync(GetProductOptionsList).Result;
                    GetProductOptionsListCache[parent_product_id] = siblings;
                }

                siblings = GetProductOptionsListCache[parent_product_id];
                // Single throws when the cached list has no entry, or more than one entry, for
                // this option id.
                siblings.Where(o => o.id == option_id.ToString()).Single().price = price.ToString().Replace(',', '.');
                // Options priced at zero are left out, so a free or unpriced variant never drags
                // the parent price down to zero. The prices are read with a dot, as they are sent.
                var non_zero_siblings = siblings.Where(o => Convert.ToDecimal(String.IsNullOrEmpty(o.price) ? "0" : o.price, CultureInfo.InvariantCulture) > 0);
                if (non_zero_siblings.Any())
                {
                    _target_parent_price = non_zero_siblings.Min(o => Convert.ToDecimal(o.price, CultureInfo.InvariantCulture));
                }
            }

            // With activity_by_stock, the stock-enabled flag follows quantity > 0 whenever status
            // or quantity is updated. Otherwise it follows the product's enabled flag, and only
            // when status is updated.
            if (update_status || (update_quantity && context.activity_by_stock))
            {
                if (context.activity_by_stock)
                    request.is_stock_enabled = product.quantity > 0 ? "1" : "0";
                else
                    request.is_stock_enabled = product.enabled ? "1" : "0";
            }

            // The option is updated before the parent, so a failure here leaves the parent price
            // untouched.
            RequestThrottling();
            this.stProduct.UpdateProductOptionAsync(request).Wait();

            // The parent product is given the lowest non-zero option price. In net mode without
            // net price recalculation that net minimum is turned into gross before it is compared
            // with the cache (with it, the option prices are gross already). Example: 81.30 net at
            // 23% VAT becomes 100.00.
            if(_target_parent_price != null)
            {
                if(!context.prices_brutto && !context.net_price_recalculation)
                {
                    _target_parent_price = Math.Round(((decimal)_target_parent_price) * (((new decimal(100) + product.Price.vat_rate)) / new decimal(100)), 2);
                }

                // The update is skipped when this exact price was last sent for the parent by any
                // instance since the last ClearCache.
                if(ParentProductPricesCache.ContainsKey(parent_product_id) &&
                    ParentProductPricesCache[parent_product_id] == _target_parent_price)
                {
                    // do not update
                }
                else
                {
                    stProduct.UpdateProduct parent_product_update_price_req = new stProduct.UpdateProduct();
                    parent_product_update_price_req._session_hash = session;
                    parent_product_update_price_req.id = parent_product_id.ToString();
                    // In gross mode the target goes out as gross. In net mode it is turned back to
                    // net at 2 places, e.g. 100.00 at 23% gives 81.30.
                    if (context.prices_brutto)
                    {
                        parent_product_update_price_req.price_brutto = Convert.ToDouble(_target_parent_price);
                        parent_product_update_price_req.price_bruttoSpecified = true;
                    }
                    else
                    {
                        parent_product_update_price_req.price = Convert.ToDouble(Math.Round((decimal)_target_parent_price / ((product.Price.vat_rate / 100) + 1), 2));
                        parent_product_update_price_req.priceSpecified = true;
                    }
                    RequestThrottling();
                    this.stProduct.UpdateProductAsync(parent_product_update_price_req).Wait();

                    // The price is remembered only after the update call has returned.
                    ParentProductPricesCache[parent_product_id] = ((decimal)_target_parent_price);
                }
            }
        }

        /// <summary>
        /// Sends one UpdateProductByCode holding only the fields whose flag is set. Currency prices
        /// and additional warehouse stock go out in separate calls before that update, and images
        /// after it.
        /// </summary>
        public void UpdateProduct(global::Broker.BrokerTypes.Product product, bool update_name, bool update_desc, bool update_price, bool update_quantity, bool update_images, bool update_weight, bool update_url, bool update_status, bool update_short_desc, bool update_manufacturer, bool update_category, bool update_ean, long product_id)
        {
            var request = new stProduct.UpdateProductByCode();
            request._session_hash = session;
            // The product is found by its symbol; product_id is used only for the separate calls
            // and for the URL.
            request.code = product.symbol;

            if (update_name)
            {
                request.name = product.name;
            }

            if (update_desc)
            {
                request.description = product.description;
            }

            // Same gross, net and recalculation rules as CreateProduct, except that in gross mode
            // no net price is derived.
            if (update_price)
            {
                if (context.prices_brutto)
                {
                    request.price_brutto = Convert.ToDouble(product.Price.price_gross);
                    request.price_bruttoSpecified = true;
                }
                else
                {
                    request.price = Convert.ToDouble(product.Price.price_net);
                    request.priceSpecified = true;

                    if (context.net_price_recalculation)
                    {
                        product.Price.FromGrossToNet(6);
                        request.price = Convert.ToDouble(Math.Round(product.Price.price_net, 6));
                    }
                }

                // An unknown VAT rate throws here, before anything has been sent.
                request.tax_id = GetTaxIdByRate(product.Price.vat_rate).ToString();

                var has_promo_price = false;
                if (product.PromoPrice != null && product.PromoPrice.price_gross < product.Price.price_gross && product.PromoPrice.price_gross > 0)
                    has_promo_price = true;

                if (has_promo_price)
                {
                    if (context.prices_brutto)
                    {
                        request.old_price_brutto = request.price_brutto;
                        request.old_price_bruttoSpecified = true;
                        request.price_brutto = Convert.ToDouble(product.PromoPrice.price_gross);
                    }
                    else
                    {
                        request.old_price = request.price;
                        request.old_priceSpecified = true;
                        request.price = Convert.ToDouble(product.PromoPrice.price_net);

                        if (context.net_price_recalculation)
                        {
                            product.PromoPrice.FromGrossToNet(6);
                            request.price = Convert.ToDouble(Math.Round(product.PromoPrice.price_net, 6));
                        }
                    }
                }
                else
                {
                    // Without a promo, old_price is sent as 0 in place of any old price left from
                    // an earlier promo.
                    request.old_price = 0;
                    request.old_priceSpecified = true;
                }

                if (product.ExtendedProperties != null)
                {
                    if (!String.IsNullOrEmpty(context.price_wholesale_a))
                    {
                        decimal? _wholesale_a = product.ExtendedProperties.Element("ExtendedPrices")
                            ?.Elements("IndividualPrice").Where(ip => ip.Element("mark").Value == context.price_wholesale_a)?.FirstOrDefault()?.Element("price")?.Value is string _wholesale_a_price ? Convert.ToDecimal(_wholesale_a_price) : (decimal?)null;
                        if (_wholesale_a != null)
                        {
                            request.wholesale_a_netto = Convert.ToDouble(_wholesale_a);
                            request.wholesale_a_nettoSpecified = true;
                        }
                    }

                    if (!String.IsNullOrEmpty(context.price_wholesale_b))
                    {
                        decimal? _wholesale_b = product.ExtendedProperties.Element("ExtendedPrices")
                            ?.Elements("IndividualPrice").Where(ip => ip.Element("mark").Value == context.price_wholesale_b)?.FirstOrDefault()?.Element("price")?.Value is string _wholesale_b_price ? Convert.ToDecimal(_wholesale_b_price) : (decimal?)null;
                        if (_wholesale_b != null)
                        {
                            request.wholesale_b_netto = Convert.ToDouble(_wholesale_b);
                            request.wholesale_b_nettoSpecified = true;
                        }
                    }

                    if (!String.IsNullOrEmpty(context.price_wholesale_c))
                    {
                        decimal? _wholesale_c = product.ExtendedProperties.Element("ExtendedPrices")
                            ?.Elements("IndividualPrice").Where(ip => ip.Element("mark").Value == context.price_wholesale_c)?.FirstOrDefault()?.Element("price")?.Value is string _wholesale_c_price ? Convert.ToDecimal(_wholesale_c_price) : (decimal?)null;
                        if (_wholesale_c != null)
                        {
                            request.wholesale_c_netto = Convert.ToDouble(_wholesale_c);
                            request.wholesale_c_nettoSpecified = true;
                        }
                    }

                    // The old price is kept only when it is at least 0.01 above the current net
                    // price. For example, net 80.00 with old 100.00 gives diff -20 and sends 100,
                    // while an old price of 80.00 or lower sends 0. The comparison is always
                    // against the net price, even in gross mode.
                    if (!String.IsNullOrEmpty(context.price_old))
                    {
                        decimal? _old = product.ExtendedProperties.Element("ExtendedPrices")
                            ?.Elements("IndividualPrice").Where(ip => ip.Element("mark").Value == context.price_old)?.FirstOrDefault()?.Element("price")?.Value is string _old_price ? Convert.ToDecimal(_old_price) : (decimal?)null;

                        if (_old != null)
                        {
                            var diff = product.Price.price_net - _old;
                            if (diff <= (decimal)(-0.01))
                            {
                                request.old_price = Convert.ToDouble(_old);
                            }
                            else
                            {
                                request.old_price = 0;
                            }

                            request.old_priceSpecified = true;
                        }
                    }

                    // Currency prices are handled only inside the price update, and only when
                    // ExtendedProperties is present. Every configured currency name is checked
                    // against the shop first, so a missing name throws before any price is
                    // deleted.
                    if(context.currency_prices.Any())
                    {
                        foreach (var current_price in context.currency_prices)
                        {
                            if (!currencies.ContainsKey(current_price.ToLower()))
                            {
                                throw new Exception("W sklepie nie istnieje waluta o nazwie '" + current_price + "'");
                            }
                        }

                        // Existing currency prices are removed first and only positive ones are
                        // added back. Convert.ToDecimal turns missing price text (null) into 0, so
                        // a currency without a matching mark ends up with no price.
                        ClearProductCurrencyPrices(product_id);
                        foreach (var currency_price in context.currency_prices)
                        {
                            decimal? currency_dependent_price = Convert.ToDecimal(product.ExtendedProperties.Element("ExtendedPrices")
                                ?.Elements("IndividualPrice").Where(ip => ip.Element("mark").Value.ToLower() == currency_price.ToLower())?.FirstOrDefault()?.Element("price")?.Value);
                            if (currency_dependent_price != null && currency_dependent_price > 0)
                            {
                                RequestThrottling();
                                this.stProduct.AddProductPriceAsync(new stProduct.AddProductPrice()
                                {
                                    currency_id = currencies[currency_price.ToLower()].ToString(),
                                    product_id = product_id.ToString(),
                                    price = Convert.ToDouble(currency_dependent_price),
                                    priceSpecified = true,
                                    tax_id = GetTaxIdByRate(product.Price.vat_rate).ToString(),
                                    _session_hash = session
                                }).Wait();
                            }
                        }
                    }
                }
            }

            if (update_ean)
            {
                request.man_code = product.ean;
            }

            // Stock is sent as given. With activity_by_stock, active is also set from quantity >
            // 0.
            if (update_quantity)
            {
                request.stock = Convert.ToDouble(product.quantity);
                request.stockSpecified = true;

                if (context.activity_by_stock)
                    request.active = product.quantity > 0 ? "1" : "0";

                // update additional warehouses
                if (context.additionalWarehousesConfiguration?.Ready() ?? false)
                {
                    // With skipMainWarehouse the main stock is not sent at all, and only the
                    // mapped warehouses are updated.
                    if(context.additionalWarehousesConfiguration.skipMainWarehouse)
                    {
                        request.stock = 0;
                        request.stockSpecified = false;
                    }
                    UpdateAdditionalStock(product, product_id);
                }
            }

            // Weight is always sent when the flag is set. Dimensions follow the same path as in
            // CreateProduct when a Dimensions element exists.
            if (update_weight)
            {
                request.weight = Convert.ToDouble(product.weight);
                request.weightSpecified = true;

                if (product.ExtendedProperties != null)
                {
                    var _xml = product.ExtendedProperties.Element("Dimensions");
                    if (_xml != null)
                    {
                        var serializer = new XmlSerializer(typeof(Broker.BrokerTypes.Dimensions));
                        var object_ready = (Broker.BrokerTypes.Dimensions)serializer.Deserialize(_xml.CreateReader());
                        if (object_ready != null)
                        {
                            object_ready.CalculateToCentimeters();

                            request.width = Convert.ToDouble(object_ready.width);
                            request.widthSpecified = true;
                            request.height = Convert.ToDouble(object_ready.height);
                            request.heightSpecified = true;
                            request.depth = Convert.ToDouble(object_ready.depth);
                            request.depthSpecified = true;
                        }
                    }
                }
            }

            // The URL is set only together with the name and combines the name with the shop id,
            // e.g. 'Blue Mug 42'.
            if (update_url & update_name)
            {
                request.url = String.Format("{0} {1}", product.name, product_id);
            }

            // This runs after the quantity block, so with both flags set the enabled flag wins
            // over activity_by_stock.
            if (update_status)
            {
                request.active = product.enabled ? "1" : "0";
            }

            if (update_short_desc)
            {
                request.short_description = product.short_description;
            }

            if (update_manufacturer)
            {
                request.producer_id = MapProducerId(product.manufacturer)?.ToString();
            }

            // Only one category is sent: the highest id, where CreateProduct uses the first. With
            // no categories, category_id stays null.
            if (update_category)
            {
                if (product.categories != null && product.categories.Any())
                {
                    request.category_id = product.categories.Max().ToString();
                }
                else
                {
                    request.category_id = null;
                }
            }


            RequestThrottling();
            // When Log_UpdateProductByCode is on, a log line is written before the request is
            // sent.
            if (context.Log_UpdateProductByCode)
                DumpObject(request);
            var response = stProduct.UpdateProductByCodeAsync(request).Result;

            // Images are replaced as a whole: all current images are deleted, then all given ones
            // uploaded. An empty list removes every image, while a null list leaves them alone.
            if (update_images && product.images != null)
            {
                DeleteProductImages(product_id);
                UploadProductImages(product, product_id);
            }
        }

        /// <summary>
        /// Appends a timestamped line to TelvatroLog.txt in the current working directory. Any
        /// error while writing is swallowed, so logging never stops the update.
        /// </summary>
        private void DumpObject(Object request)
        {
            try
            {
                var text = (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") ?? "");
                if (request == null)
                    text += "(null)";
                else
                {
                }

                text += "\r\n";
                System.IO.File.AppendAllText("TelvatroLog.txt", text);
            }
            catch(Exception e)
            {

            }
        }

        private void UpdateAdditionalStock(Broker.BrokerTypes.Product product, long product_id)
        {
            Dictionary<int, decimal> warehouse_stock = new Dictionary<int, decimal>();

            if (context.additionalWarehousesConfiguration?.Ready() ?? false)
            {
                if (product.ProductAviability != null)
                {
                    foreach (var stock in product.ProductAviability)
                    {
                        if (context.additionalWarehousesConfiguration.warehouse_mapping.ContainsKey(stock.id))
                        {
                            warehouse_stock[context.additionalWarehousesConfiguration.warehouse_mapping[stock.id]] = Convert.ToDecimal(stock.@name);
                        }
                    }
                }
            }

            // additional warehouses
            foreach (var warehouse in warehouse_stock)
            {
                RequestThrottling();
                stWarehouses.UpdateWarehouseProductStock(new stAdvWarehouses.UpdateWarehouseProductStock()
                {
                    _session_hash = session,
                    product_id = product_id.ToString(),
                    warehouse_id = warehouse.Key.ToString(),
                    stock = Convert.ToDouble(warehouse.Value),
                    stockSpecified = true,
                });
            }
        }
        

        public Broker.BrokerTypes.GetShippingMethodsCommandResult GetShippingMethods()
        {
            // Derives shipping methods from the delivery names of up to 1000 of the newest orders
            // of every status in the date window. A method no such order used is not listed.
            var limit = 1000;

            //very sloooow request 
            IEnumerable<stOrder.GetOrderListResponse> result = GetOrdersList(limit, null);
            var res = new Broker.BrokerTypes.GetShippingMethodsCommandResult();

            // Each distinct non-empty delivery name becomes both the id and the name of one entry.
            var shipping_methods = result.Where(o => !String.IsNullOrEmpty(o.order_delivery_name)).Select(o => o.order_delivery_name).Distinct();
            res.ShippingMethods = new List<IdNamePair>(shipping_methods.Select(m => new IdNamePair(m, m)));

            return res;
        }

        /// <summary>
        /// Reads one page of at most 10 currency prices for the product and deletes each by its
        /// currency id.
        /// </summary>
        private void ClearProductCurrencyPrices(long product_id)
        {
            RequestThrottling();
            var resp = this.stProduct.GetProductPriceListAsync(new stProduct.GetProductPriceList()
            {
                product_id = product_id.ToString(),
                _session_hash = session,
                _offset = "0",
                _limit = "10",

            }).Result;

            foreach(var price in resp)
            {
                RequestThrottling();
                this.stProduct.DeleteProductPriceAsync(new stProduct.DeleteProductPrice()
                {
                    currency_id = price.currency_id,
                    product_id = product_id.ToString(),
                    _session_hash = session,
                }).Wait();
            }
        }

        /// <summary>
        /// Deletes, one call each, the images GetProductImages returns, which covers at most the
        /// first 100.
        /// </summary>
        private void DeleteProductImages(long product_id)
        {
            var res = GetProductImages(product_id);
            foreach(var image in res)
            {
                RequestThrottling();
                this.stProduct.DeleteProductImageAsync(new stProduct.DeleteProductImage()
                {
                    _session_hash = session,
                    id = image.id,
                }).Wait();
            }
        }

        /// <summary>
        /// Returns one page of up to 100 images of the product.
        /// </summary>
        public IEnumerable<stProduct.GetProductImageListResponse> GetProductImages(long product_id)
        {
            RequestThrottling();
            var resp = this.stProduct.GetProductImageListAsync(new stProduct.GetProductImageList()
            {
                _session_hash = session,
                product_id = product_id.ToString(),
                _limit = "100",
                _offset = "0",
            }).Result;

            return resp;
        }

        /// <summary>
        /// Lower-cases the name, strips diacritics, and replaces every character that is not an
        /// ASCII letter or digit with a hyphen. For example, 'Café Noir 1' becomes cafe-noir-1. The
        /// double-hyphen replace is a single pass, so three such characters in a row leave two
        /// hyphens; hyphens and spaces at the ends are trimmed.
        /// </summary>
        static string CreateSlug(string name)
        {
            string url = name;
            url = RemoveDiacritics(url);

            // make it all lower case
            url = url.ToLower();

            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9]");
            url = rgx.Replace(url, "-");

            url = url.Replace("--", "-");

            url = url.Trim(' ', '-');

            return url;
        }

        /// <summary>
        /// Reads one product by shop id with a single blocking call.
        /// </summary>
        public stProduct.GetProductResponse GetProductById(long product_id)
        {
            RequestThrottling();
            var resp = this.stProduct.GetProductAsync(new stProduct.GetProduct()
            {
                _session_hash = session,
                id = product_id.ToString(),
            }).Result;

            return resp;
        }

        /// <summary>
        /// Splits accented letters into a base letter plus combining marks (FormD) and drops the
        /// marks, so é becomes e. Letters with no decomposition, such as ł, pass through unchanged
        /// and later turn into hyphens in CreateSlug.
        /// </summary>
        public static string RemoveDiacritics(string s)
        {
            string normalizedString = s.Normalize(System.Text.NormalizationForm.FormD);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < normalizedString.Length; i++)
            {
                char c = normalizedString[i];
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Keys are lower-cased names, so lookups ignore case, and a name seen twice keeps the last
        /// id. Paging stops on a page shorter than 100 or after 100 pages.
        /// </summary>
        private Dictionary<string, int> GetCurrencies()
        {
            var res = new Dictionary<string, int>();
            var offset = 0;
            var step = 100;
            var max_runs = 100;
            for (var i = 0; i < max_runs; i++)
            {
                offset = step * i;
                RequestThrottling();
                var results = stCurrency.GetCurrencyList(new stCurrency.GetCurrencyList()
                {
                    _session_hash = session,
                    _offset = offset.ToString(),
                    _limit = step.ToString(),
                });
                foreach (var result in results)
                {
                    res[result.name.ToLower()] = Convert.ToInt32(result.id);
                }
                if (results.Count() < step)
                {
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Builds the producer lookup under the same rules as GetCurrencies: lower-cased names,
        /// last id wins, 100 per page.
        /// </summary>
        private Dictionary<string, int> GetShopProducers()
        {
            var res = new Dictionary<string, int>();
            var offset = 0;
            var step = 100;
            var max_runs = 100;
            for (var i = 0; i < max_runs; i++)
            {
                offset = step * i;
                RequestThrottling();
                var results = stProducer.GetProducerList(new stProducer.GetProducerList()
                {
                    _session_hash = session,
                    _offset = offset.ToString(),
                    _limit = step.ToString(),
                });
                foreach (var result in results)
                {
                    res[result.name.ToLower()] = Convert.ToInt32(result.id);
                }
                if (results.Count() < step)
                {
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Returns null for a missing or empty name. Otherwise the trimmed name is looked up in
        /// lower case. For example, ' Blue Tools ' is looked up as 'blue tools', and if it is
        /// missing it is created on the shop as 'Blue Tools' and cached under the lower-cased key.
        /// </summary>
        private int? MapProducerId(string manufacturer)
        {
            if (String.IsNullOrEmpty(manufacturer))
            {
                return null;
            }

            manufacturer = manufacturer.Trim();
            if (producers.ContainsKey(manufacturer.ToLower()))
            {
                return producers[manufacturer.ToLower()];
            }
            else
            {
                RequestThrottling();
                var response = stProducer.AddProducer(new stProducer.AddProducer()
                {
                    _session_hash = session,
                    name = manufacturer,
                });
                producers[manufacturer.ToLower()] = Convert.ToInt32(response.id);
                return Convert.ToInt32(response.id);
            }
        }

        /// <summary>
        /// Sends no session hash, so it does not log in. It returns null when the response is null.
        /// </summary>
        public string GetApiVersion()
        {
            RequestThrottling();
            var response = stWebApiBackend.getVersion(new stWebApiBackend.getVersion());
            return response?.version;
        }

        /// <summary>
        /// Pages through categories 30 at a time, stopping on a shorter page or after 100 pages
        /// (3000 categories).
        /// </summary>
        public IEnumerable<stCategory.GetCategoryListResponse> GetCategories()
        {
            var step = 30;
            var max_runs = 100;
            var offset = 0;

            var res = new List<stCategory.GetCategoryListResponse>();
            for (var i = 0; i < max_runs; i++)
            {
                offset = step * i;
                RequestThrottling();

                var results = stCategory.GetCategoryList(new stCategory.GetCategoryList()
                {
                    _session_hash = session,
                    _offset = offset.ToString(),
                    _limit = step.ToString(),
                });

                res.AddRange(results);

                if (results.Count() < step)
                {
                    break;
                }
            }

            return res;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Loaded once per instance, 100 per page at offset i * 100 and stopping on a short page.
        /// GetTaxIdByRate and the default tax choice in CreateProduct both read it.
        /// </summary>
        public IEnumerable<stProduct.GetTaxListResponse> taxes
        {
            get
            {
                if(_taxes == null)
                {
                    var res = new List<stProduct.GetTaxListResponse>();
                    var limit = 100;
                    for (var i = 0; i < 100; i++)
                    {
                        RequestThrottling();
                        var results = stProduct.GetTaxListAsync(new stProduct.GetTaxList()
                        {
                            _session_hash = session,
                            _offset = (i * limit).ToString(),
                            _limit = limit.ToString()
                        }).Result;
                        res.AddRange(results);
                        if (results.Count() >= limit)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    _taxes = res;
                }

                return _taxes;
            }
        }

        /// <summary>
        /// Reads the first 100 order statuses in one request and keeps them for the instance;
        /// SetOrderStatus takes status names from this list.
        /// </summary>
        public IEnumerable<stOrder.GetOrderStatusListResponse> order_statuses
        {
            get
            {
                if(_order_statuses == null)
                {
                    RequestThrottling();
                    _order_statuses = this.stOrder.GetOrderStatusList(new stOrder.GetOrderStatusList()
                    {
                        _session_hash = session,
                        _limit = "100",
                        _offset = "0",
                    });
                }
                return _order_statuses;
            }
        }
    }
}

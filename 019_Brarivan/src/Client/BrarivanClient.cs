/*
 * Connects the broker's command types to the shop's REST API. It reads orders, order statuses,
 * shipping and payment method names, products, variants and categories, and writes product
 * updates, new products and order status changes. Every request goes through one RESTClient, which
 * gets its bearer token from a static AccessToken that all instances share and that is renewed
 * when it expires or belongs to other credentials. Products are matched on either their code or
 * their EAN, depending on context.product_id_field. Listing calls fill per-client maps that later
 * calls rely on, so GetProductList must run before GetProducts or GetProductUrl is given variant
 * ids. Most batch methods record a failure per item and carry on.
 */
using Broker;
using Broker.BrokerTypes;
using Newtonsoft.Json;
using Brarivan.Client.Types;
using static Brarivan.Client.Types.Orders;
using static Brarivan.Client.Types.OrderStatuses;
using static Brarivan.Client.Types.ProductCategories;
using static Brarivan.Client.Types.Products;
using static Brarivan.Client.Types.VatRates;
using static Brarivan.Client.Types.Warehouses;
using static Brarivan.Client.Types.Variants;
using System;
using System.Collections.Generic;
using System.Linq;
using BrokerTypes = Broker.BrokerTypes;

namespace Brarivan.Client
{
    /// <summary>
    /// One instance serves one shop, described by its Context. Only the token is shared across
    /// instances; the lookup maps and lazy lists belong to this instance.
    /// </summary>
    public class BrarivanClient
    {
        /// <summary>
        /// Static, so every client in the process shares it. Two clients for different shops or
        /// credentials overwrite each other's token, and each switch between them forces a new
        /// authorization.
        /// </summary>
        private static AccessToken _access_token;

        /// <summary>
        /// Caches of this client (so of its shop), never cleared. They fill up while orders and
        /// products are listed, so the lookups that use them depend on what was listed before.
        /// </summary>
        private Dictionary<string, long> order_sub_ids_mapping = new Dictionary<string, long>();
        /// <summary>
        /// Maps each variant id to its parent product id. GetProductList fills it, and GetProducts,
        /// HandleVariantProducts and GetProductUrl read it.
        /// </summary>
        private Dictionary<long, long> variant_product_mapping = new Dictionary<long, long>();
        /// <summary>
        /// Status list, loaded at most once per client on first use. SetOrderStatuses uses it to
        /// turn a status id into a display name.
        /// </summary>
        private Lazy<IEnumerable<IdNamePair>> order_statuses;
        /// <summary>
        /// VAT rate table, loaded at most once per client on first use. CollectOrder uses it to
        /// turn the rate ids on order lines and delivery into percentages.
        /// </summary>
        private Lazy<IEnumerable<Types.VatRates.Get_Response.Datum>> vat_rates;

        public bool is_opened { get; private set; }
        public Context context { get; private set; }
        private RESTClient client { get; set; }

        public BrarivanClient(Context context)
        {
            this.context = context;

            // GetAccessToken is passed as a method group rather than a token, so the REST client
            // can ask for a current token whenever it needs one.
            client = new RESTClient(context.request_rate,
                GetAccessToken);

            // Deferred, so creating a client sends no request. The first read of Value calls
            // GetOrderStatuses and keeps its position-sorted list for the life of the instance.
            order_statuses = new Lazy<IEnumerable<IdNamePair>>(() => 
            {
                var result = GetOrderStatuses();
                return result.Statuses;
            });

            // Read on first use only. An id that is missing from this list makes CollectOrder
            // throw.
            vat_rates = new Lazy<IEnumerable<Types.VatRates.Get_Response.Datum>>(() =>
            {
                var result = client.Get<Types.VatRates.Get_Response>(context.GetEndpointUrl("vat_rates"),
                    use_cache: true);

                return result.data;
            });
        }
        /// <summary>
        /// Returns the shared token after renewing it when needed. A renewal happens when there is
        /// no token, when it has expired, or when its client id, secret or shop URL differ from
        /// this client's context. The last case covers a token left behind by another instance.
        /// </summary>
        private AccessToken GetAccessToken()
        {
            var unauthorize = false;

            if (_access_token == null || _access_token.expired)
            {
                unauthorize = true;
            }

            // The null-conditional operators give null when there is no token, and null differs
            // from any configured value, so this test also triggers authorization then.
            if (_access_token?.client_id != context.api_id ||
                _access_token?.client_secret != context.api_secret ||
                _access_token?.url != context.shop_url)
            {
                unauthorize = true;
            }

            if (unauthorize)
            {
                Authorize();
            }

            return _access_token;
        }
        /// <summary>
        /// Runs a client-credentials grant against auth/access_token and stores the result in the
        /// static field. The credentials and shop URL are stored with it so GetAccessToken can tell
        /// whether a cached token belongs to this context.
        /// </summary>
        private void Authorize()
        {
            var request = new Types.Auth.Request
            {
                grant_type = "client_credentials",
                scope = "READWRITE",
                client_id = context.api_id,
                client_secret = context.api_secret
            };

            // The request body goes in as the setup object and caching is turned off, so each
            // authorization reaches the server.
            var response = client.Post<Types.Auth.Response>(context.GetEndpointUrl("auth/access_token"),
                null,
                setup: request,
                use_cache: false);

            _access_token = new AccessToken(response, request.client_id, request.client_secret, context.shop_url);
        }

        public void Test()
        {
            var vat_rates_response = client.Get<Types.VatRates.Get_Response>(context.GetEndpointUrl("vat_rates"), 
                use_cache: true);
        }
        /// <summary>
        /// Builds id/name pairs from the order_statuses endpoint, sorted by their position field so
        /// the list follows the shop's own order. Each id is the numeric status_id as a string,
        /// which SetOrderStatuses later turns back into an int.
        /// </summary>
        public BrokerTypes.GetOrderStatusesCommandResult GetOrderStatuses()
        {
            var result = new GetOrderStatusesCommandResult();

            var response = client.Get<Types.OrderStatuses.Get_Response>(context.GetEndpointUrl("order_statuses"), 
                use_cache: true);

            // OrderBy is stable, so statuses with the same position keep the order the API
            // returned them in.
            foreach (var item in response.data.OrderBy(i => i.position))
            {
                result.Statuses.Add(new IdNamePair(item.status_id.ToString(), item.name));
            }

            return result;
        }
        /// <summary>
        /// Gathers order summaries for each requested status, or for all statuses when none are
        /// given, then returns the newest first, cut to limit when limit is positive. The limit is
        /// checked against the running total across all statuses, so every status after the total
        /// is reached still adds one full page before stopping.
        /// </summary>
        public BrokerTypes.GetOrderListCommandResult GetOrderList(IEnumerable<string> order_statuses, int limit)
        {
            var result = new GetOrderListCommandResult();

            if (order_statuses == null || !order_statuses.Any())
            {
                // A single null entry gives one pass with status_id left unset, which asks the API
                // for orders of any status.
                order_statuses = new string[] { null };
            }

            foreach (var order_status in order_statuses)
            {
                // Order pages are zero-based here, unlike the one-based product and category
                // pages. The limit of 50 is only the first request's page size; after that the
                // server's per_page is used.
                var parameters = new Types.Orders.GetList_Request
                {
                    status_id = order_status == null
                        ? (int?)null
                        : Convert.ToInt32(order_status),
                    limit = 50,
                    page = 0
                };
                // Stops when the response is null, when page_count shows no further page, or when
                // the limit has been reached. For example, with limit 30 and 50 orders per page,
                // one page of 50 is read and the total then meets the limit.
                while (true)
                {
                    var response = client.Get<Types.Orders.GetList_Response>(context.GetEndpointUrl("orders"),
                        use_cache: true,
                        setup: parameters);

                    if (response == null)
                    {
                        break;
                    }

                    result.Orders.AddRange(response.data.Select(oi => CollectOrderItem(oi)));

                    // page_count is a count of pages, and page is a zero-based index. With 3
                    // pages, fetching continues after pages 0 and 1 and ends after page 2.
                    if (response.__metadata.page_count > parameters.page + 1)
                    {
                        parameters.limit = response.__metadata.per_page;
                        parameters.page++;

                        if (limit > 0 &&
                            result.Orders.Count() >= limit)
                        {
                            // The limit check only runs when another page exists, so the
                            // single-page case ends through the else branch instead.
                            break;
                        }
                    }
                    else break;
                }
            }

            // Sorting by id, descending, is taken here to mean newest first, and Take then keeps
            // the newest. Example: limit 30 over 80 gathered orders returns the 30 highest ids.
            result.Orders = result.Orders.OrderByDescending(o => o.id).ToList();

            if (limit > 0)
            {
                result.Orders = result.Orders.Take(limit).ToList();
            }

            return result;
        }
        /// <summary>
        /// Fetches full orders one at a time, asking in with_related for addresses, tracking,
        /// status history, carrier data and transactions. An order that cannot be read or converted
        /// does not stop the loop; it is recorded in Errors under its id.
        /// </summary>
        public BrokerTypes.GetOrdersCommandResult GetOrders(List<long> order_ids)
        {
            var result = new GetOrdersCommandResult();

            foreach (var order_id in order_ids)
            {
                try
                {
                    var response = client.Get<Types.Orders.GetOrder_Response>(context.GetEndpointUrl($"orders/{order_id}"),
                        use_cache: true,
                        setup: new
                        {
                            with_related = "addressBilling,addressDelivery,trackingData,trackNumber,trackingNumber,statusHistory,carrierData,transactions",
                            with_payments = 1,
                            with_delivery = 1
                        });

                    // A response without data is turned into an exception so that it reaches the
                    // same LineError path as a failed request.
                    if (response?.data == null)
                    {
                        throw new Exception($"Nie udało się pobrać zamówienia o ID '{order_id}'");
                    }

                    var order = CollectOrder(response.data);
                    result.Orders.Add(order);
                }
                catch (Exception ex)
                {
                    result.Errors.Add(new BrokerTypes.LineError
                    {
                        id = order_id,
                        error = ex.Message,
                        inner_exception = ex
                    });
                }
            }

            return result;
        }
        /// <summary>
        /// Maps one API order to a broker Order. It builds two customers, then product lines, then
        /// optional delivery and payment-fee lines. A VAT rate id missing from the VAT table, or an
        /// unsupported product_id_field, throws and abandons the whole order.
        /// </summary>
        private BrokerTypes.Order CollectOrder(Types.Orders.GetList_Response.Datum item)
        {
            // For pickup_point the first non-null of the three pickup fields is used. An invoice
            // is wanted only when invoice_type is exactly "faktura".
            var order = new BrokerTypes.Order
            {
                id = item.order_id,
                sub_id = item.order_number,
                date = item.date,
                currency = item.currency,
                notes = item.client_comment,
                total = item.GetTotalWithoutDiscount(),
                total_discount = item.discount_price,
                Status = new IdNamePair(item.status_id.ToString(), item.status_name),
                pickup_point = item.pickup_point ?? item.inpost_parcel_locker ?? item.poczta_polska_pickup_point,
                want_invoice = item.invoice_type == "faktura",
                tracking_number = item.tracking_code,
                payment_method = item.payment_name,
                payment_amount = item.payment_price
            };

            #region Customers
            // The shipping customer takes its VAT id from the invoice NIP and falls back to the
            // shipping NIP. The country defaults to PL when the order has none.
            var customerShipping = new Customer
            {
                id = item.user_id.ToString(),
                name = item.ship_company ?? "",
                first_name = item.ship_first_name ?? "",
                last_name = item.ship_last_name ?? "",
                email = item.email ?? "",
                phone = item.phone ?? "",
                postcode = item.ship_postcode,
                city = item.ship_city,
                address = item.ship_address,
                country_iso_code = item.delivery_country ?? "PL",
                vat_id = item.invoice_nip ?? item.ship_nip
            };
            // When a company name is present, the person's name is cleared so that the address
            // reads as a company address. For example, company "ACME" with first name "Jan" ends
            // up as just "ACME".
            if (!string.IsNullOrWhiteSpace(customerShipping.name))
            {
                customerShipping.first_name = "";
                customerShipping.last_name = "";
            }

            // The billing customer takes only the invoice NIP and uses the delivery country,
            // because the order carries no separate invoice country here.
            var customerBilling = new Customer
            {
                id = item.user_id.ToString(),
                name = item.invoice_company ?? "",
                first_name = item.invoice_first_name ?? "",
                last_name = item.invoice_last_name ?? "",
                email = item.email ?? "",
                phone = item.phone ?? "",
                postcode = item.invoice_postcode,
                city = item.invoice_city,
                address = item.invoice_address,
                country_iso_code = item.delivery_country ?? "PL",
                vat_id = item.invoice_nip
            };
            if (!string.IsNullOrWhiteSpace(customerBilling.name))
            {
                customerBilling.first_name = "";
                customerBilling.last_name = "";
            }

            // Each customer falls back on the other when Customer.IsEmpty reports it empty, so an
            // order that has only one address fills both.
            order.CustomerShipping = customerShipping.IsEmpty()
                ? customerBilling
                : customerShipping;
            order.CustomerPayment = customerBilling.IsEmpty()
                ? customerShipping
                : customerBilling;
            #endregion

            order.Positions = new List<BrokerTypes.OrderPosition>();

            foreach (var order_item in item.products)
            {
                // The product's code or EAN is used as the symbol first, chosen by
                // product_id_field. It can be replaced just below by the variant's value. The
                // variant features text becomes the line notes, with the bullet characters
                // removed.
                var op = new BrokerTypes.OrderPosition
                {
                    remote_line_id = order_item.product_order_id,
                    name = order_item.name,
                    symbol = context.product_id_field == Context.ProductIdFields.Symbol
                        ? order_item.symbol
                        : context.product_id_field == Context.ProductIdFields.EAN
                            ? order_item.ean
                            : throw new ArgumentOutOfRangeException("product_id_field"),
                    quantity = order_item.quantity,
                    type = BrokerTypes.OrderPosition.PositionType.Product,
                    Price = new BrokerTypes.Price(),
                    notes = (order_item.variant_features ?? "").Replace("•", "").Trim()
                };

                // A non-empty variant code or EAN wins over the product's. For example, a line
                // with symbol "SHIRT" and variant_code "SHIRT-RED-M" is sent as "SHIRT-RED-M".
                var symbol = context.product_id_field == Context.ProductIdFields.Symbol
                            ? order_item.variant_code
                            : context.product_id_field == Context.ProductIdFields.EAN
                                ? order_item.variant_ean
                                : throw new ArgumentOutOfRangeException("product_id_field");

                if (!string.IsNullOrEmpty(symbol))
                {
                    op.symbol = symbol;
                }

                // A vat_rate_id of 0 means the line has no rate id, and the line gets a 0 percent
                // rate. Any other id must be in the lazily loaded VAT table, or the order is
                // rejected.
                var vat_rate = 0M;
                if (order_item.vat_rate_id != 0)
                {
                    vat_rate = (vat_rates.Value.Where(vr => vr.id == order_item.vat_rate_id).FirstOrDefault()
                        ?? throw new Exception($"Nieprawidłowy ID stawki VAT: '{order_item.vat_rate_id}'"))
                        .rate;
                }

                // The gross price and its rate are set before FromGrossToNet so that both are in
                // place when the net value is computed.
                op.Price.price_gross = order_item.price_with_tax;
                op.Price.vat_rate = vat_rate;

                // The price includes tax, so compute the net value from it
                op.Price.FromGrossToNet(2);

                // An original price is only added when the API reports a positive pre-discount
                // gross price. It uses the same VAT rate as the discounted price.
                if (order_item.pricetax_without_discount > 0.0M)
                {
                    op.OriginalPrice = new BrokerTypes.Price
                    {
                        price_gross = order_item.pricetax_without_discount,
                        vat_rate = op.Price.vat_rate
                    };
                    op.OriginalPrice.FromGrossToNet(2);
                }

                order.Positions.Add(op);
            }

            // A delivery line is added only when the order names a delivery method. A
            // delivery_vat_id of 0 gives a 0 percent rate, as for product lines.
            if (!string.IsNullOrEmpty(item.delivery_name))
            {
                var op_delivery = new BrokerTypes.OrderPosition
                {
                    name = item.delivery_name,
                    type = BrokerTypes.OrderPosition.PositionType.Shipping,
                    Price = new BrokerTypes.Price
                    {
                        price_gross = item.delivery_price
                    },
                    quantity = 1
                };

                var vat_rate = 0M;
                if (item.delivery_vat_id != 0)
                {
                    vat_rate = (vat_rates.Value.Where(vr => vr.id == item.delivery_vat_id).FirstOrDefault()
                        ?? throw new Exception($"Nieprawidłowy ID stawki VAT za wysyłkę: '{item.delivery_vat_id}'"))
                        .rate;
                }
                op_delivery.Price.vat_rate = vat_rate;

                // The price includes tax, so compute the net value from it
                op_delivery.Price.FromGrossToNet(2);

                order.Positions.Add(op_delivery);
            }

            // A payment method fee becomes an extra cost line only when it is non-zero. Both null
            // and 0 are skipped.
            if (item.payment_price.GetValueOrDefault() != 0.0M)
            {
                var op_payment = new BrokerTypes.OrderPosition
                {
                    type = BrokerTypes.OrderPosition.PositionType.AdditionalCost,
                    name = "Prowizja od formy płatności",
                    Price = new BrokerTypes.Price
                    {
                        price_gross = item.payment_price.Value
                    },
                    quantity = 1
                };
                // The fee takes the shipping line's VAT rate when there is one, otherwise the
                // first position's rate, and 23 when there are no positions. Example: a product
                // line at 8 and shipping at 23 gives 23; product lines alone at 8 give 8.
                op_payment.Price.vat_rate = order.Positions.OrderBy(p => p.type == BrokerTypes.OrderPosition.PositionType.Shipping ? 0 : 1).FirstOrDefault()?.Price?.vat_rate ?? 23;

                // The price includes tax, so compute the net value from it
                op_payment.Price.FromGrossToNet(2);

                order.Positions.Add(op_payment);
            }

            return order;
        }

        /// <summary>
        /// Pushes the chosen fields of each local product to every shop product and variant that
        /// matches its symbol. Product and variant fields are sent as partial PUTs, one per match.
        /// Quantities of simple products are collected and sent at the end in batches to the
        /// warehouse quantity endpoint. The result has one entry per input product, keyed by
        /// local_id, then id, then 0.
        /// </summary>
        public BrokerTypes.CommandResults UpdateProducts(List<BrokerTypes.Product> products, 
            bool update_name, 
            bool update_desc, 
            bool update_price, 
            bool update_quantity, 
            bool update_weight, 
            bool update_status,
            bool update_short_desc,
            bool update_ean, 
            bool update_categories)
        {
            var result = new CommandResults();

            // Collects stock changes across all products so that they can be sent together after
            // the loop instead of in one request per product.
            var update_stock_request = new UpdateQuantity_Request();

            foreach (var product in products)
            {
                var command_result = new BrokerTypes.CommandResult();
                command_result.id = product.local_id ?? product.id ?? 0;
                command_result.success = true;

                // Find the product on Brarivan
                IEnumerable<ProductOrVariant> brarivanProducts = null;
                try
                {
                    // One symbol can match several shop products and variants, and every match is
                    // updated. When nothing matches, the product is marked as failed.
                    brarivanProducts = GetProductsBySymbol(product.symbol);

                    if (!brarivanProducts.Any())
                    {
                        throw new Exception($"W sklepie nie istnieje produkt ani wariant o {context.product_id_field:F} '{product.symbol}'");
                    }

                    foreach (var brarivanProduct in brarivanProducts)
                    {
                        var request_product = new Dictionary<string, object>();
                        var request_variant = new Dictionary<string, object>();

                        // Variants are updated through their own endpoint. Quantity, price with
                        // VAT, and EAN are the only fields sent for them.
                        if (brarivanProduct.is_variant)
                        {
                            // It's a variant
                            if (update_quantity)
                            {
                                request_variant["quantity"] = product.quantity.GetValueOrDefault();
                            }

                            if (update_price)
                            {
                                request_variant["price"] = product.Price.price_gross;
                                // Casting to int drops any fraction of the rate, so 23.0 is sent
                                // as 23 and 8.5 as 8.
                                request_variant["vat"] = (int)product.Price.vat_rate;
                            }

                            if (update_ean)
                            {
                                if (context.product_id_field == Context.ProductIdFields.EAN)
                                {
                                    // This throws before the PUT for this match, but updates
                                    // already sent for earlier matches of the same product stay in
                                    // place. The product's result is then marked as failed.
                                    throw new Exception("Nie można zaktualizować kodu EAN gdy wybrano EAN jako symbol towaru");
                                }

                                request_variant["ean"] = product.ean;
                            }
                        }
                        else
                        {
                            // It's a product
                            
                            // Update product data
                            if (update_name)
                            {
                                request_product["name"] = product.name;
                            }
                            if (update_desc)
                            {
                                request_product["content_html"] = product.description;
                            }
                            if (update_short_desc)
                            {
                                request_product["content_html_short"] = product.short_description;
                            }
                            if (update_price)
                            {
                                request_product["price"] = product.Price.price_gross;
                                request_product["vat_rate"] = (int)product.Price.vat_rate;
                            }
                            if (update_weight)
                            {
                                request_product["weight"] = product.weight;
                            }
                            if (update_status)
                            {
                                request_product["visible"] = product.enabled;
                            }
                            if (update_ean)
                            {
                                if (context.product_id_field == Context.ProductIdFields.EAN)
                                {
                                    throw new Exception("Nie można zaktualizować kodu EAN gdy wybrano EAN jako symbol towaru");
                                }

                                request_product["ean"] = product.ean;
                            }

                            // Only products without variants get a stock entry. That entry uses
                            // the default warehouse from the context and keeps the result id, so a
                            // failed batch can be traced back to its products.
                            if (update_quantity)
                            {
                                if (!brarivanProduct.has_variants)
                                {
                                    // Products with variants are updated via variants so we won't update this product itself
                                    update_stock_request.products.Add(new UpdateQuantity_Request.Products(brarivanProduct.product_id,
                                        context.default_warehouse_id,
                                        product.quantity.GetValueOrDefault(), 
                                        command_result.id));
                                }
                            }

                            if (update_categories)
                            {
                                // Sends the highest category id of the local product, or the
                                // context's default category when it has none.
                                request_product["category_id"] = GetErpProductCategoryId(product);
                            }
                        }

                        // Update product data
                        if (request_product.Any())
                        {
                            client.Put<string>(context.GetEndpointUrl($"products/{brarivanProduct.product_id}"),
                                setup: request_product,
                                use_cache: true);
                        }

                        // Update variant data
                        if (request_variant.Any())
                        {
                            client.Put<string>(context.GetEndpointUrl($"products/{brarivanProduct.product_id}/variants/{brarivanProduct.variant_id}"),
                                setup: request_variant,
                                use_cache: true);
                        }
                    }

                    // On success the message lists all matched shop items, joined by semicolons.
                    if (brarivanProducts != null)
                    {
                        command_result.message = string.Join("; ", brarivanProducts);
                    }
                }
                catch (Exception ex)
                {
                    command_result.success = false;
                    // The stack trace is added to the message, so the result shows where the
                    // update failed.
                    command_result.message = ex.Message + "\r\n" + ex.StackTrace;
                }
                finally
                {
                    result.Results.Add(command_result);
                }
            }

            if (update_stock_request.products.Any())
            {
                // Stock entries go out 100 at a time. Example: 250 entries give Ceiling(2.5) = 3
                // batches, of 100, 100 and 50.
                var batch_size = 100;
                var batch_count = (int)Math.Ceiling((decimal)update_stock_request.products.Count() / batch_size);

                for (int i = 0; i < batch_count; i++)
                {
                    var req = new UpdateQuantity_Request();
                    req.products.AddRange(update_stock_request.products.Skip(i * batch_size).Take(batch_size));

                    try
                    {
                        client.Put<string>(context.GetEndpointUrl("products/helper/warehouse_quantity"),
                        setup: req,
                        use_cache: true);
                    }
                    catch (Exception ex)
                    {
                        // A failed batch marks every product in it as failed, found through the
                        // local id stored with each entry. This also covers products whose field
                        // updates already succeeded.
                        foreach (var item in req.products)
                        {
                            var command_result = result.Results.Where(r => r.id == item.local_id).FirstOrDefault();
                            command_result.success = false;
                            command_result.message = ex.Message + "\r\n" + ex.StackTrace;
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Returns only the first page of warehouses, with up to 50 items per page.
        /// </summary>
        public IEnumerable<Types.Warehouses.GetList_Response.Datum> GetWarehouses()
        {
            var result = client.Get<Types.Warehouses.GetList_Response>(context.GetEndpointUrl("warehouses"), 
                use_cache: true,
                setup: new
                {
                    limit = 50
                });

            return result.data;
        }
        /// <summary>
        /// Searches products by sku or ean, and variants by variant code or ean, and returns every
        /// match of both kinds. Both searches page from 1 and stop at the first empty or null page,
        /// so the last request of each search returns nothing. A blank symbol throws before any
        /// request is sent.
        /// </summary>
        private IEnumerable<ProductOrVariant> GetProductsBySymbol(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol))
            {
                throw new Exception("Pusty symbol produktu");
            }

            var lst = new List<ProductOrVariant>();

            // A first page size of 20; later requests use the per_page the server reports.
            var request_products = new Types.Products.GetList_Request
            {
                limit = 20,
                page = 1
            };

            if (context.product_id_field == Context.ProductIdFields.Symbol)
            {
                request_products.sku = symbol;
            }
            else if (context.product_id_field == Context.ProductIdFields.EAN)
            {
                request_products.ean = symbol;
            }
            else
            {
                throw new ArgumentOutOfRangeException("product_id_field");
            }

            // Get products
            while (true)
            {
                var response = client.Get<Types.Products.GetList_Response>(context.GetEndpointUrl("products"),
                    use_cache: true,
                    setup: request_products);

                if (response == null ||
                    response.data?.Any() != true)
                {
                    break;
                }
                else
                {
                    foreach (var item in response.data)
                    {
                        // Product entries carry has_variants, which UpdateProducts checks before
                        // queueing stock, and leave variant_id unset.
                        lst.Add(new ProductOrVariant
                        {
                            product_id = item.product_id,
                            symbol = context.product_id_field == Context.ProductIdFields.Symbol
                                ? item.product_code
                                : context.product_id_field == Context.ProductIdFields.EAN
                                    ? item.ean
                                    : throw new ArgumentOutOfRangeException("product_id_field"),
                            has_variants = item.has_variants
                        });
                    }

                    request_products.limit = response.__metadata.per_page;
                    request_products.page++;
                }
            }

            // Get variants
            var variant_request = new Types.Variants.GetList_Request
            {
                limit = 20,
                page = 1
            };

            if (context.product_id_field == Context.ProductIdFields.Symbol)
            {
                variant_request.variant_code = symbol;
            }
            else if (context.product_id_field == Context.ProductIdFields.EAN)
            {
                variant_request.ean = symbol;
            }
            else
            {
                throw new ArgumentOutOfRangeException("product_id_field");
            }

            while (true)
            {
                // Variant search uses a helper endpoint that takes the same paging fields as the
                // product list.
                var response = client.Get<Types.Variants.GetList_Response>(context.GetEndpointUrl("products/helper/variants_search"),
                    use_cache: true,
                    setup: variant_request);

                if (response == null ||
                    response.data?.Any() != true)
                {
                    break;
                }
                else
                {
                    foreach (var item in response.data)
                    {
                        // Variant entries carry both the parent product id and the variant id,
                        // which UpdateProducts needs to build the variant URL.
                        lst.Add(new ProductOrVariant
                        {
                            product_id = item.product_id,
                            variant_id = item.variant_id,
                            symbol = context.product_id_field == Context.ProductIdFields.Symbol
                                ? item.code
                                : context.product_id_field == Context.ProductIdFields.EAN
                                    ? item.ean
                                    : throw new ArgumentOutOfRangeException("product_id_field")
                        });
                    }

                    variant_request.limit = response.__metadata.per_page;
                    variant_request.page++;
                }
            }

            return lst;
        }
        /// <summary>
        /// Turns an order into a list row with a readable customer name, and records the order's
        /// number-to-id link for GetOrderId. The name is first and last name joined, with a doubled
        /// space removed and the result trimmed. Example: "Jan" and "" give "Jan"; adding company
        /// "ACME" gives "Jan (ACME)"; with no names it is just "ACME".
        /// </summary>
        private BrokerTypes.OrderListItem CollectOrderItem(Brarivan.Client.Types.Orders.GetList_Response.Datum oi)
        {
            var result = new BrokerTypes.OrderListItem
            {
                id = oi.order_id,
                sub_id = oi.order_number,
                date = oi.date,
                currency = oi.currency,
                customer_name = (oi.ship_first_name + " " + oi.ship_last_name).Replace("  ", " ").Trim(),
                total = oi.GetTotal(),
                notes = oi.client_comment,
                Status = new IdNamePair(oi.status_id.ToString(), oi.status_name)
            };

            if (string.IsNullOrWhiteSpace(oi.ship_company) == false)
            {
                if (string.IsNullOrWhiteSpace(result.customer_name) == false)
                {
                    result.customer_name = result.customer_name + " (" + oi.ship_company + ")";
                }
                else
                {
                    result.customer_name = oi.ship_company.Trim();
                }
            }

            if (!string.IsNullOrWhiteSpace(result.sub_id))
            {
                // Later entries for the same order number overwrite earlier ones, so the map keeps
                // the last id seen.
                order_sub_ids_mapping[result.sub_id] = result.id;
            }

            return result;
        }

        /// <summary>
        /// Gives the distinct delivery method names found on recent orders, each used as both id
        /// and name.
        /// </summary>
        public BrokerTypes.GetShippingMethodsCommandResult GetShippingMethods(int limit)
        {
            var result = new BrokerTypes.GetShippingMethodsCommandResult();

            var methods = GetOrderMethods(limit, GetOrderMethodsMode.Shipping);

            return new GetShippingMethodsCommandResult
            {
                ShippingMethods = new List<IdNamePair>(methods.Select(m => new IdNamePair(m, m)))
            };
        }
        /// <summary>
        /// Resolves an order number to its id, using the map that GetOrderList fills. On a cache
        /// miss it asks the orders endpoint for the first order with that number and throws when
        /// there is none.
        /// </summary>
        public long GetOrderId(string sub_id)
        {
            if (string.IsNullOrEmpty(sub_id))
            {
                throw new ArgumentNullException("sub_id");
            }

            // On a cache miss, one request filtered by order number is sent. The result is stored
            // in this client's map for later calls.
            if (order_sub_ids_mapping.ContainsKey(sub_id) == false)
            {
                var request = new Brarivan.Client.Types.Orders.GetList_Request
                {
                    order_number = sub_id,
                    limit = 1,
                    page = 0
                };

                var response = client.Get<Types.Orders.GetList_Response>(context.GetEndpointUrl("orders"),
                    use_cache: true,
                    setup: request);

                var order = response?.data?.FirstOrDefault();
                if (order == null)
                {
                    throw new Exception("Nie udało się odszukać ID zamówienia o numerze '" + sub_id + "'");
                }

                order_sub_ids_mapping[sub_id] = order.order_id;
            }

            return order_sub_ids_mapping[sub_id];
        }
        /// <summary>
        /// Chooses which order field GetOrderMethods collects: delivery_name or payment_name.
        /// </summary>
        public enum GetOrderMethodsMode
        {
            Shipping,
            Payment
        }
        /// <summary>
        /// Reads orders of any status page by page and gathers the distinct non-blank names of the
        /// chosen field. It stops after the last page or once the count of orders read reaches a
        /// positive limit. Example: limit 100 with 50 per page reads pages 0 and 1, then stops at
        /// 100.
        /// </summary>
        private IEnumerable<string> GetOrderMethods(int limit, GetOrderMethodsMode mode)
        {
            var result = new List<string>();

            var request = new Types.Orders.GetList_Request
            {
                limit = 50,
                page = 0
            };

            int c = 0;
            while (true)
            {
                var response = client.Get<Types.Orders.GetList_Response>(context.GetEndpointUrl("orders"),
                    use_cache: true,
                    setup: request);

                if (response == null)
                {
                    break;
                }

                var methods = response.data
                    .Select(oi => mode == GetOrderMethodsMode.Shipping ? oi.delivery_name : oi.payment_name)
                    .Where(n => !string.IsNullOrWhiteSpace(n))
                    .Distinct();

                result.AddRange(methods);

                if (response.__metadata.page_count > request.page + 1)
                {
                    // Orders are only counted when another page follows, so the last page never
                    // counts toward the limit.
                    c += response.data.Count();
                    request.limit = response.__metadata.per_page;
                    request.page++;

                    if (limit > 0 && c >= limit)
                    {
                        break;
                    }
                }
                else break;
            }

            // Removes duplicates across pages; each page's names were already made distinct.
            return result.Distinct();
        }

        /// <summary>
        /// Sends one PUT per flag to set the order's status. On success, the result message is the
        /// status name from the cached list, or null when the id is not in it. A status that is not
        /// numeric, or a failed request, marks only that flag as failed.
        /// </summary>
        public BrokerTypes.CommandResults SetOrderStatuses(IEnumerable<OrderStatusFlag> orderStatusFlags)
        {
            var result = new CommandResults();

            foreach (var flag in orderStatusFlags)
            {
                var command_result = new CommandResult();
                command_result.id = flag.order_id;
                command_result.success = true;

                try
                {
                    var new_status = new Types.Orders.UpdateStatus_Request
                    {
                        status_id = Convert.ToInt32(flag.status)
                    };

                    client.Put<string>(context.GetEndpointUrl($"orders/{flag.order_id}"),
                        null,
                        new_status,
                        use_cache: true);

                    command_result.message = order_statuses.Value.Where(s => s.id == flag.status).FirstOrDefault()?.name;
                }
                catch (Exception ex)
                {
                    command_result.success = false;
                    command_result.message = ex.Message;
                }
                finally
                {
                    result.Results.Add(command_result);
                }
            }

            return result;
        }

        /// <summary>
        /// Same as GetShippingMethods, but collects payment_name values.
        /// </summary>
        public BrokerTypes.GetPaymentMethodsCommandResult GetPaymentMethods(int limit)
        {
            var result = new BrokerTypes.GetShippingMethodsCommandResult();

            var methods = GetOrderMethods(limit, GetOrderMethodsMode.Payment);

            return new GetPaymentMethodsCommandResult
            {
                Payments = new List<IdNamePair>(methods.Select(m => new IdNamePair(m, m)))
            };
        }

        /// <summary>
        /// Lists every product, plus every variant of products that have them, with the symbol
        /// taken from code or EAN according to product_id_field. Items without a symbol are left
        /// out of the result. Each variant's parent is still recorded in the variant-to-product
        /// map.
        /// </summary>
        public BrokerTypes.GetProductsListCommandResult GetProductList()
        {
            var result = new BrokerTypes.GetProductsListCommandResult();

            var request = new Types.Products.GetList_Request
            {
                limit = 20,
                page = 1
            };

            while (true)
            {
                // Get products
                var response = client.Get<Types.Products.GetList_Response>(context.GetEndpointUrl("products"),
                    use_cache: true,
                    setup: request);

                if (response == null ||
                    response.data?.Any() != true)
                {
                    break;
                }
                else
                {
                    foreach (var item in response.data)
                    {
                        var product = new ProductListItem
                        {
                            id = item.product_id,
                            symbol = GetSymbol(item.product_code, item.ean),
                            name = item.name,
                        };

                        if (product.is_variant)
                        {
                            // Keep the original symbol
                            product.model = product.symbol;
                        }

                        if (!string.IsNullOrWhiteSpace(product.symbol))
                        {
                            result.ProductListItem.Add(product);
                        }

                        // Process variants
                        if (item.has_variants)
                        {
                            // One request per product that has variants, asking for at most 50 and
                            // with no further paging.
                            var variantsResponse = client.Get<Types.Variants.GetList_Response>(context.GetEndpointUrl($"products/{item.product_id}/variants"),
                                use_cache: true,
                                setup: new { limit = 50 });

                            foreach (var variant in variantsResponse.data)
                            {
                                // A variant's name is the parent's name followed by its features.
                                // Example: "Shirt" with Color: Red and Size: M gives "Shirt
                                // (Color: Red; Size: M)". With no features, it is just the
                                // parent's name.
                                var product_variant = new ProductListItem
                                {
                                    id = variant.variant_id,
                                    parent_id = variant.product_id,
                                    symbol = GetSymbol(variant.code, variant.ean),
                                    name = String.IsNullOrWhiteSpace(String.Join("; ", variant.features?.Select(f => f.name + ": " + f.value) ?? new string[0]))
                                        ? product.name
                                        : product.name + " (" + String.Join("; ", variant.features?.Select(f => f.name + ": " + f.value) ?? new string[0]) + ")",
                                    model = product.model,
                                    is_variant = true
                                };

                                if (!string.IsNullOrWhiteSpace(product_variant.symbol))
                                {
                                    result.ProductListItem.Add(product_variant);
                                }

                                // Remembers each variant's parent, which GetProducts and
                                // GetProductUrl need later; the map belongs to this client.
                                variant_product_mapping[variant.variant_id] = item.product_id;
                            }
                        }
                    }

                    request.limit = response.__metadata.per_page;
                    request.page++;
                }
            }

            return result;
        }

        /// <summary>
        /// Loads full data for the given products and variants. Each variant id must already be in
        /// the map that GetProductList fills, or the whole call throws. Parent products are fetched
        /// in one id-filtered, paged query. Conversion errors are recorded per product in Errors,
        /// and the product loop goes on.
        /// </summary>
        public BrokerTypes.GetProductsCommandResult GetProducts(List<long> product_ids, List<long> variant_ids, bool include_descriptions, bool include_images, int store_id)
        {
            var result = new BrokerTypes.GetProductsCommandResult();

            // Returning early avoids a request with an empty product_ids filter.
            if (product_ids.Count == 0 &&
                variant_ids.Count == 0)
            {
                return result;
            }
            else
            {
                // Starts from the directly requested products and adds each requested variant's
                // parent, so that one product query covers both.
                var requested_products = new HashSet<long>(product_ids);
                var requested_variants = new HashSet<long>();

                if (variant_ids.Count > 0)
                {
                    foreach (var variant_id in variant_ids)
                    {
                        if (variant_product_mapping.ContainsKey(variant_id))
                        {
                            var product_id = variant_product_mapping[variant_id];
                            requested_products.Add(product_id);

                            // Marks a parent that was also requested directly, so that both the
                            // parent and its requested variants are returned.
                            if (product_ids.Contains(product_id))
                            {
                                requested_variants.Add(product_id);
                            }
                        }
                        else
                        {
                            throw new Exception($"Nieistniejące powiązanie wariantu z produktem nadrzędnym: #{variant_id}");
                        }
                    }
                }

                // The product ids go to the API as one comma-separated filter, such as "12,15,40".
                var request = new Types.Products.GetList_Request
                {
                    limit = 50,
                    page = 1,
                    product_ids = String.Join(",", requested_products)
                };

                while (true)
                {
                    var get_response = client.Get<Types.Products.GetList_Response>(context.GetEndpointUrl("products"),
                        use_cache: true,
                        setup: request);

                    if (get_response == null ||
                        get_response.data?.Any() != true)
                    {
                        break;
                    }
                    else
                    {

                        foreach (var item in get_response.data)
                        {
                            try
                            {
                                // Decides what to return for each fetched product. A parent asked
                                // for only through its variants gives just those variants. A
                                // parent that was also requested directly gives its variants and
                                // itself. Any other product gives itself alone.
                                var isVariantParentProduct = product_ids.Contains(item.product_id) && requested_variants.Contains(item.product_id);
                                var isVariantOnlyRequest = !product_ids.Contains(item.product_id);

                                if (isVariantOnlyRequest || isVariantParentProduct)
                                {
                                    HandleVariantProducts(include_descriptions, include_images, variant_ids, result, item);

                                    if (!isVariantParentProduct)
                                    {
                                        continue;
                                    }
                                }

                                var product = ConvertResponseItemToProduct(include_descriptions, include_images, item);

                                // If we have the product to return
                                if (product != null)
                                {
                                    result.Products.Add(product);
                                }
                            }
                            catch (Exception ex)
                            {
                                result.Errors.Add(new LineError
                                {
                                    error = ex.Message,
                                    id = item.product_id,
                                    inner_exception = ex
                                });
                            }
                        }

                        request.limit = get_response.__metadata.per_page;
                        request.page++;
                    }
                }


                return result;
            }
        }
        /// <summary>
        /// Creates one shop product per input product after checking that no product or variant
        /// already uses its symbol. The category is the highest listed category, or the default
        /// one. The unit is the context's default unit. On success the message holds the new
        /// product id. A missing or existing symbol, or a failed request, marks only that product
        /// as failed.
        /// </summary>
        public BrokerTypes.CommandResults CreateProducts(IEnumerable<BrokerTypes.Product> products)
        {
            var result = new List<BrokerTypes.CommandResult>();

            #region Procesowanie produktów
            foreach (var product in products)
            {
                var command_result = new BrokerTypes.CommandResult
                {
                    id = product?.local_id ?? product.id ?? 0,
                    success = true,
                    message = ""
                };

                try
                {
                    // Trim throws when the symbol is null, and the catch below records it as a
                    // failure.
                    var id = product.symbol.Trim();

                    // Check if the product with that id exists
                    var isProduct = GetProductsBySymbol(id).Any();

                    if (isProduct)
                    {
                        throw new Exception($"W sklepie istnieje już produkt o identyfikatorze {context.product_id_field:F} '{id}'");
                    }

                    // Proceed with creating the product
                    int category_id = GetErpProductCategoryId(product);

                    // The same trimmed symbol goes into both product_symbol and product_code. The
                    // VAT rate is cast to int, which drops any fraction.
                    var product_request = new Types.Products.CreateProductForm
                    {
                        product_symbol = id,
                        product_code = product.symbol.Trim(),
                        price = product.Price.price_gross,
                        provider_code = product.manufacturer_code,
                        ean = product.ean,
                        name = product.name,
                        vat_rate = (int)product.Price.vat_rate,
                        quantity_increase = product.quantity.GetValueOrDefault(),
                        content_html = product.description,
                        content_html_short = product.short_description,
                        category_id = category_id,
                        unit_of_measure = context.default_unit_id,
                        factor_illustrate_unit = 1,
                        weight = product.weight.GetValueOrDefault(),
                        visible = product.enabled
                    };

                    var response = client.Post<Types.Products.CreateProductResponse>(context.GetEndpointUrl("products"),
                        null,
                        product_request,
                        true);

                    if (!string.IsNullOrWhiteSpace(command_result.message))
                    {
                        command_result.message = command_result.message.Trim();
                        command_result.success = false;
                    }
                    else
                    {
                        // Holds the new product's id, or an empty string when the response has no
                        // data.
                        command_result.message = $"{response.data?.product_id}";
                    }
                }
                catch (Exception ex)
                {
                    command_result.success = false;
                    command_result.message = ex.Message + "\r\n" + ex.StackTrace;
                }
                finally
                {
                    result.Add(command_result);
                }
            }
            #endregion

            return new BrokerTypes.CommandResults
            {
                Results = result
            };
        }

        /// <summary>
        /// Adds the requested variants of one parent product to the result, skipping any whose id
        /// is already there. The variant ids come from the variant-to-product map. The variants
        /// themselves are read with one request of up to 50 items, so a requested variant beyond
        /// that page is not returned.
        /// </summary>
        private void HandleVariantProducts(bool include_descriptions, bool include_images, List<long> variant_ids, GetProductsCommandResult result, Types.Products.GetList_Response.Product item)
        {
            var variantIds = new HashSet<long>(variant_product_mapping.Where(x => x.Value == item.product_id 
                && variant_ids.Contains(x.Key)
                && !result.Products.Any(y => y.id == x.Key))
                 .Select(x => x.Key));

            if (variantIds.Count > 0)
            {
                var variantResult = client.Get<Types.Variants.GetList_Response>(context.GetEndpointUrl($"products/{item.product_id}/variants"),
                    use_cache: true,
                    setup: new { limit = 50 });

                var variants = variantResult
                    .data
                    .Where(x => variantIds.Contains(x.variant_id))
                    .ToArray();

                // Variants without a symbol convert to null and are dropped here.
                var addProducts = variants.Select(x => ConvertResponseItemToProduct(include_descriptions, include_images, item, x)).Where(x => x != null).ToArray();

                if (addProducts.Length > 0)
                {
                    result.Products.AddRange(addProducts);
                }
            }
        }

        /// <summary>
        /// Builds a broker product from an API product, or from one of its variants when a variant
        /// is passed. It returns null when the chosen symbol is blank, and GetProducts and
        /// HandleVariantProducts both drop those. Category, descriptions and weight always come
        /// from the parent product. Photos are fetched only for the product itself, never for a
        /// variant.
        /// </summary>
        private BrokerTypes.Product ConvertResponseItemToProduct(bool include_descriptions, bool include_images, Brarivan.Client.Types.Products.GetList_Response.Product item, Brarivan.Client.Types.Variants.GetList_Response.Variant variant = null)
        {
            bool isProduct = variant == null;

            var product = isProduct ? CreateProduct(item) : CreateProductVariant(item, variant);

            // Make sure that there is a symbol defined
            if (string.IsNullOrWhiteSpace(product.symbol))
            {
                return null;
            }

            #region Categories
            if (item.category_id != null)
            {
                // Only one category is reported: the product's own category id.
                product.categories = new List<int> { item.category_id.Value };
            }
            #endregion

            #region Descriptions
            if (include_descriptions)
            {
                product.description = item.content_html;
                product.short_description = item.content_html_short;
            }
            #endregion

            #region Images
            if (include_images)
            {
                // The set removes repeated image URLs, and one page of at most 20 photos is read.
                var imageUrls = new HashSet<string>();
                
                if (isProduct)
                {
                    // Collect all product images
                    var photosResponse = client.Get<Brarivan.Client.Types.Products.PhotoRootobject>(context.GetEndpointUrl($"products/{item.product_id}/photos"),
                        use_cache: true,
                        setup: new
                        {
                            limit = 20
                        });

                    // ToArray forces the lazy Select to run, so each URL is actually added to the
                    // set.
                    var _ = photosResponse.data.Select(x => imageUrls.Add(x.image_url)).ToArray();
                }

                product.image_urls.AddRange(imageUrls);
            }
            #endregion

            #region Weight
            product.weight = item.weight;
            #endregion

            return product;
        }

        /// <summary>
        /// Builds a product entry for a variant. It keeps the variant's own id, price, VAT,
        /// quantity and EAN, and takes its name prefix, unit and model from the parent. The model
        /// is the parent's product_symbol, so every variant of one product shares it.
        /// </summary>
        private BrokerTypes.Product CreateProductVariant(Brarivan.Client.Types.Products.GetList_Response.Product parentProduct, Brarivan.Client.Types.Variants.GetList_Response.Variant variant)
        {
            var variant_name = string.Join("; ", variant.features?.Select(f => f.name + ": " + f.value) ?? new string[0]);
            var name = string.IsNullOrWhiteSpace(variant_name)
                                    ? parentProduct.name
                                    : parentProduct.name + " (" + variant_name + ")";

            var price = CreateProductPrice(variant.price, variant.vat);

            var product = new BrokerTypes.Product
            {
                id = variant.variant_id,
                parent_id = parentProduct.product_id,
                symbol = GetSymbol(variant.code, variant.ean),
                ean = variant.ean,
                name = name,
                model = parentProduct.product_symbol,
                is_variant = true,
                Price = price,
                quantity = variant.quantity,
                unit = parentProduct.unit_of_measure_name
            };
            return product;
        }

        /// <summary>
        /// Builds a product entry from the product row alone. is_variant is true when the product
        /// has variants, and the product's own symbol then becomes its model.
        /// </summary>
        private BrokerTypes.Product CreateProduct(Brarivan.Client.Types.Products.GetList_Response.Product item)
        {
            // Create the product info
            var price = CreateProductPrice(item.price, item.vat_rate);

            var product = new BrokerTypes.Product
            {
                id = item.product_id,
                symbol = GetSymbol(item.product_code, item.ean),
                name = item.name,
                is_variant = item.has_variants,
                Price = price,
                quantity = item.quantity,
                unit = item.unit_of_measure_name
            };

            // Keep the original symbol
            if (product.is_variant == true)
            {
                product.model = product.symbol;
            }

            return product;
        }
        /// <summary>
        /// Treats the API price as gross, with vatRate as a percentage, and leaves the net value to
        /// FromGrossToNet.
        /// </summary>
        private Price CreateProductPrice(decimal gross, decimal vatRate)
        {
            var price = new Price
            {
                price_gross = gross,
                vat_rate = vatRate
            };
            price.FromGrossToNet(2);
            return price;
        }

        /// <summary>
        /// Picks the code or the EAN according to product_id_field and throws for any other
        /// setting. Every symbol comparison in this client goes through this same choice.
        /// </summary>
        private string GetSymbol(string code, string ean)
        {
            return context.product_id_field == Context.ProductIdFields.Symbol
                                ? code
                                : context.product_id_field == Context.ProductIdFields.EAN
                                    ? ean
                                    : throw new ArgumentOutOfRangeException("product_id_field");
        }
        /// <summary>
        /// Picks the largest of the product's category ids. Example: [3, 17, 9] gives 17. When the
        /// list is null or empty, the default category from the context is used.
        /// </summary>
        private int GetErpProductCategoryId(BrokerTypes.Product product)
        {
            return product?.categories != null && product?.categories.Count > 0
                ? product.categories.Max()
                : context.default_category_id;
        }

        /// <summary>
        /// Builds an admin panel link. A variant link needs the parent id, which comes only from
        /// the map that GetProductList fills; without it, the method throws.
        /// </summary>
        public string GetProductUrl(long product_id, bool is_variant)
        {
            if (is_variant)
            {
                if (!variant_product_mapping.ContainsKey(product_id))
                {
                    throw new Exception($"Nie można znaleźć produktu nadrzędnego dla wariantu #{product_id}. Wskaż produkt nadrzędny.");
                }

                var variantId = product_id;
                product_id = variant_product_mapping[product_id];
                return context.shop_url.TrimEnd('/') + $"/adm/?a=produkty.produktWariant&pid={product_id}&id={variantId}";
            }
            else
            {
                return context.shop_url.TrimEnd('/') + $"/adm/?a=produkty.zmienProdukt&produkt={product_id}";
            }
        }
        /// <summary>
        /// Trailing slashes are trimmed from the shop URL so that the path does not start with a
        /// double slash.
        /// </summary>
        public string GetOrderUrl(long order_id)
        {
            return context.shop_url.TrimEnd('/') + $"/adm/?a=zamowienia.view&id={order_id}";
        }

        /// <summary>
        /// Reads all categories page by page, from page 1, and stops at the first null or empty
        /// page. Each category keeps its id, parent id and name.
        /// </summary>
        public BrokerTypes.GetCategoriesCommandResult GetCategories()
        {
            var result = new BrokerTypes.GetCategoriesCommandResult();

            // Despite its name, this object is the request. Its page and limit change after each
            // response.
            var response = new Types.ProductCategories.GetList_Request
            {
                limit = 20,
                page = 1
            };

            while (true)
            {
                var productCategoriesResult = client.Get<Types.ProductCategories.GetList_Response>(context.GetEndpointUrl("categories"),
                    use_cache: true,
                    setup: response);

                if (productCategoriesResult == null ||
                    productCategoriesResult.data?.Any() != true)
                {
                    break;
                }

                foreach (var item in productCategoriesResult.data)
                {
                    var c = new Category
                    {
                        id = item.category_id,
                        parent_id = item.parent_id,
                        name = item.name
                    };

                    result.Categories.Add(c);
                }

                response.limit = productCategoriesResult.__metadata.per_page;
                response.page++;
            }

            return result;
        }
    }
}

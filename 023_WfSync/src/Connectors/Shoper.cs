/*
 * Carries broker commands to a REST shop client created in Open, which must come before Run. Reads
 * go straight to the client, and status changes are tried order by order. Product creation and
 * updates become bulk commands through Bulk, which keeps one result per product and sends the
 * commands in batches. An update first fetches the stock records for all the products' keys in one
 * call, then matches each product to its stocks in memory. The context's setting decides whether a
 * product's key is its EAN or its symbol.
 */
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using ShoperREST;
using ShoperREST.Shoper;
using ShoperREST.Shoper.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WfSync
{
    /// <summary>
    /// The Shoper REST API through 008's ShoperRESTClient. Products are found by their stock's symbol or EAN
    /// (ShoperProductIdField); their changes go out as the client's bulk commands, 25 to a call.
    /// </summary>
    class ShoperConnector : Connector
    {
        Context context;
        ShoperRESTClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Shoper };

        public override ConfigPage CreatePage() => new ShoperREST.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            context = new Context(platform, fromSettings: true);
            client = new ShoperRESTClient(context);
        }

        /// <summary>
        /// The same key is sent to the stock lookup and later compared with each stock's symbol.
        /// </summary>
        string Key(Product product) => context.productIdField == Context.ProductIdField.EAN ? product.ean : product.symbol;

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetOrderStatusesCommand _: return client.GetOrderStatuses();
                // Statuses must parse as ints, or the command throws.
                case GetOrderListCommand c: return client.GetOrderList(c.order_statuses.Select(int.Parse), c.limit);
                case GetOrdersCommand c: return client.GetOrdersById(c.order_ids);
                case GetPaymentMethodsCommand _: return client.GetPaymentMethods();
                case GetShippingMethodsCommand _: return client.ShippingMethods;
                case GetLanguagesCommand _: return client.GetLanguages();
                case GetCategoriesCommand _: return client.GetCategories();
                case GetProductsListCommand _: return client.GetProductList();
                // Product ids and variant ids go to the client together as one list of ints.
                case GetProductsCommand c: return client.GetProductsById(c.product_ids.Concat(c.variant_ids).Select(id => (int)id), false);
                case SetOrderStatusCommand c:
                    var statuses = new CommandResults();
                    foreach (var flag in c.OrderStatusFlags)
                    {
                        try
                        {
                            client.UpdateOrder(flag.order_id, new { status_id = int.Parse(flag.status) });
                            // A successful result echoes the status that was sent.
                            statuses.Results.Add(new CommandResult { id = flag.order_id, success = true, message = flag.status });
                        }
                        catch (Exception e)
                        {
                            statuses.Results.Add(new CommandResult { id = flag.order_id, success = false, message = e.Message });
                        }
                    }
                    return statuses;
                case CreateProductsCommand c: return Bulk(c.Products, p => new[] { client.CreateProduct(p, null) });
                case UpdateProductsCommand c:
                    // All stocks are fetched before any product's commands are built. The out
                    // value is not used.
                    var stocks = client.GetStocksByCodes(c.Products.Select(Key), out _).ToList();
                    return Bulk(c.Products, p =>
                    {
                        // The match ignores case, so 'ab-1' finds a stock whose symbol is 'AB-1'.
                        // Several stocks may match one product.
                        var found = stocks.Where(s => string.Equals(s.symbol, Key(p), StringComparison.OrdinalIgnoreCase)).ToList();
                        if (!found.Any())
                            throw new KeyNotFoundException($"Nie znaleziono produktu '{Key(p)}'");
                        // Each matched stock yields a stock update and, unless it is a variant, a
                        // product update. The null that a variant yields is filtered out in Bulk.
                        return found.SelectMany(s => new[]
                        {
                            client.UpdateStock(s, p, c.update_quantity, c.update_price, c.update_weight, c.update_ean, c.update_status),
                            s.is_variant ? null : client.UpdateProduct(s.product_id, p, c.update_name, c.update_desc, c.update_short_desc, c.update_images,
                                c.update_price, c.update_categories, null, c.update_manufacturer, c.update_status),
                        }).ToList();
                    });
                default: return base.Run(command);
            }
        }

        /// <summary>
        /// Builds each product's commands and sends them all, 25 to a bulk call. A product fails when its commands
        /// can't be built or the shop refuses one; a created product's result carries its new id.
        /// </summary>
        CommandResults Bulk(IEnumerable<Product> products, Func<Product, IEnumerable<BulkCommand>> build)
        {
            var results = new CommandResults();
            var sent = new List<(BulkCommand command, CommandResult result)>();
            foreach (var product in products)
            {
                // Every product starts as successful and gets its result before anything is sent,
                // so results follow the input order. A null local_id gives id 0.
                var result = new CommandResult { id = product.local_id ?? 0, success = true };
                results.Results.Add(result);
                try
                {
                    // Each command is paired with its product's result so that a reply in any
                    // batch can update it. A product whose build throws sends nothing.
                    sent.AddRange(build(product).Where(b => b != null).Select(b => (b, result)));
                }
                catch (Exception e)
                {
                    result.success = false;
                    result.message = e.Message;
                }
            }
            // For example, 60 commands go in calls of 25, 25 and 10, and one product's commands
            // may fall into two calls.
            for (int i = 0; i < sent.Count; i += 25)
            {
                var part = sent.Skip(i).Take(25).ToList();
                BulkResult reply;
                try
                {
                    reply = client.ExecuteBulk(part.Select(s => s.command));
                }
                catch (Exception e)
                {
                    // If a call fails, every product with a command in that batch is marked failed
                    // with the exception text, and the next batch is still sent.
                    part.ForEach(s => { s.result.success = false; s.result.message = e.Message; });
                    continue;
                }
                foreach (var (command, result) in part)
                {
                    // Replies are matched to commands by id. First throws if the reply has no item
                    // with a command's id, and that exception leaves Bulk.
                    var item = reply.items.First(it => it.id == command.id);
                    // The reply body becomes the message for failed commands and for POSTs. A
                    // successful command of any other method leaves the message unchanged.
                    if (item.code >= 400 || command.method == BulkCommand.Method.POST)
                        result.message = item.body?.ToString();
                    // The &= keeps a product failed once any of its commands fails, with codes of
                    // 400 and above counting as failures. For example, a product whose commands
                    // get 200 and then 404 ends as failed.
                    result.success &= item.code < 400;
                }
            }
            return results;
        }

        public override void Dispose()
        {
            client?.Dispose();
        }
    }
}

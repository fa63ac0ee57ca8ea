/*
 * Adapts broker commands to the shop client: Run switches on the command's type and returns what
 * the client gives back, handing any command it does not list to the base connector. Open must run
 * before Run, because it creates the single client that every case uses; Dispose releases it.
 * Orders take two steps, first mapping the command's ids to sub ids through the full order list
 * and then fetching by sub id. Every product case except variable-product creation loads the
 * product list before it looks products up or writes them.
 */
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using Selesto;
using Selesto.Client;
using System;
using System.Linq;

namespace WfSync
{
    /// <summary>
    /// The Selesto shop app API through 009's SelestoClient. Orders are fetched by their number (sub_id), found for
    /// the command's ids in the order list; product lookups, creation and updates go through the client's product
    /// cache, filled by the product list first.
    /// </summary>
    class SelestoConnector : Connector
    {
        SelestoClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Selesto };

        public override ConfigPage CreatePage() => new Selesto.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            client = new SelestoClient(new Context(fromSettings: true));
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetOrderStatusesCommand _: return client.GetOrderStatuses();
                case GetShippingMethodsCommand _: return client.GetShippingMethods();
                case GetOrderListCommand c: return client.GetOrderList(c.order_statuses, c.limit);
                case GetOrdersCommand c:
                    // Ids missing from the order list drop out here, and each found id maps to its
                    // sub_id. For example, ids 5 and 9 with only 5 listed give one entry, for 5.
                    // ToDictionary throws if the list holds the same id twice.
                    var sub_ids = client.GetOrderList().Orders.Where(o => c.order_ids.Contains(o.id)).ToDictionary(o => o.id, o => o.sub_id);
                    var orders = client.GetOrdersBySubIds(sub_ids.Values.ToList());
                    // Each requested id with no listed order becomes a line error instead of
                    // failing the whole command, so in the example above 9 is reported while 5 is
                    // returned.
                    orders.Errors.AddRange(c.order_ids.Except(sub_ids.Keys).Select(id => new LineError { id = id, error = "Nie znaleziono zamówienia " + id }));
                    return orders;
                case SetOrderStatusCommand c:
                    var results = new CommandResults();
                    foreach (var flag in c.OrderStatusFlags)
                    {
                        // Each flag is tried on its own. A failure is recorded as that order's
                        // unsuccessful result with the exception text, and the remaining flags
                        // still run.
                        try
                        {
                            // The client sets the status by the flag's sub_id, but the result is
                            // keyed by order_id so the caller can match it to its own order.
                            client.SetOrderStatus(flag.sub_id, flag.status);
                            results.Results.Add(new CommandResult { id = flag.order_id, success = true });
                        }
                        catch (Exception e)
                        {
                            results.Results.Add(new CommandResult { id = flag.order_id, success = false, message = e.Message });
                        }
                    }
                    return results;
                case GetProductsListCommand _: return client.GetProductList();
                case GetProductsCommand c:
                    client.GetProductList();
                    // Products come first and then variants, each in the order of the command's id
                    // list. The returned list does not mark which kind each entry is.
                    return c.product_ids.Select(client.GetProductByProduct__Id).Concat(c.variant_ids.Select(client.GetProductByVariant__Id)).ToList();
                case GetProductUrlCommand c:
                    client.GetProductList();
                    // The URL is built from the found product's own id, whichever kind of id the
                    // command carried.
                    return client.CreateProductUrl((c.is_variant ? client.GetProductByVariant__Id(c.Id) : client.GetProductByProduct__Id(c.Id)).id);
                case CreateProductsCommand c:
                    client.GetProductList();
                    return client.CreateProducts(c.Products);
                // Unlike the other product writes, this case does not load the product list first.
                case CreateVariableProductsCommand c: return client.CreateVariableProducts(c.Products);
                case UpdateProductsCommand c:
                    client.GetProductList();
                    return client.UpdateProducts(c.Products, c.update_name, c.update_desc, c.update_quantity, c.update_price, c.update_attributes, c.update_manufacturer);
                default: return base.Run(command);
            }
        }

        public override void Dispose()
        {
            client?.Dispose();
        }
    }
}

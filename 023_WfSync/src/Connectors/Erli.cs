using Broker.BrokerCommands;
using Broker.BrokerTypes;
using ErliClient;
using ErliClient.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WfSync
{
    /// <summary>
    /// 004_ErliClient: the Erli Shop API's async client and its settings page. The client returns the API's own
    /// records (written as JSON results). Orders are named by their Erli id; products by their marketplace id
    /// (GetProducts) or by the field of IdFieldShop (SKU or EAN) when updated.
    /// </summary>
    public class ErliConnector : Connector
    {
        Context context;
        ErliHTTPClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Erli };

        public override ConfigPage CreatePage() => new ErliClient.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            context = new Context(platform, fromSettings: true);
            client = new ErliHTTPClient(context);
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetOrderListCommand c: return Wait(client.GetOrderList(null, 200, c.limit > 0 ? c.limit : context.DefaultOrderLimit));
                case GetOrdersCommand c: return Wait(client.GetOrdersById(c.order_ids.Select(id => id.ToString())));
                case GetPaymentMethodsCommand c: return Wait(client.GetPaymentMethods());
                case GetShippingMethodsCommand c: return Wait(client.GetShippingMethods());
                case GetCategoriesCommand c: return Wait(client.GetCategoryList());
                case SetOrderStatusCommand c:
                    return Each(c.OrderStatusFlags, f => f.order_id, (f, r) => client.SetOrderStatus(string.IsNullOrEmpty(f.sub_id) ? f.order_id.ToString() : f.sub_id, f.status));
                case SetOrderShippingNumberCommand c:
                    Wait(client.SetOrderShippmentNumber(c.order_id.ToString(), c.shipping_number, c.provider));
                    return new CommandResult { id = c.order_id, success = true, message = c.shipping_number };
                case GetProductsListCommand c: return Wait(client.GetProductList());
                case GetProductsCommand c: return Wait(client.GetProductsById(c.product_ids.Select(id => id.ToString()), "marketplaceId"));
                // A new product's external id is its result's message.
                case CreateProductsCommand c: return Each(c.Products, p => p.local_id ?? 0, async (p, r) => r.message = await client.CreateProduct(p));
                case UpdateProductsCommand c: return UpdateProducts(c);
                default: return base.Run(command);
            }
        }

        /// <summary>
        /// Finds the products on Erli by IdFieldShop (SKU or EAN) and updates those found in batches; a product
        /// not found there is reported with status 404.
        /// </summary>
        List<ErliBatchUpdateResponse> UpdateProducts(UpdateProductsCommand c)
        {
            Func<Product, string> idOf = context.ProductIdFieldOption == Context.ProductIdField.EAN ? p => p.ean : p => p.symbol;
            var found = Wait(client.GetProductsByIdAsDictionary(c.Products.Select(idOf).Where(id => !string.IsNullOrEmpty(id)).Distinct().ToList(),
                context.ProductIdFieldOption == Context.ProductIdField.EAN ? "ean" : "symbol"));
            var update = new ErliUpdateProperties
            {
                Name = c.update_name, Description = c.update_desc, Price = c.update_price, Stock = c.update_quantity,
                Images = c.update_images, Ean = c.update_ean, Status = c.update_status, Weight = c.update_weight
            };
            var results = Wait(client.UpdateProducts(c.Products.Where(p => found.ContainsKey(idOf(p) ?? "")).Select(p => (p, found[idOf(p)])), update));
            results.AddRange(c.Products.Where(p => !found.ContainsKey(idOf(p) ?? "")).Select(p => new ErliBatchUpdateResponse
            {
                Status = 404,
                Error = new ErliBatchUpdateResponseError { Name = "NotFound", Message = $"Nie znaleziono produktu '{idOf(p)}'." }
            }));
            return results;
        }

        static T Wait<T>(Task<T> task) => task.GetAwaiter().GetResult();

        static void Wait(Task task) => task.GetAwaiter().GetResult();

        /// <summary>Runs the client's method for each item; one that throws is reported failed and the rest go on.</summary>
        static CommandResults Each<T>(IEnumerable<T> items, Func<T, long> id, Func<T, CommandResult, Task> run)
        {
            var results = new CommandResults();
            foreach (var item in items)
            {
                var result = new CommandResult { id = id(item), success = true };
                try
                {
                    Wait(run(item, result));
                }
                catch (Exception e)
                {
                    result.success = false;
                    result.message = e.Message;
                }
                results.Results.Add(result);
            }
            return results;
        }

        public override void Dispose()
        {
            client?.Dispose();
        }
    }
}

using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using IAI_Rest;
using System;
using System.Linq;

namespace WfSync
{
    /// <summary>
    /// The IdoSell (IAI) Admin REST API through 011's IAI_RestClient. Stock levels of an UpdateProducts command
    /// go by quantity or by stock documents, as the setting IAI_StockUpdateMode says. The settings page is 007's, where
    /// the API type is chosen (SelectApiType): 007's "HTTP Api" client (login/password) has no method for any command,
    /// so with that type every command is answered as not supported.
    /// </summary>
    class IAIRestConnector : Connector
    {
        Context context;
        IAI_RestClient client;
        IAIHTTP.IAI.IAIHTTPClient httpClient;

        public override StorePlatform[] Platforms => new[] { StorePlatform.IAI };

        public override ConfigPage CreatePage() => new IAIHTTP.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            if (Settings.GetPrefixValue("SelectApiType") == "Http")
            {
                httpClient = new IAIHTTP.IAI.IAIHTTPClient(new IAIHTTP.Context(platform, fromSettings: true));
                return;
            }
            context = new Context(fromSettings: true);
            client = new IAI_RestClient(context);
        }

        public override object Run(Command command)
        {
            if (httpClient != null)
                throw new NotSupportedException($"IAI HTTP Api (login/password) has no method for {command.GetType().Name}; choose the REST Api type to run commands");
            switch (command)
            {
                case GetOrderStatusesCommand c: return client.GetOrderStatuses();
                case GetOrderListCommand c: return client.GetOrderList(c.order_statuses, c.limit);
                case GetOrdersCommand c: return client.GetOrders(c.order_ids);
                case GetStoresCommand c: return client.GetStores();
                case SetOrderStatusCommand c: return client.SetOrderStatus(c.OrderStatusFlags);
                case UploadInvoicesCommand c: return client.UploadInvoices(c.OrderInvoices);
                case CreateProductsCommand c: return client.CreateProducts(c.Products);
                case UpdateProductsCommand c:
                    // A stock-only update sends no product edit.
                    var edits = new[] { c.update_name, c.update_desc, c.update_price, c.update_images, c.update_categories, c.update_weight,
                        c.update_url, c.update_status, c.update_attributes, c.update_short_desc, c.update_ean, c.update_manufacturer };
                    var results = new CommandResults();
                    if (edits.Any(e => e))
                        results = client.UpdateProducts(c.Products, c.update_name, c.update_desc, c.update_price, c.update_quantity, c.update_images, c.update_categories,
                            c.update_weight, c.update_url, c.update_status, c.update_attributes, c.update_short_desc, c.update_ean, c.update_manufacturer);
                    if (c.update_quantity)
                        results.Results.AddRange(context.stock_update_mode == Context.StockUpdateModes.ByQuantity
                            ? client.UpdateQuantities(c.Products)
                            : client.UpdateQuantitiesByDocuments(c.Products, client.GetProductsIds(c.Products, out _)));
                    return results;
                case GetProductsCommand c: return client.GetProducts(c.product_ids.Concat(c.variant_ids), c.include_descriptions, c.include_images);
                case GetProductsListCommand c: return client.GetProductsList();
                default: return base.Run(command);
            }
        }

        public override void Dispose()
        {
            client?.Dispose();
            httpClient?.Dispose();
        }
    }
}

using Broker.BrokerCommands;
using Broker.BrokerTypes;
using PowerHub;
using PowerHub.Client;
using System;
using System.Linq;

namespace WfSync
{
    /// <summary>
    /// 016_PowerHub: the PowerHub REST client and its settings page. Orders are named by their sub_id (PowerHub's
    /// ids are GUIDs); a product to update is found by its symbol (SKU or EAN, as IdFieldShop says). Orders,
    /// flags, stocks and products come back in PowerHub's own types, as the client returns them.
    /// </summary>
    public class PowerHubConnector : Connector
    {
        PowerHubClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.PowerHub };

        public override ConfigPage CreatePage() => new PowerHub.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            client = new PowerHubClient(new Context(fromSettings: true));
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetOrderStatusesCommand _: return client.GetOrderFlags();
                case GetOrderListCommand c: return client.GetOrderList(c.order_statuses, c.limit);
                case SetOrderStatusCommand c: return Each(c.OrderStatusFlags, f => f.order_id, (f, r) => client.SetOrderStatus(f.sub_id, f.status));
                case UploadInvoicesCommand c:
                    return Each(c.OrderInvoices, i => i.local_id, (i, r) => client.UploadInvoiceForOrder(i.sub_id, i.local_invoice_number, i.pdfInvoce));
                case GetWarehousesCommand _: return client.GetStocks();
                case GetCategoriesCommand _: return client.GetCategories();
                case GetProductsListCommand _: return client.GetProductList();
                case CreateProductsCommand c: return Each(c.Products, p => p.local_id ?? 0, (p, r) => r.message = client.CreateProduct(p));
                case UpdateProductsCommand c:
                    return Each(c.Products, p => p.local_id ?? 0, (p, r) =>
                    {
                        r.message = client.GetProducts(p.symbol).FirstOrDefault()?.id ?? throw new Exception("Brak produktu '" + p.symbol + "'");
                        client.UpdateProduct(r.message, p, c.update_name, c.update_desc, c.update_price, c.update_quantity, c.update_weight, c.update_ean,
                            c.update_manufacturer, c.update_attributes, c.update_categories);
                        if (c.update_images && p.images?.Any() == true)
                            client.AddProductImages(r.message, p, true);
                    });
                default: return base.Run(command);
            }
        }
    }
}

using BaselinkerHTTP;
using BaselinkerHTTP.Baselinker;
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WfSync
{
    /// <summary>
    /// The BaseLinker connector API through 001's BaselinkerHTTPClient. The order list goes by the list mode of the
    /// settings (normal, by top or by lowest positions); invoices go into the order's BaseLinker invoice (made from
    /// the setting InvoiceSeries when the order has none).
    /// </summary>
    class BaselinkerConnector : Connector
    {
        Context context;
        BaselinkerHTTPClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Baselinker };

        public override ConfigPage CreatePage() => new BaselinkerHTTP.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            context = new Context(platform, fromSettings: true);
            client = new BaselinkerHTTPClient(context);
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetOrderListCommand c: return GetOrderList(c);
                case GetOrdersCommand c: return client.GetOrdersById(c.order_ids);
                case SetOrdersAsImportedCommand c: return Each(c.OrderImportFlags.Select(f => (f.order_id, (Action)(() => client.SetOrderAsImported(f.order_id, f.notes1, f.clear_status)))));
                case SetOrderStatusCommand c: return Each(c.OrderStatusFlags.Select(f => (f.order_id, (Action)(() => client.SetOrderStatus(new[] { f.order_id }, int.Parse(Settings.ParsePrefixValue(f.status)))))));
                case SetOrderShippingNumberCommand c: return client.SetOrderShippingNumber(c.order_id, c.shipping_number, c.provider);
                case UploadInvoicesCommand c: return Each(c.OrderInvoices.Select(i => (i.order_id, (Action)(() => UploadInvoice(i)))));
                case GetOrderStatusesCommand c: return client.GetOrderStatuses();
                case GetShippingMethodsCommand c: return client.GetShippingMethods();
                case GetProductsListCommand c: return client.GetProductList_MW();
                case GetProductsCommand c: return client.GetProducts_MW(c.product_ids);
                case CreateProductsCommand c: return CreateProducts(c.Products);
                case UpdateProductsCommand c: return UpdateProducts(c);
                case GetCategoriesCommand c: return client.GetCategories_MW();
                case GetWarehousesCommand c: return client.GetInventoryWarehouses();
                case GetOrderUrlCommand c: return client.GetOrderUrl(c.Id);
                default: return base.Run(command);
            }
        }

        object GetOrderList(GetOrderListCommand c)
        {
            var statuses = c.order_statuses.Any() ? c.order_statuses.Select(s => int.Parse(Settings.ParsePrefixValue(s))).ToList() : null;
            var limit = c.limit > 0 ? c.limit : context.default_order_limit;
            switch (context.get_orders_list_mode)
            {
                case Context.GetOrdersListMode.ByTopPositions:
                    return client.GetOrderListByTopPositions(statuses, context.get_orders_by_top_positions_limit > 0 ? context.get_orders_by_top_positions_limit : limit);
                case Context.GetOrdersListMode.ByLowestPositions:
                    return client.GetOrderListByLowestPositions(statuses, limit);
                default:
                    return client.GetOrderList(statuses, limit);
            }
        }

        void UploadInvoice(OrderInvoice invoice)
        {
            var invoice_id = client.GetOrderInvoices(invoice.order_id)?.FirstOrDefault()?.invoice_id ?? 0;
            if (invoice_id == 0)
                invoice_id = client.AddInvoice(invoice.order_id, context.invoice_series);
            client.AddOrderInvoiceFile(invoice_id, invoice.local_invoice_number, invoice.pdfInvoce);
        }

        CommandResults CreateProducts(IEnumerable<Product> products)
        {
            var results = new CommandResults();
            foreach (var product in products)
            {
                try
                {
                    var id = client.CreateProduct_MW(product, null, null, out var warnings);
                    results.Results.Add(new CommandResult { id = id, success = true, message = warnings });
                }
                catch (Exception e)
                {
                    results.Results.Add(new CommandResult { id = product.local_id ?? 0, success = false, message = e.Message });
                }
            }
            return results;
        }

        /// <summary>Each product found by its symbol gets its stock, prices and the other chosen fields.</summary>
        CommandResults UpdateProducts(UpdateProductsCommand c)
        {
            var details = c.update_name || c.update_desc || c.update_short_desc || c.update_ean || c.update_weight || c.update_manufacturer
                || c.update_categories || c.update_images || c.update_attributes;
            return Each(c.Products.Select(p => (p.local_id ?? 0, (Action)(() =>
            {
                var ids = client.GetProductIds_MW(p.symbol);
                if (!ids.Any())
                    throw new Exception($"Nie znaleziono produktu '{p.symbol}'");
                foreach (var id in ids)
                {
                    if (c.update_quantity)
                        client.UpdateProductQuantity(client.CreateUpdateProductQuantityRequest(id, 0, (int)(p.quantity ?? 0), p.ProductStock));
                    if (c.update_price && p.Price != null)
                        client.UpdateProductPrice(client.CreateUpdateProductPriceRequest(id, 0, p.Price.price_gross, p.PriceMapping));
                    if (details)
                        client.UpdateProduct_MW(id, c.update_ean ? p.ean : null, p.symbol, c.update_name ? p.name : null, null, c.update_weight ? p.weight : null,
                            c.update_desc ? p.description : null, c.update_short_desc ? p.short_description : null,
                            c.update_manufacturer ? p.manufacturer : null, c.update_manufacturer ? p.manufacturer_code : null,
                            c.update_categories ? p.categories?.FirstOrDefault() : null, c.update_images ? p.images : null, c.update_attributes ? p.attributes : null,
                            null, null, p, null, out _);
                }
            }))));
        }

        public override void Dispose()
        {
            client?.Dispose();
        }
    }
}

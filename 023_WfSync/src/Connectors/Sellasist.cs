/*
 * Maps broker commands onto a REST client and reads its mapping choices from the context that Open
 * creates, so Open must come before Run. Writes go through the base connector's Each helper, which
 * is given the items, a function that picks each result's id and an action that may set the
 * result's message. Unhandled commands fall back to base.Run. Product updates resolve a product's
 * symbol to one or more shop items and update each, treating variants apart from top-level
 * products.
 */
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using SellasistClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WfSync
{
    /// <summary>
    /// 018_SellasistClient: the Sellasist REST API's client (Sellasist_ShopUrl, Sellasist_ApiKey) and its settings
    /// page. The client returns the API's own records (written as JSON results). Orders are listed for the last
    /// Sellasist_OrdersDateOffset days; products are found for an update by the field of IdFieldShop.
    /// </summary>
    public class SellasistConnector : Connector
    {
        Context context;
        SellasistRestClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Sellasist };

        public override ConfigPage CreatePage() => new SellasistClient.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            context = new Context(platform, fromSettings: true);
            client = new SellasistRestClient(context);
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetOrderStatusesCommand _: return client.GetOrderStatuses();
                case GetShippingMethodsCommand _: return client.GetShipments();
                case GetPaymentMethodsCommand _: return client.GetPayments();
                case GetOrderListCommand c:
                    // Statuses arrive as strings and are parsed to ints, so a non-numeric status
                    // throws. The two dates are now and now minus orders_date_offset days; an
                    // offset of 7, for example, passes now and the same moment a week earlier.
                    return client.GetOrdersList(c.order_statuses.Select(int.Parse), c.limit, DateTime.Now, DateTime.Now.AddDays(-context.orders_date_offset), context.order_sources_filter);
                case GetOrdersCommand c: return c.order_ids.Select(client.GetOrder).ToList();
                // The flag's status must parse as an int.
                case SetOrderStatusCommand c: return Each(c.OrderStatusFlags, f => f.order_id, (f, r) => client.SetOrderStatus(f.order_id, int.Parse(f.status)));
                // A single command is wrapped in an array so that the same per-item helper handles
                // it, keyed by its order_id.
                case SetOrderInvoiceNumberCommand c: return Each(new[] { c }, i => i.order_id, (i, r) => client.SetOrderDocumentNumber(i.order_id, i.invoice_number));
                case UploadInvoicesCommand c: return Each(c.OrderInvoices, i => i.order_id, (i, r) => client.UploadInvoice(i));
                case GetCustomerGroupsCommand _:
                    // The context's price mapping mode chooses whether customer groups are the
                    // external accounts or the additional price fields.
                    return context.price_mapping_mode == Context.PriceMappingMode.ExternalAccounts ? client.GetExternalAccounts() : client.GetAdditionalPriceFields();
                case GetCategoriesCommand _: return client.GetCategories();
                // The cast to object lets the two branches, which return different types, share
                // one conditional expression.
                case GetWarehousesCommand _: return context.stock_mapping_suppliers ? (object)client.GetSuppliers() : client.GetStorages();
                case GetProductsListCommand _: return client.GetProductsList();
                case GetProductsCommand c: return c.product_ids.Select(client.GetProduct).ToList();
                // A new product's Sellasist id is its result's message, as is the id an update found.
                case CreateProductsCommand c: return Each(c.Products, p => p.local_id ?? 0, (p, r) => r.message = client.CreateProduct(p).ToString());
                case UpdateProductsCommand c:
                    // The mode is built once from the command's flags and shared by every product
                    // in the command.
                    var mode = new ProductUpdateMode(c.update_name, c.update_desc, c.update_price, c.update_quantity, c.update_images, c.update_categories,
                        c.update_weight, c.update_url, c.update_status, c.update_attributes, c.update_short_desc, c.update_ean, c.update_manufacturer);
                    // A product without a local_id is keyed as 0. The id that Update returns
                    // becomes the result's message.
                    return Each(c.Products, p => p.local_id ?? 0, (p, r) => r.message = Update(p, mode).ToString());
                default: return base.Run(command);
            }
        }

        /// <summary>Updates each product or variant found for the product's symbol (by IdFieldShop) and returns its id.</summary>
        long Update(Product product, ProductUpdateMode mode)
        {
            // One symbol can match several items, and every match is updated.
            var found = client.ResolveProductSymbol(product.symbol).ToList();
            if (found.Count == 0)
                throw new KeyNotFoundException($"Nie znaleziono produktu '{product.symbol}'");
            foreach (var item in found)
            {
                // A nonzero parent_id marks a variant, which is updated under its parent. Only
                // top-level products get an image upload, and only when images are part of the
                // update.
                if (item.parent_id != 0)
                    client.UpdateVariant(product, item.id, item.parent_id, mode);
                else
                {
                    client.UpdateProduct(product, item.id, mode);
                    if (mode.update_images)
                        client.UploadProductImages(product, item.id, true);
                }
            }
            // Only the first match's id is returned, so when several items match, the caller sees
            // whichever the client listed first.
            return found[0].id;
        }

        public override void Dispose()
        {
            client?.Dispose();
        }
    }
}

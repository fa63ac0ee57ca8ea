/*
 * Maps broker commands for the Brarivan platform onto one client built in Open from a settings
 * context and returns the client's results unchanged; unmatched commands go to the base Connector.
 * The shipping and payment method lists are capped by limits taken from that context. Product
 * lookups that involve variants first run GetProductList and discard its result, then make the
 * real call.
 */
using Brarivan;
using Brarivan.Client;
using Broker.BrokerCommands;
using Broker.BrokerTypes;

namespace WfSync
{
    /// <summary>
    /// The Brarivan shop REST API through 019's BrarivanClient, whose methods return Broker results. Variant
    /// lookups (products by id, a variant's admin link) need the product list read first in the same process.
    /// </summary>
    class BrarivanConnector : Connector
    {
        Context context;
        BrarivanClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Brarivan };

        public override ConfigPage CreatePage() => new Brarivan.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            // The context takes no platform argument, so the platform parameter goes unused here.
            context = new Context(fromSettings: true);
            client = new BrarivanClient(context);
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetOrderStatusesCommand _: return client.GetOrderStatuses();
                case GetOrderListCommand c: return client.GetOrderList(c.order_statuses, c.limit);
                case GetOrdersCommand c: return client.GetOrders(c.order_ids);
                case SetOrderStatusCommand c: return client.SetOrderStatuses(c.OrderStatusFlags);
                case GetShippingMethodsCommand _: return client.GetShippingMethods(context.get_shipping_methods_limit);
                case GetPaymentMethodsCommand _: return client.GetPaymentMethods(context.get_payment_methods_limit);
                case GetOrderUrlCommand c: return client.GetOrderUrl(c.Id);
                case UpdateProductsCommand c:
                    // The flags are passed by position, so their order must match the client's
                    // parameter list.
                    return client.UpdateProducts(c.Products, c.update_name, c.update_desc, c.update_price, c.update_quantity, c.update_weight, c.update_status,
                        c.update_short_desc, c.update_ean, c.update_categories);
                case CreateProductsCommand c: return client.CreateProducts(c.Products);
                case GetProductsListCommand _: return client.GetProductList();
                case GetProductsCommand c:
                    // The list is read only when variant ids are present, so plain product-id
                    // lookups skip that extra call.
                    if (c.variant_ids.Count > 0)
                        client.GetProductList();
                    return client.GetProducts(c.product_ids, c.variant_ids, c.include_descriptions, c.include_images, c.store_id);
                case GetProductUrlCommand c:
                    // The same holds for links: only a variant's link reads the list first.
                    if (c.is_variant)
                        client.GetProductList();
                    return client.GetProductUrl(c.Id, c.is_variant);
                case GetCategoriesCommand _: return client.GetCategories();
                case GetWarehousesCommand _: return client.GetWarehouses();
                default: return base.Run(command);
            }
        }
    }
}

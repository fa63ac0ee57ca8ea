/*
 * Maps broker commands for the GOshop platform onto one SOAP client, built in Open from a context
 * read from settings that the connector does not keep. Unmatched commands go to the base
 * Connector. The nested GOshopPage serves as the settings page and reports no required fields.
 */
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using GoshopClient;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WfSync
{
    /// <summary>
    /// Joins 010_GOshopService: GoshopSOAPClient over the GOshop SOAP API (settings GoshopServiceUrl, GoshopApiKey,
    /// IdFieldShop).
    /// </summary>
    public class GOshopConnector : Connector
    {
        GoshopSOAPClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Goshop };

        public override ConfigPage CreatePage() => new GOshopPage();

        public override void Open(StorePlatform platform)
        {
            client = new GoshopSOAPClient(new Context(platform, from_settings: true));
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case TestCommand _:
                    // An exception from Test leaves Run before the success result is built, so
                    // success true means the call returned.
                    client.Test();
                    return new CommandResult { success = true };
                case CreateProductsCommand c: return client.CreateProducts(c.Products);
                case UpdateProductsCommand c:
                    // The flags go by position in the client's order: price, quantity, name,
                    // description, short description, weight, manufacturer.
                    return client.UpdateProductsCommand(c.Products, c.update_price, c.update_quantity, c.update_name, c.update_desc, c.update_short_desc, c.update_weight, c.update_manufacturer);
                case GetOrderStatusesCommand _: return client.GetOrderStatuses();
                case GetPaymentMethodsCommand _: return client.GetPaymentMethods();
                case GetShippingMethodsCommand _: return client.GetShippingMethods();
                case GetOrderListCommand c: return client.GetOrderList(c.order_statuses, c.limit);
                case GetOrdersCommand c: return client.GetOrders(c.order_ids);
                case SetOrderStatusCommand c: return client.SetOrderStatus(c.OrderStatusFlags);
                default: return base.Run(command);
            }
        }

        public override void Dispose()
        {
            // The null check covers a Dispose with no Open before it.
            client?.Dispose();
        }

        /// <summary>The part has no settings page: its settings are kept in the config file.</summary>
        class GOshopPage : ConfigPage
        {
            public GOshopPage()
            {
                // The label fills the page, which holds no input controls.
                Controls.Add(new Label { Dock = DockStyle.Fill, Text = "GOshop nie ma strony ustawień: GoshopServiceUrl, GoshopApiKey i IdFieldShop są w pliku konfiguracji." });
            }

            /// <summary>
            /// An empty sequence means the settings check never reports a missing field for this
            /// page.
            /// </summary>
            public override IEnumerable<string> CheckRequiredFields() => Enumerable.Empty<string>();
        }
    }
}

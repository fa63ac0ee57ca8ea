/*
 * Passes broker commands to a SOAP shop client created in Open, which must precede Run, and falls
 * back to base.Run for anything else. The settings page it supplies shows only a notice. Most
 * cases return the client's results unchanged. Product updates instead call the client once per
 * product and return the products' ids, while status changes return one client result per flag.
 */
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using GalroriaClient;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WfSync
{
    /// <summary>
    /// Joins 015_stProduct: TelvatroClient over the shop's SOAP web API (settings TelvatroServiceUrl, TelvatroUsername,
    /// TelvatroPassword (masked) and the other Telvatro* keys).
    /// </summary>
    public class TelvatroConnector : Connector
    {
        TelvatroClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Telvatro };

        public override ConfigPage CreatePage() => new TelvatroPage();

        public override void Open(StorePlatform platform)
        {
            client = new TelvatroClient(new Context(platform, fromSettings: true));
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetCategoriesCommand c: return client.GetCategories();
                case GetPaymentMethodsCommand c: return client.GetPaymentTypes();
                case GetOrderStatusesCommand c: return client.order_statuses;
                case GetShippingMethodsCommand c: return client.GetShippingMethods();
                case GetProductsListCommand c: return client.GetProductList();
                case GetProductsCommand c: return c.product_ids.Select(client.GetProductById).ToList();
                case CreateProductsCommand c: return c.Products.Select(client.CreateProduct).ToList();
                case UpdateProductsCommand c:
                    foreach (var p in c.Products)
                    {
                        // Because is_variant is nullable, only true selects a variant. A variant
                        // needs both id and parent_id, and a product needs id, or .Value throws.
                        if (p.is_variant == true)
                            client.UpdateOption(p.id.Value, p.parent_id.Value, p, c.update_price, c.update_quantity, c.update_ean, c.update_status);
                        else
                            client.UpdateProduct(p, c.update_name, c.update_desc, c.update_price, c.update_quantity, c.update_images, c.update_weight, c.update_url, c.update_status, c.update_short_desc, c.update_manufacturer, c.update_categories, c.update_ean, p.id.Value);
                    }
                    // The returned ids are the input products' own. This line is reached only when
                    // no update threw, since one exception stops the loop and leaves Run.
                    return c.Products.Select(p => p.id).ToList();
                // An empty status list is an unset filter (see the command), which the client takes as null.
                case GetOrderListCommand c: return client.GetOrdersList(c.limit, c.order_statuses.Count > 0 ? c.order_statuses.Select(int.Parse) : null);
                case GetOrdersCommand c: return c.order_ids.Select(client.GetOrder).ToList();
                // Each status must parse as an int, and a throw for any one flag ends the whole
                // command.
                case SetOrderStatusCommand c: return c.OrderStatusFlags.Select(f => client.SetOrderStatus(f.order_id, int.Parse(f.status))).ToList();
                default: return base.Run(command);
            }
        }

        public override void Dispose()
        {
            client?.Dispose();
        }

        /// <summary>The part has no settings page: its settings are kept in the config file.</summary>
        class TelvatroPage : ConfigPage
        {
            public TelvatroPage()
            {
                Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Telvatro nie ma strony ustawień: ustawienia Telvatro* są w pliku konfiguracji." });
            }

            /// <summary>
            /// Nothing is required, so the settings window never blocks saving over this page.
            /// </summary>
            public override IEnumerable<string> CheckRequiredFields() => Enumerable.Empty<string>();
        }
    }
}

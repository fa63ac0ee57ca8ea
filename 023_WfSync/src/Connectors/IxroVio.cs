/*
 * Connects broker commands to the Mellenex REST client, which Open builds from a settings context
 * and, unless told not to, refreshes tokens for before any command runs. When a refresh brings a
 * new access token and no token file is used, Open writes both tokens into the running
 * application's config file. Several order commands first turn the broker order id into the
 * client's sub id with GetOrderSubId and then call the client with it. GetOrders does this for
 * each id and collects failures instead of stopping. Unmatched commands go to the base Connector,
 * as do invoice numbers while sending them is switched off.
 */
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using IxroVio;
using IxroVio.Config;
using System;
using System.Configuration;

namespace WfSync
{
    /// <summary>Joins IxroVio, the Apilo REST API client (platform Mellenex).</summary>
    public class IxroVioConnector : Connector
    {
        Context context;
        MellenexRestClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Mellenex };

        public override ConfigPage CreatePage() => new ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            context = new Context(platform, fromSettings: true);
            client = new MellenexRestClient(context);
            // Tokens near their expiry are renewed before the run unless this workstation is told not to
            // (checkBoxDoNotRefreshTokens); a token file takes the new pair itself, otherwise the config does.
            if (Settings.GetBool("DoNotRefreshTokens"))
                return;
            // tokens holds the access token at index 0 and the refresh token at index 1, as the
            // lines below store them.
            var tokens = client.RefreshToken(only_if_required: true);
            // Nothing is written when the access token equals the one already in settings.
            if (!context.use_token_file && tokens[0] != Settings.GetString("MellenexAccessToken"))
            {
                // APP_CONFIG_FILE holds the config file path of the current AppDomain, so the
                // write goes to the file this process reads its settings from.
                var config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = (string)AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE") }, ConfigurationUserLevel.None);
                // Removing both keys before adding them leaves one entry per key, each holding the
                // new value.
                config.AppSettings.Settings.Remove("MellenexAccessToken");
                config.AppSettings.Settings.Remove("MellenexRefreshToken");
                config.AppSettings.Settings.Add("MellenexAccessToken", tokens[0]);
                config.AppSettings.Settings.Add("MellenexRefreshToken", tokens[1]);
                // Modified mode writes only the settings that were changed.
                config.Save(ConfigurationSaveMode.Modified);
            }
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetCategoriesCommand _: return client.GetCategories();
                case GetProductsListCommand _: return client.GetProductsList();
                case GetProductsCommand c: return client.GetProducts(c.product_ids, c.include_descriptions, c.include_images);
                case CreateProductsCommand c: return client.CreateProducts(c.Products);
                case UpdateProductsCommand c:
                    return client.UpdateProducts(c.Products, c.update_name, c.update_desc, c.update_price, c.update_quantity, c.update_images, c.update_categories,
                        c.update_weight, c.update_url, c.update_status, c.update_attributes, c.update_short_desc, c.update_ean, c.update_manufacturer);
                // Stores are answered with the client's price groups.
                case GetStoresCommand _: return client.GetPriceGroups();
                case GetOrderListCommand c: return client.GetOrderList(c.order_statuses, c.limit);
                case GetOrdersCommand c:
                    var orders = new GetOrdersCommandResult();
                    foreach (var id in c.order_ids)
                    {
                        // A failure for one id goes to Errors with its message and exception, and
                        // the loop moves on to the next id.
                        try { orders.Orders.Add(client.GetOrderBySubId(client.GetOrderSubId(id))); }
                        catch (Exception e) { orders.Errors.Add(new LineError { id = id, error = e.Message, inner_exception = e }); }
                    }
                    return orders;
                case GetOrderStatusesCommand _: return client.GetOrderStatuses();
                case SetOrderStatusCommand c: return client.SetOrdersStatus(c.OrderStatusFlags);
                case GetShippingMethodsCommand _: return client.GetShippingMethods();
                case SetOrderShippingNumberCommand c: return client.SetOrderShippingNumber(c.order_id, client.GetOrderSubId(c.order_id), c.shipping_number, c.provider);
                case GetPaymentMethodsCommand _: return client.GetPaymentMethods();
                case UploadInvoicesCommand c: return client.UploadInvoices(c.OrderInvoices);
                // With send_doc_number off this case does not match, so the command falls through
                // to the base Connector.
                case SetOrderInvoiceNumberCommand c when context.send_doc_number:
                    // The number goes to the order as a document, or as a note (MellenexSendDocNumberAsNote).
                    if (context.send_doc_number_as_note)
                        client.AddOrderNote(client.GetOrderSubId(c.order_id), c.invoice_number);
                    else
                        client.AddDocument(client.GetOrderSubId(c.order_id), c.invoice_number);
                    // The result gives the invoice number back as its message.
                    return new CommandResult { id = c.order_id, success = true, message = c.invoice_number };
                default: return base.Run(command);
            }
        }

        public override void Dispose()
        {
            client?.Dispose();
        }
    }
}

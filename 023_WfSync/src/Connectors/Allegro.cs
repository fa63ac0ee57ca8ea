/*
 * Serves Broker commands for Allegro by sending each command type to one AllegroRESTClient call.
 * Open must come before Run: it builds the Context and the client, and renews a token that is
 * close to expiry. Per-item commands go through Each, so one failing order or offer does not stop
 * the rest, and offer updates may then wait for Allegro's queued operations.
 */
using AllegroClient;
using BrariVio;
using Broker.BrokerCommands;
using Broker.BrokerTypes;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace WfSync
{
    /// <summary>
    /// 013_AllegroClient: Allegro's REST client and its settings page. Checkout forms are named by their
    /// sub_id (Allegro's ids are GUIDs), offers by the product id.
    /// </summary>
    public class AllegroConnector : Connector
    {
        /// <summary>
        /// Both stay null until Open; Run and UpdateOffers use them.
        /// </summary>
        Context context;
        AllegroRESTClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Allegro };

        public override ConfigPage CreatePage() => new AllegroClient.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            context = new Context(platform, fromSettings: true);
            client = new AllegroRESTClient(context);
            // A token with less than AllegroTokenLifetimeSeconds left is renewed before the run unless this workstation
            // is told not to (checkBoxDoNotRefreshTokens); a token file takes the new pair itself, otherwise the config does.
            if (Settings.GetBool("DoNotRefreshTokens") || AllegroRESTClient.GetTokenExpirationDate(client.token, context.serviceType) > DateTime.Now.AddSeconds(context.tokenLifetimeSeconds))
                return;
            // Reached when renewal is allowed and the token ends within tokenLifetimeSeconds. With
            // 3600 and an expiry 20 minutes away, it renews.
            client.RefreshToken();
            if (context.useTokenFile)
                return;
            // The new pair goes to the current AppDomain's configuration file, which may differ
            // from the program's own .exe.config.
            var config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = (string)AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE") }, ConfigurationUserLevel.None);
            foreach (var (key, value) in new[] { ("AllegroAccessToken", context.access_token), ("AllegroRefreshToken", context.refresh_token) })
            {
                // Removing first leaves a single fresh value whether or not the key existed.
                config.AppSettings.Settings.Remove(key);
                config.AppSettings.Settings.Add(key, value);
            }
            config.Save(ConfigurationSaveMode.Modified);
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetOrderStatusesCommand c: return client.GetOrderStatuses();
                case GetOrderListCommand c: return client.GetOrdersList(c.order_statuses, c.limit);
                // Results are keyed by order_id, while Allegro is addressed by sub_id.
                case SetOrderStatusCommand c: return Each(c.OrderStatusFlags, f => f.order_id, (f, r) => client.SetOrderFulfillmentStatus(f.sub_id, f.status));
                case UploadInvoicesCommand c:
                    return Each(c.OrderInvoices, i => i.local_id, (i, r) =>
                    {
                        // CreateInvoice's return becomes the result message and UploadInvoice's
                        // second argument; if CreateInvoice throws, the upload is skipped.
                        r.message = client.CreateInvoice(i.sub_id, i.local_invoice_number + ".pdf", i.local_invoice_number);
                        client.UploadInvoice(i.sub_id, r.message, i.pdfInvoce);
                    });
                case GetProductsListCommand c: return client.GetSaleOffers();
                // Without Each, one failing GetOffer fails the whole command.
                case GetProductsCommand c: return c.product_ids.Select(id => client.GetOffer(id.ToString())).ToList();
                case GetProductUrlCommand c: return client.GetOfferUrl(c.Id);
                // Products without a local_id all report id 0.
                case CreateProductsCommand c: return Each(c.Products, p => p.local_id ?? 0, (p, r) => r.message = client.CreateOffer(p).ToString());
                case UpdateProductsCommand c: return UpdateOffers(c);
                default: return base.Run(command);
            }
        }

        /// <summary>
        /// Changes each offer; with AllegroOperationsLookup on, waits for queued changes no longer than
        /// AllegroOperationsTimeout minutes. A change still queued has its operation's address as message.
        /// </summary>
        CommandResults UpdateOffers(UpdateProductsCommand c)
        {
            var updates = new Dictionary<CommandResult, OfferUpdateResult>();
            // A null argument leaves that field unchanged; Price's gross and VAT are null when
            // Price is null.
            var results = Each(c.Products, p => p.local_id ?? 0, (p, r) => updates[r] = client.UpdateOffer(p.id.Value,
                c.update_quantity ? (int?)p.quantity : null, c.update_price ? p.Price?.price_gross : null, c.update_price ? p.Price?.vat_rate : null,
                c.update_name ? p.name : null, !c.update_status));
            // A null timeout puts the deadline at now, so there is no polling and every unaccepted
            // update reports its operation address.
            var deadline = DateTime.Now.AddMinutes(context.operations_timeout ?? 0);
            while (updates.Values.Any(u => !u.accepted) && DateTime.Now < deadline)
            {
                // Sleeps until the earliest retry_after, capped at the deadline; Math.Max clamps a
                // time already past to zero.
                var next = updates.Values.Where(u => !u.accepted).Min(u => u.retry_after);
                Thread.Sleep(TimeSpan.FromTicks(Math.Max(0, ((next < deadline ? next : deadline) - DateTime.Now).Ticks)));
                // The loop ends only when these calls set accepted, or when the deadline passes.
                foreach (var update in updates.Values.Where(u => !u.accepted && u.retry_after <= DateTime.Now))
                    client.GetProductOfferOperation(update);
            }
            foreach (var pending in updates.Where(u => !u.Value.accepted))
                pending.Key.message = pending.Value.operation_url;
            return results;
        }

        public override void Dispose()
        {
            // The null check covers a connector disposed without Open.
            client?.Dispose();
        }
    }
}

using Broker.BrokerCommands;
using Broker.BrokerTypes;
using ShoploClient;
using ShoploClient.ShoploRESTClient;
using System;
using System.Linq;

namespace WfSync
{
    /// <summary>
    /// The Shoplo REST API through 012's ShoploRESTClient, signed with the OAuth tokens of the settings
    /// (ShoploOauthToken, ShoploOauthTokenSecret). The order list takes a positive limit, so none (0) asks for every
    /// order; an empty status filter, for orders of any status. An imported order gets the flag's notes1 as its import note; a
    /// status change sets the status and writes the document number, when there is one, as that note.
    /// </summary>
    class ShoploConnector : Connector
    {
        ShoploRESTClient client;

        public override StorePlatform[] Platforms => new[] { StorePlatform.Shoplo };

        public override ConfigPage CreatePage() => new ShoploClient.Config.ConnectionSettings();

        public override void Open(StorePlatform platform)
        {
            client = new ShoploRESTClient(new Context(platform, fromSettings: true));
        }

        public override object Run(Command command)
        {
            switch (command)
            {
                case GetOrderStatusesCommand _: return client.GetOrderStatusesList();
                case GetPaymentMethodsCommand _: return client.GetPaymentMethodsList();
                case GetCategoriesCommand _: return client.GetCategories();
                case GetOrderListCommand c: return client.GetOrdersList(c.order_statuses.Any() ? c.order_statuses.Select(int.Parse) : null, c.limit > 0 ? c.limit : int.MaxValue);
                case GetOrdersCommand c: return c.order_ids.Select(client.GetOrderById).ToList();
                case SetOrdersAsImportedCommand c: return Each(c.OrderImportFlags.Select(f => (f.order_id, (Action)(() => client.MarkOrderAsImported(f.order_id, f.notes1, null)))));
                case SetOrderStatusCommand c: return Each(c.OrderStatusFlags.Select(f => (f.order_id, (Action)(() => client.MarkOrderAsImported(f.order_id, f.document_number, int.Parse(f.status))))));
                case GetProductsListCommand _: return client.GetProductsList();
                case GetProductsCommand c: return c.product_ids.Select(client.GetProductById).ToList();
                default: return base.Run(command);
            }
        }

        public override void Dispose()
        {
            client?.Dispose();
        }
    }
}

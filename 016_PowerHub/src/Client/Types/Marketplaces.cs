/*
 * Holds marketplace JSON shapes: account entries read as GetMarketplaces_Response supply the id
 * sent as AccountId when the client requests each account's active delivery methods, which come
 * back as GetDeliveryMethods_Response and are cached.
 */
namespace PowerHub.Client.Types
{
    public class Marketplaces
    {
        public class Get_Response
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public bool IsActive { get; set; }
            public string SmOrdersId { get; set; }
            public string SmStockId { get; set; }
            public int Marketplace { get; set; }
        }

        public class GetDeliveryMethods_Response
        {
            public string id { get; set; }
            public string accountId { get; set; }
            public string externalId { get; set; }
            public bool isActive { get; set; }
            public int marketplace { get; set; }
            public string name { get; set; }
        }

        public class GetMarketplaces_Response
        {
            public string id { get; set; }
            public int marketplace { get; set; }
            public string name { get; set; }
        }

    }
}

/*
 * Plain data classes for the orders part of the PowerHub API, grouped under Orders by the call
 * they serve. GetList_Response carries order summaries with a total count. Get_Response carries
 * one full order with receiver, payer, payment, import details and line items. Three request
 * classes carry a flag change, a status change and a file attachment. No class holds logic: each
 * has only auto-properties and an empty constructor, so a serializer can create it and fill it by
 * property name. Nested types with the same short name, such as Item and Flag, are separate types
 * under each parent and cannot be assigned to one another.
 */
namespace PowerHub.Client.Types
{
    /// <summary>
    /// Orders has no state of its own and serves only as the outer name for the nested request and
    /// response types.
    /// </summary>
    public class Orders
    {
        public Orders()
        {
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-Orders-ApiOrdersList
        /// </summary>
        public class GetList_Response
        {
            public int total { get; set; }
            /// <summary>
            /// No constructor creates this array, so items stays null when the response has no
            /// items key. Check for null before iterating.
            /// </summary>
            public Orderspreview[] items { get; set; }

            public GetList_Response()
            {
            }

            public class Orderspreview
            {
                public string paymentMethod { get; set; }
                public string id { get; set; }
                /// <summary>
                /// orderedAt is non-nullable, so a missing value leaves DateTime.MinValue. The
                /// nullable dates below stay null instead.
                /// </summary>
                public System.DateTime orderedAt { get; set; }
                public bool isNew { get; set; }
                public string source { get; set; }
                public string accountId { get; set; }
                public string accountName { get; set; }
                public string buyerIdentifier { get; set; }
                public string externalId { get; set; }
                public string buyerFirstName { get; set; }
                public string buyerLastName { get; set; }
                public string buyerCompanyName { get; set; }
                /// <summary>
                /// paid and toPay are nullable, so null means no value and is distinct from 0.
                /// Lifted arithmetic carries the null through: toPay null plus 10 gives null, not
                /// 10.
                /// </summary>
                public decimal? paid { get; set; }
                public decimal? toPay { get; set; }
                public string currencyCode { get; set; }
                public string description { get; set; }
                public string buyerMessage { get; set; }
                public string importedDeliveryMethod { get; set; }
                public string paymentType { get; set; }
                public string paymentTypeName { get; set; }
                public System.DateTime? internalStatusFlagChangedAt { get; set; }
                /// <summary>
                /// A plain int, so an absent counter and a counter of zero both read as 0.
                /// </summary>
                public int sentNotificationsCounter { get; set; }
                public string documentType { get; set; }
                public string nvoiceNumber { get; set; }
                public System.DateTime? invoiceCreatedDate { get; set; }
                public string receiptNumber { get; set; }
                public System.DateTime? receiptCreatedDate { get; set; }
                public Item[] items { get; set; }

                /// <summary>
                /// Marked obsolete, so any code that reads or writes flags gets a compiler warning.
                /// </summary>
                [System.Obsolete]
                public Flag[] flags { get; set; }

                public Attribute[] attributes { get; set; }
                public string statusId { get; set; }

                public Orderspreview()
                {
                }
            }

            /// <summary>
            /// The list-view line item. Unlike Get_Response.Item it has no VAT, dimensions, unit or
            /// picked and packed quantities, so copying between the two needs a manual mapping.
            /// </summary>
            public class Item
            {
                public string id { get; set; }
                public string externalId { get; set; }
                public string ean { get; set; }
                public string sku { get; set; }
                public string code { get; set; }
                public string name { get; set; }
                /// <summary>
                /// Quantity is decimal, so fractional amounts fit. totalValue is stored as sent and
                /// is not computed here: quantity 2 and price 9.99 do not force totalValue to
                /// 19.98.
                /// </summary>
                public decimal quantity { get; set; }
                public decimal price { get; set; }
                public decimal totalValue { get; set; }
                public string imageUrl { get; set; }
                public string productUrl { get; set; }

                public Item()
                {
                }
            }

            public class Flag
            {
                public string flagDefinitionId { get; set; }
                public string code { get; set; }
                public string name { get; set; }
                public string groupCode { get; set; }
                public string groupName { get; set; }
                /// <summary>
                /// Typed as object, so any JSON value (text, number, nested object or null) is kept
                /// in whatever untyped form the serializer produces. Callers must check its runtime
                /// type before use.
                /// </summary>
                public object comment { get; set; }
                public bool isGroupPredefined { get; set; }
                public string color { get; set; }

                public Flag()
                {
                }
            }

            /// <summary>
            /// Inside GetList_Response the bare name Attribute binds to this key/value class, not
            /// to System.Attribute.
            /// </summary>
            public class Attribute
            {
                public string orderId { get; set; }
                public string key { get; set; }
                public string value { get; set; }

                public Attribute()
                {
                }
            }
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-Orders-ApiOrdersGet
        /// </summary>
        public class Get_Response
        {
            public bool AllowedToCreateShipment { get; set; }
            public string Id { get; set; }
            public int Number { get; set; }
            public string ExternalId { get; set; }
            public string Description { get; set; }
            public string Remarks { get; set; }
            public bool IsNew { get; set; }
            public bool IsCanceled { get; set; }
            /// <summary>
            /// CreatedAt is non-nullable and reads as DateTime.MinValue when absent.
            /// InternalStatusFlagChangedAt is nullable and stays null.
            /// </summary>
            public System.DateTime CreatedAt { get; set; }
            public System.DateTime? InternalStatusFlagChangedAt { get; set; }
            /// <summary>
            /// Receiver, Payer, Payment and ImportInfo are class-typed and no constructor creates
            /// them, so each is null unless the response contains it.
            /// </summary>
            public Receiver_ Receiver { get; set; }
            public Payer_ Payer { get; set; }
            public Item[] Items { get; set; }
            public Payment_ Payment { get; set; }
            public Importinfo ImportInfo { get; set; }

            [System.Obsolete]
            public Flag[] Flags { get; set; }

            public string statusId { get; set; }

            public Get_Response()
            {
            }

            /// <summary>
            /// Holds the same address and contact fields as Payer_, plus PickUpPointId. Payer_
            /// instead adds tax identifier and VAT verification fields.
            /// </summary>
            public class Receiver_
            {
                public string PickUpPointId { get; set; }
                public string Id { get; set; }
                public string ExternalId { get; set; }
                public string CountryCode { get; set; }
                public string PostalCode { get; set; }
                public string Street { get; set; }
                public string City { get; set; }
                public string HouseNumber { get; set; }
                public string LocalNumber { get; set; }
                public string CompanyName { get; set; }
                public string FirstName { get; set; }
                public string LastName { get; set; }
                public string Email { get; set; }
                public string PhoneNumber { get; set; }
                public string County { get; set; }

                public Receiver_()
                {
                }
            }

            public class Payer_
            {
                public int VatVerificationStatus { get; set; }
                public string TaxIdentifier { get; set; }
                public string Id { get; set; }
                public string ExternalId { get; set; }
                public string CountryCode { get; set; }
                public string PostalCode { get; set; }
                public string Street { get; set; }
                public string City { get; set; }
                public string HouseNumber { get; set; }
                public string LocalNumber { get; set; }
                public string CompanyName { get; set; }
                public string FirstName { get; set; }
                public string LastName { get; set; }
                public string Email { get; set; }
                public string PhoneNumber { get; set; }
                public string County { get; set; }

                public Payer_()
                {
                }
            }

            public class Payment_
            {
                public string OrderId { get; set; }
                /// <summary>
                /// Paid is nullable but PriceToPay is not, so a missing PriceToPay reads as 0, the
                /// same as a zero-price order. No check ties PriceWithoutDiscount minus
                /// DiscountValue to PriceToPay; each amount is stored exactly as sent.
                /// </summary>
                public decimal? Paid { get; set; }
                public decimal PriceToPay { get; set; }
                public decimal? DiscountValue { get; set; }
                public decimal? PriceWithoutDiscount { get; set; }
                public decimal? DeliveryCost { get; set; }
                public string CurrencyCode { get; set; }
                public bool IsInvoiceExpected { get; set; }
                public bool COD { get; set; }
                public string InvoiceNumber { get; set; }
                public string PaymentMethod { get; set; }
                public System.DateTime? PaymentDate { get; set; }
                public string TransactionUrl { get; set; }

                public Payment_()
                {
                }
            }

            public class Importinfo
            {
                public string Source { get; set; }
                public string AccountId { get; set; }
                /// <summary>
                /// OrderedAt is non-nullable, so it reads as DateTime.MinValue when ImportInfo is
                /// present without it.
                /// </summary>
                public System.DateTime OrderedAt { get; set; }
                public string OrderId { get; set; }
                public string ImportedDeliveryId { get; set; }
                public string BuyerIdentifier { get; set; }
                public string BuyerEmail { get; set; }
                public string BuyerPhone { get; set; }
                public string BuyerMessage { get; set; }
                public string ImportedPickUpPointId { get; set; }
                public string ImportedPickupPointOwner { get; set; }

                public Importinfo()
                {
                }
            }

            /// <summary>
            /// The full-detail line item, with tax, physical dimensions and warehouse progress
            /// fields that the list-view Item lacks.
            /// </summary>
            public class Item
            {
                public string Id { get; set; }
                public string ExternalId { get; set; }
                public string Ean { get; set; }
                public string Sku { get; set; }
                public string Code { get; set; }
                public string Name { get; set; }
                public decimal Quantity { get; set; }
                public decimal Price { get; set; }
                public decimal VAT { get; set; }
                public decimal TotalValue { get; set; }
                public decimal Weight { get; set; }
                public decimal Width { get; set; }
                public decimal Length { get; set; }
                public decimal Height { get; set; }
                public int Unit { get; set; }
                public string ImageUrl { get; set; }
                public string ProductUrl { get; set; }
                /// <summary>
                /// PickedQuantity and PackedQuantity are not checked against Quantity. For example,
                /// Quantity 3 with PickedQuantity 5 is stored as is.
                /// </summary>
                public decimal PickedQuantity { get; set; }
                public decimal PackedQuantity { get; set; }

                public Item()
                {
                }
            }

            /// <summary>
            /// Carries only ids and a color. GetList_Response.Flag additionally has code, name,
            /// group fields and a comment.
            /// </summary>
            public class Flag
            {
                public string FlagDefinitionId { get; set; }
                public string FlagGroupDefinitionId { get; set; }
                public string Color { get; set; }

                public Flag()
                {
                }
            }
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-Flags-ApiOrdersWithFlagUpdate
        /// </summary>
        [System.Obsolete]
        public class SetFlag_Request
        {
            /// <summary>
            /// The whole class is marked obsolete, so building this request raises a compiler
            /// warning.
            /// </summary>
            public string orderId { get; set; }
            public string flagId { get; set; }
            public string comment { get; set; }

            public SetFlag_Request()
            {
            }
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-Orders-ApiOrdersStatusUpdate
        /// </summary>
        public class SetStatus_Request
        {
            /// <summary>
            /// Has the same three members as SetFlag_Request, flagId included, so the status change
            /// is sent with its id under the name flagId.
            /// </summary>
            public string orderId { get; set; }
            public string flagId { get; set; }
            public string comment { get; set; }

            public SetStatus_Request()
            {
            }
        }

        /// <summary>
        /// https://api.powerhub.pl/api-doc/index.html#api-Orders-ApiOrdersAttachmentsNew
        /// </summary>
        public class AddAttachment_Request
        {
            public string id { get; set; }
            public string orderId { get; set; }
            public string fileName { get; set; }
            public int type { get; set; }
            /// <summary>
            /// File content travels as Base64 text, which takes four characters for every three
            /// bytes. A 300-byte file becomes 400 characters, so payload size grows by about a
            /// third.
            /// </summary>
            public string base64Data { get; set; }

            public AddAttachment_Request()
            {
            }
        }
    }
}

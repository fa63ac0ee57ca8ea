/*
 * Holds the JSON shapes for order returns and for creating orders. StoreOrderReturn.Response is
 * one page of returns with the same paging fields as PageResponse. Each OrderReturn points back to
 * its order by _id and no, and lists the returned products with their deductions.
 * CreateOrder.CreateOrderPayload is the body sent to create an order, and CreateOrderResponse
 * carries a success flag plus the resulting order in the Orders.Order shape. These nested types
 * are separate from the like-named ones in Orders, so a change to one set does not reach the
 * other.
 */
namespace Selesto.Client.Types
{
    public class StoreOrderReturn
    {
        public class Response
        {
            public int total { get; set; }
            public int page { get; set; }
            public int pageSize { get; set; }
            public int maxPage { get; set; }
            public OrderReturn[] results { get; set; }
        }

        public class OrderReturn
        {
            public string _id { get; set; }
            public string no { get; set; }
            public long createdAt { get; set; }
            public long updatedAt { get; set; }
            public Order order { get; set; }
            public Product[] products { get; set; }
            public decimal delivery { get; set; }
            public decimal value { get; set; }
            public Pickupprice pickupPrice { get; set; }
            /// <summary>
            /// Json.NET falls back to case-insensitive name matching, so a lower-case status key in
            /// the JSON still fills this property.
            /// </summary>
            public string Status { get; set; }
        }

        public class Order
        {
            public string _id { get; set; }
            public string no { get; set; }
        }

        public class Pickupprice
        {
            public decimal brutto { get; set; }
            /// <summary>
            /// Read as an int, unlike Deduction.vat, which is a decimal.
            /// </summary>
            public int vat { get; set; }
        }

        public class Product
        {
            public int returnCount { get; set; }
            public string id { get; set; }
            public string variantHash { get; set; }
            public Deduction deduction { get; set; }
            public decimal value { get; set; }
            public string name { get; set; }
        }

        public class Deduction
        {
            public decimal brutto { get; set; }
            public decimal vat { get; set; }
            public string reason { get; set; }
        }
    }

    /// <summary>
    /// Declared without an access modifier, so this class is internal, while StoreOrderReturn is
    /// public.
    /// </summary>
    class CreateOrder
    {
        public class CreateOrderResponse
        {
            public bool success { get; set; }
            /// <summary>
            /// Uses the full Orders.Order model, not the smaller StoreOrderReturn.Order.
            /// </summary>
            public Orders.Order order { get; set; }
        }

        public class CreateOrderPayload
        {
            public string externalId { get; set; }
            public string status { get; set; }
            public Total total { get; set; }
            public Payment payment { get; set; }
            public Delivery delivery { get; set; }
            public Product[] products { get; set; }
            public Address address { get; set; }
            public User user { get; set; }
            public Options options { get; set; }
        }

        public class Total
        {
            public decimal rate { get; set; }
            public decimal brutto { get; set; }
            public decimal vat { get; set; }
            public decimal delivery { get; set; }
            public string currency { get; set; }
        }

        public class Payment
        {
            public string name { get; set; }
            public string type { get; set; }
        }

        public class Delivery
        {
            public string name { get; set; }
            public Price price { get; set; }
        }

        public class Price
        {
            public decimal vat { get; set; }
            public decimal brutto { get; set; }
        }

        public class Address
        {
            public Ship ship { get; set; }
            /// <summary>
            /// Defaults to an empty Invoice, so unless it is replaced the payload carries
            /// "invoice": {} rather than null.
            /// </summary>
            public Invoice invoice { get; set; } = new Invoice();
        }

        public class Ship
        {
            public string name { get; set; }
            public string street { get; set; }
            public string number { get; set; }
            public string apartment { get; set; }
            public string city { get; set; }
            public string postCode { get; set; }
            public string country { get; set; }
            public string phone { get; set; }
        }

        /// <summary>
        /// Has no members, so it always serializes as {}.
        /// </summary>
        public class Invoice
        {
        }

        public class User
        {
           public string name { get; set; }
           public string email { get; set; }
        }

        /// <summary>
        /// Each flag is false unless set, so a payload built without touching Options has
        /// updateStock, validateStock and sendConfirmation all false.
        /// </summary>
        public class Options
        {
            public bool updateStock { get; set; }
            public bool validateStock { get; set; }
            public bool sendConfirmation { get; set; }
        }

        /// <summary>
        /// Inherits code, code2 and code3 from IIdField, so each line is serialized with those
        /// codes next to price, name and quantity. quantity is a decimal here, unlike the int in
        /// Orders.Product.
        /// </summary>
        public class Product : IIdField
        {
           public OrderPositionPrice price { get; set; }
           public string name { get; set; }
           public decimal quantity { get; set; }
        }

        public class OrderPositionPrice
        {
            public decimal brutto { get; set; }
            public decimal vat { get; set; }
        }
    }
}

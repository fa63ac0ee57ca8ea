/*
 * Models an order as returned by the store API, for Json.NET to fill. It covers the order header,
 * shipping and invoice addresses, buyer and company details, totals, payment, delivery with its
 * price, line items and staff comments. Invoice adds nothing to Ship, so both addresses accept the
 * same fields. Product lines inherit the IIdField codes, so GetCode with a ProductIdFields value
 * picks the product code of a line.
 */
namespace Selesto.Client.Types
{
    public class Orders
    {
        public class Order
        {
            public string _id { get; set; }
            public string no { get; set; }
            public string lang { get; set; }
            /// <summary>
            /// createdAt, updatedAt and paidAt are read as integers, while
            /// EmployeeComment.timestamp is kept as a raw string.
            /// </summary>
            public long createdAt { get; set; }
            public long updatedAt { get; set; }
            public bool paid { get; set; }
            public long paidAt { get; set; }
            public string status { get; set; }
            public string comment { get; set; }
            public Address address { get; set; }
            public User user { get; set; }
            public Total total { get; set; }
            public Payment payment { get; set; }
            public Delivery delivery { get; set; }
            public Product[] products { get; set; }
            public EmployeeComment[] employeeComment { get; set; }
        }

        public class Address
        {
            public Ship ship { get; set; }
            public Invoice invoice { get; set; }
        }

        public class Ship
        {
            public string apartment { get; set; }
            public string city { get; set; }
            public string country { get; set; }
            public string name { get; set; }
            public string number { get; set; }
            public string phone { get; set; }
            public string postCode { get; set; }
            public string street { get; set; }
        }

        /// <summary>
        /// Inherits every Ship field, so an invoice address is read with the same property names as
        /// a shipping address.
        /// </summary>
        public class Invoice : Ship
        {
        }

        public class User
        {
            public string id { get; set; }
            public string name { get; set; }
            public string email { get; set; }
            public CompanyDetails companyDetails { get; set; }
        }

        public class EmployeeComment
        {
            public string text { get; set; }
            public string timestamp { get; set; }
            public string author { get; set; }
        }

        public class CompanyDetails
        {
            public string name { get; set; }
            public string nip { get; set; }
        }

        public class Total
        {
            public string currency { get; set; }
            public decimal brutto { get; set; }
            public decimal delivery { get; set; }
            public decimal vat { get; set; }
            public decimal giftCardValue { get; set; }
            public decimal rate { get; set; }
            public decimal usedPoints { get; set; }
            /// <summary>
            /// Nullable, so a missing or null value stays null instead of becoming 0; the other
            /// totals read as 0 when their key is missing.
            /// </summary>
            public decimal? codeDiscount{ get; set; }
        }

        public class Payment
        {
            public string name { get; set; }
            public string type { get; set; }
        }

        public class Delivery
        {
            public string name { get; set; }
            public string type { get; set; }
            public Price price { get; set; }
        }

        public class Product : IIdField
        {
            public string id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// Declared as int, whereas the create-order payload uses a decimal quantity.
            /// </summary>
            public int quantity { get; set; }
            public string type { get; set; }
            public string variantHash { get; set; }
            public string manufacturer { get; set; }
            public decimal weight { get; set; }
            public Price price { get; set; }
            public string variantText { get; set; }
        }

        public class Price
        {
            public decimal brutto { get; set; }
            public decimal netto { get; set; }
            /// <summary>
            /// discount is text, while discountValue and discountValueNetto are nullable numbers
            /// that stay null when the reply omits them or sends null.
            /// </summary>
            public string discount { get; set; }
            public decimal? discountValue { get; set; }
            public decimal? discountValueNetto { get; set; }
            public decimal vat { get; set; }
            public string currency { get; set; }
            public decimal currencyBrutto { get; set; }
        }
    }
}

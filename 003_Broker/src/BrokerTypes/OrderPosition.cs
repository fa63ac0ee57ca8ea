/*
 * Describes one order line. Its extended properties are kept as the JSON string
 * ExtendedProperties_Json and are parsed once, on first read, into the dictionary cached in
 * _ExtendedProperties. Later edits to either side are not carried over to the other.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
    public class OrderPosition : ICloneable
    {
        /// <summary>
        /// XmlEnum names equal the member names, so the XML text matches the C# names.
        /// </summary>
        public enum PositionType { [XmlEnum(Name = "Product")] Product, [XmlEnum(Name = "Shipping")] Shipping, [XmlEnum(Name = "AdditionalCost")] AdditionalCost }

        /// <summary>
        /// Null means the JSON has not been parsed yet.
        /// </summary>
        [JsonIgnore][XmlIgnore]
        public Dictionary<string, object> _ExtendedProperties;
        public string symbol { get; set; }
        public string name { get; set; }
        /// <summary>
        /// remote_id to identyfikator produktu w sklepie www, a nie nagłówka zamówienia. 
        /// </summary>
        public long? remote_id { get; set; }
        /// <summary>
        /// remote_line_id to numer pozycji (wiersza) w zamówieniu. Musi być identyczny  / zgodny z wewnętrznym identyfikatorem pozycji w zamówieniu u dostawcy (w sklepie www). 
        /// </summary>
        public long? remote_line_id { get; set; }
        public Price Price { get; set; }
        public Price OriginalPrice { get; set; }
        public string notes { get; set; }
        public PositionType? type { get; set; }
        public decimal quantity { get; set; }
        public string vat_code { get; set; }
        public string unit { get; set; }
        public decimal? discount { get; set; }

        public string ExtendedProperties_Json { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public Dictionary<string, object> ExtendedProperties
        {
            get
            {
                if (_ExtendedProperties == null)
                {
                    // Invalid JSON is swallowed and leaves an empty dictionary, which is cached
                    // like a successful result.
                    if (!string.IsNullOrEmpty(ExtendedProperties_Json)) {
                        try {
                            _ExtendedProperties = JsonConvert.DeserializeObject<Dictionary<string, object>>(ExtendedProperties_Json);
                        } catch { }
                    }
                    _ExtendedProperties = _ExtendedProperties ?? new Dictionary<string, object>();
                }
                return _ExtendedProperties;
            }
        }

        public OrderPosition()
        {
            type = PositionType.Product;
            // Price starts non-null, while OriginalPrice stays null.
            Price = new Price();
        }

        public object Clone()
        {
            // Shallow copy: the clone shares Price, OriginalPrice and the cached dictionary with
            // the original.
            return this.MemberwiseClone();
        }

        public override string ToString()
        {
            // The F format prints the enum member name, and a null type prints as empty.
            return String.Format("[{0:F}] [{1}] {2}, {3} x {4}", this.type, this.symbol, this.name, this.Price, this.quantity);
        }
    }
}

/*
 * Describes a product moving between the ERP and a store, in a form XmlSerializer and Json.NET can
 * handle. Extra data has three homes: the ExtendedProperties XML element, the extra_fields
 * dictionary, and the ExtendedProperties_Json string, which the two JSON helpers edit and read key
 * by key. ReplaceHtmlEntities decodes the text fields in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Net;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Broker.BrokerTypes
{
    public class Product : ICloneable
    {
        /// <summary>
        /// Product ID as remote system ID (assigned by platform/store like WooCommerce)
        /// </summary>
        public long? id { get; set; }

        #region parametry do odczytu

        /// <summary>
        /// ID_IAI
        /// </summary>
        [XmlIgnore]
        public List<long> ids { get; set; }

        #endregion

        /// <summary>
        /// Product ID in Comarch ERP
        /// </summary>
        public long? local_id { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string short_description { get; set; }
        public string category { get; set; }
        public string ean { get; set; }
        public List<int> categories { get; set; }
        public bool? is_variant { get; set; }
        public long? parent_id { get; set; }
        public Price Price { get; set; }
        public Price PromoPrice { get; set; }
        public Price WholesalePrice { get; set; }
        public List<ProductStock> ProductStock { get; set; }
        public List<IdNamePair> ProductAviability { get; set; }

        /// <summary>
        /// Excluded from XML because XmlSerializer cannot serialize a Dictionary; extra_fields is
        /// excluded for the same reason.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, Price> PriceMapping { get; set; }

        public List<string> image_urls { get; set; }

        /// <summary>
        /// Raw image bytes, which XmlSerializer writes as base64.
        /// </summary>
        public List<byte[]> images { get; set; }
        public decimal? quantity { get; set; }
        public string unit { get; set; }
        public decimal? weight { get; set; }
        public List<IdNamePair> attributes { get; set; }

        public bool enabled { get; set; }
        public bool is_pack { get; set; }

        public string model { get; set; }

        public string manufacturer { get; set; }

        public string manufacturer_code { get; set; }

        public string url { get; set; }

        public string attribute_set { get; set; }

        #region Pola wykorzystywane przy aktualizacji powiązań z "konfiguratora_produktu" przez Broker -> Comarch

        public XElement ExtendedProperties { get; set; }

        public string ExtendedProperties_Json { get; set; }

        [XmlIgnore]
        public Dictionary<string, object> extra_fields { get; set; }

        public List<string> extra_eans { get; set; }
        #endregion

        /// <summary>
        /// Collections and Price are created here. categories, ProductStock, ProductAviability,
        /// PriceMapping, PromoPrice, WholesalePrice and ids stay null, so readers must check them.
        /// </summary>
        public Product()
        {
            images = new List<byte[]>();
            image_urls = new List<string>();
            this.Price = new Price();
            attributes = new List<IdNamePair>();
            ExtendedProperties = new XElement("ExtendedProperties");
            extra_fields = new Dictionary<string, object>();
            extra_eans = new List<string>();
        }

        public object Clone()
        {
            // Shallow copy: lists, prices and the XML element are shared with the original.
            return MemberwiseClone();
        }

        public void SetExtendedProperties_Json(string key, object value)
        {
            // Starting from empty, setting "color" to "red" gives {"color": "red"}, and a null
            // value stores a JSON null. Existing invalid JSON makes JObject.Parse throw, unlike
            // the getter.
            if (string.IsNullOrEmpty(ExtendedProperties_Json))
            {
                ExtendedProperties_Json = "{}";
            }
            var properties = JObject.Parse(ExtendedProperties_Json);
            properties[key] = value != null ? JToken.FromObject(value) : null;
            // JToken.ToString writes indented JSON.
            ExtendedProperties_Json = properties.ToString();
        }

        public Dictionary<string, object> GetExtendedProperties_Json()
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            // Invalid JSON is swallowed, and the text "null" deserializes to null; both cases end
            // as an empty dictionary. Each call returns a fresh dictionary, so edits to it are not
            // saved.
            if (!string.IsNullOrEmpty(ExtendedProperties_Json))
            {
                try {
                    result = JsonConvert.DeserializeObject<Dictionary<string,object>>(ExtendedProperties_Json);
                } catch { }
            }
            return result ?? new Dictionary<string, object>();
        }

        #region HtmlEntities
        /// <summary>
        /// Decoding runs again on each call, so "&amp;amp;lt;" becomes "&amp;lt;" and then "&lt;".
        /// </summary>
        public void ReplaceHtmlEntities() {
            this.name = ReplaceHtmlEntites(this.name);
            this.description = ReplaceHtmlEntites(this.description);
            this.short_description = ReplaceHtmlEntites(this.short_description);

        }

        public static string ReplaceHtmlEntites(string s)
        {
            // Null passes through unchanged.
            if (s == null) return s;
            return WebUtility.HtmlDecode(s);
        }
        #endregion
    }
}

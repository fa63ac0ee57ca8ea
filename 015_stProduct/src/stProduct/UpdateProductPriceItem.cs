/*
 * One price update for a product in a given currency and tax. It has netto and brutto variants of
 * the price, the old price and three wholesale tiers. Every amount is a non-nullable double paired
 * with its own Specified flag, so a caller sends only the amounts it sets and the rest stay out of
 * the message.
 */
namespace stProduct {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateProductPriceItem {
        /// <summary>
        /// product_id, currency_id and tax_id are xsd:integer values held as strings, because that
        /// type has no fixed size limit.
        /// </summary>
        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string product_id { get; set; }

        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string currency_id { get; set; }

        [global::System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string tax_id { get; set; }

        public double price { get; set; }
        
        /// <summary>
        /// The serializer writes price only when priceSpecified is true. A price of 0 with the flag
        /// false is not sent at all, while 0 with the flag true is sent as zero.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified { get; set; }

        public double old_price { get; set; }
        
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_priceSpecified { get; set; }

        public double wholesale_a_netto { get; set; }
        
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_nettoSpecified { get; set; }

        public double wholesale_b_netto { get; set; }
        
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_nettoSpecified { get; set; }

        public double wholesale_c_netto { get; set; }
        
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_nettoSpecified { get; set; }

        /// <summary>
        /// The brutto fields repeat the same pairs, and each flag is independent. Setting
        /// price_bruttoSpecified sends only price_brutto, never price.
        /// </summary>
        public double price_brutto { get; set; }
        
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_bruttoSpecified { get; set; }

        public double old_price_brutto { get; set; }
        
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_price_bruttoSpecified { get; set; }

        public double wholesale_a_brutto { get; set; }
        
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_bruttoSpecified { get; set; }

        public double wholesale_b_brutto { get; set; }
        
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_bruttoSpecified { get; set; }

        public double wholesale_c_brutto { get; set; }
        
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_bruttoSpecified { get; set; }
    }
}

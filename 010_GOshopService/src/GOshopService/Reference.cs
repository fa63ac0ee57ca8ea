#pragma warning disable 1591

namespace GOshopService {
    
    
    /// <summary>
    /// Represents a raw json attribute for product
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://goshop.pl/soapapi")]
    public partial class ProductFeature {
        
        private ProductFeatureDictionary[] dictionariesField;
        
        private string featureNameField;
        
        private int featureIdField;

        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public ProductFeatureDictionary[] Dictionaries {
            get {
                return this.dictionariesField;
            }
            set {
                this.dictionariesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FeatureName {
            get {
                return this.featureNameField;
            }
            set {
                this.featureNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int FeatureId {
            get {
                return this.featureIdField;
            }
            set {
                this.featureIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Represents a variant "dictionary" value
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://goshop.pl/soapapi")]
    public partial class ProductFeatureDictionary {
        
        private string featureNameField;
        
        private string dictionaryValueField;
        
        private int featureIdField;
        
        private int dictionaryIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FeatureName {
            get {
                return this.featureNameField;
            }
            set {
                this.featureNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DictionaryValue {
            get {
                return this.dictionaryValueField;
            }
            set {
                this.dictionaryValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int FeatureId {
            get {
                return this.featureIdField;
            }
            set {
                this.featureIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int DictionaryId {
            get {
                return this.dictionaryIdField;
            }
            set {
                this.dictionaryIdField = value;
            }
        }
    }
}

#pragma warning restore 1591

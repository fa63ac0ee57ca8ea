namespace stProduct {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetProductPriceResponse {
        
        private string product_idField;
        
        private string currency_idField;
        
        private string tax_idField;
        
        private double priceField;
        
        private bool priceFieldSpecified;
        
        private double old_priceField;
        
        private bool old_priceFieldSpecified;
        
        private double wholesale_a_nettoField;
        
        private bool wholesale_a_nettoFieldSpecified;
        
        private double wholesale_b_nettoField;
        
        private bool wholesale_b_nettoFieldSpecified;
        
        private double wholesale_c_nettoField;
        
        private bool wholesale_c_nettoFieldSpecified;
        
        private double price_bruttoField;
        
        private bool price_bruttoFieldSpecified;
        
        private double old_price_bruttoField;
        
        private bool old_price_bruttoFieldSpecified;
        
        private double wholesale_a_bruttoField;
        
        private bool wholesale_a_bruttoFieldSpecified;
        
        private double wholesale_b_bruttoField;
        
        private bool wholesale_b_bruttoFieldSpecified;
        
        private double wholesale_c_bruttoField;
        
        private bool wholesale_c_bruttoFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string currency_id {
            get {
                return this.currency_idField;
            }
            set {
                this.currency_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string tax_id {
            get {
                return this.tax_idField;
            }
            set {
                this.tax_idField = value;
            }
        }
        
        /// <remarks/>
        public double price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double old_price {
            get {
                return this.old_priceField;
            }
            set {
                this.old_priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_priceSpecified {
            get {
                return this.old_priceFieldSpecified;
            }
            set {
                this.old_priceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_a_netto {
            get {
                return this.wholesale_a_nettoField;
            }
            set {
                this.wholesale_a_nettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_nettoSpecified {
            get {
                return this.wholesale_a_nettoFieldSpecified;
            }
            set {
                this.wholesale_a_nettoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_b_netto {
            get {
                return this.wholesale_b_nettoField;
            }
            set {
                this.wholesale_b_nettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_nettoSpecified {
            get {
                return this.wholesale_b_nettoFieldSpecified;
            }
            set {
                this.wholesale_b_nettoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_c_netto {
            get {
                return this.wholesale_c_nettoField;
            }
            set {
                this.wholesale_c_nettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_nettoSpecified {
            get {
                return this.wholesale_c_nettoFieldSpecified;
            }
            set {
                this.wholesale_c_nettoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double price_brutto {
            get {
                return this.price_bruttoField;
            }
            set {
                this.price_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_bruttoSpecified {
            get {
                return this.price_bruttoFieldSpecified;
            }
            set {
                this.price_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double old_price_brutto {
            get {
                return this.old_price_bruttoField;
            }
            set {
                this.old_price_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_price_bruttoSpecified {
            get {
                return this.old_price_bruttoFieldSpecified;
            }
            set {
                this.old_price_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_a_brutto {
            get {
                return this.wholesale_a_bruttoField;
            }
            set {
                this.wholesale_a_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_bruttoSpecified {
            get {
                return this.wholesale_a_bruttoFieldSpecified;
            }
            set {
                this.wholesale_a_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_b_brutto {
            get {
                return this.wholesale_b_bruttoField;
            }
            set {
                this.wholesale_b_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_bruttoSpecified {
            get {
                return this.wholesale_b_bruttoFieldSpecified;
            }
            set {
                this.wholesale_b_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_c_brutto {
            get {
                return this.wholesale_c_bruttoField;
            }
            set {
                this.wholesale_c_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_bruttoSpecified {
            get {
                return this.wholesale_c_bruttoFieldSpecified;
            }
            set {
                this.wholesale_c_bruttoFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetProductPrice {
        
        private string _session_hashField;
        
        private string product_idField;
        
        private string currency_idField;
        
        /// <remarks/>
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string currency_id {
            get {
                return this.currency_idField;
            }
            set {
                this.currency_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class UpdateProductPriceResponse {
        
        private string _updateField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string _update {
            get {
                return this._updateField;
            }
            set {
                this._updateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class UpdateProductPrice {
        
        private string _session_hashField;
        
        private string product_idField;
        
        private string currency_idField;
        
        private string tax_idField;
        
        private double priceField;
        
        private bool priceFieldSpecified;
        
        private double old_priceField;
        
        private bool old_priceFieldSpecified;
        
        private double wholesale_a_nettoField;
        
        private bool wholesale_a_nettoFieldSpecified;
        
        private double wholesale_b_nettoField;
        
        private bool wholesale_b_nettoFieldSpecified;
        
        private double wholesale_c_nettoField;
        
        private bool wholesale_c_nettoFieldSpecified;
        
        private double price_bruttoField;
        
        private bool price_bruttoFieldSpecified;
        
        private double old_price_bruttoField;
        
        private bool old_price_bruttoFieldSpecified;
        
        private double wholesale_a_bruttoField;
        
        private bool wholesale_a_bruttoFieldSpecified;
        
        private double wholesale_b_bruttoField;
        
        private bool wholesale_b_bruttoFieldSpecified;
        
        private double wholesale_c_bruttoField;
        
        private bool wholesale_c_bruttoFieldSpecified;
        
        /// <remarks/>
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string currency_id {
            get {
                return this.currency_idField;
            }
            set {
                this.currency_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string tax_id {
            get {
                return this.tax_idField;
            }
            set {
                this.tax_idField = value;
            }
        }
        
        /// <remarks/>
        public double price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double old_price {
            get {
                return this.old_priceField;
            }
            set {
                this.old_priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_priceSpecified {
            get {
                return this.old_priceFieldSpecified;
            }
            set {
                this.old_priceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_a_netto {
            get {
                return this.wholesale_a_nettoField;
            }
            set {
                this.wholesale_a_nettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_nettoSpecified {
            get {
                return this.wholesale_a_nettoFieldSpecified;
            }
            set {
                this.wholesale_a_nettoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_b_netto {
            get {
                return this.wholesale_b_nettoField;
            }
            set {
                this.wholesale_b_nettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_nettoSpecified {
            get {
                return this.wholesale_b_nettoFieldSpecified;
            }
            set {
                this.wholesale_b_nettoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_c_netto {
            get {
                return this.wholesale_c_nettoField;
            }
            set {
                this.wholesale_c_nettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_nettoSpecified {
            get {
                return this.wholesale_c_nettoFieldSpecified;
            }
            set {
                this.wholesale_c_nettoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double price_brutto {
            get {
                return this.price_bruttoField;
            }
            set {
                this.price_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_bruttoSpecified {
            get {
                return this.price_bruttoFieldSpecified;
            }
            set {
                this.price_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double old_price_brutto {
            get {
                return this.old_price_bruttoField;
            }
            set {
                this.old_price_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_price_bruttoSpecified {
            get {
                return this.old_price_bruttoFieldSpecified;
            }
            set {
                this.old_price_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_a_brutto {
            get {
                return this.wholesale_a_bruttoField;
            }
            set {
                this.wholesale_a_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_bruttoSpecified {
            get {
                return this.wholesale_a_bruttoFieldSpecified;
            }
            set {
                this.wholesale_a_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_b_brutto {
            get {
                return this.wholesale_b_bruttoField;
            }
            set {
                this.wholesale_b_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_bruttoSpecified {
            get {
                return this.wholesale_b_bruttoFieldSpecified;
            }
            set {
                this.wholesale_b_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_c_brutto {
            get {
                return this.wholesale_c_bruttoField;
            }
            set {
                this.wholesale_c_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_bruttoSpecified {
            get {
                return this.wholesale_c_bruttoFieldSpecified;
            }
            set {
                this.wholesale_c_bruttoFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class AddProductPriceResponse {
        
        private string product_idField;
        
        private string currency_idField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string currency_id {
            get {
                return this.currency_idField;
            }
            set {
                this.currency_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class AddProductPrice {
        
        private string _session_hashField;
        
        private string product_idField;
        
        private string currency_idField;
        
        private string tax_idField;
        
        private double priceField;
        
        private bool priceFieldSpecified;
        
        private double old_priceField;
        
        private bool old_priceFieldSpecified;
        
        private double wholesale_a_nettoField;
        
        private bool wholesale_a_nettoFieldSpecified;
        
        private double wholesale_b_nettoField;
        
        private bool wholesale_b_nettoFieldSpecified;
        
        private double wholesale_c_nettoField;
        
        private bool wholesale_c_nettoFieldSpecified;
        
        private double price_bruttoField;
        
        private bool price_bruttoFieldSpecified;
        
        private double old_price_bruttoField;
        
        private bool old_price_bruttoFieldSpecified;
        
        private double wholesale_a_bruttoField;
        
        private bool wholesale_a_bruttoFieldSpecified;
        
        private double wholesale_b_bruttoField;
        
        private bool wholesale_b_bruttoFieldSpecified;
        
        private double wholesale_c_bruttoField;
        
        private bool wholesale_c_bruttoFieldSpecified;
        
        /// <remarks/>
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string currency_id {
            get {
                return this.currency_idField;
            }
            set {
                this.currency_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string tax_id {
            get {
                return this.tax_idField;
            }
            set {
                this.tax_idField = value;
            }
        }
        
        /// <remarks/>
        public double price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double old_price {
            get {
                return this.old_priceField;
            }
            set {
                this.old_priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_priceSpecified {
            get {
                return this.old_priceFieldSpecified;
            }
            set {
                this.old_priceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_a_netto {
            get {
                return this.wholesale_a_nettoField;
            }
            set {
                this.wholesale_a_nettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_nettoSpecified {
            get {
                return this.wholesale_a_nettoFieldSpecified;
            }
            set {
                this.wholesale_a_nettoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_b_netto {
            get {
                return this.wholesale_b_nettoField;
            }
            set {
                this.wholesale_b_nettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_nettoSpecified {
            get {
                return this.wholesale_b_nettoFieldSpecified;
            }
            set {
                this.wholesale_b_nettoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_c_netto {
            get {
                return this.wholesale_c_nettoField;
            }
            set {
                this.wholesale_c_nettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_nettoSpecified {
            get {
                return this.wholesale_c_nettoFieldSpecified;
            }
            set {
                this.wholesale_c_nettoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double price_brutto {
            get {
                return this.price_bruttoField;
            }
            set {
                this.price_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_bruttoSpecified {
            get {
                return this.price_bruttoFieldSpecified;
            }
            set {
                this.price_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double old_price_brutto {
            get {
                return this.old_price_bruttoField;
            }
            set {
                this.old_price_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_price_bruttoSpecified {
            get {
                return this.old_price_bruttoFieldSpecified;
            }
            set {
                this.old_price_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_a_brutto {
            get {
                return this.wholesale_a_bruttoField;
            }
            set {
                this.wholesale_a_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_bruttoSpecified {
            get {
                return this.wholesale_a_bruttoFieldSpecified;
            }
            set {
                this.wholesale_a_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_b_brutto {
            get {
                return this.wholesale_b_bruttoField;
            }
            set {
                this.wholesale_b_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_bruttoSpecified {
            get {
                return this.wholesale_b_bruttoFieldSpecified;
            }
            set {
                this.wholesale_b_bruttoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double wholesale_c_brutto {
            get {
                return this.wholesale_c_bruttoField;
            }
            set {
                this.wholesale_c_bruttoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_bruttoSpecified {
            get {
                return this.wholesale_c_bruttoFieldSpecified;
            }
            set {
                this.wholesale_c_bruttoFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class UpdateProductI18nResponse {
        
        private string _updateField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string _update {
            get {
                return this._updateField;
            }
            set {
                this._updateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class UpdateProductI18n {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private string idField;
        
        private string nameField;
        
        private string urlField;
        
        private string short_descriptionField;
        
        private string descriptionField;
        
        private string description2Field;
        
        private string attributes_labelField;
        
        private string uomField;
        
        private string execution_timeField;
        
        /// <remarks/>
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        /// <remarks/>
        public string _culture {
            get {
                return this._cultureField;
            }
            set {
                this._cultureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        public string short_description {
            get {
                return this.short_descriptionField;
            }
            set {
                this.short_descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string description2 {
            get {
                return this.description2Field;
            }
            set {
                this.description2Field = value;
            }
        }
        
        /// <remarks/>
        public string attributes_label {
            get {
                return this.attributes_labelField;
            }
            set {
                this.attributes_labelField = value;
            }
        }
        
        /// <remarks/>
        public string uom {
            get {
                return this.uomField;
            }
            set {
                this.uomField = value;
            }
        }
        
        /// <remarks/>
        public string execution_time {
            get {
                return this.execution_timeField;
            }
            set {
                this.execution_timeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetProductI18nListResponse {
        
        private string _cultureField;
        
        private bool _is_translatedField;
        
        private bool _is_translatedFieldSpecified;
        
        private string idField;
        
        private string activeField;
        
        private string nameField;
        
        private string urlField;
        
        private string short_descriptionField;
        
        private string descriptionField;
        
        private string description2Field;
        
        private string attributes_labelField;
        
        private string uomField;
        
        private string execution_timeField;
        
        /// <remarks/>
        public string _culture {
            get {
                return this._cultureField;
            }
            set {
                this._cultureField = value;
            }
        }
        
        /// <remarks/>
        public bool _is_translated {
            get {
                return this._is_translatedField;
            }
            set {
                this._is_translatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _is_translatedSpecified {
            get {
                return this._is_translatedFieldSpecified;
            }
            set {
                this._is_translatedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        public string short_description {
            get {
                return this.short_descriptionField;
            }
            set {
                this.short_descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string description2 {
            get {
                return this.description2Field;
            }
            set {
                this.description2Field = value;
            }
        }
        
        /// <remarks/>
        public string attributes_label {
            get {
                return this.attributes_labelField;
            }
            set {
                this.attributes_labelField = value;
            }
        }
        
        /// <remarks/>
        public string uom {
            get {
                return this.uomField;
            }
            set {
                this.uomField = value;
            }
        }
        
        /// <remarks/>
        public string execution_time {
            get {
                return this.execution_timeField;
            }
            set {
                this.execution_timeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetProductI18nList {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private bool _is_translatedField;
        
        private bool _is_translatedFieldSpecified;
        
        private string _offsetField;
        
        private string _limitField;
        
        private System.DateTime _modified_fromField;
        
        private bool _modified_fromFieldSpecified;
        
        private System.DateTime _modified_toField;
        
        private bool _modified_toFieldSpecified;
        
        private string activeField;
        
        /// <remarks/>
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        /// <remarks/>
        public string _culture {
            get {
                return this._cultureField;
            }
            set {
                this._cultureField = value;
            }
        }
        
        /// <remarks/>
        public bool _is_translated {
            get {
                return this._is_translatedField;
            }
            set {
                this._is_translatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _is_translatedSpecified {
            get {
                return this._is_translatedFieldSpecified;
            }
            set {
                this._is_translatedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string _offset {
            get {
                return this._offsetField;
            }
            set {
                this._offsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string _limit {
            get {
                return this._limitField;
            }
            set {
                this._limitField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime _modified_from {
            get {
                return this._modified_fromField;
            }
            set {
                this._modified_fromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _modified_fromSpecified {
            get {
                return this._modified_fromFieldSpecified;
            }
            set {
                this._modified_fromFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime _modified_to {
            get {
                return this._modified_toField;
            }
            set {
                this._modified_toField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _modified_toSpecified {
            get {
                return this._modified_toFieldSpecified;
            }
            set {
                this._modified_toFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class CountProductI18nResponse {
        
        private string _countField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string _count {
            get {
                return this._countField;
            }
            set {
                this._countField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class CountProductI18n {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private bool _is_translatedField;
        
        private bool _is_translatedFieldSpecified;
        
        private string activeField;
        
        /// <remarks/>
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        /// <remarks/>
        public string _culture {
            get {
                return this._cultureField;
            }
            set {
                this._cultureField = value;
            }
        }
        
        /// <remarks/>
        public bool _is_translated {
            get {
                return this._is_translatedField;
            }
            set {
                this._is_translatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _is_translatedSpecified {
            get {
                return this._is_translatedFieldSpecified;
            }
            set {
                this._is_translatedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class UpdateProductByCodeResponse {
        
        private string _updateField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string _update {
            get {
                return this._updateField;
            }
            set {
                this._updateField = value;
            }
        }
    }
}

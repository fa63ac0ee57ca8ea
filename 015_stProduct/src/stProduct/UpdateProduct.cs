namespace stProduct {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateProductByCode {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private string codeField;
        
        private string nameField;
        
        private double priceField;
        
        private bool priceFieldSpecified;
        
        private double price_bruttoField;
        
        private bool price_bruttoFieldSpecified;
        
        private string category_idField;
        
        private string producer_idField;
        
        private string activeField;
        
        private string short_descriptionField;
        
        private string descriptionField;
        
        private string tax_idField;
        
        private double stockField;
        
        private bool stockFieldSpecified;
        
        private string availability_idField;
        
        private double wholesale_a_nettoField;
        
        private bool wholesale_a_nettoFieldSpecified;
        
        private double wholesale_b_nettoField;
        
        private bool wholesale_b_nettoFieldSpecified;
        
        private double wholesale_c_nettoField;
        
        private bool wholesale_c_nettoFieldSpecified;
        
        private string product_optionsField;
        
        private double weightField;
        
        private bool weightFieldSpecified;
        
        private double wholesale_a_bruttoField;
        
        private bool wholesale_a_bruttoFieldSpecified;
        
        private double wholesale_b_bruttoField;
        
        private bool wholesale_b_bruttoFieldSpecified;
        
        private double wholesale_c_bruttoField;
        
        private bool wholesale_c_bruttoFieldSpecified;
        
        private double old_priceField;
        
        private bool old_priceFieldSpecified;
        
        private double old_price_bruttoField;
        
        private bool old_price_bruttoFieldSpecified;
        
        private string urlField;
        
        private string uomField;
        
        private string is_stock_validatedField;
        
        private string man_codeField;
        
        private string points_valueField;
        
        private string points_earnField;
        
        private string points_onlyField;
        
        private double widthField;
        
        private bool widthFieldSpecified;
        
        private double heightField;
        
        private bool heightFieldSpecified;
        
        private double depthField;
        
        private bool depthFieldSpecified;
        
        private string priorityField;
        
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
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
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
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string category_id {
            get {
                return this.category_idField;
            }
            set {
                this.category_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string producer_id {
            get {
                return this.producer_idField;
            }
            set {
                this.producer_idField = value;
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
        public double stock {
            get {
                return this.stockField;
            }
            set {
                this.stockField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stockSpecified {
            get {
                return this.stockFieldSpecified;
            }
            set {
                this.stockFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string availability_id {
            get {
                return this.availability_idField;
            }
            set {
                this.availability_idField = value;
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
        public string product_options {
            get {
                return this.product_optionsField;
            }
            set {
                this.product_optionsField = value;
            }
        }
        
        /// <remarks/>
        public double weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool weightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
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
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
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
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string is_stock_validated {
            get {
                return this.is_stock_validatedField;
            }
            set {
                this.is_stock_validatedField = value;
            }
        }
        
        /// <remarks/>
        public string man_code {
            get {
                return this.man_codeField;
            }
            set {
                this.man_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string points_value {
            get {
                return this.points_valueField;
            }
            set {
                this.points_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string points_earn {
            get {
                return this.points_earnField;
            }
            set {
                this.points_earnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string points_only {
            get {
                return this.points_onlyField;
            }
            set {
                this.points_onlyField = value;
            }
        }
        
        /// <remarks/>
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool heightSpecified {
            get {
                return this.heightFieldSpecified;
            }
            set {
                this.heightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool depthSpecified {
            get {
                return this.depthFieldSpecified;
            }
            set {
                this.depthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateProductResponse {
        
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
    public class UpdateProduct {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private string idField;
        
        private string nameField;
        
        private double priceField;
        
        private bool priceFieldSpecified;
        
        private double price_bruttoField;
        
        private bool price_bruttoFieldSpecified;

        private string codeField;
        
        private string category_idField;
        
        private string producer_idField;
        
        private string activeField;
        
        private string short_descriptionField;
        
        private string descriptionField;
        
        private string tax_idField;
        
        private double stockField;
        
        private bool stockFieldSpecified;
        
        private string availability_idField;
        
        private double wholesale_a_nettoField;
        
        private bool wholesale_a_nettoFieldSpecified;
        
        private double wholesale_b_nettoField;
        
        private bool wholesale_b_nettoFieldSpecified;
        
        private double wholesale_c_nettoField;
        
        private bool wholesale_c_nettoFieldSpecified;
        
        private string product_optionsField;
        
        private double weightField;
        
        private bool weightFieldSpecified;
        
        private double wholesale_a_bruttoField;
        
        private bool wholesale_a_bruttoFieldSpecified;
        
        private double wholesale_b_bruttoField;
        
        private bool wholesale_b_bruttoFieldSpecified;
        
        private double wholesale_c_bruttoField;
        
        private bool wholesale_c_bruttoFieldSpecified;
        
        private double old_priceField;
        
        private bool old_priceFieldSpecified;
        
        private double old_price_bruttoField;
        
        private bool old_price_bruttoFieldSpecified;
        
        private string urlField;
        
        private string uomField;
        
        private string is_stock_validatedField;
        
        private string man_codeField;
        
        private string points_valueField;
        
        private string points_earnField;
        
        private string points_onlyField;
        
        private double widthField;
        
        private bool widthFieldSpecified;
        
        private double heightField;
        
        private bool heightFieldSpecified;
        
        private double depthField;
        
        private bool depthFieldSpecified;
        
        private string priorityField;
        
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
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string category_id {
            get {
                return this.category_idField;
            }
            set {
                this.category_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string producer_id {
            get {
                return this.producer_idField;
            }
            set {
                this.producer_idField = value;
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
        public double stock {
            get {
                return this.stockField;
            }
            set {
                this.stockField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stockSpecified {
            get {
                return this.stockFieldSpecified;
            }
            set {
                this.stockFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string availability_id {
            get {
                return this.availability_idField;
            }
            set {
                this.availability_idField = value;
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
        public string product_options {
            get {
                return this.product_optionsField;
            }
            set {
                this.product_optionsField = value;
            }
        }
        
        /// <remarks/>
        public double weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool weightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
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
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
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
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string is_stock_validated {
            get {
                return this.is_stock_validatedField;
            }
            set {
                this.is_stock_validatedField = value;
            }
        }
        
        /// <remarks/>
        public string man_code {
            get {
                return this.man_codeField;
            }
            set {
                this.man_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string points_value {
            get {
                return this.points_valueField;
            }
            set {
                this.points_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string points_earn {
            get {
                return this.points_earnField;
            }
            set {
                this.points_earnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string points_only {
            get {
                return this.points_onlyField;
            }
            set {
                this.points_onlyField = value;
            }
        }
        
        /// <remarks/>
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool heightSpecified {
            get {
                return this.heightFieldSpecified;
            }
            set {
                this.heightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool depthSpecified {
            get {
                return this.depthFieldSpecified;
            }
            set {
                this.depthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetProductListResponse {
        
        private System.DateTime created_atField;
        
        private bool created_atFieldSpecified;
        
        private System.DateTime updated_atField;
        
        private bool updated_atFieldSpecified;
        
        private string idField;
        
        private string nameField;
        
        private string codeField;
        
        private double priceField;
        
        private bool priceFieldSpecified;
        
        private double price_bruttoField;
        
        private bool price_bruttoFieldSpecified;
        
        private string category_idField;
        
        private string producer_idField;
        
        private string activeField;
        
        private string short_descriptionField;
        
        private string descriptionField;
        
        private string tax_idField;
        
        private double vatField;
        
        private bool vatFieldSpecified;
        
        private double stockField;
        
        private bool stockFieldSpecified;
        
        private string availability_idField;
        
        private double wholesale_a_nettoField;
        
        private bool wholesale_a_nettoFieldSpecified;
        
        private double wholesale_b_nettoField;
        
        private bool wholesale_b_nettoFieldSpecified;
        
        private double wholesale_c_nettoField;
        
        private bool wholesale_c_nettoFieldSpecified;
        
        private string product_optionsField;
        
        private double weightField;
        
        private bool weightFieldSpecified;
        
        private double wholesale_a_bruttoField;
        
        private bool wholesale_a_bruttoFieldSpecified;
        
        private double wholesale_b_bruttoField;
        
        private bool wholesale_b_bruttoFieldSpecified;
        
        private double wholesale_c_bruttoField;
        
        private bool wholesale_c_bruttoFieldSpecified;
        
        private double old_priceField;
        
        private bool old_priceFieldSpecified;
        
        private double old_price_bruttoField;
        
        private bool old_price_bruttoFieldSpecified;
        
        private string urlField;
        
        private string uomField;
        
        private string is_stock_validatedField;
        
        private string man_codeField;
        
        private string points_valueField;
        
        private string points_earnField;
        
        private string points_onlyField;
        
        private double widthField;
        
        private bool widthFieldSpecified;
        
        private double heightField;
        
        private bool heightFieldSpecified;
        
        private double depthField;
        
        private bool depthFieldSpecified;
        
        private string linkField;
        
        private string priorityField;
        
        /// <remarks/>
        public System.DateTime created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool created_atSpecified {
            get {
                return this.created_atFieldSpecified;
            }
            set {
                this.created_atFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime updated_at {
            get {
                return this.updated_atField;
            }
            set {
                this.updated_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool updated_atSpecified {
            get {
                return this.updated_atFieldSpecified;
            }
            set {
                this.updated_atFieldSpecified = value;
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
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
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
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string category_id {
            get {
                return this.category_idField;
            }
            set {
                this.category_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string producer_id {
            get {
                return this.producer_idField;
            }
            set {
                this.producer_idField = value;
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
        public double vat {
            get {
                return this.vatField;
            }
            set {
                this.vatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool vatSpecified {
            get {
                return this.vatFieldSpecified;
            }
            set {
                this.vatFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double stock {
            get {
                return this.stockField;
            }
            set {
                this.stockField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stockSpecified {
            get {
                return this.stockFieldSpecified;
            }
            set {
                this.stockFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string availability_id {
            get {
                return this.availability_idField;
            }
            set {
                this.availability_idField = value;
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
        public string product_options {
            get {
                return this.product_optionsField;
            }
            set {
                this.product_optionsField = value;
            }
        }
        
        /// <remarks/>
        public double weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool weightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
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
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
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
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string is_stock_validated {
            get {
                return this.is_stock_validatedField;
            }
            set {
                this.is_stock_validatedField = value;
            }
        }
        
        /// <remarks/>
        public string man_code {
            get {
                return this.man_codeField;
            }
            set {
                this.man_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string points_value {
            get {
                return this.points_valueField;
            }
            set {
                this.points_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string points_earn {
            get {
                return this.points_earnField;
            }
            set {
                this.points_earnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string points_only {
            get {
                return this.points_onlyField;
            }
            set {
                this.points_onlyField = value;
            }
        }
        
        /// <remarks/>
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool heightSpecified {
            get {
                return this.heightFieldSpecified;
            }
            set {
                this.heightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool depthSpecified {
            get {
                return this.depthFieldSpecified;
            }
            set {
                this.depthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
    }
}

namespace stProduct
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class GetProductList
    {
        private string _session_hashField;
        private string _cultureField;
        private string _offsetField;

        private string _limitField;

        private System.DateTime _modified_fromField;

        private bool _modified_fromFieldSpecified;

        private System.DateTime _modified_toField;

        private bool _modified_toFieldSpecified;

        private string category_idField;
        public string _session_hash
        {
            get
            {
                return this._session_hashField;
            }
            set
            {
                this._session_hashField = value;
            }
        }

        public string _culture
        {
            get
            {
                return this._cultureField;
            }
            set
            {
                this._cultureField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string _offset
        {
            get
            {
                return this._offsetField;
            }
            set
            {
                this._offsetField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string _limit
        {
            get
            {
                return this._limitField;
            }
            set
            {
                this._limitField = value;
            }
        }

        public System.DateTime _modified_from
        {
            get
            {
                return this._modified_fromField;
            }
            set
            {
                this._modified_fromField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _modified_fromSpecified
        {
            get
            {
                return this._modified_fromFieldSpecified;
            }
            set
            {
                this._modified_fromFieldSpecified = value;
            }
        }

        public System.DateTime _modified_to
        {
            get
            {
                return this._modified_toField;
            }
            set
            {
                this._modified_toField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _modified_toSpecified
        {
            get
            {
                return this._modified_toFieldSpecified;
            }
            set
            {
                this._modified_toFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string category_id
        {
            get
            {
                return this.category_idField;
            }
            set
            {
                this.category_idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class GetProductByCodeResponse
    {
        private System.DateTime created_atField;

        private bool created_atFieldSpecified;

        private System.DateTime updated_atField;

        private bool updated_atFieldSpecified;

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

        public System.DateTime created_at
        {
            get
            {
                return this.created_atField;
            }
            set
            {
                this.created_atField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool created_atSpecified
        {
            get
            {
                return this.created_atFieldSpecified;
            }
            set
            {
                this.created_atFieldSpecified = value;
            }
        }

        public System.DateTime updated_at
        {
            get
            {
                return this.updated_atField;
            }
            set
            {
                this.updated_atField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool updated_atSpecified
        {
            get
            {
                return this.updated_atFieldSpecified;
            }
            set
            {
                this.updated_atFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public double price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified
        {
            get
            {
                return this.priceFieldSpecified;
            }
            set
            {
                this.priceFieldSpecified = value;
            }
        }

        public double price_brutto
        {
            get
            {
                return this.price_bruttoField;
            }
            set
            {
                this.price_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_bruttoSpecified
        {
            get
            {
                return this.price_bruttoFieldSpecified;
            }
            set
            {
                this.price_bruttoFieldSpecified = value;
            }
        }

        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string category_id
        {
            get
            {
                return this.category_idField;
            }
            set
            {
                this.category_idField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string producer_id
        {
            get
            {
                return this.producer_idField;
            }
            set
            {
                this.producer_idField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string active
        {
            get
            {
                return this.activeField;
            }
            set
            {
                this.activeField = value;
            }
        }

        public string short_description
        {
            get
            {
                return this.short_descriptionField;
            }
            set
            {
                this.short_descriptionField = value;
            }
        }

        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string tax_id
        {
            get
            {
                return this.tax_idField;
            }
            set
            {
                this.tax_idField = value;
            }
        }

        public double vat
        {
            get
            {
                return this.vatField;
            }
            set
            {
                this.vatField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool vatSpecified
        {
            get
            {
                return this.vatFieldSpecified;
            }
            set
            {
                this.vatFieldSpecified = value;
            }
        }

        public double stock
        {
            get
            {
                return this.stockField;
            }
            set
            {
                this.stockField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stockSpecified
        {
            get
            {
                return this.stockFieldSpecified;
            }
            set
            {
                this.stockFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string availability_id
        {
            get
            {
                return this.availability_idField;
            }
            set
            {
                this.availability_idField = value;
            }
        }

        public double wholesale_a_netto
        {
            get
            {
                return this.wholesale_a_nettoField;
            }
            set
            {
                this.wholesale_a_nettoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_nettoSpecified
        {
            get
            {
                return this.wholesale_a_nettoFieldSpecified;
            }
            set
            {
                this.wholesale_a_nettoFieldSpecified = value;
            }
        }

        public double wholesale_b_netto
        {
            get
            {
                return this.wholesale_b_nettoField;
            }
            set
            {
                this.wholesale_b_nettoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_nettoSpecified
        {
            get
            {
                return this.wholesale_b_nettoFieldSpecified;
            }
            set
            {
                this.wholesale_b_nettoFieldSpecified = value;
            }
        }

        public double wholesale_c_netto
        {
            get
            {
                return this.wholesale_c_nettoField;
            }
            set
            {
                this.wholesale_c_nettoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_nettoSpecified
        {
            get
            {
                return this.wholesale_c_nettoFieldSpecified;
            }
            set
            {
                this.wholesale_c_nettoFieldSpecified = value;
            }
        }

        public string product_options
        {
            get
            {
                return this.product_optionsField;
            }
            set
            {
                this.product_optionsField = value;
            }
        }

        public double weight
        {
            get
            {
                return this.weightField;
            }
            set
            {
                this.weightField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool weightSpecified
        {
            get
            {
                return this.weightFieldSpecified;
            }
            set
            {
                this.weightFieldSpecified = value;
            }
        }

        public double wholesale_a_brutto
        {
            get
            {
                return this.wholesale_a_bruttoField;
            }
            set
            {
                this.wholesale_a_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_bruttoSpecified
        {
            get
            {
                return this.wholesale_a_bruttoFieldSpecified;
            }
            set
            {
                this.wholesale_a_bruttoFieldSpecified = value;
            }
        }

        public double wholesale_b_brutto
        {
            get
            {
                return this.wholesale_b_bruttoField;
            }
            set
            {
                this.wholesale_b_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_bruttoSpecified
        {
            get
            {
                return this.wholesale_b_bruttoFieldSpecified;
            }
            set
            {
                this.wholesale_b_bruttoFieldSpecified = value;
            }
        }

        public double wholesale_c_brutto
        {
            get
            {
                return this.wholesale_c_bruttoField;
            }
            set
            {
                this.wholesale_c_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_bruttoSpecified
        {
            get
            {
                return this.wholesale_c_bruttoFieldSpecified;
            }
            set
            {
                this.wholesale_c_bruttoFieldSpecified = value;
            }
        }

        public double old_price
        {
            get
            {
                return this.old_priceField;
            }
            set
            {
                this.old_priceField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_priceSpecified
        {
            get
            {
                return this.old_priceFieldSpecified;
            }
            set
            {
                this.old_priceFieldSpecified = value;
            }
        }

        public double old_price_brutto
        {
            get
            {
                return this.old_price_bruttoField;
            }
            set
            {
                this.old_price_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_price_bruttoSpecified
        {
            get
            {
                return this.old_price_bruttoFieldSpecified;
            }
            set
            {
                this.old_price_bruttoFieldSpecified = value;
            }
        }

        public string url
        {
            get
            {
                return this.urlField;
            }
            set
            {
                this.urlField = value;
            }
        }

        public string uom
        {
            get
            {
                return this.uomField;
            }
            set
            {
                this.uomField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string is_stock_validated
        {
            get
            {
                return this.is_stock_validatedField;
            }
            set
            {
                this.is_stock_validatedField = value;
            }
        }

        public string man_code
        {
            get
            {
                return this.man_codeField;
            }
            set
            {
                this.man_codeField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string points_value
        {
            get
            {
                return this.points_valueField;
            }
            set
            {
                this.points_valueField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string points_earn
        {
            get
            {
                return this.points_earnField;
            }
            set
            {
                this.points_earnField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string points_only
        {
            get
            {
                return this.points_onlyField;
            }
            set
            {
                this.points_onlyField = value;
            }
        }

        public double width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool widthSpecified
        {
            get
            {
                return this.widthFieldSpecified;
            }
            set
            {
                this.widthFieldSpecified = value;
            }
        }

        public double height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool heightSpecified
        {
            get
            {
                return this.heightFieldSpecified;
            }
            set
            {
                this.heightFieldSpecified = value;
            }
        }

        public double depth
        {
            get
            {
                return this.depthField;
            }
            set
            {
                this.depthField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool depthSpecified
        {
            get
            {
                return this.depthFieldSpecified;
            }
            set
            {
                this.depthFieldSpecified = value;
            }
        }

        public string link
        {
            get
            {
                return this.linkField;
            }
            set
            {
                this.linkField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                this.priorityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class GetProductByCode
    {
        private string _session_hashField;

        private string _cultureField;

        private string codeField;
        public string _session_hash
        {
            get
            {
                return this._session_hashField;
            }
            set
            {
                this._session_hashField = value;
            }
        }

        public string _culture
        {
            get
            {
                return this._cultureField;
            }
            set
            {
                this._cultureField = value;
            }
        }

        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class GetProductResponse
    {
        private System.DateTime created_atField;

        private bool created_atFieldSpecified;

        private System.DateTime updated_atField;

        private bool updated_atFieldSpecified;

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

        public System.DateTime created_at
        {
            get
            {
                return this.created_atField;
            }
            set
            {
                this.created_atField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool created_atSpecified
        {
            get
            {
                return this.created_atFieldSpecified;
            }
            set
            {
                this.created_atFieldSpecified = value;
            }
        }

        public System.DateTime updated_at
        {
            get
            {
                return this.updated_atField;
            }
            set
            {
                this.updated_atField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool updated_atSpecified
        {
            get
            {
                return this.updated_atFieldSpecified;
            }
            set
            {
                this.updated_atFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public double price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified
        {
            get
            {
                return this.priceFieldSpecified;
            }
            set
            {
                this.priceFieldSpecified = value;
            }
        }

        public double price_brutto
        {
            get
            {
                return this.price_bruttoField;
            }
            set
            {
                this.price_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_bruttoSpecified
        {
            get
            {
                return this.price_bruttoFieldSpecified;
            }
            set
            {
                this.price_bruttoFieldSpecified = value;
            }
        }

        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string category_id
        {
            get
            {
                return this.category_idField;
            }
            set
            {
                this.category_idField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string producer_id
        {
            get
            {
                return this.producer_idField;
            }
            set
            {
                this.producer_idField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string active
        {
            get
            {
                return this.activeField;
            }
            set
            {
                this.activeField = value;
            }
        }

        public string short_description
        {
            get
            {
                return this.short_descriptionField;
            }
            set
            {
                this.short_descriptionField = value;
            }
        }

        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string tax_id
        {
            get
            {
                return this.tax_idField;
            }
            set
            {
                this.tax_idField = value;
            }
        }

        public double vat
        {
            get
            {
                return this.vatField;
            }
            set
            {
                this.vatField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool vatSpecified
        {
            get
            {
                return this.vatFieldSpecified;
            }
            set
            {
                this.vatFieldSpecified = value;
            }
        }

        public double stock
        {
            get
            {
                return this.stockField;
            }
            set
            {
                this.stockField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stockSpecified
        {
            get
            {
                return this.stockFieldSpecified;
            }
            set
            {
                this.stockFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string availability_id
        {
            get
            {
                return this.availability_idField;
            }
            set
            {
                this.availability_idField = value;
            }
        }

        public double wholesale_a_netto
        {
            get
            {
                return this.wholesale_a_nettoField;
            }
            set
            {
                this.wholesale_a_nettoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_nettoSpecified
        {
            get
            {
                return this.wholesale_a_nettoFieldSpecified;
            }
            set
            {
                this.wholesale_a_nettoFieldSpecified = value;
            }
        }

        public double wholesale_b_netto
        {
            get
            {
                return this.wholesale_b_nettoField;
            }
            set
            {
                this.wholesale_b_nettoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_nettoSpecified
        {
            get
            {
                return this.wholesale_b_nettoFieldSpecified;
            }
            set
            {
                this.wholesale_b_nettoFieldSpecified = value;
            }
        }

        public double wholesale_c_netto
        {
            get
            {
                return this.wholesale_c_nettoField;
            }
            set
            {
                this.wholesale_c_nettoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_nettoSpecified
        {
            get
            {
                return this.wholesale_c_nettoFieldSpecified;
            }
            set
            {
                this.wholesale_c_nettoFieldSpecified = value;
            }
        }

        public string product_options
        {
            get
            {
                return this.product_optionsField;
            }
            set
            {
                this.product_optionsField = value;
            }
        }

        public double weight
        {
            get
            {
                return this.weightField;
            }
            set
            {
                this.weightField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool weightSpecified
        {
            get
            {
                return this.weightFieldSpecified;
            }
            set
            {
                this.weightFieldSpecified = value;
            }
        }

        public double wholesale_a_brutto
        {
            get
            {
                return this.wholesale_a_bruttoField;
            }
            set
            {
                this.wholesale_a_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_a_bruttoSpecified
        {
            get
            {
                return this.wholesale_a_bruttoFieldSpecified;
            }
            set
            {
                this.wholesale_a_bruttoFieldSpecified = value;
            }
        }

        public double wholesale_b_brutto
        {
            get
            {
                return this.wholesale_b_bruttoField;
            }
            set
            {
                this.wholesale_b_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_b_bruttoSpecified
        {
            get
            {
                return this.wholesale_b_bruttoFieldSpecified;
            }
            set
            {
                this.wholesale_b_bruttoFieldSpecified = value;
            }
        }

        public double wholesale_c_brutto
        {
            get
            {
                return this.wholesale_c_bruttoField;
            }
            set
            {
                this.wholesale_c_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_c_bruttoSpecified
        {
            get
            {
                return this.wholesale_c_bruttoFieldSpecified;
            }
            set
            {
                this.wholesale_c_bruttoFieldSpecified = value;
            }
        }

        public double old_price
        {
            get
            {
                return this.old_priceField;
            }
            set
            {
                this.old_priceField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_priceSpecified
        {
            get
            {
                return this.old_priceFieldSpecified;
            }
            set
            {
                this.old_priceFieldSpecified = value;
            }
        }

        public double old_price_brutto
        {
            get
            {
                return this.old_price_bruttoField;
            }
            set
            {
                this.old_price_bruttoField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool old_price_bruttoSpecified
        {
            get
            {
                return this.old_price_bruttoFieldSpecified;
            }
            set
            {
                this.old_price_bruttoFieldSpecified = value;
            }
        }

        public string url
        {
            get
            {
                return this.urlField;
            }
            set
            {
                this.urlField = value;
            }
        }

        public string uom
        {
            get
            {
                return this.uomField;
            }
            set
            {
                this.uomField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string is_stock_validated
        {
            get
            {
                return this.is_stock_validatedField;
            }
            set
            {
                this.is_stock_validatedField = value;
            }
        }

        public string man_code
        {
            get
            {
                return this.man_codeField;
            }
            set
            {
                this.man_codeField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string points_value
        {
            get
            {
                return this.points_valueField;
            }
            set
            {
                this.points_valueField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string points_earn
        {
            get
            {
                return this.points_earnField;
            }
            set
            {
                this.points_earnField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string points_only
        {
            get
            {
                return this.points_onlyField;
            }
            set
            {
                this.points_onlyField = value;
            }
        }

        public double width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool widthSpecified
        {
            get
            {
                return this.widthFieldSpecified;
            }
            set
            {
                this.widthFieldSpecified = value;
            }
        }

        public double height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool heightSpecified
        {
            get
            {
                return this.heightFieldSpecified;
            }
            set
            {
                this.heightFieldSpecified = value;
            }
        }

        public double depth
        {
            get
            {
                return this.depthField;
            }
            set
            {
                this.depthField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool depthSpecified
        {
            get
            {
                return this.depthFieldSpecified;
            }
            set
            {
                this.depthFieldSpecified = value;
            }
        }

        public string link
        {
            get
            {
                return this.linkField;
            }
            set
            {
                this.linkField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                this.priorityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class GetProduct
    {
        private string _session_hashField;

        private string _cultureField;

        private string idField;
        public string _session_hash
        {
            get
            {
                return this._session_hashField;
            }
            set
            {
                this._session_hashField = value;
            }
        }

        public string _culture
        {
            get
            {
                return this._cultureField;
            }
            set
            {
                this._cultureField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class DeleteProductResponse
    {
        private string _deleteField;

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string _delete
        {
            get
            {
                return this._deleteField;
            }
            set
            {
                this._deleteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class DeleteProduct
    {
        private string _session_hashField;

        private string _cultureField;

        private string idField;
        public string _session_hash
        {
            get
            {
                return this._session_hashField;
            }
            set
            {
                this._session_hashField = value;
            }
        }

        public string _culture
        {
            get
            {
                return this._cultureField;
            }
            set
            {
                this._cultureField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class CountProductResponse
    {
        private string _countField;

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string _count
        {
            get
            {
                return this._countField;
            }
            set
            {
                this._countField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class CountProduct
    {
        private string _session_hashField;

        private string _cultureField;
        public string _session_hash
        {
            get
            {
                return this._session_hashField;
            }
            set
            {
                this._session_hashField = value;
            }
        }

        public string _culture
        {
            get
            {
                return this._cultureField;
            }
            set
            {
                this._cultureField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "urn:StWebApi")]
    public class AddProductResponse
    {
        private string idField;

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }
}

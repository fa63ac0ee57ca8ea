using System;

namespace stOrder
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetOrderProductCountResponse {
        
        private string _countField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetOrderProductCount {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private string order_idField;
        
        private System.DateTime _modified_fromField;
        
        private bool _modified_fromFieldSpecified;
        
        private System.DateTime _modified_toField;
        
        private bool _modified_toFieldSpecified;
        
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        public string _culture {
            get {
                return this._cultureField;
            }
            set {
                this._cultureField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string order_id {
            get {
                return this.order_idField;
            }
            set {
                this.order_idField = value;
            }
        }
        
        public System.DateTime _modified_from {
            get {
                return this._modified_fromField;
            }
            set {
                this._modified_fromField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _modified_fromSpecified {
            get {
                return this._modified_fromFieldSpecified;
            }
            set {
                this._modified_fromFieldSpecified = value;
            }
        }
        
        public System.DateTime _modified_to {
            get {
                return this._modified_toField;
            }
            set {
                this._modified_toField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _modified_toSpecified {
            get {
                return this._modified_toFieldSpecified;
            }
            set {
                this._modified_toFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetOrderPaymentResponse {
        
        private System.DateTime created_atField;
        
        private bool created_atFieldSpecified;
        
        private System.DateTime updated_atField;
        
        private bool updated_atFieldSpecified;
        
        private string idField;
        
        private double amountField;
        
        private bool amountFieldSpecified;
        
        private string statusField;
        
        private string cancelField;
        
        private System.Nullable<System.DateTime> payed_atField;
        
        private bool payed_atFieldSpecified;
        
        private bool is_codField;
        
        private bool is_codFieldSpecified;
        
        private string payment_opt_nameField;
        
        private string transaction_idField;
        
        private string allegro_payment_typeField;
        
        public System.DateTime created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool created_atSpecified {
            get {
                return this.created_atFieldSpecified;
            }
            set {
                this.created_atFieldSpecified = value;
            }
        }
        
        public System.DateTime updated_at {
            get {
                return this.updated_atField;
            }
            set {
                this.updated_atField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool updated_atSpecified {
            get {
                return this.updated_atFieldSpecified;
            }
            set {
                this.updated_atFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public double amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool amountSpecified {
            get {
                return this.amountFieldSpecified;
            }
            set {
                this.amountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string cancel {
            get {
                return this.cancelField;
            }
            set {
                this.cancelField = value;
            }
        }
        
        public System.Nullable<System.DateTime> payed_at {
            get {
                return this.payed_atField;
            }
            set {
                this.payed_atField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool payed_atSpecified {
            get {
                return this.payed_atFieldSpecified;
            }
            set {
                this.payed_atFieldSpecified = value;
            }
        }
        
        public bool is_cod {
            get {
                return this.is_codField;
            }
            set {
                this.is_codField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool is_codSpecified {
            get {
                return this.is_codFieldSpecified;
            }
            set {
                this.is_codFieldSpecified = value;
            }
        }
        
        public string payment_opt_name {
            get {
                return this.payment_opt_nameField;
            }
            set {
                this.payment_opt_nameField = value;
            }
        }
        
        public string transaction_id {
            get {
                return this.transaction_idField;
            }
            set {
                this.transaction_idField = value;
            }
        }
        
        public string allegro_payment_type {
            get {
                return this.allegro_payment_typeField;
            }
            set {
                this.allegro_payment_typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetOrderPayment {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private string order_idField;
        
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        public string _culture {
            get {
                return this._cultureField;
            }
            set {
                this._cultureField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string order_id {
            get {
                return this.order_idField;
            }
            set {
                this.order_idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetOrderCountResponse {
        
        private string _countField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetOrderCount {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private System.DateTime _modified_fromField;
        
        private bool _modified_fromFieldSpecified;
        
        private System.DateTime _modified_toField;
        
        private bool _modified_toFieldSpecified;
        
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        public string _culture {
            get {
                return this._cultureField;
            }
            set {
                this._cultureField = value;
            }
        }
        
        public System.DateTime _modified_from {
            get {
                return this._modified_fromField;
            }
            set {
                this._modified_fromField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _modified_fromSpecified {
            get {
                return this._modified_fromFieldSpecified;
            }
            set {
                this._modified_fromFieldSpecified = value;
            }
        }
        
        public System.DateTime _modified_to {
            get {
                return this._modified_toField;
            }
            set {
                this._modified_toField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool _modified_toSpecified {
            get {
                return this._modified_toFieldSpecified;
            }
            set {
                this._modified_toFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetOrderByNumberResponse {
        
        private System.DateTime created_atField;
        
        private bool created_atFieldSpecified;
        
        private System.DateTime updated_atField;
        
        private bool updated_atFieldSpecified;
        
        private string idField;
        
        private string numberField;
        
        private string is_confirmedField;

        private string has_allegro_smart_deliveryField;

        private bool client_request_invoiceField;
        
        private bool client_request_invoiceFieldSpecified;
        
        private string client_emailField;
        
        private string sf_guard_user_idField;
        
        private string order_status_idField;
        
        private string order_allegro_auction_idField;
        
        private string order_allegro_delivery_method_idField;
        
        private string order_allegro_checkout_form_idField;
        
        private string order_allegro_usernameField;
        
        private string descriptionField;
        
        private double order_discount_valueField;
        
        private bool order_discount_valueFieldSpecified;
        
        private string order_discount_typeField;
        
        private double total_amountField;
        
        private bool total_amountFieldSpecified;
        
        private string order_user_data_delivery_countryField;
        
        private string order_user_data_delivery_nameField;
        
        private string order_user_data_delivery_surnameField;
        
        private string order_user_data_delivery_streetField;
        
        private string order_user_data_delivery_houseField;
        
        private string order_user_data_delivery_flatField;
        
        private string order_user_data_delivery_codeField;
        
        private string order_user_data_delivery_townField;
        
        private string order_user_data_delivery_phoneField;
        
        private string order_user_data_delivery_companyField;
        
        private string order_user_data_delivery_vat_numberField;
        
        private string order_user_data_billing_countryField;
        
        private string order_user_data_billing_nameField;
        
        private string order_user_data_billing_surnameField;
        
        private string order_user_data_billing_streetField;
        
        private string order_user_data_billing_houseField;
        
        private string order_user_data_billing_flatField;
        
        private string order_user_data_billing_codeField;
        
        private string order_user_data_billing_townField;
        
        private string order_user_data_billing_phoneField;
        
        private string order_user_data_billing_companyField;
        
        private string order_user_data_billing_vat_numberField;
        
        private string order_delivery_nameField;
        
        private string order_delivery_typeField;
        
        private double order_delivery_costField;
        
        private bool order_delivery_costFieldSpecified;
        
        private double order_delivery_taxField;
        
        private bool order_delivery_taxFieldSpecified;
        
        private string order_delivery_numberField;
        
        private string order_delivery_inpostField;
        
        private string order_delivery_pickup_pointField;
        
        private string order_currency_nameField;
        
        private double order_currency_exchangeField;
        
        private bool order_currency_exchangeFieldSpecified;
        
        private string order_currency_shortcutField;
        
        private string order_user_data_billing_addressField;
        
        private string order_user_data_billing_address_moreField;
        
        private string order_user_data_delivery_addressField;
        
        private string order_user_data_delivery_address_moreField;
        
        private string order_user_data_delivery_full_nameField;
        
        private string order_user_data_billing_full_nameField;
        
        private string merchant_notesField;
        public System.DateTime created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool created_atSpecified {
            get {
                return this.created_atFieldSpecified;
            }
            set {
                this.created_atFieldSpecified = value;
            }
        }
        
        public System.DateTime updated_at {
            get {
                return this.updated_atField;
            }
            set {
                this.updated_atField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool updated_atSpecified {
            get {
                return this.updated_atFieldSpecified;
            }
            set {
                this.updated_atFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string is_confirmed {
            get {
                return this.is_confirmedField;
            }
            set {
                this.is_confirmedField = value;
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(DataType = "integer")]
        public string has_allegro_smart_delivery
        {
            get
            {
                return this.has_allegro_smart_deliveryField;
            }
            set
            {
                this.has_allegro_smart_deliveryField = value;
            }
        }

        public bool client_request_invoice {
            get {
                return this.client_request_invoiceField;
            }
            set {
                this.client_request_invoiceField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool client_request_invoiceSpecified {
            get {
                return this.client_request_invoiceFieldSpecified;
            }
            set {
                this.client_request_invoiceFieldSpecified = value;
            }
        }
        
        public string client_email {
            get {
                return this.client_emailField;
            }
            set {
                this.client_emailField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string sf_guard_user_id {
            get {
                return this.sf_guard_user_idField;
            }
            set {
                this.sf_guard_user_idField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string order_status_id {
            get {
                return this.order_status_idField;
            }
            set {
                this.order_status_idField = value;
            }
        }
        
        public string order_allegro_auction_id {
            get {
                return this.order_allegro_auction_idField;
            }
            set {
                this.order_allegro_auction_idField = value;
            }
        }
        
        public string order_allegro_delivery_method_id {
            get {
                return this.order_allegro_delivery_method_idField;
            }
            set {
                this.order_allegro_delivery_method_idField = value;
            }
        }
        
        public string order_allegro_checkout_form_id {
            get {
                return this.order_allegro_checkout_form_idField;
            }
            set {
                this.order_allegro_checkout_form_idField = value;
            }
        }
        
        public string order_allegro_username {
            get {
                return this.order_allegro_usernameField;
            }
            set {
                this.order_allegro_usernameField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public double order_discount_value {
            get {
                return this.order_discount_valueField;
            }
            set {
                this.order_discount_valueField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool order_discount_valueSpecified {
            get {
                return this.order_discount_valueFieldSpecified;
            }
            set {
                this.order_discount_valueFieldSpecified = value;
            }
        }
        
        public string order_discount_type {
            get {
                return this.order_discount_typeField;
            }
            set {
                this.order_discount_typeField = value;
            }
        }
        
        public double total_amount {
            get {
                return this.total_amountField;
            }
            set {
                this.total_amountField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool total_amountSpecified {
            get {
                return this.total_amountFieldSpecified;
            }
            set {
                this.total_amountFieldSpecified = value;
            }
        }
        
        public string order_user_data_delivery_country {
            get {
                return this.order_user_data_delivery_countryField;
            }
            set {
                this.order_user_data_delivery_countryField = value;
            }
        }
        
        public string order_user_data_delivery_name {
            get {
                return this.order_user_data_delivery_nameField;
            }
            set {
                this.order_user_data_delivery_nameField = value;
            }
        }
        
        public string order_user_data_delivery_surname {
            get {
                return this.order_user_data_delivery_surnameField;
            }
            set {
                this.order_user_data_delivery_surnameField = value;
            }
        }
        
        public string order_user_data_delivery_street {
            get {
                return this.order_user_data_delivery_streetField;
            }
            set {
                this.order_user_data_delivery_streetField = value;
            }
        }
        
        public string order_user_data_delivery_house {
            get {
                return this.order_user_data_delivery_houseField;
            }
            set {
                this.order_user_data_delivery_houseField = value;
            }
        }
        
        public string order_user_data_delivery_flat {
            get {
                return this.order_user_data_delivery_flatField;
            }
            set {
                this.order_user_data_delivery_flatField = value;
            }
        }
        
        public string order_user_data_delivery_code {
            get {
                return this.order_user_data_delivery_codeField;
            }
            set {
                this.order_user_data_delivery_codeField = value;
            }
        }
        
        public string order_user_data_delivery_town {
            get {
                return this.order_user_data_delivery_townField;
            }
            set {
                this.order_user_data_delivery_townField = value;
            }
        }
        
        public string order_user_data_delivery_phone {
            get {
                return this.order_user_data_delivery_phoneField;
            }
            set {
                this.order_user_data_delivery_phoneField = value;
            }
        }
        
        public string order_user_data_delivery_company {
            get {
                return this.order_user_data_delivery_companyField;
            }
            set {
                this.order_user_data_delivery_companyField = value;
            }
        }
        
        public string order_user_data_delivery_vat_number {
            get {
                return this.order_user_data_delivery_vat_numberField;
            }
            set {
                this.order_user_data_delivery_vat_numberField = value;
            }
        }
        
        public string order_user_data_billing_country {
            get {
                return this.order_user_data_billing_countryField;
            }
            set {
                this.order_user_data_billing_countryField = value;
            }
        }
        
        public string order_user_data_billing_name {
            get {
                return this.order_user_data_billing_nameField;
            }
            set {
                this.order_user_data_billing_nameField = value;
            }
        }
        
        public string order_user_data_billing_surname {
            get {
                return this.order_user_data_billing_surnameField;
            }
            set {
                this.order_user_data_billing_surnameField = value;
            }
        }
        
        public string order_user_data_billing_street {
            get {
                return this.order_user_data_billing_streetField;
            }
            set {
                this.order_user_data_billing_streetField = value;
            }
        }
        
        public string order_user_data_billing_house {
            get {
                return this.order_user_data_billing_houseField;
            }
            set {
                this.order_user_data_billing_houseField = value;
            }
        }
        
        public string order_user_data_billing_flat {
            get {
                return this.order_user_data_billing_flatField;
            }
            set {
                this.order_user_data_billing_flatField = value;
            }
        }
        
        public string order_user_data_billing_code {
            get {
                return this.order_user_data_billing_codeField;
            }
            set {
                this.order_user_data_billing_codeField = value;
            }
        }
        
        public string order_user_data_billing_town {
            get {
                return this.order_user_data_billing_townField;
            }
            set {
                this.order_user_data_billing_townField = value;
            }
        }
        
        public string order_user_data_billing_phone {
            get {
                return this.order_user_data_billing_phoneField;
            }
            set {
                this.order_user_data_billing_phoneField = value;
            }
        }
        
        public string order_user_data_billing_company {
            get {
                return this.order_user_data_billing_companyField;
            }
            set {
                this.order_user_data_billing_companyField = value;
            }
        }
        
        public string order_user_data_billing_vat_number {
            get {
                return this.order_user_data_billing_vat_numberField;
            }
            set {
                this.order_user_data_billing_vat_numberField = value;
            }
        }
        
        public string order_delivery_name {
            get {
                return this.order_delivery_nameField;
            }
            set {
                this.order_delivery_nameField = value;
            }
        }
        
        public string order_delivery_type {
            get {
                return this.order_delivery_typeField;
            }
            set {
                this.order_delivery_typeField = value;
            }
        }
        
        public double order_delivery_cost {
            get {
                return this.order_delivery_costField;
            }
            set {
                this.order_delivery_costField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool order_delivery_costSpecified {
            get {
                return this.order_delivery_costFieldSpecified;
            }
            set {
                this.order_delivery_costFieldSpecified = value;
            }
        }
        
        public double order_delivery_tax {
            get {
                return this.order_delivery_taxField;
            }
            set {
                this.order_delivery_taxField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool order_delivery_taxSpecified {
            get {
                return this.order_delivery_taxFieldSpecified;
            }
            set {
                this.order_delivery_taxFieldSpecified = value;
            }
        }
        
        public string order_delivery_number {
            get {
                return this.order_delivery_numberField;
            }
            set {
                this.order_delivery_numberField = value;
            }
        }
        
        public string order_delivery_inpost {
            get {
                return this.order_delivery_inpostField;
            }
            set {
                this.order_delivery_inpostField = value;
            }
        }
        
        public string order_delivery_pickup_point {
            get {
                return this.order_delivery_pickup_pointField;
            }
            set {
                this.order_delivery_pickup_pointField = value;
            }
        }
        
        public string order_currency_name {
            get {
                return this.order_currency_nameField;
            }
            set {
                this.order_currency_nameField = value;
            }
        }
        
        public double order_currency_exchange {
            get {
                return this.order_currency_exchangeField;
            }
            set {
                this.order_currency_exchangeField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool order_currency_exchangeSpecified {
            get {
                return this.order_currency_exchangeFieldSpecified;
            }
            set {
                this.order_currency_exchangeFieldSpecified = value;
            }
        }
        
        public string order_currency_shortcut {
            get {
                return this.order_currency_shortcutField;
            }
            set {
                this.order_currency_shortcutField = value;
            }
        }
        
        public string order_user_data_billing_address {
            get {
                return this.order_user_data_billing_addressField;
            }
            set {
                this.order_user_data_billing_addressField = value;
            }
        }
        
        public string order_user_data_billing_address_more {
            get {
                return this.order_user_data_billing_address_moreField;
            }
            set {
                this.order_user_data_billing_address_moreField = value;
            }
        }
        
        public string order_user_data_delivery_address {
            get {
                return this.order_user_data_delivery_addressField;
            }
            set {
                this.order_user_data_delivery_addressField = value;
            }
        }
        
        public string order_user_data_delivery_address_more {
            get {
                return this.order_user_data_delivery_address_moreField;
            }
            set {
                this.order_user_data_delivery_address_moreField = value;
            }
        }
        
        public string order_user_data_delivery_full_name {
            get {
                return this.order_user_data_delivery_full_nameField;
            }
            set {
                this.order_user_data_delivery_full_nameField = value;
            }
        }
        
        public string order_user_data_billing_full_name {
            get {
                return this.order_user_data_billing_full_nameField;
            }
            set {
                this.order_user_data_billing_full_nameField = value;
            }
        }
        
        public string merchant_notes {
            get {
                return this.merchant_notesField;
            }
            set {
                this.merchant_notesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public partial class GetOrderByNumber {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private string numberField;
        
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
            }
        }
        
        public string _culture {
            get {
                return this._cultureField;
            }
            set {
                this._cultureField = value;
            }
        }
        
        public string number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
    }
}

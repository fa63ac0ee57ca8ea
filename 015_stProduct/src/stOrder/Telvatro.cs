namespace stOrder {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class GetOrderListResponse {
        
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
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string has_allegro_smart_delivery {
            get {
                return this.has_allegro_smart_deliveryField;
            }
            set {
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
    public class GetOrderList {
        
        private string _session_hashField;
        
        private string _cultureField;
        
        private string _offsetField;
        
        private string _limitField;
        
        private System.DateTime _modified_fromField;
        
        private bool _modified_fromFieldSpecified;
        
        private System.DateTime _modified_toField;
        
        private bool _modified_toFieldSpecified;
        
        private string order_status_idField;
        
        private string sf_guard_user_idField;
        
        private string client_emailField;
        
        private string numberField;
        
        private string is_confirmedField;
        
        private bool is_allegro_orderField;
        
        private bool is_allegro_orderFieldSpecified;
        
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
        public string _offset {
            get {
                return this._offsetField;
            }
            set {
                this._offsetField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string _limit {
            get {
                return this._limitField;
            }
            set {
                this._limitField = value;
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
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string order_status_id {
            get {
                return this.order_status_idField;
            }
            set {
                this.order_status_idField = value;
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
        
        public string client_email {
            get {
                return this.client_emailField;
            }
            set {
                this.client_emailField = value;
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
        
        public bool is_allegro_order {
            get {
                return this.is_allegro_orderField;
            }
            set {
                this.is_allegro_orderField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool is_allegro_orderSpecified {
            get {
                return this.is_allegro_orderFieldSpecified;
            }
            set {
                this.is_allegro_orderFieldSpecified = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.SoapType(Namespace="urn:StWebApi")]
    public class AddOrderResponse {
        
        private string idField;
        
        [System.Xml.Serialization.SoapElement(DataType="integer")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class OrderPaymentType {
        
        private string payment_type_idField;
        
        private double amountField;
        
        private bool amountFieldSpecified;
        
        private bool is_paidField;
        
        private bool is_paidFieldSpecified;
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string payment_type_id {
            get {
                return this.payment_type_idField;
            }
            set {
                this.payment_type_idField = value;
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
        
        public bool is_paid {
            get {
                return this.is_paidField;
            }
            set {
                this.is_paidField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool is_paidSpecified {
            get {
                return this.is_paidFieldSpecified;
            }
            set {
                this.is_paidFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class OrderDeliveryType {
        
        private string delivery_idField;
        
        private bool is_weekend_deliveryField;
        
        private bool is_weekend_deliveryFieldSpecified;
        
        private bool is_express_deliveryField;
        
        private bool is_express_deliveryFieldSpecified;
        
        private string[] tracking_numbersField;
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string delivery_id {
            get {
                return this.delivery_idField;
            }
            set {
                this.delivery_idField = value;
            }
        }
        
        public bool is_weekend_delivery {
            get {
                return this.is_weekend_deliveryField;
            }
            set {
                this.is_weekend_deliveryField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool is_weekend_deliverySpecified {
            get {
                return this.is_weekend_deliveryFieldSpecified;
            }
            set {
                this.is_weekend_deliveryFieldSpecified = value;
            }
        }
        
        public bool is_express_delivery {
            get {
                return this.is_express_deliveryField;
            }
            set {
                this.is_express_deliveryField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool is_express_deliverySpecified {
            get {
                return this.is_express_deliveryFieldSpecified;
            }
            set {
                this.is_express_deliveryFieldSpecified = value;
            }
        }
        
        public string[] tracking_numbers {
            get {
                return this.tracking_numbersField;
            }
            set {
                this.tracking_numbersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class OrderProductDiscountType {
        
        private double valueField;
        
        private string typeField;
        
        public double value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class OrderProductType {
        
        private string product_idField;
        
        private double quantityField;
        
        private bool quantityFieldSpecified;
        
        private string[] optionsField;
        
        private OrderProductDiscountType discountField;
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        public double quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
        
        public string[] options {
            get {
                return this.optionsField;
            }
            set {
                this.optionsField = value;
            }
        }
        
        public OrderProductDiscountType discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class stOrderPortTypeClient : System.ServiceModel.ClientBase<stOrderPortType>, stOrderPortType {

        public stOrderPortTypeClient()
            : base(
                stOrderPortTypeClient.GetDefaultBinding(),
                stOrderPortTypeClient.GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.stOrderPortType.ToString();
        }

        public stOrderPortTypeClient(EndpointConfiguration endpointConfiguration)
            : base(
                stOrderPortTypeClient.GetBindingForEndpoint(endpointConfiguration),
                stOrderPortTypeClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public stOrderPortTypeClient(
            EndpointConfiguration endpointConfiguration,
            string remoteAddress)
            : base(
                stOrderPortTypeClient.GetBindingForEndpoint(endpointConfiguration),
                new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public stOrderPortTypeClient(
            EndpointConfiguration endpointConfiguration,
            System.ServiceModel.EndpointAddress remoteAddress)
            : base(
                stOrderPortTypeClient.GetBindingForEndpoint(endpointConfiguration),
                remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public stOrderPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public AddOrderResponse AddOrder(AddOrder AddOrder1)
        {
            return base.Channel.AddOrder(AddOrder1);
        }

        public GetOrderListResponse[] GetOrderList(GetOrderList GetOrderList1)
        {
            return base.Channel.GetOrderList(GetOrderList1);
        }

        public GetOrderListByUserResponse[] GetOrderListByUser(GetOrderListByUser GetOrderListByUser1)
        {
            return base.Channel.GetOrderListByUser(GetOrderListByUser1);
        }

        public GetOrderResponse GetOrder(GetOrder GetOrder1)
        {
            return base.Channel.GetOrder(GetOrder1);
        }

        public GetOrderByNumberResponse GetOrderByNumber(GetOrderByNumber GetOrderByNumber1)
        {
            return base.Channel.GetOrderByNumber(GetOrderByNumber1);
        }

        public GetOrderCountResponse GetOrderCount(GetOrderCount GetOrderCount1)
        {
            return base.Channel.GetOrderCount(GetOrderCount1);
        }

        public GetOrderPaymentResponse[] GetOrderPayment(GetOrderPayment GetOrderPayment1)
        {
            return base.Channel.GetOrderPayment(GetOrderPayment1);
        }

        public GetOrderProductCountResponse GetOrderProductCount(GetOrderProductCount GetOrderProductCount1)
        {
            return base.Channel.GetOrderProductCount(GetOrderProductCount1);
        }

        public GetOrderProductListResponse[] GetOrderProductList(GetOrderProductList GetOrderProductList1)
        {
            return base.Channel.GetOrderProductList(GetOrderProductList1);
        }

        public GetOrderStatusListResponse[] GetOrderStatusList(GetOrderStatusList GetOrderStatusList1)
        {
            return base.Channel.GetOrderStatusList(GetOrderStatusList1);
        }

        public SetOrderPaymentStatusResponse SetOrderPaymentStatus(SetOrderPaymentStatus SetOrderPaymentStatus1)
        {
            return base.Channel.SetOrderPaymentStatus(SetOrderPaymentStatus1);
        }

        public UpdateOrderResponse UpdateOrder(UpdateOrder UpdateOrder1)
        {
            return base.Channel.UpdateOrder(UpdateOrder1);
        }

        public UpdateOrderStatusResponse UpdateOrderStatus(UpdateOrderStatus UpdateOrderStatus1)
        {
            return base.Channel.UpdateOrderStatus(UpdateOrderStatus1);
        }

        public CountOrderStatusI18nResponse CountOrderStatusI18n(CountOrderStatusI18n CountOrderStatusI18n1)
        {
            return base.Channel.CountOrderStatusI18n(CountOrderStatusI18n1);
        }

        public GetOrderStatusI18nListResponse[] GetOrderStatusI18nList(GetOrderStatusI18nList GetOrderStatusI18nList1)
        {
            return base.Channel.GetOrderStatusI18nList(GetOrderStatusI18nList1);
        }

        public UpdateOrderStatusI18nResponse UpdateOrderStatusI18n(UpdateOrderStatusI18n UpdateOrderStatusI18n1)
        {
            return base.Channel.UpdateOrderStatusI18n(UpdateOrderStatusI18n1);
        }

        public UpdateOrderDeliveryNumberResponse UpdateOrderDeliveryNumber(UpdateOrderDeliveryNumber UpdateOrderDeliveryNumber1)
        {
            return base.Channel.UpdateOrderDeliveryNumber(UpdateOrderDeliveryNumber1);
        }

        public BatchSetOrderPaymentStatusResponse BatchSetOrderPaymentStatus(BatchSetOrderPaymentStatus BatchSetOrderPaymentStatus1)
        {
            return base.Channel.BatchSetOrderPaymentStatus(BatchSetOrderPaymentStatus1);
        }

        public BatchUpdateOrderResponse BatchUpdateOrder(BatchUpdateOrder BatchUpdateOrder1)
        {
            return base.Channel.BatchUpdateOrder(BatchUpdateOrder1);
        }

        public BatchUpdateOrderStatusResponse BatchUpdateOrderStatus(BatchUpdateOrderStatus BatchUpdateOrderStatus1)
        {
            return base.Channel.BatchUpdateOrderStatus(BatchUpdateOrderStatus1);
        }

        public BatchUpdateOrderStatusI18nResponse BatchUpdateOrderStatusI18n(BatchUpdateOrderStatusI18n BatchUpdateOrderStatusI18n1)
        {
            return base.Channel.BatchUpdateOrderStatusI18n(BatchUpdateOrderStatusI18n1);
        }

        public BatchUpdateOrderDeliveryNumberResponse BatchUpdateOrderDeliveryNumber(BatchUpdateOrderDeliveryNumber BatchUpdateOrderDeliveryNumber1)
        {
            return base.Channel.BatchUpdateOrderDeliveryNumber(BatchUpdateOrderDeliveryNumber1);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        public virtual System.Threading.Tasks.Task CloseAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.stOrderPortType))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.stOrderPortType))
            {
                return new System.ServiceModel.EndpointAddress("http://integratory.telvatro.pl/backend.php/order/soap");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return stOrderPortTypeClient.GetBindingForEndpoint(EndpointConfiguration.stOrderPortType);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return stOrderPortTypeClient.GetEndpointAddress(EndpointConfiguration.stOrderPortType);
        }
        
        public enum EndpointConfiguration
        {
            
            stOrderPortType,
        }
    }
}

namespace stCurrency {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:StWebApi")]
    public class UpdateCurrencyExchange {
        
        private string _session_hashField;
        
        private string idField;
        
        private double exchangeField;
        
        private bool exchangeFieldSpecified;
        
        public string _session_hash {
            get {
                return this._session_hashField;
            }
            set {
                this._session_hashField = value;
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
        
        public double exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool exchangeSpecified {
            get {
                return this.exchangeFieldSpecified;
            }
            set {
                this.exchangeFieldSpecified = value;
            }
        }
    }
}

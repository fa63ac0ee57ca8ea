/*
 * Types for the shops-data request. Request holds the relative endpoint path as a static string.
 * Response deserializes into a shops array whose Shop entries give an int id, a name and a default
 * language id. The other nested classes model owner, panel, picture, language, contact, stock,
 * unit, tax, printer and similar settings, mostly as strings.
 */
namespace IAI_Rest.REST.Types
{
    partial class SystemConfig
    {
        public class GetShopsData
        {
            public class Request
            {
                /// <summary>
                /// A static field rather than a const, so it can be reassigned at run time and
                /// every reader sees the new value.
                /// </summary>
                public static string endpoint = "system/shopsData";
            }

            public class Response
            {
                public Shop[] shops { get; set; }
            }

            /// <summary>
            /// Company identity and address, all strings, plus a bool VAT flag.
            /// Branch_Document_Data below has the same fields without the flag.
            /// </summary>
            public class Shop_Owner_Data
            {
                public string company_name { get; set; }
                public string company_short_name { get; set; }
                public string nip { get; set; }
                public string regon { get; set; }
                public string krs { get; set; }
                public string address { get; set; }
                public string zipcode { get; set; }
                public string city { get; set; }
                public string country { get; set; }
                public bool VATRegistered { get; set; }
            }

            /// <summary>
            /// Most settings are strings, even those that read like switches, while
            /// salesDocumentsAreCreatedByClient is a real bool; search_by_code nests three more
            /// bool flags.
            /// </summary>
            public class Panel_Settings
            {
                public string default_lang_id { get; set; }
                public string basecurrency_id { get; set; }
                public string stocks_change_disabled { get; set; }
                public string stock_state_config { get; set; }
                public string main_stock_system { get; set; }
                public bool salesDocumentsAreCreatedByClient { get; set; }
                public Search_By_Code search_by_code { get; set; }
            }

            /// <summary>
            /// Three independent bools, so any combination of code kinds can be on at once.
            /// </summary>
            public class Search_By_Code
            {
                public bool code_iai { get; set; }
                public bool code_extern { get; set; }
                public bool code_producer { get; set; }
            }

            public class Panel_Literals
            {
                public string promotion { get; set; }
                public string discount { get; set; }
                public string distinguished { get; set; }
                public string warranty { get; set; }
            }

            /// <summary>
            /// Every size, quality and resize value is a string, so arithmetic on icon or picture
            /// dimensions needs a parse first, for example int.Parse on a width and a height.
            /// </summary>
            public class Pictures_Settings
            {
                public string icon_resize { get; set; }
                public string icon_quality { get; set; }
                public string icon_large_width { get; set; }
                public string icon_large_height { get; set; }
                public string icon_small_width { get; set; }
                public string icon_small_height { get; set; }
                public string auction_icon_height { get; set; }
                public string auction_icon_width { get; set; }
                public string group_icon_height { get; set; }
                public string group_icon_width { get; set; }
                public string picture_quality { get; set; }
                public string picture_large_width { get; set; }
                public string picture_large_height { get; set; }
                public string picture_medium_width { get; set; }
                public string picture_medium_height { get; set; }
                public string picture_small_width { get; set; }
                public string picture_small_height { get; set; }
            }

            /// <summary>
            /// lang_id here, in Contact_Data and in Lang_Data is a string, the same type as
            /// Shop.shop_lang_id_default, so these values compare directly.
            /// </summary>
            public class Language
            {
                public string lang_id { get; set; }
                public string lang_name { get; set; }
            }

            /// <summary>
            /// Groups contact entries under one int shop_id; each Contact_Data is tagged by lang_id
            /// and holds an email and a phone number.
            /// </summary>
            public class Shop_Contact
            {
                public int shop_id { get; set; }
                public string shop_name { get; set; }
                public Contact_Data[] contact_data { get; set; }
            }

            public class Contact_Data
            {
                public string lang_id { get; set; }
                public string contact_email { get; set; }
                public string contact_phone_number { get; set; }
            }

            /// <summary>
            /// stock_id is a string here, unlike the int stock_id in the stock query response, so
            /// joining the two needs a conversion.
            /// </summary>
            public class Stock
            {
                public string stock_id { get; set; }
                public string stock_name { get; set; }
            }

            /// <summary>
            /// The only type Response refers to. shop_id is an int, unlike the string ids used by
            /// most records here.
            /// </summary>
            public class Shop
            {
                public int shop_id { get; set; }
                public string shop_name { get; set; }
                public string shop_lang_id_default { get; set; }
            }


            public class Branch_Document_Data
            {
                public string company_name { get; set; }
                public string company_short_name { get; set; }
                public string nip { get; set; }
                public string regon { get; set; }
                public string krs { get; set; }
                public string address { get; set; }
                public string zipcode { get; set; }
                public string city { get; set; }
                public string country { get; set; }
            }

            /// <summary>
            /// Four bools, one for each client field that may be required when editing.
            /// </summary>
            public class Client_Edit_Require_Fields
            {
                public bool lastname { get; set; }
                public bool email { get; set; }
                public bool phone { get; set; }
                public bool vat_number { get; set; }
            }

            /// <summary>
            /// Vouchers and Giftcards each hold a single bool active, whereas Price_Comparers keeps
            /// active as a string.
            /// </summary>
            public class Vouchers
            {
                public bool active { get; set; }
            }

            public class Giftcards
            {
                public bool active { get; set; }
            }
            /// <summary>
            /// Both fields are strings, including the percent difference, so it must be parsed
            /// before use.
            /// </summary>
            public class Active_Price_Comparers
            {
                public string id { get; set; }
                public string default_price_percent_diff { get; set; }
            }
            /// <summary>
            /// unit_precision and unit_visible are strings; lang_data gives the singular, plural
            /// and fraction names for each language.
            /// </summary>
            public class Unit
            {
                public string unit_id { get; set; }
                public string unit_name { get; set; }
                public string unit_precision { get; set; }
                public string unit_visible { get; set; }
                public Lang_Data[] lang_data { get; set; }
            }
            public class Lang_Data
            {
                public string lang_id { get; set; }
                public string singular_name { get; set; }
                public string plural_name { get; set; }
                public string fraction_name { get; set; }
            }
            /// <summary>
            /// Warranty, Deliverer, Product_Deliverers, Availability_Profiles and Rebate_Profiles
            /// share one shape, a string id and a name, but stay separate types.
            /// </summary>
            public class Warranty
            {
                public string id { get; set; }
                public string name { get; set; }
            }
            public class Deliverer
            {
                public string id { get; set; }
                public string name { get; set; }
            }
            public class Product_Deliverers
            {
                public string id { get; set; }
                public string name { get; set; }
            }

            /// <summary>
            /// value is a string, so a rate must be parsed before any tax arithmetic.
            /// </summary>
            public class Vat_Rates
            {
                public string id { get; set; }
                public string value { get; set; }
            }
            /// <summary>
            /// All four fields are strings, the ids included.
            /// </summary>
            public class Auction_Systems
            {
                public string auction_id { get; set; }
                public string site_id { get; set; }
                public string currency_id { get; set; }
                public string description { get; set; }
            }
            public class Availability_Profiles
            {
                public string id { get; set; }
                public string name { get; set; }
            }

            public class Rebate_Profiles
            {
                public string id { get; set; }
                public string name { get; set; }
            }

            public class Price_Comparers
            {
                public string id { get; set; }
                public string key { get; set; }
                public string name { get; set; }
                public string active { get; set; }
            }

            /// <summary>
            /// Printer and Fiscal_Printers have identical fields (id, name, address and key) yet
            /// are distinct types, so one cannot be assigned to the other.
            /// </summary>
            public class Printer
            {
                public string id { get; set; }
                public string name { get; set; }
                public string address { get; set; }
                public string key { get; set; }
            }

            public class Fiscal_Printers
            {
                public string id { get; set; }
                public string name { get; set; }
                public string address { get; set; }
                public string key { get; set; }
            }

        }
    }
}

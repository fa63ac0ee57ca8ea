/*
 * Maps a returns list reply: a status plus an array of OrderReturn records. Each record gathers
 * return and order ids, source, status and date integers, and customer contact data. It also holds
 * delivery price and package details, returned products, refund bank details, a fulfillment status
 * and custom extra fields.
 */
using System.Collections.Generic;

namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_returns.php

    public class OrderReturns
    {
        public string status { get; set; }
        public OrderReturn[] returns { get; set; }
    }

    public class OrderReturn
    {
        public int return_id { get; set; }
        public long order_id { get; set; }
        public int shop_order_id { get; set; }

        public string external_order_id { get; set; }

        public string reference_number { get; set; }

        public string order_return_source { get; set; }
        public int order_return_source_id { get; set; }

        public int status_id { get; set; }
        public int date_add { get; set; }
        public int date_in_status { get; set; }

        public string user_login { get; set; }

        public string currency { get; set; }
        /// <summary>
        /// refunded is kept as a string, not a number or flag.
        /// </summary>
        public string refunded { get; set; }
        public string email { get; set; }
        public string phone { get; set; }

        /// <summary>
        /// decimal keeps the fractional delivery price exact.
        /// </summary>
        public decimal delivery_price { get; set; }

        public string extra_field_1 { get; set; }
        public string extra_field_2 { get; set; }
        
        public string admin_comments { get; set; }
        
        public string delivery_fullname { get; set; }
        
        public string delivery_package_module { get; set; }
        public string delivery_package_nr { get; set; }

        public ProductReturn[] products { get; set; }
        
        public string refund_account_number { get; set; }
        public string refund_iban { get; set; }
        public string refund_swift { get; set; }
        
        public int fulfillment_status { get; set; }

        /// <summary>
        /// Values are plain objects, so each entry keeps whatever JSON shape it arrives with.
        /// </summary>
        public Dictionary<string, object> custom_extra_fields { get; set; }
    }
    
    
}

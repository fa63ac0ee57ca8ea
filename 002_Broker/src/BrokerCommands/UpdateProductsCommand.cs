/*
 * Command carrying products, individual prices and a list of store ids, plus boolean update_ flags
 * that all default to false, so a caller must set each flag it needs.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace Broker.BrokerCommands
{
    public class UpdateProductsCommand : Command
    {
        public UpdateProductsCommand()
        {
            Products = new List<Product>();
            IndividualPrices = new List<IndividualPrice>();        

            store_ids = new List<int>();
        }

        /// <summary>
        /// Nullable, so an unset language stays null instead of becoming zero.
        /// </summary>
        public int? lang_id { get; set; }
        public List<int> store_ids { get; set; }
        public bool update_name { get; set; }
        public bool update_desc { get; set; }
        public bool update_price { get; set; }
        public bool update_quantity { get; set; }
        public bool update_images { get; set; }
        public bool update_categories { get; set; }

        public bool update_weight { get; set; }
        public bool update_url { get; set; }
        public bool update_status { get; set; }
       
        public bool update_attributes { get; set; }

        public bool update_short_desc { get; set; }

        public bool update_ean { get; set; }

        public bool update_manufacturer { get; set; }   //producent

        public List<Product> Products { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null unless a caller assigns it.
        /// </summary>
        public object ExtendedProperties { get; set; }

        public List<IndividualPrice> IndividualPrices { get; set; }
    }
}

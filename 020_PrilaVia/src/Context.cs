/*
 * Holds connection, paging and product-identification settings for a store platform client: the
 * constructor rejects every platform but one, sets defaults, optionally overwrites them from named
 * settings, then clamps the request rate.
 */
using Broker;
using BrariVio;
using Newtonsoft.Json;
using System;
using System.Text;

namespace PrilaVia
{
    public class Context
    {

        public int request_rate { get; set; }
        public Context.ProductIdentification productIdentification { get; set; }

        public enum ProductIdentification
        {
            Symbol,
            EAN
        }

        public int max_order_pages;
        public int max_product_pages;
        public Context(StorePlatform storePlatform, bool from_settings = false)
        {
            max_order_pages = 20;
            max_product_pages = 100;
            // Any platform whose integer value differs from 0x00020000 throws, after the page
            // limits are already set.
            if ((int)storePlatform != 0x00020000)
            {
                throw new ArgumentException( $"Próba użycia plarformy '{storePlatform:F}' z '{StorePlatform.Solvarix:F}'" );
            }
            productIdentification = Context.ProductIdentification.Symbol;
            if (from_settings)
            {
                service_url = Settings.GetString( "SolvarixServiceUrl" );
                api_key = Settings.GetString( "SolvarixApiKey" );
                max_order_pages = Settings.GetInt( "SolvarixMaxOrderPages" );
                max_product_pages = Settings.GetInt( "SolvarixMaxProductPages" );

                // A stored value below 1, such as 0, falls back to 20 order pages.
                if (max_order_pages < 1)
                {
                    max_order_pages = 20;
                }

                productIdentification = Settings.GetEnum<Context.ProductIdentification>( "IdFieldShop", Context.ProductIdentification.Symbol );
                request_rate = Settings.GetInt( "SolvarixRequestRate" );
                
            }

            // Runs with or without settings, so a rate of 0 or -3 becomes 1; without settings the
            // rate always ends as 1.
            if( request_rate <= 0 )
            {
                request_rate = 1;
            }

        }
        public string service_url { get; set; }

        public string api_key { get; set; }

    }
}

/*
 * Maps an order packages reply. Each Package carries its id, courier package and inner numbers,
 * courier code or other name, tracking URL and tracking status.
 */
namespace BaselinkerHTTP.Baselinker.Types
{
    // methods_order_packages.php

    public class OrderPackages
    {
        public class GetOrderPackagesResult
        {
            public string status { get; set; }
            public Package[] packages { get; set; }

            public class Package
            {
                public string package_id { get; set; }

                public string courier_package_nr { get; set; }

                public string courier_inner_number { get; set; }

                public string courier_code { get; set; }

                public string tracking_url { get; set; }

                public string courier_other_name { get; set; }

                /// <summary>
                /// The tracking date and delivery days are nullable, so absent values stay null,
                /// while tracking_status falls back to zero.
                /// </summary>
                public int? tracking_status_date { get; set; }

                public int? tracking_delivery_days { get; set; }

                public int tracking_status { get; set; }
            }
        }
    }
}

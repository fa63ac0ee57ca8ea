/*
 * Holds the request and reply for creating a shipment package. CreatePackageRequest names the
 * order, courier and optional account, and lists form fields and package sizes; the reply returns
 * a status and package number. The request and its nested types build a one-line readable summary
 * through ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BaselinkerHTTP.Baselinker.Types
{
    // https://api.baselinker.com/index.php?method=getCouriersList
    public class CreatePackageRequest
    {
        public string order_id { get; set; }
        public string courier_code { get; set; }

        public int? account_id { get; set; }
        public List<Field> fields { get; set; }
        public List<Package> packages { get; set; }

        /// <summary>
        /// Both lists start empty, so ToString can call Any on them and callers can add items
        /// straight away.
        /// </summary>
        public CreatePackageRequest()
        {
            fields = new List<Field>();
            packages = new List<Package>();
        }

        /// <summary>
        /// Joins the courier label, then each package, then each field, with commas. E.g. courier
        /// X, one 30x20x10 package of 2 kg and field size: A gives "Przewoźnik: X, 30x20x10 - 2 kg,
        /// size: A".
        /// </summary>
        public override string ToString()
        {
            var parts = new List<string>();

            if (!string.IsNullOrEmpty(courier_code))
                parts.Add("Przewoźnik: " + courier_code);

            if (packages.Any())
                foreach (var package in packages)
                    parts.Add(package.ToString());

            if(fields.Any())
                foreach (var field in fields)
                    parts.Add(field.ToString());

            return string.Join(", ", parts);
        }

        public class Field
        {
            public string id { get; set; }
            public string value { get; set; }
            public override string ToString()
            {
                return id + ": " + value;
            }
        }

        public class Package
        {
            public int? length { get; set; }
            public int? height { get; set; }
            public int? width { get; set; }
            public int? weight { get; set; }

            public override string ToString()
            {
                // Unset dimensions print as 0, in the order length x height x width.
                var result = String.Format("{0}x{1}x{2}", length.GetValueOrDefault(), height.GetValueOrDefault(), width.GetValueOrDefault());

                // Weight is appended only when set and above zero, so null or 0 leaves just the
                // dimensions.
                if (weight is int && weight > 0)
                    result += string.Format(" - {0} kg", weight);

                return result;
            }
        }
    }
    
    public class CreatePackageResult
    {
        public string status { get; set; }
        public string package_number { get; set; }
    }
}

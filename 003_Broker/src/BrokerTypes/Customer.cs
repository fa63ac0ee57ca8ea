/*
 * Holds one customer, a person or a company, with address, contact and VAT fields, plus helpers
 * that normalize, format, check and compare them. The constructor defaults the country to "PL" and
 * creates an empty ExtendedProperties element. The static NormalizePhone and NormalizeVatId do the
 * cleaning, and the instance wrappers apply them to this record's own phone or vat_id. ToString
 * builds on GetFormattedName and IsDomestic. Equals(Customer) compares field by field, while
 * GetHashCode hashes only the first non-null field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.Xml.Linq;

namespace Broker.BrokerTypes
{
    public class Customer : IEquatable<Customer>
    {
        /// <summary>
        /// Id kontrahenta u hurtownika
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// Symbol kontrahenta (identyfikator definiowany przez hurtownika)
        /// </summary>
        public string symbol { get; set; }

        public string first_name { get; set; }
        public string last_name { get; set; }
        public string name { get; set; }
        public string vat_id { get; set; }
        public string address { get; set; }
        public string postcode { get; set; }
        public string city { get; set; }
        public string country_iso_code { get; set; }

        /// <summary>
        /// Numer domu
        /// </summary>
        public string building_number { get; set; }

        /// <summary>
        /// Numer mieszkania
        /// </summary>
        public string apartment_number { get; set; }

        /// <summary>
        /// Województwo
        /// </summary>
        public string voivodeship { get; set; }

        public string email { get; set; }
        public string phone { get; set; }
        public string notes { get; set; }

        public enum NormalizePhoneStyle
        {
            /// <summary>
            /// Format telefonu krajowy: bez +, na tyle długi na ile jet napisany, nie nie dodaje się cyfr
            /// </summary>
            Default = 0,
            /// <summary>
            /// Format telefonu międzynarodowy zgodny z E.123  +<числовой код страны><код города/сети><местный номер>
            /// </summary>
            AlwaysWithCountryCode = 1,
        }

        public string extended_information { get; set; }

        /// <summary>
        /// Rozszerzone dane, które niektóre sklepy mogą wykorzystywać do innych celów
        /// </summary>
        public XElement ExtendedProperties { get; set; }

        /// <summary>
        /// Starting ExtendedProperties as an empty element lets callers add children without a null
        /// check.
        /// </summary>
        public Customer()
        {
            country_iso_code = "PL";
            ExtendedProperties = new XElement("ExtendedProperties");
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Uses IsNullOrEmpty, not IsNullOrWhiteSpace, so a name made only of spaces makes the
        /// customer count as non-empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(name) && string.IsNullOrEmpty(first_name) && string.IsNullOrEmpty(last_name);
        }

        /// <summary>
        /// A record counts as a company only when both vat_id and name are non-empty. A VAT id
        /// without a company name does not qualify.
        /// </summary>
        public bool IsCompany()
        {
            return !string.IsNullOrEmpty(vat_id) && !string.IsNullOrEmpty(name);
        }

        /// <summary>
        /// Returns the hash of the first non-null field in the listed order, or 0 when all of them
        /// are null. For example, with first_name null and last_name set, the result is last_name's
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return
                first_name?.GetHashCode() ??
                last_name?.GetHashCode() ??
                name?.GetHashCode() ??
                address?.GetHashCode() ??
                postcode?.GetHashCode() ??
                city?.GetHashCode() ??
                country_iso_code?.GetHashCode() ??
                email?.GetHashCode() ??
                phone?.GetHashCode() ??
                vat_id?.GetHashCode() ??
                0;
        }

        /// <summary>
        /// Overwrites the phone field with the normalized value, so a null phone becomes "".
        /// </summary>
        public void NormalizePhone(NormalizePhoneStyle style = NormalizePhoneStyle.Default)
        {
            phone = NormalizePhone(phone, style);
        }

        public static string NormalizePhone(string phone, NormalizePhoneStyle style = NormalizePhoneStyle.Default)
        {
            if(phone == null)
            {
                phone = "";
            }

            // The "00" prefix is turned into "+" before filtering, so it stays as the
            // international marker. For example, "0048 601 234 567" becomes "+48 601 234 567".
            if (phone.StartsWith("00"))
                phone = "+" + phone.Substring(2);

            // Keeps only digits and '+', so the example becomes "+48601234567".
            phone = new string((from c in phone where char.IsDigit(c) || (c == '+') select c).ToArray());

            // Strips the Polish prefix, so the example becomes "601234567". Other country prefixes
            // keep their '+'.
            if (phone.StartsWith("+48"))
                phone = phone.Substring(3);

            if (style == NormalizePhoneStyle.AlwaysWithCountryCode)
            {
                // Any number without '+' is treated as domestic and gets "+48". Empty or null
                // input therefore returns "+48" under this style.
                if (!phone.StartsWith("+"))
                    phone = "+48" + phone;
            }

            return phone;
        }

        public string GetNormalizedVatId()
        {
            return NormalizeVatId(this.vat_id);
        }

        public static string NormalizeVatId(string vat_id)
        {
            if (vat_id == null)
            {
                return string.Empty;
            }

            // Dashes, spaces and dots are removed first, so "PL 123-456-78-90" becomes
            // "PL1234567890". The country prefix is stripped after that, giving "1234567890".
            vat_id = vat_id.Replace("-", "");
            vat_id = vat_id.Replace(" ", "");
            vat_id = vat_id.Replace(".", "");
            vat_id = vat_id.Trim();

            // The match ignores case, so a leading "pl" is also removed. Null input returns an
            // empty string.
            if (vat_id.StartsWith("PL", StringComparison.OrdinalIgnoreCase))
            {
                vat_id = vat_id.Substring(2);
            }

            return vat_id.ToUpper();
        }

        public override string ToString()
        {
            return this.ToString("\r\n");
        }

        /// <summary>
        /// Lines are collected in this order: the name (only when it differs from the formatted
        /// person name), the formatted name, the address, "postcode city", the phone, and the
        /// country code for foreign customers. Lines that are blank are dropped and the rest are
        /// trimmed. For example, a missing postcode and city give " ", which is dropped. The
        /// remaining lines are joined with glue.
        /// </summary>
        public string ToString(string glue)
        {
            var lines = new List<string>();

            if (!string.IsNullOrEmpty(name) && name != GetFormattedName())
                lines.Add(name);

            lines.Add(GetFormattedName());
            lines.Add(string.Format("{0}", address));
            lines.Add(string.Format("{0} {1}", postcode, city));

            if (!string.IsNullOrWhiteSpace(phone))
                lines.Add(string.Format(" tel. {0}", phone));

            if (!IsDomestic())
                lines.Add(country_iso_code);

            return string.Join(glue, (from a in lines where !string.IsNullOrWhiteSpace(a) select a.Trim()));
        }

        /// <summary>
        /// When first_name and last_name are both blank, returns the trimmed name or "". Otherwise
        /// returns "first last" trimmed, so a single missing part leaves just the other.
        /// </summary>
        public string GetFormattedName()
        {
            if (string.IsNullOrWhiteSpace(first_name) && string.IsNullOrWhiteSpace(last_name))
            {
                return name?.Trim() ?? "";
            }
            else
            {
                return string.Format("{0} {1}", first_name, last_name).Trim();
            }
        }

        /// <summary>
        /// Return company name or customer contact name
        /// </summary>
        /// <returns></returns>
        public string GetCompanyNameOrCustomerName()
        {
            // The name is returned untrimmed when it has any non-space text.
            if (!string.IsNullOrWhiteSpace(name))
                return name;
            return string.Format("{0} {1}", first_name, last_name).Trim();
        }

        /// <summary>
        /// Puts the person name first and keeps whatever else the name field holds. For example,
        /// first_name "F", last_name "L" and name "Shop F L" give "Shop" once "F L" is removed, and
        /// the result is "F L Shop". Without first and last names, the name is returned as is, or
        /// "" when it is null.
        /// </summary>
        public string GetFullName()
        {
            var result = name ?? "";

            if (string.IsNullOrWhiteSpace(first_name) && string.IsNullOrWhiteSpace(last_name))
                return result;

            result = result.Replace("  ", " ");

            var partial = (first_name + " " + last_name).Trim();
            result = result.Replace(partial, "").Trim();

            partial = (partial + " " + result).Trim();

            return partial;
        }

        /// <summary>
        /// Format pełnej nazwy kontrahenta z opcjonalnym przestawinieniem nagłówka z imieniem i nazwiskiem
        /// </summary>
        /// <returns></returns>
        public string GetFormattedName_LastNameFirst()
        {
            if (string.IsNullOrWhiteSpace(first_name) && string.IsNullOrWhiteSpace(last_name))
            {
                return name?.Trim() ?? "";
            }
            else
            {
                return string.Format("{0} {1}", last_name, first_name).Trim();
            }
        }

        /// <summary>
        /// A blank country code counts as domestic, like "PL" in any letter case.
        /// </summary>
        public bool IsDomestic()
        {
            return string.IsNullOrWhiteSpace(country_iso_code) || (country_iso_code.ToUpper() == "PL");
        }

        /// <summary>
        /// Collects every missing field before throwing, so one ArgumentException lists them all.
        /// The name check fails only when first_name, last_name and name are all blank. If nothing
        /// is missing, the method returns normally.
        /// </summary>
        public void TryValidate(bool symbolRequired = true)
        {
            var empty_fields = new List<string>();
            if (symbolRequired)
            {
                if (string.IsNullOrWhiteSpace(this.symbol))
                    empty_fields.Add("symbol");
            }

            if (string.IsNullOrWhiteSpace(this.first_name) &&
                string.IsNullOrWhiteSpace(this.last_name) &&
                string.IsNullOrWhiteSpace(this.name))
                empty_fields.Add("first_name && last_name && name");
            if (empty_fields.Count > 0)
                throw new ArgumentException("Kontrahent zawiera puste pola: " + string.Join(", ", empty_fields));
        }

        #region "IEquatable implementation"

        /// <summary>
        /// Compares nine fields with ordinal string equality. vat_id also matches when either side
        /// is null or empty, so a record without a VAT id equals an otherwise identical one that
        /// has one.
        /// </summary>
        public bool Equals(Customer other)
        {
            return (other.first_name == this.first_name) &&
                (other.last_name == this.last_name) &&
                (other.name == this.name) &&
                (other.address == this.address) &&
                (other.postcode == this.postcode) &&
                (other.city == this.city) &&
                (other.country_iso_code == this.country_iso_code) &&
                (other.email == this.email) &&
                (other.phone == this.phone) &&
                ((other.vat_id == this.vat_id) || string.IsNullOrEmpty(other.vat_id) || string.IsNullOrEmpty(this.vat_id));
        }
        #endregion
    }
}

/*
 * For CZ and SK customers with the VatFiltering setting at 1, extracts one labelled tax number
 * from a combined VAT id string. Every label found is collected into extra_vat_ids, and the number
 * of the type chosen by the per-country setting is returned; in all other cases the input comes
 * back unchanged.
 */
using BrariVio;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Broker
{
    public class VatIdFilter
    {
        public enum VatNumberTypes
        {
            DIC = 0,
            ICO = 1,
            IC_DPH = 2
        };

        public static string FilterVatId(string vat_id, string country_iso_code, out Dictionary<VatNumberTypes, string> extra_vat_ids)
        {
			extra_vat_ids = new Dictionary<VatNumberTypes, string>();

			// Logic is available only for these country codes
			var country_codes = new string[] { "CZ", "SK" };

			if (country_codes.Contains(country_iso_code, StringComparer.CurrentCultureIgnoreCase) && !String.IsNullOrEmpty(vat_id))
            {
				bool vat_filtering = BrariVio.Settings.GetBool("VatFiltering");

				if (vat_filtering)
				{
					VatNumberTypes wanted_type;

					// The setting key is VatFiltering_CZ or VatFiltering_SK; a missing or invalid
					// value means DIC.
					wanted_type = BrariVio.Settings.GetEnum<VatNumberTypes>("VatFiltering_" + country_iso_code.ToUpper(), VatNumberTypes.DIC);

					// Try to find extra options
					string rx = @"(IČO|DIČ|IČ DPH|ICO|DIC|IC DPH):\s*([^,]+)";
					MatchCollection matches = Regex.Matches(vat_id, rx);

					if (matches.Count > 0)
					{
						foreach (Match m in matches)
						{
							// Labels are normalised to enum names: "IČ DPH" becomes "IC_DPH" and
							// "DIČ" becomes "DIC". Trace: "DIČ: CZ123, IČO: 456" gives DIC=CZ123
							// and ICO=456, because the value stops at a comma.
							string label = m.Groups[1].Value.ToUpper().Replace("Č", "C").Replace(" ", "_");
							string code = m.Groups[2].Value.Trim();

							VatNumberTypes value;
							if (Enum.TryParse(label, out value))
							{
								extra_vat_ids[value] = code;
							}
						}

						// When labels were found but not the wanted type, this throws instead of
						// returning the raw text; text with no labels falls through unchanged.
						if (extra_vat_ids.ContainsKey(wanted_type))
						{
							return extra_vat_ids[wanted_type];
						}
						else
						{
							throw new Exception($"Brak numeru podatkowego ({wanted_type:F})");
						}
					}
				}
            }

            return vat_id;
        }
    }
}

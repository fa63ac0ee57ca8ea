/*
 * Describes one order in an order list, in a form XmlSerializer can read and write. The date
 * travels as the string _date, and the colour marker travels as an HTML colour string with a Color
 * view over it. orderNumberFormatted wraps id and sub_id for display and sorting.
 */
using System;
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// Definicja zamówienia na liście zamówień
    /// </summary>
    public class OrderListItem
    {
        public OrderListItem()
        {
            // Defaults to PLN, so no foreign amount is shown until another currency is set.
            currency = "PLN";
        }

        public long id { get; set; }
        public string sub_id { get; set; }
        [XmlIgnore]
        public DateTime date { get; set; }
        /// <summary>
        /// XML uses this string instead of date, and both directions use the current culture.
        /// </summary>
        [XmlElement("date")]
        public string _date
        {
            get { return date.ToString(); }
            set
            {
                date = Convert.ToDateTime(value);
            }
        }
        public decimal total { get; set; }
        public decimal? total_currency { get; set; }
        public string currency { get; set; }
        public string notes { get; set; }
        public IdNamePair Status { get; set; }
        public string customer_name { get; set; }
        public string document { get; set; }
        public long? local_id { get; set; }
        public bool imported { get; set; }
        public string color_marker { get; set; }

        [XmlIgnore]
        public System.Drawing.Color color_marker_rgb
        {
            get
            {
                System.Drawing.Color result;
                // Tries hex first, so "FF8800" and "#FF8800" give the same colour. If that fails,
                // the raw string is tried, so names like "Red" still resolve; anything else gives
                // Color.Empty.
                if (!string.IsNullOrEmpty(color_marker))
                {
                    try {
                        result = System.Drawing.ColorTranslator.FromHtml("#" + color_marker.TrimStart('#'));
                    } catch {
                        try {
                            result = System.Drawing.ColorTranslator.FromHtml(color_marker);
                        } catch {
                            result = System.Drawing.Color.Empty;
                        }
                    }
                }
                else
                    result = System.Drawing.Color.Empty;

                return result;
            }
            set
            {
                // Empty is stored as null, which the getter maps back to Empty.
                if (value == System.Drawing.Color.Empty)
                {
                    color_marker = null;
                    return;
                }

                // ToHtml gives names such as "Red" for known colours, which the getter reads back
                // through its raw-string fallback.
                color_marker = System.Drawing.ColorTranslator.ToHtml(value);
            }
        }

        [XmlIgnore]
        public OrderNumberFormatted orderNumberFormatted
        {
            get
            {
                // Rebuilt on each read.
                return new OrderNumberFormatted(this.id, this.sub_id);
            }
        }

        public bool IsCurrency()
        {
            if (currency == null) return false;
            // True only for a non-blank code other than PLN or zł, in any letter case: "EUR" gives
            // true, "Pln" gives false.
            return (currency.ToLower() != "pln" && currency.ToLower() != "zł" && !string.IsNullOrWhiteSpace(currency));
        }
            
        public string GetTotalFormatted()
        {
            // Unlike IsCurrency, this also needs a positive total_currency: total 430.5,
            // total_currency 100 and "EUR" give "430.50 PLN (100.00 EUR)", with separators from
            // the current culture.
            if ((!String.IsNullOrEmpty(currency) && currency.ToLower() != "pln" && currency.ToLower() != "zł") && (total_currency != null && total_currency > 0))
            {
                return $"{total:N2} PLN ({total_currency:N2} {currency})";
            }
            else
            {
                return $"{total:N2} PLN";
            }
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3} {4} {5} {6}", id, sub_id, date, total, notes, customer_name, document).Replace("  ", " ").Trim();
        }

        public string ToString(bool short_text)
        {
            if (short_text)
            {
                // With id 15, an empty sub_id gives "#15" and "A-7" gives "A-7 (#15)".
                if (string.IsNullOrEmpty(this.sub_id))
                    return String.Format("#{0}", this.id);
                else
                    return String.Format("{0} (#{1})", this.sub_id, this.id);

            }
            else
                return ToString();
        }
    }

    public class OrderNumberFormatted :IComparable
    {
        public enum Format { Default, Short, Reversed}
        /// <summary>
        /// Static, so one setting governs the ToString of every instance.
        /// </summary>
        public static Format format = Format.Default;

        public long id { get; set; }
        public string sub_id { get; set; }

        public OrderNumberFormatted(long id, string sub_id)
        {
            this.id = id;
            this.sub_id = sub_id;
        }

        public override string ToString()
        {
            // With id 15 and sub_id "A-7", Default gives "15 (A-7)", Short gives "A-7" and
            // Reversed gives "A-7 (15)". An id of 0 gives "A-7", and a blank sub_id gives "15".
            if (!string.IsNullOrWhiteSpace(this.sub_id))
            {
                if (this.id == 0)
                    return this.sub_id;
                else
                {

                    if (format == Format.Short)
                        return this.sub_id;
                    else if (format == Format.Reversed)
                        return string.Format("{0} ({1})", this.sub_id, this.id);
                    else
                        return string.Format("{0} ({1})", this.id, this.sub_id);
                }
            }
            else
                return id.ToString();
        }

        public int CompareTo(object obj)
        {
            if(obj != null  && obj is OrderNumberFormatted)
            {
                // Compares id only; null or any other type counts as equal.
                return this.id.CompareTo(((OrderNumberFormatted)obj).id);
            }
            return 0;
        }
    }
}

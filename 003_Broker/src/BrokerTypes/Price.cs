/*
 * Holds a net and a gross amount with a VAT rate in percent and a currency code. The two
 * conversions derive one amount from the other through that rate. FromString parses "amount
 * [CODE]", and equality compares all four fields.
 */
using System;

namespace Broker.BrokerTypes
{
    public class Price : IEquatable<Price>
    {
        /// <summary>
        /// Stawka VAT
        /// </summary>
        public decimal vat_rate { get; set; }

        /// <summary>
        /// Cena netto
        /// </summary>
        public decimal price_net { get; set; }

        /// <summary>
        /// Cena brutto
        /// </summary>
        public decimal price_gross { get; set; }

        /// <summary>
        /// Waluta
        /// </summary>
        public string currency { get; set; }

        public Price()
        {
            currency = "PLN";
        }

        public static Price FromString(string price)
        {
            var newPrice = new Price();
            // Only one or two space-separated tokens are allowed. "12.50 eur" gives net and gross
            // of 12.50 in EUR, parsed with the current culture, and vat_rate stays 0.
            var values = price.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length == 0 || values.Length > 2)
            {
                throw new ArgumentException("Cena nie jest we właściwym formacie");
            }

            newPrice.price_net = Convert.ToDecimal(values[0]);
            newPrice.price_gross = newPrice.price_net;
            if (values.Length == 2)
            {
                newPrice.currency = values[1].ToUpper();
            }

            return newPrice;
        }

        public override string ToString()
        {
            // Gross 123 with net 100 gives "123 (100 netto) PLN"; equal amounts give "100 PLN".
            if (this.price_net != this.price_gross)
            {
                return string.Format("{0} ({1} netto) {2}", price_gross, price_net, currency).Trim();
            }
            else
                return string.Format("{0} {1}", price_gross, currency).Trim();
        }

        public void FromGrossToNet(int precision = 2)
        {
            // Gross 123 at rate 23 gives 123 / 1.23 = 100.00. Math.Round defaults to banker's
            // rounding.
            this.price_net = Math.Round(this.price_gross / ((this.vat_rate + 100) / 100), precision);
        }

        public void FromNetToGross(int precision = 2)
        {
            // Net 100 at rate 23 gives 123.00.
            this.price_gross = Math.Round(this.price_net * ((this.vat_rate + 100) / 100), precision);
        }

        public bool Equals(Price other)
        {
            // Decimal equality ignores scale, so 100 and 100.00 match.
            return (price_net == other.price_net && price_gross == other.price_gross && vat_rate == other.vat_rate && this.currency == other.currency);
        }
        public override int GetHashCode()
        {
            return this.price_net.GetHashCode() + this.price_gross.GetHashCode() + this.vat_rate.GetHashCode() + this.currency.GetHashCode();
        }
    }
}

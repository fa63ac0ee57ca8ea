/*
 * One tax rate with its numeric id, rate value and display label.
 */
namespace Broker.BrokerTypes
{
    public class TaxRate
    {
        public int id { get; set; }

        public decimal rate { get; set; }

        public string label { get; set; }
    }
}

/*
 * Holds a package's width, height and depth in one unit and can rescale them in place to
 * centimeters.
 */
namespace Broker.BrokerTypes
{
    public class Dimensions
    {
        public enum Unit
        {
            mm,
            cm,
            dm,
            m,
            km
        }

        public decimal width { get; set; }
        public decimal height { get; set; }
        public decimal depth { get; set; }
        public Unit unit { get; set; }

        /// <summary>
        /// Multiplies all three sizes by one factor, for example 25 mm × 0.1 = 2.5 and 2 m × 100 =
        /// 200. The unit keeps its old value, so each call multiplies again.
        /// </summary>
        public void CalculateToCentimeters()
        {
            decimal multiplier = 1;
            if (unit == Unit.cm) multiplier = 1;
            if (unit == Unit.dm) multiplier = 10;
            if (unit == Unit.mm) multiplier = 0.1m;
            if (unit == Unit.m) multiplier = 100;
            if (unit == Unit.km) multiplier = 100000;

            width *= multiplier;
            height *= multiplier;
            depth *= multiplier;
        }
    }
}

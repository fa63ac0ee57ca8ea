/*
 * Builds a capability flag set from the current process name, ignoring case. A name containing the
 * first checked substring adds OrderReturns, and any name that does not contain the second adds
 * OrderExtraFields.
 */
using System;
using System.CodeDom;
using System.Diagnostics;

namespace Broker
{
    public class ProductCapabilities
    {
        /// <summary>
        /// Returns product capabiltites
        /// </summary>
        /// <returns></returns>
        public static Capability GetForCurrentProduct()
        {
            // We could use ExeConfigurationFileMap, this is cheaper
            string product_name = Process.GetCurrentProcess().ProcessName;

            Capability capabilities = Capability.None;

            if(product_name.IndexOf("subsync", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                capabilities |= Capability.OrderReturns;
            }

            if(product_name.IndexOf("symsyncpro", StringComparison.OrdinalIgnoreCase) < 0)
            {
                capabilities |= Capability.OrderExtraFields;
            }

            return capabilities;
        }

        /// <summary>
        /// Values are single bits combined with |, so a process name meeting both conditions yields
        /// 3.
        /// </summary>
        public enum Capability
        {
            None = 0,
            OrderReturns = 1,
            OrderExtraFields = 2,
        }
    }
}

/*
 * Looks up a fixed plugin version string by platform name; keys match case-sensitively and unknown
 * platforms yield null.
 */
using System.Collections.Generic;

namespace Broker
{
    public static class TargetVersions
    {
        /// <summary>
        /// Current hardcoded plugin versions
        /// </summary>
        private static Dictionary<string, string> target_versions = new Dictionary<string, string>
        {
            { "WooCommerce", "1.1.0.62" },
            { "PrestaShop", "1.1.0.68" },
            { "Magento", "1.1.0.14" },
			{ "Magento2", "2.0.0.19" },
			{ "ShopGold", "1.1.0.21" },
		};

        public static string GetForPlatform(string platform)
        {
            // A null platform throws ArgumentNullException from ContainsKey.
            if (target_versions.ContainsKey(platform)) return target_versions[platform];

            return null;
        }
    }
}

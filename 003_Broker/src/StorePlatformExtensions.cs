/*
 * Maps StorePlatform values to display names: two members get fixed labels, and every other member
 * uses its enum name through ToString("F").
 */
namespace Broker
{
    public class StorePlatformExtensions
    {
        public static string GetStorePlatformAsString(StorePlatform storePlatform)
        {
            if (storePlatform == StorePlatform.Mellenex)
            {
                return "Apilo";
            }
            else if (storePlatform == StorePlatform.Baselinker)
            {
                return "Base";
            }

            return storePlatform.ToString("F");
        }
    }
}

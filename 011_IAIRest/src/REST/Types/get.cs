/*
 * Holds the relative endpoint path for the system config request.
 */
namespace IAI_Rest.REST.Types
{
    partial class SystemConfig
    {
        public class Get
        {
            public class Request
            {
                public static string endpoint = "system/config";
            }
        }

    }
}

/*
 * Request and response shapes for the order-status calls. GetList entries pair a value with
 * display text, and SetStatusRequest carries the order number, the new status and a default
 * Options that sends statusEmails as false.
 */
namespace Selesto.Client.Types
{
    class OrderStatuses
    {
        public class GetList
        {
            public string value { get; set; }
            public string text { get; set; }
        }

        public class SetStatusRequest
        {
            public string no { get; set; }
            public string type { get; set; }
            public Updates updates { get; set; }
            public Options options { get; set; } = new Options();
        }

        public class Updates
        {
            public string status { get; set; }
        }

        public class Options
        {
            public bool statusEmails { get; set; }
        }

        public class SetStatusResponse
        {
            public bool updated { get; set; }
        }
    }
}

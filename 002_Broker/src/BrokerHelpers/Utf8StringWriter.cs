/*
 * StringWriter that reports UTF-8 with a byte-order mark as its Encoding instead of the default
 * UTF-16.
 */
using System.Text;
using System.IO;

namespace Broker.BrokerHelpers
{
    public sealed class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding => new UTF8Encoding(true);
    }
}

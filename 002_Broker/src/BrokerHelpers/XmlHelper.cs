/*
 * Deserializes an XML string into T with a new XmlSerializer on every call; malformed XML or an
 * unexpected root element surfaces as an InvalidOperationException from the serializer.
 */
using System.IO;
using System.Xml.Serialization;

namespace Broker.BrokerHelpers
{
    public static class XmlHelper
    {
        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}

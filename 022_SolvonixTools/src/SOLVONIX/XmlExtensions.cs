using Broker.BrokerHelpers;
using System.IO;
using System.Xml.Serialization;

namespace SOLVONIX
{
    /// <summary>
    /// XML (XmlSerializer) text of an object and back, e.g. the UserConsoleData.xml results file.
    /// </summary>
    public static class XmlExtensions
    {
        public static string Serialize<T>(this T obj)
        {
            using (var writer = new Utf8StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(this string xml)
        {
            return XmlHelper.Deserialize<T>(xml);
        }
    }
}

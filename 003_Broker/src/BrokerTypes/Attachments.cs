/*
 * Holds attachment metadata plus raw bytes, which are exposed only as a Base64 string through the
 * read-only data property.
 */
using System;
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
    public class Attachments
    {
        public Attachment[] attachments { get; set; }
    }

    public class Attachment
    {
        private byte[] _data;

        public string type { get; set; }

        public string file_name { get; set; }

        public string name { get; set; }

        public string mime { get; set; }

        public string description { get; set; }

        /// <summary>
        /// Until SetData is called _data is null, and Convert.ToBase64String throws when data is
        /// read.
        /// </summary>
        public string data
        {
            get
            {
                return Convert.ToBase64String(_data);
            }
        }

        public void SetData(byte[] data)
        {
            _data = data;
        }
    }
}

/*
 * A Dictionary that XmlSerializer can write and read through IXmlSerializable: under its root
 * there is one item element per entry, with key and value children, each serialized by an
 * XmlSerializer for its own type. WriteXml and ReadXml must stay in step, since ReadXml expects
 * exactly the item/key/value nesting that WriteXml emits. Entries are added with Add, so a
 * duplicate key in the XML throws.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;

[XmlRoot("dictionary")]
public class SerializableDictionary<TKey, TValue>
: Dictionary<TKey, TValue>, IXmlSerializable
{
    #region Constructors

    public SerializableDictionary() { }

    public SerializableDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }

    public SerializableDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer)
        : base(dictionary, comparer) { }

    public SerializableDictionary(IEqualityComparer<TKey> comparer) : base(comparer) { }

    public SerializableDictionary(int capacity) : base(capacity) { }

    public SerializableDictionary(int capacity, IEqualityComparer<TKey> comparer)
        : base(capacity, comparer) { }

    #endregion

    #region IXmlSerializable Members
    public System.Xml.Schema.XmlSchema GetSchema()
    {
        // XmlSchemaProviderAttribute obsolete - returns null

        // https://stackoverflow.com/questions/4242300/why-is-the-implementation-of-ixmlserializable-getschema-considered-deprecated-it
        return null;
    }

    public void ReadXml(System.Xml.XmlReader reader)
    {
		XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
        XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

		// The empty flag must be read before Read moves past the start element; <dictionary/> has
		// no end element to consume, hence the early return.
		bool wasEmpty = reader.IsEmptyElement;
        reader.Read();

        if (wasEmpty) return; // Empty dictionary

        while (!(reader.NodeType == XmlNodeType.EndElement))
        {
            reader.ReadStartElement("item");

            reader.ReadStartElement("key");
			TKey key = (TKey)keySerializer.Deserialize(reader);
            reader.ReadEndElement();

            reader.ReadStartElement("value");
			TValue value = (TValue)valueSerializer.Deserialize(reader);
            reader.ReadEndElement();

            this.Add(key, value);

            reader.ReadEndElement();
            // MoveToContent skips whitespace so the loop test sees the wrapper's end element after
            // the last item.
            reader.MoveToContent();
        }
        reader.ReadEndElement();
    }

    public void WriteXml(System.Xml.XmlWriter writer)
    {
        XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
        XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

        // Serializers are created on each call, and items are written in the dictionary's
        // enumeration order.
        foreach (TKey key in this.Keys)
        {
            writer.WriteStartElement("item");

            writer.WriteStartElement("key");
            keySerializer.Serialize(writer, key);
            writer.WriteEndElement();

            writer.WriteStartElement("value");
            TValue value = this[key];
            valueSerializer.Serialize(writer, value);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
    #endregion
}

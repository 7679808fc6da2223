/*
 * Makes a Dictionary serializable by XmlSerializer, which cannot handle dictionaries on its own.
 * Each entry is written as an Item element with Key and Value children, whose contents come from
 * per-type XmlSerializers. ReadXml expects exactly the layout WriteXml produces.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;//  XmlSchema类定义在该空间下
using System.Xml.Serialization;//有些类定义在XML序列化操作的命名空间下

namespace Tools.Serialize.Collect
{
    [Serializable, XmlRoot("XmlDictionary")]
    public class XmlDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlDictionary() : base()
        { }

        public XmlDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) 
        { }

        public XmlDictionary(IEqualityComparer<TKey> comparer) : base(comparer) 
        { }

        public XmlDictionary(int capacity) : base(capacity) 
        { }

        public XmlDictionary(int capacity, IEqualityComparer<TKey> comparer) : base(capacity, comparer) 
        { }

        /// <summary>
        /// Used by binary serialization of the [Serializable] type, since Dictionary restores its
        /// entries through this constructor.
        /// </summary>
        protected XmlDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) 
        { }


        #region IXmlSerializable 成员

        /// <summary>
        /// Null is the expected return for IXmlSerializable implementations.
        /// </summary>
        public XmlSchema GetSchema() 
        {
            return null;
        }

        /// <summary>
        /// The reader starts on the wrapper element. An empty wrapper holds no entries and is
        /// simply consumed; otherwise Read steps inside, the loop runs until the wrapper's end tag,
        /// and the last line consumes that tag.
        /// </summary>
        public void ReadXml(XmlReader xr) {
            if (xr.IsEmptyElement) { xr.Read(); return; }
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            xr.Read();
            while (xr.NodeType != XmlNodeType.EndElement) {
                // Each key and value is itself a full element written by its serializer, for
                // example a string key as a string element inside Key, so Deserialize is handed
                // that inner element.
                xr.ReadStartElement("Item");

                xr.ReadStartElement("Key");
                TKey key = (TKey)keySerializer.Deserialize(xr);
                xr.ReadEndElement();

                xr.ReadStartElement("Value");
                TValue value = (TValue)valueSerializer.Deserialize(xr);
                xr.ReadEndElement();

                // Add throws on a duplicate key, which aborts the whole read.
                this.Add(key, value);

                xr.ReadEndElement();
                // Skips whitespace between items, so the loop test sees either the next Item or
                // the end tag.
                xr.MoveToContent();
            }
            xr.ReadEndElement();
        }

        /// <summary>
        /// XmlSerializer writes the wrapper element itself, so only the items are written here.
        /// </summary>
        public void WriteXml(XmlWriter xw) {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            foreach (TKey key in this.Keys) {
                xw.WriteStartElement("Item");

                xw.WriteStartElement("Key");
                keySerializer.Serialize(xw, key);
                xw.WriteEndElement();

                xw.WriteStartElement("Value");
                valueSerializer.Serialize(xw, this[key]);
                xw.WriteEndElement();

                xw.WriteEndElement();
            }
        }

        #endregion
    }

}

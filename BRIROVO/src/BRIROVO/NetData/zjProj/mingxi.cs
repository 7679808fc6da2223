/*
 * XML form of one mingxi entry. zuida and zuixiao are kept as strings, so the XML holds them as
 * text.
 */
using System;
using System.Xml.Serialization;

namespace BRIROVO.NetData.zjProj
{
    [Serializable]
    public class mingxi
    {
        [XmlElement("name")]
        public string name;
        [XmlElement("zuida")]
        public string zuida;
        [XmlElement("zuixiao")]
        public string zuixiao;
    }
}

/*
 * Holds four public string fields that XmlSerializer maps to XML elements of the same names. The
 * public parameterless constructor lets the serializer create instances before it fills those
 * fields.
 */
using System;
using System.Xml.Serialization;

namespace BRIROVO.NetData.zjProj
{
    [Serializable]
    public class pingwei
    {
        [XmlElement("bianhao")]
        public string bianhao;
        [XmlElement("name")]
        public string name;
        [XmlElement("password")]
        public string password;
        [XmlElement("pic")]
        public string pic;

        public pingwei()
        {
        }
    }
}

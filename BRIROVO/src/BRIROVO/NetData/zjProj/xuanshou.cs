/*
 * Maps one XML record with name, bianhao and pic child elements onto public string fields for
 * XmlSerializer.
 */
using System.Xml;
using System.Xml.Serialization;

namespace BRIROVO.NetData.zjProj
{
    public class xuanshou
    {
        [XmlElement("name")]
        public string name;

        [XmlElement("bianhao")]
        public string bianhao;

        [XmlElement("pic")]
        public string pic;
    }
}

/*
 * XML form of a huanjie record. name, bianhao and pingfenguize are text elements, and each mingxi
 * entry is written as a mingxi element inside a mingxi_list wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BRIROVO.NetData.zjProj
{
    [Serializable]
    public class huanjie
    {
        [XmlElement("name")]
        public string name;
        [XmlElement("bianhao")]
        public string bianhao;
        [XmlElement("pingfenguize")]
        public string pingfenguize;
        [XmlArrayItem(Type = typeof(mingxi), ElementName = "mingxi")]
        public List<mingxi> mingxi_list;
    }
}

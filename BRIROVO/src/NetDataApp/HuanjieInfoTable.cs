/*
 * Wraps a list of BRIROVO.Huanjie for XML serialization as a huanjielist element of huanjie items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NetDataApp
{
    [Serializable]
    public class HuanjieInfoTable
    {
        [XmlArray("huanjielist", IsNullable = true)]
        [XmlArrayItem(Type = typeof(BRIROVO.Huanjie), ElementName = "huanjie")]
        public List<BRIROVO.Huanjie> huanjielist;
    }
}

/*
 * Wrappers that serialize lists of Pingwei and Duixiang as XML arrays named pingweilist and
 * dxlist, whose items are pingwei and duixiang elements. IsNullable lets a null list be written as
 * a nil element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BRIROVO;
namespace NetDataApp
{
    [Serializable]
    public class PingweiInfoTable
    {
        [XmlArray("pingweilist", IsNullable = true)]
        [XmlArrayItem(Type = typeof(BRIROVO.Pingwei), ElementName = "pingwei")]
        public List<BRIROVO.Pingwei> pingweilist;
    }
    [Serializable]
    public class DuixiangInfoTable
    {
        [XmlArray("dxlist", IsNullable = true)]
        [XmlArrayItem(Type = typeof(BRIROVO.Duixiang), ElementName = "duixiang")]
        public List<BRIROVO.Duixiang> dxlist;
    }
}

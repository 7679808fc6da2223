/*
 * Maps an XML document with root element SysDatadb to a guid plus four table objects, each read
 * from and written to a child element of the same name by XmlSerializer; [Serializable] also marks
 * it for runtime serialization.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace NetDataApp
{
    /// <summary>
    /// 数据对象
    /// 针对super表
    /// </summary>
    [XmlRoot("SysDatadb")]
    [Serializable]
    public class SysDatadb
    {
        [XmlElement("dbguid")]
        public string dbguid;

        [XmlElement("huanjieTable")]
        public HuanjieInfoTable huanjieTable;

        [XmlElement("pingweiTable")]
        public PingweiInfoTable pingweiTable;

        [XmlElement("pingweiclassTable")]
        public PingweiclassTable pingweiclassTable;

        [XmlElement("duixiangTable")]
        public DuixiangInfoTable duixiangTable;
    }
}

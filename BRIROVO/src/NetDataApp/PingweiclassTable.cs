using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NetDataApp
{
    [Serializable]
    public class PingweiclassTable
    {
        /// <summary>
        /// Serialized as a pwclasslist element holding one pwclass element per judge class, like
        /// HuanjieInfoTable.
        /// </summary>
        [XmlArray("pwclasslist", IsNullable = true)]
        [XmlArrayItem(Type = typeof(BRIROVO.PwClass), ElementName = "pwclass")]
        public List<BRIROVO.PwClass> pwclasslist;
    }
}

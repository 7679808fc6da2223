/*
 * Collects proj items and serializes them to UTF-8 XML, with each item as a proj element under
 * proj_list. ToXmlString reports serializer errors, and Dispose empties the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BRIROVO.NetData.zjProj
{
    /// <summary>
    /// 上传网站的项目列表：&lt;proj_list&gt;&lt;proj&gt;…&lt;/proj&gt;&lt;/proj_list&gt;
    /// </summary>
    [Serializable]
    public class proj_list : IDisposable
    {
        /// <summary>
        /// Has no wrapping list element, so the items appear directly under the root.
        /// </summary>
        [XmlElement("proj")]
        public List<proj> list = new List<proj>();

        public void Add(proj pj)
        {
            list.Add(pj);
        }

        /// <summary>
        /// 返回错误信息，成功为空串
        /// </summary>
        public string ToXmlString(out string xml)
        {
            Templet.XmlSerialize xs = new Templet.XmlSerialize();
            xml = xs.SerializeXML<proj_list>(this, "UTF-8");
            return xs.ErrorInfo;
        }

        public void Dispose()
        {
            list.Clear();
        }
    }
}

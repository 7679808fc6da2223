using System.Collections.Generic;

namespace Templet
{
    /// <summary>
    /// 元素组的元素。
    /// </summary>
    public class YstTmpElemet
    {
        /// <summary>
        /// 元素的名字。
        /// </summary>
        public string nameid;

        /// <summary>
        /// 元素的类型。
        /// </summary>
        public TempeltItemType tpltype;

        /// <summary>
        /// 模板默认数据。
        /// </summary>
        public string defvalue;

        /// <summary>
        /// 元素的描述信息。
        /// </summary>
        public string description;
    }

    /// <summary>
    /// yti方案配置文件中的元素组。
    /// </summary>
    public class YstTmplCatge
    {
        /// <summary>
        /// 元素组的名字。
        /// </summary>
        public string catgeName;

        /// <summary>
        /// 元素组的类型。
        /// </summary>
        public TempeltItemType tpltype;

        public bool bsys;

        /// <summary>
        /// 元素组中的所有元素。
        /// </summary>
        public List<YstTmpElemet> Items;
        
        /// <summary>
        /// Items starts empty, so callers can add to it without a null check.
        /// </summary>
        public YstTmplCatge()
        {
            Items = new List<YstTmpElemet>();
        }
    }


}

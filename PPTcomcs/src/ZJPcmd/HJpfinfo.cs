/*
 * List-based form of the score data, where PFBox and PFBoxInput entries are matched by index.
 * Field initialisers give a new object empty strings, empty lists and HJid -1, so none of its
 * fields start null. This class does not keep the two lists the same length.
 */
using System;
using System.Collections.Generic;

namespace PPTcomcs.ZJPcmd
{
    public class HJpfinfo
    {
        public String MainTitleBox = String.Empty;                               //主页主要事项标题
        /// <summary>
        /// -1 means no segment id has been set.
        /// </summary>
        public Int32 HJid = -1;
        public String HJnamePreBox = String.Empty;                               //环节名称前
        public String HJnameBox = String.Empty;                                  //环节名称连接输入框
        public String HJnameAfterBox = String.Empty;                             //环节名称后
        public List<String> PFBox = new List<String>();                            //评分
        public List<String> PFBoxInput = new List<String>();                       //评分输入状态
        public String ZFBox = String.Empty;                                      //总分
        public String ZFBoxInput = String.Empty;                                 //总分输入状态
        public String DxIdPreBox = String.Empty;                                 //代表队编号前
        public String DxIdBox = String.Empty;                                    //代表队编号连接输入框
        public String DxIdAfterBox = String.Empty;                               //代表队编号后
        public String DxNameBox = String.Empty;                                  //代表队名称
        public String DxPictureBox = String.Empty;                               //设置代表队/院校图片
    }
}

/*
 * Plain data object of string fields. Going by its field comments, it holds a main title, a
 * segment name with before and after parts, six fixed score and score-input pairs, a total score,
 * team id and name, judge and picture. The constructor sets every string to String.Empty and
 * PFcout to 0, so a new object serializes with empty strings rather than nulls. HJpfinfo holds the
 * same kinds of data but keeps the scores in lists.
 */
using System;

namespace PPTcomcs.ZJPcmd
{
    public class HJinfo
    {
        public String MainTitleBox;                 //主页主要事项标题
        public String HJnamePreBox;                 //环节名称前
        public String HJnameBox;                    //环节名称连接输入框
        public String HJnameAfterBox;               //环节名称后
        /// <summary>
        /// Nothing in this class ties PFcout to how many of the six PFBox pairs are filled; callers
        /// have to keep the two consistent.
        /// </summary>
        public Int32 PFcout;                        //评分数量
        /// <summary>
        /// Each PFBoxN pairs with PFBoxInputN. With only six pairs, more scores need HJpfinfo's
        /// lists.
        /// </summary>
        public String PFBox1;
        public String PFBoxInput1;
        public String PFBox2;
        public String PFBoxInput2;
        public String PFBox3;
        public String PFBoxInput3;
        public String PFBox4;
        public String PFBoxInput4;
        public String PFBox5;
        public String PFBoxInput5;
        public String PFBox6;
        public String PFBoxInput6;
        public String ZFBox;                        //总分
        public String ZFBoxInput;                   //总分输入状态
        public String DxIdPreBox;                   //代表队编号前
        public String DxIdBox;                      //代表队编号连接输入框
        public String DxIdAfterBox;                 //代表队编号后
        public String DxNameBox;                    //代表队名称
        public String PingWeiBox;                   //评委
        public String DxPictureBox;                 //设置代表队/院校图片

        public HJinfo()
        {
            MainTitleBox = String.Empty;
            HJnamePreBox = String.Empty;
            HJnameBox = String.Empty;
            HJnameAfterBox = String.Empty;
            PFcout = 0;
            PFBox1 = String.Empty;
            PFBoxInput1 = String.Empty;
            PFBox2 = String.Empty;
            PFBoxInput2 = String.Empty;
            PFBox3 = String.Empty;
            PFBoxInput3 = String.Empty;
            PFBox4 = String.Empty;
            PFBoxInput4 = String.Empty;
            PFBox5 = String.Empty;
            PFBoxInput5 = String.Empty;
            PFBox6 = String.Empty;
            PFBoxInput6 = String.Empty;
            ZFBox = String.Empty;
            ZFBoxInput = String.Empty;
            DxIdPreBox = String.Empty;
            DxIdBox = String.Empty;
            DxIdAfterBox = String.Empty;
            DxNameBox = String.Empty;
            PingWeiBox = String.Empty;
            DxPictureBox = String.Empty;
        }
    }
}

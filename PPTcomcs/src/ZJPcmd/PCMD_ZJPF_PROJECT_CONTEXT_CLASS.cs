/*
 * Project header texts plus one judge entry. The constructor sets every string to String.Empty and
 * PingWeiBox to a new PwInfo, so a new object serializes PingWeiBox as a nested object with pwid 0
 * instead of null.
 */
using System;

namespace PPTcomcs.ZJPcmd
{
    public class PCMD_ZJPF_PROJECT_CONTEXT_CLASS
    {
        public String MainTitleBox;                 //主页主要事项标题
        public String SubTitleBox;                  //主页次要事项标题
        public String ZhuBanNeiRongBox;             //主办内容
        public String ChengbanNeiRongBox;            //承办内容
        public String ShijianNeiRongBox;            //时间内容
        public PwInfo PingWeiBox;                        //评委

        public PCMD_ZJPF_PROJECT_CONTEXT_CLASS()
        {
            MainTitleBox = String.Empty;
            SubTitleBox = String.Empty;
            ZhuBanNeiRongBox = String.Empty;
            ChengbanNeiRongBox = String.Empty;
            ShijianNeiRongBox = String.Empty;
            PingWeiBox = new PwInfo();
        }
    }
}

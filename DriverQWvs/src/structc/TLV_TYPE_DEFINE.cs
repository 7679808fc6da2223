namespace DriverQWvs.structc
{
    /// <summary>
    /// 标签结构体
    /// </summary>
    namespace TLVdef
    {

        //TLV类型定义
        public enum TLV_TYPE_DEFINE
        {
            /// <summary>
            /// This is the raw type byte passed by QWServer_OnTLVData. 0x1_ is status, remote and
            /// timer, 0x2_ is votes, and 0x3_ is exam items.
            /// </summary>
            TLV_TYPE_UNKONW=0x00,//未知状态

            TLV_TYPE_INFOSTATUS=0x11,//终端通知心跳
            TLV_TYPE_REMOTE_CONTROL_INFO=0x12,//收到遥控器按键
            TLV_TYPE_JS_CHANGE=0x13,//终端计时值改变

            TLV_TYPE_VOTE_SINGSELECT=0x20,//投票或考试选择 ,单选
            TLV_TYPE_MSRESULT=0x21,//上传多选
            TLV_TYPE_PFRESULT=0x22,//上传评分
            TLV_TYPE_QIANGDA=0x23,//上传抢答
            
            TLV_TYPE_KSXUANJU=0x30,//考试选择 单选
            TLV_TYPE_KSXUANZE=0x31,//考试选择 多选
            TLV_TYPE_KSPF = 0x32,//考试评分
            TLV_TYPE_VALUE = TLV_TYPE_PFRESULT,//评分结果 (驱动中的名字)
            TLV_TYPE_KSPF_VALUE = TLV_TYPE_KSPF,//考试评分结果 (驱动中的名字)

           
        };
    }
}

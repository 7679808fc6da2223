using System.Runtime.InteropServices;
namespace DriverQWvs.structc
{
    //考试模式数据结构
    //下发携带的扩展参数
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct SessionParamFeaturesBitEx
    {
        /// <summary>
        /// With Pack=1, four bytes plus a 4-byte reserve make 8 bytes. The reserve should be
        /// allocated with 4 elements.
        /// </summary>
        public byte ScreenShowType;//屏幕显示类型 0表示坐次号在前，1表示坐次号在后 
        public byte TjAfterModify;//(可用)更改答案后是否继续计时 0不继续 ，1继续计时
        public byte TjType;//(可用)计时类型 0是正计时 1反向计数 2不计时
        public byte HidePassword;//是否隐藏遥控器密码 0不隐藏 1隐藏
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] reserve;//保留
        public enum SCREEN_SHOWTYPE_DEFINE { SCREEN_SHOWTYPE_NOFEN = 0 }//熄屏显示类型
    }

    //会话类型
    public enum emSessionMode
    {
        /// <summary>
        /// Values are grouped by high nibble: 0x0_ votes, 0x1_ test and pairing, 0x2_ exam and
        /// homework.
        /// </summary>
        SESSIONMODE_IDEL = 0x00,//空闲状态 遥控发送时无掩码授权
        SESSIONMODE_VOTE_QIANGDA = 0x01,//投票和抢答
        SESSIONMODE_MULTISELECT = 0x02,//多选投票
        SESSIONMODE_PFENG = 0x03,//评分投票

        SESSIONMODE_AUTOCOMMTEST = 0x10,//通讯模式自动检测时使用
        SESSIONMODE_PAIR = 0x11,//配对功能时使用

        SESSIONMODE_KS_XUANJU = 0x20,//考试选择模式： 这种模式可以终端自动进入下一题
        SESSIONMODE_KS_XUANZE = 0x21,//考试选择多选
        SESSIONMODE_KS_PINGFEN = 0x22,//考试评分
        SESSIONMODE_ZUOYE_BUZHI = 0x23,//作业模式 不支持这套协议
        SESSIONMODE_ZUOYE_SHOUJI = 0x24 //作业模式 不支持这套协议
    }
}

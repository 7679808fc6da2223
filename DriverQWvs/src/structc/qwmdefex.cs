/*
 * Declares the byte-exact layouts exchanged with the native side. Every struct is sequential with
 * Pack = 1, so there is no padding and each size is the sum of its fields. Every TLV value struct
 * begins with a 6-byte device ID, followed by its own payload, and the exam structs wrap a vote
 * struct and then add a 2-byte question number.
 */
using System;
using System.Runtime.InteropServices;

namespace DriverQWvs.structc
{
    //终端注册信息结构体 固定长度28字节
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    internal struct RegisterBody
    {
        /// <summary>
        /// 12 + 4 + 12 bytes give the 28-byte total; the arrays must have exactly these lengths
        /// when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] FeatureCode;
        //SoftVer 表示 固件版本：为两个字节 年份，日期；例如‘1201’, 表示2012年第一版固件
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SoftVer;//对应文档为 6字节0
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] DevName;
    }

    /// <summary>
    /// 通讯控制器上的硬件信息结构体 固定长度28字节
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct HardwareInfo
    {
        /// <summary>
        /// With CharSet.Ansi each char is marshalled as one byte, so 12 + 12 + 4 single bytes make
        /// 28.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] DevName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] FeatureCode;
        public Byte ChannelNo;//设备所在信道
        public Byte PowerOffTime;//设备断电按键长按时间
        public Byte btnPlaysound;//键盘音效 1(有)0(没有)
        public Byte reportStatus;//运行状态上送
    }

    //设备ID
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct YFDevID
    {
        /// <summary>
        /// Four bytes are followed by a 2-byte sn, 6 bytes in all; YFDevIDEx has the same layout.
        /// </summary>
        public Byte head;
        public Byte produceYear;//生产年份
        public Byte produceMonth;//生产月份
        public Byte produceDate;//生产日期
        public UInt16 sn;//序号
    }

    //设备ID(扩展数据使用)
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct YFDevIDEx
    {
        public Byte head;
        public Byte produceYear;//生产年份
        public Byte produceMonth;//生产月份
        public Byte produceDate;//生产日期
        public UInt16 sn;//序号
    }

    /// <summary>
    /// 6 + 4 + 1 + 1 + 2 = 14 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TLV_INFOSTATUS_VALUEEx
    {
        public YFDevIDEx DevID;
        public float volt;//电源电压
        public Byte inputpower;//输入电源类型：大于3.9v（=1）为USB供电，1-3.9v（=0）电池供电，小于1v（=2）未供电
        public Byte Rssi;//信号强弱0-127 
        public UInt16 ItemPos;//当前题目号
    }

    /// <summary>
    /// 6 + 1 + 1 = 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TLV_REMOTE_CONTROL_INFOEx
    {
        public YFDevIDEx DevID;
        public Byte CtrlSeqNo;//遥控序号
        public Byte ctrlKey;//遥控器按键值，
		//表示发送遥控时授权方式
	};

    /// <summary>
    /// 6 + 2 = 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	public struct TLV_JS_VALUEEx
    {
        public YFDevIDEx DevID ;
        public UInt16 duration;//计时时长
	};

    /// <summary>
    /// 6 + 1 = 7 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	public struct TLV_VOTE_SINGSELECT_VALUEEx
    {
        public YFDevIDEx DevID;
        public Byte KeyValue;
	};

    /// <summary>
    /// 6 + 4 = 10 bytes; the full 32-bit mask is carried even though the object class decodes only
    /// 16 bits.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	public struct TLV_MSRESULT_VALUEEx
    {
        public YFDevIDEx DevID;
        public UInt32 MultiSelValuesMask;
	};

    /// <summary>
    /// 6 + 4 = 10 bytes, with the score as a 4-byte float.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TLV_PFRESULT_VALUEEx
    {
        public YFDevIDEx DevID;
        public float score;//分值
	};
    /// <summary>
    /// 6 + 2 = 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TLV_QIANGDA_VALUEEx
    {
        public YFDevIDEx DevID;
        public UInt16 PreKeyTime;//预抢键时间(从此按键到抢答命令到达的时长，单位ms)
	};


    #region 考试模式数据结构
    
     /// <summary>
     /// The 7-byte single-select body plus 2 gives 9 bytes, with no padding before ItemPos.
     /// </summary>
     [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TLV_TYPE_KSXUANJU_VALUEEx
    {
        public TLV_VOTE_SINGSELECT_VALUEEx Values;
        public UInt16 ItemPos;//题目序号
    }

     /// <summary>
     /// 10 + 2 = 12 bytes.
     /// </summary>
     [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TLV_TYPE_KSXUANZE_VALUEEx
    {
        public TLV_MSRESULT_VALUEEx Values;
        public UInt16 ItemPos;//题目序号
    }

     /// <summary>
     /// 10 + 2 = 12 bytes.
     /// </summary>
     [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TLV_TYPE_KSPF_VALUEEx
    {
        public TLV_PFRESULT_VALUEEx Values;
        public UInt16 ItemPos;//题目序号
    }
    #endregion
}

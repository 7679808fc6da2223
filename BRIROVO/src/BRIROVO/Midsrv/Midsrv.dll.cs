/*
 * Declares the binary messages and native entry points of Midsrv.dll. Every message struct begins
 * with a midstruct header whose cmd field identifies the struct. All of them are packed to 1 byte
 * with ANSI strings, so the managed layout matches the native one byte for byte. The handle
 * returned by CreateMidServer goes to Sndmidstruct and DestoryMidServer. Per-client handles go to
 * Sndmidtostruct and ResponseLogin.
 */
using System;
using System.Runtime.InteropServices;
namespace BRIROVO.Midsrv
{
    public enum errordef
    {
        ok = 0,
        pasererror = 1,
        passworderror = 2,
        appdownerror = 3
    }
    enum APPSrvRevDtaStatusdef
    {
        revstoped = 0,
        revstarted = 1
    }
    public enum comanddef
    {
        cmd_login=1,
        cmd_srv_revdata_status=2,
        /// <summary>
        /// An alias with the same value 2. A switch cannot list both names, because the case labels
        /// would duplicate.
        /// </summary>
        cmd_srv_revstatus=cmd_srv_revdata_status,
        cmd_srv_appdownsysdata=3,
        cmd_setcurhjdx=4,
        cmd_login_result=5,
        cmd_pfmx=6,
        cmd_srv_appgotoPage=7,
        /// <summary>
        /// Stands apart from the consecutive codes 1 to 7.
        /// </summary>
        cmd_msg = 5000
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct midstruct//所有的结构体都要包含该结构
    {
        public int cmd;			//命令这样指定，标识结构类型
        public int cmdsn;		//如果命令是响应命令这个为对应的请求的cmdsn，这样指定以用于回应查找。
        public uint src;		//源
        public uint dest;			//目标;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct Mid_cmd_srv_revdata_status
    {
        public midstruct head;		//命令这样指定
        public int SrvIsStartReData;		//接收数据状况
        public int curhjid;  //当前环节Id  -1全部 0：无所选环节
        public int curdxid;  //当前对象id -1全部 0：无所选对象
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct MidLogin
    {
        public midstruct head;		//命令这样指定
        /// <summary>
        /// ByValTStr with SizeConst reserves a fixed inline field of 64 bytes here. A longer string
        /// is cut so that it fits together with its terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
        public string loginId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
        public string password;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct MidLoginResult
    {
        public midstruct head;		//命令这样指定
        public int err;
        public uint id;
        public uint tid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
        public string cloke;
        public int ftpPort;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)]
        public string msg;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct Mid_cmd_srv_appdownsysdata
    {
        public midstruct head;		//命令这样指定
        /// <summary>
        /// By default a bool marshals as a 4-byte Win32 BOOL even in a packed struct, so each flag
        /// takes four bytes.
        /// </summary>
        public bool down_SysDb;
        public bool down_Appsetup;
        public bool down_AppPicture;
        public bool down_DxPicture;
        public bool down_PwPicture;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct Mid_cmd_srv_appgotoPage
    {
        public midstruct head;		//命令这样指定
        public int pageid;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct MidMsg
    {
        public midstruct head;		//命令这样指定
        /// <summary>
        /// The enum marshals as its underlying int.
        /// </summary>
        public errordef err;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)]
        public string msg;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct MidCurhjdx
    {
        public midstruct head;		//命令这样指定
        public int curhjid;
        public int curdxid;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct MidPfmx
    {
        public midstruct head;

        public int pwid;
        public int dxid;
        public int hjid;

        public int mxcount;
        public float mxfc1;
        public float mxfc2;
        public float mxfc3;

        public float mxfc4;
        public float mxfc5;
        public float mxfc6;

        public float mxfc7;
        public float mxfc8;
        public float mxfc9;

        public float mxfc10;
    };

    /// <summary>
    /// Called by the native side for each received message: pmidstruct points to native memory
    /// holding the message, and midstruct_size gives its byte count.
    /// </summary>
    public delegate void OnRevmidstruct(uint userdata, uint hclient, IntPtr pmidstruct, int midstruct_size);
    public delegate void OnClietClose(uint userdata, uint hclient, IntPtr ploginfo);
    public class Midsrvapi
    {
        [DllImport("Midsrv.dll")]
        public static extern uint CreateMidServer(uint userdata,int listenPot, bool usedlog, OnRevmidstruct revcallback, OnClietClose clientclosecallback);
        [DllImport("Midsrv.dll")]
        public static extern void DestoryMidServer(uint hmidsrv);

        [DllImport("Midsrv.dll")]
        public static extern bool Sndmidstruct(uint hmidsrv, IntPtr pmidstruct, int size);

        [DllImport("Midsrv.dll")]
        public static extern bool Sndmidtostruct(uint hclient, IntPtr pmidstruct, int size);

        /// <summary>
        /// The result is passed by ref, so the native side receives a pointer to the marshalled
        /// struct.
        /// </summary>
        [DllImport("Midsrv.dll")]
        public static extern bool ResponseLogin(uint hclient, IntPtr pLoginInfo, ref MidLoginResult pResult);
       
    }
}

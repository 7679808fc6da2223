/*
 * Declares the native entry points that the Protocol class calls, plus the callback delegate and
 * packed structures shared with native code. CreateProtocolObj returns the handle that every other
 * function takes as its first argument. The delegate passed to it is how the native side delivers
 * received buffers in asynchronous mode. All imports use DllImport defaults, so their bool values
 * are marshaled as 4-byte Win32 BOOL values.
 */
using System;
using System.Runtime.InteropServices;



namespace RallaVel
{
    /// <summary>
    /// Declared internal, so code outside the assembly reaches these functions only through
    /// Protocol.
    /// </summary>
    internal class Protocol_import
    {

        #region //接口 protocol_ex.cpp
        #region IntPtr CreateProtocolObj(int nPort,int nBaud, AsynRevProtocolCllBack pfnAsynRevProtocol);

        /// <summary>
        /// The callback delegate is marshaled as a function pointer. The caller must keep the
        /// delegate referenced as long as the native object may call it, which Protocol does
        /// through its AsyRevCallBack field.
        /// </summary>
        [DllImport("wrpprotocol1.dll")]
        //创建协议对象
        public static extern IntPtr CreateProtocolObj(int nPort, int nBaud, AsynRevProtocolCllBack pfnAsynRevProtocol);

        #endregion

        #region bool SetRevMode(IntPtr hPobj,bool bAnsy);
        /// <summary>
        /// bAnsy set to true selects asynchronous receive through the callback; false selects
        /// polling with RevPobj.
        /// </summary>
        [DllImport("wrpprotocol1.dll")]
        //设置异步或者同步接受模式
        public static extern bool SetRevMode(IntPtr hPobj, bool bAnsy);
        #endregion

        #region bool IsRevAnsyMode(IntPtr hPobj);
            [DllImport("wrpprotocol1.dll")]
        //检测是否为异步接受模式
        public static extern bool IsRevAnsyMode(IntPtr hPobj);
        #endregion

        #region void ReleaseProtocolObj(IntPtr hPobj);
            [DllImport("wrpprotocol1.dll")]
        // 释放对象
        public static extern void ReleaseProtocolObj(IntPtr hPobj);
        #endregion

        #region bool SendPobj(IntPtr hPobj, IntPtr pOBJ);
            /// <summary>
            /// pOBJ points to an unmanaged buffer that must already hold a complete marshaled
            /// structure; the caller frees it after the call.
            /// </summary>
            [DllImport("wrpprotocol1.dll")]
        // 发送数据
        public static extern bool SendPobj(IntPtr hPobj, IntPtr pOBJ);
        #endregion

        #region bool SendBuf(IntPtr hPobj,byte[] pbuf,int buflen);
            [DllImport("wrpprotocol1.dll")]
        // 发送数据 串口底层发送接口函数
        public static extern bool SendBuf(IntPtr hPobj, byte[] pbuf, int buflen);
        #endregion

        #region  bool SendHexStr(IntPtr hPobj,char* pbuf,int buflen);
            /// <summary>
            /// With DllImport's default character set, the char array is marshaled as ANSI
            /// single-byte characters.
            /// </summary>
            [DllImport("wrpprotocol1.dll")]
        // 发送数据 由16进制字符传组成
        public static extern bool SendHexStr(IntPtr hPobj, char[] pbuf, int buflen);
        #endregion

        #region IntPtr RevPobj(IntPtr hPobj, byte[] pOBJbuf, int len, int timeout);
            /// <summary>
            /// The caller supplies the buffer and its length. The returned pointer is zero when
            /// nothing arrived within timeout; otherwise Protocol decodes it.
            /// </summary>
            [DllImport("wrpprotocol1.dll")]
        //同步接受
        public static extern IntPtr RevPobj(IntPtr hPobj, byte[] pOBJbuf, int len, int timeout);
        #endregion
        #endregion


        #region bool StartRevDatacmd(IntPtr hPobj);
            [DllImport("wrpprotocol1.dll")]
        //设置按钮进入发送答案界面
        public static extern bool StartRevDatacmd(IntPtr hPobj);
        #endregion

        #region bool StopRevDatacmd(IntPtr hPobj)
            [DllImport("wrpprotocol1.dll")]
        //退出设置按钮界面
        public static extern bool StopRevDatacmd(IntPtr hPobj);
        #endregion
         #region bool EnterDownData(IntPtr hPobj)
              [DllImport("wrpprotocol1.dll")]
        //数据导入状态设置
        public static extern bool EnterDownData(IntPtr hPobj);
        #endregion
        #region bool QuitDownData(IntPtr hPobj)
              [DllImport("wrpprotocol1.dll")]
        //退出数据导入状态
        public static extern bool QuitDownData(IntPtr hPobj);
        #endregion
        #region  bool DownDataOne(IntPtr hPobj, int tid, int idx);
              [DllImport("wrpprotocol1.dll")]
        //更新 一个题目的答案
        public static extern bool DownDataOne(IntPtr hPobj, int tid, int idx);
        #endregion
        #region  bool DownDataAll(IntPtr hPobj, int tid);
              [DllImport("wrpprotocol1.dll")]
        //更新所有题目的答案
        public static extern bool DownDataAll(IntPtr hPobj, int tid);
        #endregion
    }


    #region 协议回调函数
    /// <summary>
    /// The native side calls it with a pointer to one received object; Protocol.CallBackRevFunction
    /// is the registered target.
    /// </summary>
    public delegate void AsynRevProtocolCllBack(IntPtr pPOBJBuf);
    #endregion


    /// <summary>
    /// Pack = 1 leaves no padding, so data starts right after the marshaled POBJ header and the
    /// size is that header's size plus 4 bytes. ConvertToCOBJ relies on the header coming first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PMSCMD_FREQUENCYBAND_SG
    {
        public POBJ baseobj; /* 基础对象*/
        public int data;		/*数据*/
    }

    /// <summary>
    /// Same packed header-plus-int layout; it serves both the editor mode replies and the
    /// data-import replies.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PINMSCMD_WORK_MODE 
    {
        public POBJ baseobj; /* 基础对象*/
        public int data;		/*数据*/
    }


}

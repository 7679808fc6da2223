/*
 * Wraps a native client handle from PPTcom.dll. The constructor creates the handle and registers
 * OnPackProc, through which the native library hands received packs to the OnPPTclientRevEvent
 * delegate. Callers then connect, can set the local address and header type, and send JSON text
 * with SendPack to a UInt32 destination address. The server IP given to Connect is kept for
 * DownFile. Dispose destroys the handle and the finalizer also calls it; after disposal, sends and
 * setters return early.
 */
using System;

namespace PPTcomcs.PPTcomclient
{
    public enum MsgEvent
    {
        netclose = 0,
        /// <summary>
        /// An alias with the same value 0 as netclose.
        /// </summary>
        msgid_clientdisconn = netclose,
    }

    /// <summary>
    /// A handler may reassign the two ref strings, but OnPackProc drops those changes when it
    /// returns.
    /// </summary>
    public delegate void PPTclientRevEvent(PPTclientE client, Int32 cmd, Int32 version, ref String dataclassname, UInt32 fromaddr, UInt32 toaddr, Prtheadtype prtype, ref String pjsonchar, Int32 jsonlen);

    public class PPTclientE
    {
        /// <summary>
        /// Native callback shape: prtype arrives as Int32 and is cast to Prtheadtype before the
        /// public delegate runs.
        /// </summary>
        private delegate void PACKPROC(IntPtr clienthandle, Int32 cmd, Int32 version, String dataclassname, UInt32 fromaddr, UInt32 toaddr, Int32 prtype, String pjsonchar, Int32 jsonlen);

        [System.Runtime.InteropServices.DllImport("PPTcom.dll")]
        private static extern IntPtr Create();
        [System.Runtime.InteropServices.DllImport("PPTcom.dll")]
        private static extern void Destory(IntPtr handle);
        [System.Runtime.InteropServices.DllImport("PPTcom.dll")]
        private static extern void SetPackProc(IntPtr handle, PACKPROC packproc);
        [System.Runtime.InteropServices.DllImport("PPTcom.dll")]
        private static extern void RegisterMsgEventWnd(IntPtr handle, IntPtr hWnd);
        [System.Runtime.InteropServices.DllImport("PPTcom.dll")]
        private static extern void RegisterMsgEvent(IntPtr handle, MsgEvent msgevent, Int32 msgid);
        [System.Runtime.InteropServices.DllImport("PPTcom.dll")]
        private static extern bool Connect(IntPtr handle, String serverip, Int32 nPort, Int32 timeoutMilliseconds);
        [System.Runtime.InteropServices.DllImport("PPTcom.dll")]
        private static extern void Disconn(IntPtr handle);
        [System.Runtime.InteropServices.DllImport("PPTcom.dll")]
        private static extern bool Isconn(IntPtr handle);
        /// <summary>
        /// The string arguments are converted with the system ANSI code page before they reach
        /// native code.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PPTcom.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern Int32 SendPack(IntPtr handle, Int32 cmd, Int32 sn, Int32 version, String classname, UInt32 toaddr, String pjsonchar);
        [System.Runtime.InteropServices.DllImport("PPTcom.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern void SetLocaladrr(IntPtr handle, UInt32 addr);
        [System.Runtime.InteropServices.DllImport("PPTcom.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern void SetPrtheadtype(IntPtr handle, Int32 prtype);
        /// <summary>
        /// Static and given its own host and port, so it uses neither the client handle nor the
        /// current connection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PPTcom.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern Int32 DownFileft(String ip, Int32 port, String lpzLocalSavePathFilename, String lpzRemotePathFileName);

        /// <summary>
        /// A public delegate field, not an event: = replaces earlier handlers and += combines them.
        /// While it is null, received packs are dropped.
        /// </summary>
        public PPTclientRevEvent OnPPTclientRevEvent;

        private void OnPackProc(IntPtr clienthandle, Int32 cmd, Int32 version, String dataclassname, UInt32 fromaddr, UInt32 toaddr, Int32 prtype, String pjsonchar, Int32 jsonlen)
        {
            // The enum cast does no checking, so a prtype outside -1..4 reaches the handler as an
            // unnamed Prtheadtype value.
            if(OnPPTclientRevEvent != null)
                OnPPTclientRevEvent(this, cmd, version, ref dataclassname, fromaddr, toaddr, (Prtheadtype)prtype, ref pjsonchar, jsonlen);
        }

        private IntPtr m_ClientHandle;
        private String m_srvIP = String.Empty;
        /// <summary>
        /// Holding the delegate in a field keeps it reachable by the GC while native code holds the
        /// function pointer passed to SetPackProc.
        /// </summary>
        private PACKPROC m_PACKPROC;
        public PPTclientE()
        {
            m_PACKPROC = OnPackProc;
            m_ClientHandle = Create();
            // OnPackProc reads OnPPTclientRevEvent at call time, so a handler can be attached
            // after construction.
            SetPackProc(m_ClientHandle, m_PACKPROC);
        }

        ~PPTclientE()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Zeroing the handle afterwards means a second call, such as the finalizer running
            // after an explicit Dispose, skips Destory.
            if(m_ClientHandle != IntPtr.Zero)
                Destory(m_ClientHandle);
            m_ClientHandle = IntPtr.Zero;
            // Cleared only after the native handle is destroyed, so the callback stays reachable
            // for as long as native code can call it.
            m_PACKPROC = null;
        }

        public void RegisterMsgEventWnd(IntPtr hwnd)
        {
            RegisterMsgEventWnd(m_ClientHandle, hwnd);
        }

        public void RegisterMsgEvent(MsgEvent msgevent, Int32 msgid)
        {
            RegisterMsgEvent(m_ClientHandle, msgevent, msgid);
        }
        // 同步链接成功后开启接受线程处理返回值。
        public bool Connect( String serverip, Int32 nPort, Int32 timeoutMilliseconds)
        {
            // When already connected, it returns false without changing m_srvIP, so false does not
            // by itself mean a connection attempt failed.
            if (Isconn())
                return false;
            // Stored before the attempt, so DownFile uses this address even if the connection then
            // fails.
            m_srvIP = serverip;

            bool res = Connect(m_ClientHandle, serverip, nPort, timeoutMilliseconds);
            return res;
        }
        public void Disconn()
        {
            if (m_ClientHandle != IntPtr.Zero)
                Disconn(m_ClientHandle);
        }

        public bool Isconn()
        {
            bool res = Isconn(m_ClientHandle);
            return res;
        }
        public Int32 SendPack(Int32 cmd, Int32 sn, Int32 version, String classname, UInt32 toaddr, String pjsonchar)
        {
            // Returns -1 without sending once Dispose has zeroed the handle; every other result
            // comes straight from the native call.
            if (m_ClientHandle == IntPtr.Zero)
                return -1;
            Int32 res = SendPack(m_ClientHandle, cmd, sn, version, classname, toaddr, pjsonchar);
            return res;
        }
        // CTP 函数服务中心使用
        public void SetLocaladrr(UInt32 addr)
        {
            if (m_ClientHandle == IntPtr.Zero)
                return;
            SetLocaladrr(m_ClientHandle, addr);
        }
        public void SetPrtheadtype(Prtheadtype prtype)
        {
            if (m_ClientHandle == IntPtr.Zero)
                return;
            // The enum is passed as its Int32 value, so Prtheadtype.no is sent as -1.
            SetPrtheadtype(m_ClientHandle, (Int32)prtype);
        }
        public Int32 DownFile(String lpzLocalSavePathFilename, String lpzRemotePathFileName)
        {
            String LocalSavePathFilename = lpzLocalSavePathFilename;
            String RemotePathFileName = lpzRemotePathFileName;
            // Uses the IP from the latest Connect call and the fixed port 7030; before any
            // Connect, m_srvIP is String.Empty.
            Int32 res= DownFileft(m_srvIP, 7030, LocalSavePathFilename, RemotePathFileName);
            return res;
        }
    }
}

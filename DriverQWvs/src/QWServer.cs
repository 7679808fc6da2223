/*
 * Wraps one handle from the QWExport layer and drives a device link over either a serial port or
 * UDP, forwarding commands and turning the layer's callbacks into this class's public events. A
 * caller constructs the object, which creates the handle, then calls OpenQWSerialServer or
 * OpenQWUDPServer; these reset the session state, register eight callback delegates, then open the
 * link. After opening, the Snd* methods send commands through the same handle, and most of them
 * refuse to send until a received packet has marked the link connected. Each received packet
 * raises m_revHeartcount, and a 50-second heartbeat timer compares it with its own tick count to
 * report a timeout. All handle use and shared state go through one lock object, and CloseServer or
 * Dispose stops the timer and closes the link.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DriverQWvs.QWServerOn;
using DriverQWvs.structc;


namespace DriverQWvs
{
    /// <summary>
    /// QW服务器基础类
    /// </summary>
    public class QWServer
    {
        /// <summary>
        /// Records which Open* method was used last: the serial path sets ser and the UDP path sets
        /// udp.
        /// </summary>
        public enum ServerType
        {
            ser = 0,    //串口类型服务器
            udp,        //udp类型服务器
        }

        /// <summary>
        /// Written only by OpenQWSerialServer, so after a UDP open these keep whatever values a
        /// previous serial open left.
        /// </summary>
        private int m_SerialPort = 0;
        private int m_SerialRate = 0;

        /// <summary>
        /// Written only by OpenQWUDPServer, so a later serial open leaves these endpoint values
        /// unchanged.
        /// </summary>
        private string m_localSrvIP = string.Empty;
        private int m_localSrvPort = 0;

        private string m_devgateIP = string.Empty;
        private int m_devgatePort = 0;

        /// <summary>
        /// Counts transitions from disconnected to connected made in the receive callbacks. It is
        /// never reset in this class, so it keeps counting across reopens.
        /// </summary>
        private int m_connenable_count = 0;
        /// <summary>
        /// Set to true by the first qualifying received packet. It is cleared by the Open* methods,
        /// by CloseServer, by Dispose and by the heartbeat timeout path. Many Snd* methods return 0
        /// while it is false.
        /// </summary>
        private bool m_isConnected = false;
        /// <summary>
        /// Holds the value returned by the last SndActive call, and is reset to 0 on each open.
        /// </summary>
        private int m_SndActiveSeqno = 0;
        
        /// <summary>
        /// Overwritten by every visible error callback and cleared by the Open* methods.
        /// </summary>
        private QWError.ERRORcode m_Lasterrorcode = QWError.ERRORcode.QWERROR_NOT;
        private string m_Lasterrormsg = string.Empty;
        
        /// <summary>
        /// Filled by the register callback with the strings the device reported, and cleared to
        /// empty on each open.
        /// </summary>
        private string m_FeatureCode = string.Empty;
        private string m_SoftVer = string.Empty;
        private string m_DevName = string.Empty;
        private string m_DevId = string.Empty;
        
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the thread whose message loop owns it. It is
        /// created lazily by SetHeartTimoutCheck(true) and disposed only in Dispose.
        /// </summary>
        private Timer m_heartCheckTimer = null;
        /// <summary>
        /// Number of timer ticks seen. HeartCheckTimer_tick pulls it back toward m_revHeartcount
        /// whenever packets kept pace.
        /// </summary>
        private uint m_heartCheckcount = 0;
        /// <summary>
        /// Raised by every visible receive callback except the error one, so any packet counts as a
        /// sign of life, not just heartbeats.
        /// </summary>
        private uint m_revHeartcount = 0;

        /// <summary>
        /// Gate checked first by every callback and by the timer tick. While it is false, incoming
        /// events are dropped, so CloseServer(false) and Dispose silence the instance.
        /// </summary>
        private bool m_Visable = true;

        /// <summary>
        /// Parameters of the last successful SndSetSessionKSxuanze or SndSetSessionZuoyebuzhi call,
        /// kept so SndSetSessionKSxuanze_continue can resend them. A session ID of 0 means nothing
        /// is stored.
        /// </summary>
        private ushort m_SndSetSessionKSxuanze_sessionID = 0;
        private byte m_SndSetSessionKSxuanze_OptionNum = 0;
        private byte m_SndSetSessionKSxuanze_OptionalNum = 0;
        private ushort m_SndSetSessionKSxuanze_ItemTotal = 0;
        private SessionParamFeaturesBitEx m_SndSetSessionKSxuanze_pFeatures;

        /*回调委托需保持引用，防止被回收*/
        private QWServer_OnServerError m_QWServer_OnServerError = null;
        private QWServer_OnRegister m_QWServer_OnRegister = null;
        private QWServer_OnHeart m_QWServer_OnHeart = null;
        private QWServer_OnSetSession m_QWServer_OnSetSession = null;
        private QWServer_OnTLVData m_QWServer_OnTLVData = null;
        private QWServer_OnNetgateAckBPRbody m_QWServer_OnNetgateAckBPRbody = null;
        private QWServer_OnNetgateHardwareInfo m_QWServer_OnNetgateHardwareInfo = null;
        private QWServer_OnSetTermalHardwareInfo m_QWServer_OnSetTermalHardwareInfo = null;

        /// <summary>
        /// Raised with true on each transition to connected. It is raised with false only from the
        /// heartbeat timeout path, and only when no m_OnHeart handler is assigned.
        /// </summary>
        public OnConnected m_OnConnected = null;/*发生连接事件*/
        public OnError m_OnError = null;   //发生错误事件
        public OnRegister m_OnRegister = null;/*收到注册数据事件*/
        /// <summary>
        /// The bool argument is false for a real heartbeat packet and true when the timer detects
        /// missing traffic.
        /// </summary>
        public OnHeart m_OnHeart = null;/*收到心跳数据事件,每隔50秒一次*/
        public OnSetSession m_OnSetSession = null;/*收到会话设置回执*/
        public OnTLVData m_OnTLVData = null;/*收到事件数据*/
        public OnNetgateHardwareInfo m_OnNetgateHardwareInfo = null;/*收到设置网关硬件信息回执集线器无回执，收到此信息代表peer端设置集线器信息成功*/
        public OnSetTermalHardwareInfo m_OnSetTermalHardwareInfo = null;/*收到终端发来的获取终端硬件信息的回执*/

        #region 外部可设置属性
        
        /// <summary>
        /// Reset to 0 by both Open* methods and otherwise only stored for callers.
        /// </summary>
        private ushort m_AppSessionID = 0;
        public UInt16 AppSessionID { get { return m_AppSessionID; } set { m_AppSessionID = value; } }
        public int AppStartSeqNo { get; set; }
        public int AppStopSeqNo { get; set; }
        /// <summary>
        /// Like the other sequence-number properties, this is reset to 0 on open and is not read
        /// elsewhere in this class.
        /// </summary>
        public int AppStartSeqNoRev { get; set; }/*最近一次的值*/
        public int AppStopSeqNoRev { get; set; }/*最近一次的值*/

        private uint m_userdata = 0;
        public string FeatureCode { get { return m_FeatureCode; } set { m_FeatureCode = value; } }
        public string SoftVer { get { return m_SoftVer; } set { m_SoftVer = value; } }
        public string DevName { get { return m_DevName; } set { m_DevName = value; } }
        public string DevId { get { return m_DevId; } set { m_DevId = value; } }

        //端口类型 串口还是udp
        protected ServerType m_ServerType = ServerType.ser;
        public ServerType QWServerType { get { return m_ServerType; } }
        /// <summary>
        /// Created in the constructor and set back to zero only by Dispose. Every method that
        /// guards on IntPtr.Zero therefore fails once the instance is disposed.
        /// </summary>
        private IntPtr m_HQWServer = System.IntPtr.Zero;/*QW句柄*/

        /*提供一个只读属性给外面访问*/
        public IntPtr Handle { get { return m_HQWServer; } }
        public uint UserData { get { return m_userdata; } }

        public int SerialPort { get { return m_SerialPort; } }
        public int SerialRate { get { return m_SerialRate; } }

        public string LocalSrvIP { get { return m_localSrvIP; } }
        public int LocalSrvPort { get { return m_localSrvPort; } }


        public string DevgateIP { get { return m_devgateIP; } }
        public int DevgatePort { get { return m_devgatePort; } }

        /// <summary>
        /// Reflects the last value set by an Open* method (true), CloseServer (its argument) or
        /// Dispose (false).
        /// </summary>
        public bool Visable { get { return m_Visable; } }
        /// <summary>
        /// Exposes the connect-transition count, for example 2 after one connect, a heartbeat
        /// timeout with no m_OnHeart handler, and a reconnect.
        /// </summary>
        public int Connenable_count { get { return m_connenable_count; } }
        public bool Isconnect { get { return m_isConnected; } }
        public QWError.ERRORcode Lasterrorcode { get { return m_Lasterrorcode; } }
        private string Lasterrormsg { get { return m_Lasterrormsg; } }

        /// <summary>
        /// Serializes the public entry points that touch the handle or session state. C# lock is
        /// reentrant, so CloseServer and Dispose can call SetHeartTimoutCheck while already holding
        /// it.
        /// </summary>
        private object m_QWServerLock = new object();

        #endregion

        /// <summary>
        /// 创建一个QW服务器句柄
        /// </summary>
        /// <param name="userdata"></param>
        public QWServer(uint userdata)
        {
            // The handle comes from CreateQWServer with the same userdata. If the result is
            // IntPtr.Zero, both Open* methods return false and the Snd* methods return 0.
            m_userdata = userdata;
            m_HQWServer = QWExport.CreateQWServer(userdata);
        }

        /// <summary>
        /// 驱动初始化
        /// </summary>
        public static void Init()
        {
            // Opens the driver log file and then writes a completion entry through CLog, so this
            // is meant to run once before servers are used.
            DriverQWvs.QWExport.QWInitLog("qwdriver.log");
            CLog.QWLogWrite(true, 128u, "NET", "硬件驱动初始化完成!");
        }

        /// <summary>
        /// 驱动反初始化
        /// </summary>
        public static void UnInit()
        {
            // Releases the log opened by Init.
            DriverQWvs.QWExport.QWUnInitLog();
        }

        /// <summary>
        /// 按键值转换为字符
        /// </summary>
        public static string KeyValueToString(byte keyvalue)
        {
            // Indexes the static table 'X','A'..'H'; for example, 3 gives "C" and 0 gives "X". Any
            // value of 9 or more gives an empty string.
            if (keyvalue < KeycharIdxArry.Length)
            {
                return KeycharIdxArry[keyvalue].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 多个按键值转换为字符串
        /// </summary>
        public static string KeyValueToString(byte[] keyvalues, int keycount)
        {
            string res = string.Empty;
            // Reads only the first keycount entries, which must not exceed the array length.
            // Out-of-range values are skipped, so {1, 3, 12} with count 3 yields "AC".
            for (int i = 0; i < keycount; i++)
            {
                if (keyvalues[i] < KeycharIdxArry.Length)
                {
                    res += KeycharIdxArry[keyvalues[i]].ToString();
                }
            }
            return res;
        }

        #region 调用导出类方法

        /// <summary>
        /// 打开串口服务器
        /// </summary>
        /// <param name="port">端口号</param>
        /// <param name="rate">波特率</param>
        public bool OpenQWSerialServer(int port, int rate)
        {
            // The whole reset, registration and open sequence runs under the lock, so callers on
            // other threads cannot send through a half-initialized server.
            lock (m_QWServerLock)
            {
                // Without a handle nothing is reset and nothing is registered.
                if (m_HQWServer == IntPtr.Zero)
                {
                    return false;
                }

                // Recorded before the open attempt, so the properties show the requested port and
                // rate even if opening fails.
                m_SerialPort = port;
                m_SerialRate = rate;

                // Clears the per-session state so events from a previous link do not leak into
                // this one.
                m_FeatureCode = string.Empty;
                m_SoftVer = string.Empty;
                m_DevName = string.Empty;
                m_DevId = string.Empty;

                AppSessionID = 0;
                AppStartSeqNo = 0;
                AppStopSeqNo = 0;
                AppStartSeqNoRev = 0;
                AppStopSeqNoRev = 0;

                m_Visable = true;
                m_isConnected = false;
                m_SndActiveSeqno = 0;

                m_heartCheckcount = 0;
                m_revHeartcount = 0;

                // The serial path sets the server type before the open call.
                m_ServerType = ServerType.ser;
                m_Lasterrorcode = QWError.ERRORcode.QWERROR_NOT;
                m_Lasterrormsg = string.Empty;
                /*在服务器创建之前先注册多有回调函数*/
                {
                    // Each delegate is created only on the first open and then reused. A reopen
                    // therefore passes the same function pointers again, and the field references
                    // keep them alive for the whole object lifetime.
                    if (m_QWServer_OnServerError == null)
                    {
                        m_QWServer_OnServerError = new QWServer_OnServerError(QWServer_OnServerError);
                    }
                    if (m_QWServer_OnRegister == null)
                    {
                        m_QWServer_OnRegister = new QWServer_OnRegister(QWServer_OnRegister);
                    }
                    if (m_QWServer_OnHeart == null)
                    {
                        m_QWServer_OnHeart = new QWServer_OnHeart(QWServer_OnHeart);
                    }
                    if (m_QWServer_OnSetSession == null)
                    {
                        m_QWServer_OnSetSession = new QWServer_OnSetSession(QWServer_OnSetSession);
                    }
                    if (m_QWServer_OnTLVData == null)
                    {
                        m_QWServer_OnTLVData = new QWServer_OnTLVData(QWServer_OnTLVData);
                    }
                    if (m_QWServer_OnNetgateAckBPRbody == null)
                    {
                        m_QWServer_OnNetgateAckBPRbody = new QWServer_OnNetgateAckBPRbody(QWServer_OnNetgateAckBPRbody);
                    }
                    if (m_QWServer_OnNetgateHardwareInfo == null)
                    {
                        m_QWServer_OnNetgateHardwareInfo = new QWServer_OnNetgateHardwareInfo(QWServer_OnNetgateHardwareInfo);
                    }
                    if (m_QWServer_OnSetTermalHardwareInfo == null)
                    {
                        m_QWServer_OnSetTermalHardwareInfo = new QWServer_OnSetTermalHardwareInfo(QWServer_OnSetTermalHardwareInfo);
                    }
                    // GetFunctionPointerForDelegate turns each kept delegate into an
                    // unmanaged-callable pointer, which is registered under its own callback ID
                    // before the link opens, so no early event is missed.
                    IntPtr QWServer_OnServerError_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnServerError);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnServerError_ID, QWServer_OnServerError_Ptr);

                    IntPtr QWServer_OnRegister_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnRegister);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnRegister_ID, QWServer_OnRegister_Ptr);

                    IntPtr QWServer_OnHeart_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnHeart);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnHeart_ID, QWServer_OnHeart_Ptr);

                    IntPtr QWServer_OnSetSession_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnSetSession);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnSetSession_ID, QWServer_OnSetSession_Ptr);

                    IntPtr QWServer_OnTLVData_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnTLVData);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnTLVData_ID, QWServer_OnTLVData_Ptr);

                    IntPtr QWServer_OnNetgateAckBPRbody_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnNetgateAckBPRbody);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnNetgateAckBPRbody_ID, QWServer_OnNetgateAckBPRbody_Ptr);

                    IntPtr QWServer_OnNetgateHardwareInfo_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnNetgateHardwareInfo);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnNetgateHardwareInfo_ID, QWServer_OnNetgateHardwareInfo_Ptr);

                    IntPtr QWServer_OnSetTermalHardwareInfo_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnSetTermalHardwareInfo);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnSetTermalHardwareInfo_ID, QWServer_OnSetTermalHardwareInfo_Ptr);
                }

                // Returns the export layer's result directly, and the connected flag stays false
                // until a packet arrives.
                bool res = QWExport.OpenQWSerialServer(m_HQWServer, port, rate);
                return res;
            }
        }

        /// <summary>
        /// 打开UDP类型的通讯服务器
        /// </summary>
        /// <param name="localSrvIP">本地主机通讯IP</param>
        /// <param name="localSrvPort">本地主机通讯端口</param>
        /// <param name="devgateIP">学习机通讯IP</param>
        /// <param name="devgatePort">学习机通讯端口</param>
        /// <returns></returns>
        public bool OpenQWUDPServer(string localSrvIP, int localSrvPort, string devgateIP, int devgatePort)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return false;
                }

                // Stores the requested local and device-gateway endpoints before opening,
                // mirroring the serial path.
                m_localSrvIP = localSrvIP;
                m_localSrvPort = localSrvPort;
                m_devgateIP = devgateIP;
                m_devgatePort = devgatePort;

                m_FeatureCode = string.Empty;
                m_SoftVer = string.Empty;
                m_DevName = string.Empty;
                m_DevId = string.Empty;
                AppSessionID = 0;
                AppStartSeqNo = 0;
                AppStopSeqNo = 0;
                AppStartSeqNoRev = 0;
                AppStopSeqNoRev = 0;

                m_Visable = true;
                m_isConnected = false;
                m_SndActiveSeqno = 0;

                /*心跳信包定时检测*/
                m_heartCheckcount = 0;
                m_revHeartcount = 0;

                m_Lasterrorcode = QWError.ERRORcode.QWERROR_NOT;
                m_Lasterrormsg = string.Empty;
                /*在服务器创建之前先注册多有回调函数*/
                {
                    if (m_QWServer_OnServerError == null)
                    {
                        m_QWServer_OnServerError = new QWServer_OnServerError(QWServer_OnServerError);
                    }
                    if (m_QWServer_OnRegister == null)
                    {
                        m_QWServer_OnRegister = new QWServer_OnRegister(QWServer_OnRegister);
                    }
                    if (m_QWServer_OnHeart == null)
                    {
                        m_QWServer_OnHeart = new QWServer_OnHeart(QWServer_OnHeart);
                    }
                    if (m_QWServer_OnSetSession == null)
                    {
                        m_QWServer_OnSetSession = new QWServer_OnSetSession(QWServer_OnSetSession);
                    }
                    if (m_QWServer_OnTLVData == null)
                    {
                        m_QWServer_OnTLVData = new QWServer_OnTLVData(QWServer_OnTLVData);
                    }
                    if (m_QWServer_OnNetgateAckBPRbody == null)
                    {
                        m_QWServer_OnNetgateAckBPRbody = new QWServer_OnNetgateAckBPRbody(QWServer_OnNetgateAckBPRbody);
                    }
                    if (m_QWServer_OnNetgateHardwareInfo == null)
                    {
                        m_QWServer_OnNetgateHardwareInfo = new QWServer_OnNetgateHardwareInfo(QWServer_OnNetgateHardwareInfo);
                    }
                    if (m_QWServer_OnSetTermalHardwareInfo == null)
                    {
                        m_QWServer_OnSetTermalHardwareInfo = new QWServer_OnSetTermalHardwareInfo(QWServer_OnSetTermalHardwareInfo);
                    }
                    // The same eight callbacks as on the serial path are registered here.
                    IntPtr QWServer_OnServerError_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnServerError);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnServerError_ID, QWServer_OnServerError_Ptr);
                    IntPtr QWServer_OnRegister_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnRegister);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnRegister_ID, QWServer_OnRegister_Ptr);
                    IntPtr QWServer_OnHeart_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnHeart);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnHeart_ID, QWServer_OnHeart_Ptr);
                    IntPtr QWServer_OnSetSession_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnSetSession);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnSetSession_ID, QWServer_OnSetSession_Ptr);
                    IntPtr QWServer_OnTLVData_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnTLVData);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnTLVData_ID, QWServer_OnTLVData_Ptr);
                    IntPtr QWServer_OnNetgateAckBPRbody_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnNetgateAckBPRbody);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnNetgateAckBPRbody_ID, QWServer_OnNetgateAckBPRbody_Ptr);
                    IntPtr QWServer_OnNetgateHardwareInfo_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnNetgateHardwareInfo);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnNetgateHardwareInfo_ID, QWServer_OnNetgateHardwareInfo_Ptr);
                    IntPtr QWServer_OnSetTermalHardwareInfo_Ptr = Marshal.GetFunctionPointerForDelegate(m_QWServer_OnSetTermalHardwareInfo);
                    QWExport.Registercallback(m_HQWServer, QWServer_callbackID.QWServer_OnSetTermalHardwareInfo_ID, QWServer_OnSetTermalHardwareInfo_Ptr);

                }

                // Unlike the serial path, the server type is set after the callbacks are
                // registered and just before opening.
                m_ServerType = ServerType.udp;
                // Returns the export layer's result as is.
                bool res = QWExport.OpenQWUDPServer(m_HQWServer, localSrvIP, localSrvPort, devgateIP, devgatePort);
                return res;
            }
        }


        /// <summary>
        /// 关闭服务器
        /// </summary>
        /// <param name="bvisable">是否要回调，注销服务器时调用</param>
        public void CloseServer(bool bvisable)
        {

            lock (m_QWServerLock)
            {
                // Stops the heartbeat check first, so a tick cannot report a timeout for a link
                // that is being shut on purpose.
                SetHeartTimoutCheck(false);
                // Passing false makes every later callback return at once, while passing true
                // keeps events flowing after the close.
                m_Visable = bvisable;

                m_isConnected = false;
                if (m_HQWServer != IntPtr.Zero)
                {
                    // The link is closed but the handle is kept, so either Open* method can reopen
                    // this same instance.
                    QWExport.CloseQWServer(m_HQWServer);
                }

            }
        }

        /// <summary>
        /// Tears down the instance for good. It silences callbacks, stops and frees the timer, then
        /// closes and destroys the handle.
        /// </summary>
        public void Dispose()
        {
            lock (m_QWServerLock)
            {
                m_Visable = false;
                m_isConnected = false;
                // The timer exists only if SetHeartTimoutCheck(true) was called at least once.
                if (m_heartCheckTimer != null)
                {
                    SetHeartTimoutCheck(false);
                    m_heartCheckTimer.Dispose();
                    m_heartCheckTimer = null;
                }

                if (m_HQWServer != IntPtr.Zero)
                {
                    // The link is closed before the handle is destroyed, in that order.
                    QWExport.CloseQWServer(m_HQWServer);
                    QWExport.DestoryQWServer(m_HQWServer);
                    // Zeroing the handle makes later Open*, Snd* and Dispose calls return early
                    // instead of using a destroyed handle.
                    m_HQWServer = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Starts or stops the heartbeat timeout check. Both counters are zeroed either way, so a
        /// restart begins a fresh comparison.
        /// </summary>
        public void SetHeartTimoutCheck(bool bstart)
        {
            lock (m_QWServerLock)
            {
                m_revHeartcount = 0;
                m_heartCheckcount = 0;
                if (bstart)
                {
                    // The Tick handler is attached only when the timer is created. Later starts
                    // reuse the timer, so the handler is never attached twice.
                    if (m_heartCheckTimer == null)
                    {
                        m_heartCheckTimer = new Timer();
                        m_heartCheckTimer.Tick += new EventHandler(HeartCheckTimer_tick);
                    }
                    else
                    {
                        m_heartCheckTimer.Stop();
                    }
                    // 50000 ms, one check every 50 seconds.
                    m_heartCheckTimer.Interval = 50000;
                    m_heartCheckTimer.Start();
                }
                else
                {
                    // Stopping before any start is a no-op.
                    if (m_heartCheckTimer != null)
                    {
                        m_heartCheckTimer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// 外部存取参数
        /// </summary>
        /// <returns></returns>
        public RegisterBodyInfo GetQwRegisterInfo()
        {
            // Returns a RegisterBodyInfo built from the export layer's RegisterBody, or null when
            // the query fails.
            lock (m_QWServerLock)
            {
                RegisterBody rinfo = new RegisterBody();
                if (QWExport.GetQwRegisterInfo(m_HQWServer, ref rinfo))
                {
                    RegisterBodyInfo res = new RegisterBodyInfo();
                    // The byte arrays are decoded with Encoding.Default, so the text depends on
                    // the platform's default encoding.
                    res.FeatureCode = Encoding.Default.GetString(rinfo.FeatureCode);
                    res.SoftVer = string.Format("{0}.{1}.{2}.{3}",
                        rinfo.SoftVer[0],
                        rinfo.SoftVer[1],
                        rinfo.SoftVer[2],
                        rinfo.SoftVer[3]
                        );
                    res.DevName = Encoding.Default.GetString(rinfo.DevName);
                    return res;
                }
                return null;
            }
        }

        /// <summary>
        /// 获取网关的硬件信息
        /// </summary> 
        public NetgateHardwareInfo GetNetgateHardwareInfo()
        {
            // Copies the device ID and hardware info returned by the export layer into a
            // NetgateHardwareInfo, or returns null if the call fails.
            lock (m_QWServerLock)
            {
                YFDevID fmDevID = new YFDevID();
                HardwareInfo hinfo = new HardwareInfo();
                if (QWExport.GetQwHardwareInfo(m_HQWServer, ref fmDevID, ref hinfo))
                {
                    NetgateHardwareInfo res= new NetgateHardwareInfo();
                    res.DevID = fmDevID;
                    res.HardwareInfo = hinfo;
                    return res;
                }
                return null;
            }
        }

        /// <summary>
        /// Passes the current handle to the export layer as is, with no zero check.
        /// </summary>
        public emSessionMode GetSessionMode()
        {
            lock (m_QWServerLock)
            {
                return QWExport.GetSessionMode(m_HQWServer);   
            }

        }

        /// <summary>
        /// Sends using this instance's handle. It returns 0 without a handle and, unlike the
        /// session commands, does not require the link to be connected.
        /// </summary>
        public int SndSetNetgateHardwareInfo(IntPtr hqwserver, NetgateHardwareInfo hardwareinfo)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                int res = DriverQWvs.QWExport.SndSetNetgateHardwareInfo(m_HQWServer,ref hardwareinfo.DevID,ref hardwareinfo.HardwareInfo);
                return res;
            }
        }

        /// <summary>
        /// Returns 0 without a handle; otherwise it returns the export layer's result with no
        /// connected check.
        /// </summary>
        public int SndSetDevHardwareInfo(ref YFDevID NewDevID, string FeatureCode, byte PowOffTime, string DevName)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                int res = DriverQWvs.QWExport.SndSetDevHardwareInfo(m_HQWServer, ref  NewDevID, FeatureCode, PowOffTime, DevName);
                return res;
            }
        }

        /// <summary>
        /// ====================================终端指令
        /// </summary>
        /// <param name="sessionID"></param>
        /// <param name="pFeatures"></param>
        /// <returns></returns>
        public int SndSetSessionIndle(UInt16 sessionID, ref SessionParamFeaturesBitEx pFeatures)
        {
            // Switches the session to idle; it returns 0 without a handle and sends even while
            // disconnected.
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                // Clearing the saved session ID makes SndSetSessionKSxuanze_continue return 0
                // until another KSxuanze or Zuoyebuzhi send succeeds.
                Clear_SndSetSessionKSxuanze_param();
                int res = DriverQWvs.QWExport.SndSetSessionIndle(m_HQWServer, sessionID, ref pFeatures);
                return res;
            }
        }

        /// <summary>
        /// This and the following session-setup commands share one pattern: they return 0 if there
        /// is no handle or the link is not connected, and otherwise return the export layer's
        /// result.
        /// </summary>
        public int SndSetSessionVote(ushort sessionID, byte ExShowMode, byte GradeMax, ref SessionParamFeaturesBitEx pFeatures)
        {

            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                // Reads the connected flag through its property while holding the lock.
                if (!Isconnect)
                {
                    return 0;
                }

                int res = QWExport.SndSetSessionVote(m_HQWServer, sessionID, ExShowMode, GradeMax, ref pFeatures);
                return res;
            }
        }

        public int SndSetSessionQiangda(ushort sessionID, ref SessionParamFeaturesBitEx pFeatures)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetSessionQiangda(m_HQWServer, sessionID, ref pFeatures);
                return res;
            }
        }

        /// <summary>
        /// Forwards the option count and allowed-selection count unchanged.
        /// </summary>
        public int SndSetSessionMSelect(ushort sessionID, byte OptionNum, byte OptionalNum, ref SessionParamFeaturesBitEx pFeatures)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetSessionMSelect(m_HQWServer, sessionID, OptionNum, OptionalNum, ref pFeatures);
                return res;
            }
        }

        /// <summary>
        /// The upper and lower bounds are passed as strings together with the decimal-place count
        /// and the sign flag.
        /// </summary>
        public int SndSetSessionPF(ushort sessionID, byte dotnum, string lpzUpNumStr, string lpzLowNumStr, bool inputfuhao, ref SessionParamFeaturesBitEx pFeatures)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }

                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetSessionPF(m_HQWServer, sessionID, dotnum, lpzUpNumStr, lpzLowNumStr, inputfuhao, ref pFeatures);

                return res;
            }
        }

        public int SndSetSessionKSxuanju(ushort sessionID, ushort ItemTotal, ushort OptionalTotal, ref SessionParamFeaturesBitEx pFeatures)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }

                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetSessionKSxuanju(m_HQWServer, sessionID, ItemTotal, OptionalTotal, ref pFeatures);
                return res;
            }
        }

        /// <summary>
        /// Besides sending, it saves the arguments when the result is positive. A zero or negative
        /// result leaves the previously saved set in place.
        /// </summary>
        public int SndSetSessionKSxuanze(ushort sessionID, byte OptionNum, byte OptionalNum, ushort ItemTotal, ref SessionParamFeaturesBitEx pFeatures)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }

                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetSessionKSxuanze(m_HQWServer, sessionID, OptionNum, OptionalNum, ItemTotal, ref pFeatures);
                // A positive result is the only case treated as success. The saved copy of
                // pFeatures is taken after the call, so it includes any change the export layer
                // made through the ref.
                if (res > 0)
                {
                    m_SndSetSessionKSxuanze_sessionID = sessionID;
                    m_SndSetSessionKSxuanze_OptionNum = OptionNum;
                    m_SndSetSessionKSxuanze_OptionalNum = OptionalNum;
                    m_SndSetSessionKSxuanze_ItemTotal = ItemTotal;
                    m_SndSetSessionKSxuanze_pFeatures = pFeatures;
                }

                return res;
            }
        }

        public int SndSetSessionKSPF(ushort sessionID, byte dotnum, string lpzUpNumStr, string lpzLowNumStr, bool inputfuhao, ushort ItemTotal, ref SessionParamFeaturesBitEx pFeatures)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetSessionKSPF(m_HQWServer, sessionID, dotnum, lpzUpNumStr, lpzLowNumStr, inputfuhao, ItemTotal, ref pFeatures);
                return res;
            }
        }

        /// <summary>
        /// Saves into the same fields as SndSetSessionKSxuanze on success, so a later continue call
        /// resends these values through SndSetSessionKSxuanze.
        /// </summary>
        public int SndSetSessionZuoyebuzhi(ushort sessionID, byte OptionNum, byte OptionalNum, ushort ItemTotal, ref SessionParamFeaturesBitEx pFeatures)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetSessionZuoyebuzhi(m_HQWServer, sessionID, OptionNum, OptionalNum, ItemTotal, ref pFeatures);
                if (res > 0)
                {
                    m_SndSetSessionKSxuanze_sessionID = sessionID;
                    m_SndSetSessionKSxuanze_OptionNum = OptionNum;
                    m_SndSetSessionKSxuanze_OptionalNum = OptionalNum;
                    m_SndSetSessionKSxuanze_ItemTotal = ItemTotal;
                    m_SndSetSessionKSxuanze_pFeatures = pFeatures;
                }
                return res;
            }
        }

        /// <summary>
        /// Returns 0 without a handle and sends even while disconnected.
        /// </summary>
        public int SndSetSessionZuoyeshouji(ushort sessionID, ref SessionParamFeaturesBitEx pFeatures)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                int res = QWExport.SndSetSessionZuoyeshouji(m_HQWServer, sessionID, ref pFeatures);
                return res;
            }
        }


        /// <summary>
        /// Returns 0 without a handle and does not check the connected flag. The arguments are
        /// forwarded in the same order.
        /// </summary>
        public int SndSetSessionAutoCommTest(ushort sessionID, ref SessionParamFeaturesBitEx pFeatures, byte Mode, byte PressKeyMS, byte Param1, ushort ItemTotal)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                int res = QWExport.SndSetSessionAutoCommTest(m_HQWServer, sessionID, ref pFeatures, Mode, PressKeyMS, Param1, ItemTotal);
                return res;
            }
        }


        /// <summary>
        /// Fills the five ID fields with all bits set, 0xFF for each byte and 0xFFFF for sn,
        /// modifying the caller's struct in place.
        /// </summary>
        public static void SetDevidFF(ref YFDevID DevID)
        {
            DevID.head = 0xFF;
            DevID.produceYear = 0xFF;
            DevID.produceMonth = 0xFF;
            DevID.produceDate = 0xFF;
            DevID.sn = 0xFFFF;
        }

        /// <summary>
        /// The color enum is passed as an int here, while the display commands below pass it as a
        /// byte.
        /// </summary>
        public int SndLedColor(ref YFDevID DevID, LEDColor clr)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndLedColor(m_HQWServer, ref DevID, (int)clr);
                return res;
            }
        }

        /// <summary>
        /// Sends a score value with its decimal-place count and color to one display device, and
        /// only while connected.
        /// </summary>
        public int SndSetDevDisplayScoure(ref YFDevID displayDevID, float scoure, byte dotnum, LEDColor color)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetDevDisplayScoure(m_HQWServer, ref displayDevID, scoure, dotnum, (byte)color);

                return res;
            }
        }

        /// <summary>
        /// The option and type enums are narrowed to bytes; times is forwarded as a 16-bit value.
        /// </summary>
        public int SndSetDevDisplayJS(ref YFDevID displayDevID, JSTimeOpt opt, JSTimeType jstype, UInt16 times, LEDColor color)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetDevDisplayJS(m_HQWServer, ref displayDevID, (byte)opt, (byte)jstype, times, (byte)color);
                return res;
            }
        }
        /// <summary>
        /// The effect index and color are both passed as bytes.
        /// </summary>
        public int SndSetDevDisplayTexiao(ref YFDevID displayDevID, JFPDisplaytexiao texiaoIdx, LEDColor color)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetDevDisplayTexiao(m_HQWServer, ref displayDevID, (byte)texiaoIdx, (byte)color);

                return res;
            }
        }

        /// <summary>
        /// Same guards as the other display commands, returning 0 without a handle or connection.
        /// </summary>
        public int SndSetDevDisplayColor(ref YFDevID displayDevID, LEDColor color)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                if (!Isconnect)
                {
                    return 0;
                }
                int res = QWExport.SndSetDevDisplayColor(m_HQWServer, ref displayDevID, (byte)color);
                return res;
            }
        }

        /// <summary>
        /// Returns 0 without a handle and does not require the connected flag.
        /// </summary>
        public int SndSetDevPowOff(ref YFDevID destDevid)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                int res = QWExport.SndSetDevPowOff(m_HQWServer, ref destDevid);
                return res;
            }
        }

        int SndSetNetgateCtrlInfo(string gateinifile)
        {
            lock (m_QWServerLock)
            {
                return 0;
            }
        }

        /// <summary>
        /// 发送激活指令（重启网关）
        /// 如果有错误发生，会在错误处理函数中处理
        /// </summary> 
        public void SndActive(string gateinifile)
        {

            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return;
                }
                // Always passes 1 to the restart call. The returned value is kept in
                // m_SndActiveSeqno, and any failure surfaces through the error callback.
                m_SndActiveSeqno = QWExport.SndRestartNetgate(m_HQWServer, 1);
            }
        }

        /// <summary>
        /// Requests a device's result for the given item position. It returns 0 without a handle
        /// and has no connected check.
        /// </summary>
        public int SndGetDevResult(ref YFDevID DevID, UInt16 ItemPos)
        {
            lock (m_QWServerLock)
            {
                if (m_HQWServer == IntPtr.Zero)
                {
                    return 0;
                }
                int res = QWExport.SndGetDevResult(m_HQWServer, ref DevID, ItemPos);
                return res;
            }
        }

        /// <summary>
        /// 以下功能为连续发送题卷时存取状态变量
        /// </summary>
        #region "属性"

        private void Clear_SndSetSessionKSxuanze_param()
        {
            // Only the session ID is cleared; the other saved parameters remain, but the zero ID
            // already blocks a resend.
            m_SndSetSessionKSxuanze_sessionID = 0;
        }
        /// <summary>
        /// Zero means no continuable session is saved.
        /// </summary>
        public ushort SndSetSessionKSxuanze_sessionID { get { return m_SndSetSessionKSxuanze_sessionID; } }
        /// <summary>
        /// Resends the saved KSxuanze or Zuoyebuzhi parameters through SndSetSessionKSxuanze. It
        /// returns 0 when nothing is saved, there is no handle or the link is down.
        /// </summary>
        public int SndSetSessionKSxuanze_continue()
        {
            if (m_SndSetSessionKSxuanze_sessionID == 0)
            {
                return 0;
            }

            if (m_HQWServer == IntPtr.Zero)
            {
                return 0;
            }

            if (!Isconnect)
            {
                return 0;
            }

            // Passes the saved features field by ref, so any change the export layer makes is kept
            // for the next resend.
            int res = QWExport.SndSetSessionKSxuanze(m_HQWServer, m_SndSetSessionKSxuanze_sessionID, m_SndSetSessionKSxuanze_OptionNum, m_SndSetSessionKSxuanze_OptionalNum, m_SndSetSessionKSxuanze_ItemTotal, ref m_SndSetSessionKSxuanze_pFeatures);

            return res;
        }


        #endregion

        #endregion

        #region 回调函数
        /// <summary>
        /// Records the error code and message before raising m_OnError. Lasterrorcode therefore
        /// stays valid even when no handler is assigned.
        /// </summary>
        private void QWServer_OnServerError(IntPtr hqwserver, QWError.ERRORcode errorcode, string errormsg)
        {
            /* 增加一个实例标识,如果实例释放了，就不再处理回调*/
            if (!this.m_Visable)
            {
                return;
            }
            // Only visible errors are recorded; errors arriving while m_Visable is false leave the
            // last values untouched.
            m_Lasterrorcode = errorcode;
            m_Lasterrormsg = errormsg;
            if (m_OnError != null)
            {
                m_OnError(this, errorcode, errormsg);
            }
        }

        /// <summary>
        /// Stores the device identity the link reports and counts the packet toward liveness.
        /// </summary>
        private void QWServer_OnRegister(IntPtr hqwserver, string FeatureCode, string SoftVer, string DevName, string DevId)
        {
            if (!this.m_Visable)
            {
                return;
            }
            // The register packet is counted before any handler runs, so the heartbeat check sees
            // it even with no subscribers.
            m_revHeartcount++;
            m_FeatureCode = FeatureCode;
            m_SoftVer = SoftVer;
            m_DevName = DevName;
            m_DevId = DevId;

            // The transition to connected, with its counter and m_OnConnected event, happens here
            // only when an m_OnRegister handler is assigned.
            if (m_OnRegister != null)
            {
                if (!m_isConnected)
                {
                    m_isConnected = true;
                    m_connenable_count++;
                    m_OnConnected(this, true);
                }
                m_OnRegister(this, FeatureCode, SoftVer, DevName, DevId);
            }
        }

        /// <summary>
        /// Counts the heartbeat, marks the link connected on first arrival, then reports the
        /// running count with the timeout flag false.
        /// </summary>
        private void QWServer_OnHeart(IntPtr hqwserver)
        {
            if (!this.m_Visable)
            {
                return;
            }
            m_revHeartcount++;
            // The counter and connected event fire only on the false-to-true transition, not on
            // every heartbeat.
            if (!m_isConnected)
            {
                m_isConnected = true;
                m_connenable_count++;
                m_OnConnected(this, true);
            }
            if (m_OnHeart != null)
            {
                m_OnHeart(this, m_revHeartcount, false);
            }
        }

        /// <summary>
        /// 心跳超时检测
        /// </summary>
        private void HeartCheckTimer_tick(object sender, EventArgs e)
        {
            if (!this.m_Visable)
            {
                return;
            }
            // One tick is one 50-second check period.
            m_heartCheckcount++;
            // If packets kept pace with ticks, the tick count is pulled back. For example, with 5
            // packets received it becomes 4, and with 1 or 0 it equals the packet count. Otherwise
            // a timeout is reported; for example, the first tick with no packets makes the tick
            // count 1 against 0 received.
            if (m_revHeartcount >= m_heartCheckcount)
            {
                if (m_revHeartcount > 1)
                {
                    m_heartCheckcount = m_revHeartcount - 1;
                }
                else
                {
                    m_heartCheckcount = m_revHeartcount;
                }
            }
            else
            {
                // With an m_OnHeart handler, the timeout is only reported through it with the flag
                // true, and the connected flag is left for that handler to judge.
                if (m_OnHeart != null)
                {
                    m_OnHeart(this, m_revHeartcount, true);
                }
                else
                {
                    // Without an m_OnHeart handler, the link is marked disconnected and
                    // m_OnConnected(false) is raised once, until a later packet reconnects it.
                    if (m_isConnected)
                    {
                        m_isConnected = false;
                        m_OnConnected(this, false);
                    }
                }
            }
        }

        /// <summary>
        /// Counts the packet as a sign of life but, unlike the other receive callbacks, does not
        /// mark the link connected.
        /// </summary>
        void QWServer_OnSetSession(IntPtr hqwserver, UInt16 SeqNo, byte StatusCode)
        {
            if (!this.m_Visable)
            {
                return;
            }
            m_revHeartcount++;
            if (m_OnSetSession != null)
            {
                // The raw status byte is cast to the StatusCode enum without a range check.
                m_OnSetSession(this, SeqNo, (StatusCode)StatusCode);
            }
        }


        /// <summary>
        /// Marks the link alive and connected, then forwards the session ID, the type byte cast to
        /// TLV_TYPE_DEFINE, and the raw data pointer unchanged.
        /// </summary>
        void QWServer_OnTLVData(IntPtr hqwserver, UInt16 SessionID, byte tlvtype, IntPtr pTLVExData)
        {
            if (!this.m_Visable)
            {
                return;
            }
            m_revHeartcount++;
            if (!m_isConnected)
            {
                m_isConnected = true;
                m_connenable_count++;
                m_OnConnected(this, true);
            }
            if (m_OnTLVData != null)
            {
                // Only the pointer is passed on, and handlers must read its contents from it
                // themselves.
                m_OnTLVData(this, SessionID, (DriverQWvs.structc.TLVdef.TLV_TYPE_DEFINE)tlvtype, pTLVExData);
            }
        }

        /// <summary>
        /// Used only for liveness: it raises the counter and may mark the link connected, but
        /// exposes no public event.
        /// </summary>
        void QWServer_OnNetgateAckBPRbody(IntPtr hqwserver, ref YFDevID ID, UInt16 SeqNo, byte ResCmd, byte scode)
        {
            if (!this.m_Visable)
            {
                return;
            }
            m_revHeartcount++;
            if (!m_isConnected)
            {
                m_isConnected = true;
                m_connenable_count++;
                m_OnConnected(this, true);
            }
        }

        /// <summary>
        /// After the liveness update, it forwards whether this was a set or get reply together with
        /// the status cast to StatusCode.
        /// </summary>
        void QWServer_OnNetgateHardwareInfo(IntPtr hqwserver, bool setgetask, byte StatusCode)
        {
            if (!this.m_Visable)
            {
                return;
            }
            m_revHeartcount++;
            if (!m_isConnected)
            {
                m_isConnected = true;
                m_connenable_count++;
                m_OnConnected(this, true);
            }
            if (m_OnNetgateHardwareInfo != null)
            {
                m_OnNetgateHardwareInfo(this, setgetask, (StatusCode)StatusCode);
            }
        }

        /// <summary>
        /// Updates liveness, then packs the terminal's reported hardware details into a
        /// DevHardwareInfo for m_OnSetTermalHardwareInfo.
        /// </summary>
        void QWServer_OnSetTermalHardwareInfo(
            IntPtr hqwserver,
          byte StatusCode,
        ref YFDevID fromDevID,
        string FeatureCode,
        byte PowOffTime,
        string DevName,
        string SoftVer)
        {
            if (!this.m_Visable)
            {
                return;
            }
            m_revHeartcount++;
            if (!m_isConnected)
            {
                m_isConnected = true;
                m_connenable_count++;
                m_OnConnected(this, true);
            }
            if (m_OnSetTermalHardwareInfo != null)
            {
                // The five ID fields are copied from the ref parameter into a fresh YFDevID, so
                // the handler gets its own value rather than the callback's ref argument.
                DevHardwareInfo WhD = new DevHardwareInfo();
                WhD.fromDevID = new YFDevID();
                WhD.fromDevID.head = fromDevID.head;
                WhD.fromDevID.produceYear = fromDevID.produceYear;
                WhD.fromDevID.produceMonth = fromDevID.produceMonth;
                WhD.fromDevID.produceDate = fromDevID.produceDate;
                WhD.fromDevID.sn = fromDevID.sn;
                WhD.FeatureCode = FeatureCode;
                WhD.PowOffTime = PowOffTime;
                WhD.DevName = DevName;
                WhD.SoftVer = SoftVer;
                m_OnSetTermalHardwareInfo(this, (StatusCode)StatusCode, WhD);
            }
        }
        #endregion

        /*按键值对应的字符表*/
        private static char[] KeycharIdxArry = new char[] { 'X', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H' };
    }
}

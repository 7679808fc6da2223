/*
 * Drives scoring keypads through one or more gateways, each a QWServer kept in m_QWServerDic under
 * an int device key. Open creates a hidden message form and a one-second timer.
 * ConnectXCQWIYF200_NetAdd opens a UDP or serial server per gateway, sends activation and waits
 * about twelve ticks for a connect confirmation. Server callbacks post messages to the form, and
 * WndProc turns them into the driver's public events. Start and Stop send a scoring or idle
 * session to the gateways, while OnTLVData filters incoming scores against a per-keypad cache and
 * forwards changes to m_AsynRevCOBJEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DriverQWvs;
using System.IO;
using RallaVel;
using rfWBF;
using structc = DriverQWvs.structc;

namespace Driver
{
    /// <summary>
    /// Must be opened with Open before any gateway is added, and torn down with Disconnect or
    /// Dispose.
    /// </summary>
    public class Xcqwify200 : QDriver
    {
        #region Public類型定義和成員    
        /// <summary>
        /// Message ids posted to the hidden form and decoded again in WndProc. The 5000 ids carry a
        /// QWServerMessage payload in LParam. The 6000 and 7000 ids carry the device key in WParam
        /// and a code in LParam.
        /// </summary>
        private class DriverQWvsFrmMsgId
        {
            public const int QWServerMsg_SetNetgateHardwareinfo = 5000;
            public const int QWServerMsg_GetNetgateHardwareinfo = 5001;
            public const int QWServerMsg_SetDevHardwareinfo = 5002;
            public const int msgNetgateconn = 6000;//網關連接消息
            public const int msgError = 7000;//網關發生錯誤消息
            public const int msgNetgateActiveTimeout = 7007; //網關活動超時
        }
        //回調函數原型定义
        //抛出一个Driver错误消息事件  参数1「设备标识」 参数2「错误内容」
        public QDriverErrorEvent m_QDriverErrorEvent;
        //抛出一个网关连接事件
        public QDriverConnectedEvent m_QDriverConnectedEvent;
        //	抛出一个调试输出事件
        public QDriverDebugOut m_QDriverDebug;
        ////抛出获取网关配置属性回复
        public QDriverNetgateHardwareInfo m_QDriverNetgateHardwareInfo;
        ////抛出网关设置配置属性回复
        public QDriverSetTermalHardwareInfo m_QDriverSetTermalHardwareInfo;
        #endregion

        #region MSG
        /// <summary>
        /// Posts the connect result for the gateway whose UserData is the device key; on success
        /// WndProc later drops it from the pending check list. Once m_wnd is null, after
        /// Disconnect, nothing is posted.
        /// </summary>
        public void OnConnected(QWServer sender, bool bconned)
        {//连接成功
            if (bconned)
            {
                if (m_wnd != null)
                {
                    m_wnd.PostMessage((int)DriverQWvsFrmMsgId.msgNetgateconn, (int)sender.UserData, (int)ConnectedEventCode.connenable);
                }
            }
            else
            {
                if (m_wnd != null)
                {
                    m_wnd.PostMessage((int)DriverQWvsFrmMsgId.msgNetgateconn, (int)sender.UserData, (int)ConnectedEventCode.connfailed);//连接失败
                }
            }
        }
        /// <summary>
        /// Only the device key and code are posted and errormsg is not passed on; WndProc builds
        /// the error text from the server's Lasterrorcode.
        /// </summary>
        private void OnError(QWServer sender, QWError.ERRORcode errorcode, string errormsg)
        {
            if (m_wnd != null)
            {
                m_wnd.PostMessage((int)DriverQWvsFrmMsgId.msgError, (int)sender.UserData, (int)errorcode);
            }
        }
        /// <summary>
        /// Reports registration only through the debug hook and reads the values from the server's
        /// properties, not from the parameters. Unlike the other callbacks it throws when the form
        /// is gone, so it must not fire after Disconnect.
        /// </summary>
        private void OnRegister(QWServer sender, string FeatureCode, string SoftVer, string DevName, string DevId)
        {
            if (m_wnd != null)
            {
                StringBuilder strbld = new StringBuilder();
                strbld.Append("收到网关注册信息:\r\n");
                strbld.Append("----------------------------------------------------\r\n");
                strbld.AppendFormat("特征码:{0}\r\n", sender.FeatureCode);
                strbld.AppendFormat("版本:{0}\r\n", sender.SoftVer);
                strbld.AppendFormat("网关名:{0}\r\n", sender.DevName);
                strbld.AppendFormat("网关ID:{0}\r\n", sender.DevId);
                strbld.Append("----------------------------------------------------\r\n");
                QDriverDebugPrint(strbld.ToString(), sender);
            }
            else
            {
                throw new Exception("OnRegister wnd = null");
            }
        }
        //网关硬件回复表示要硬件控制信息
        public void OnNetgateHardwareInfo(QWServer sender, bool setgetask, StatusCode StatusCode)
        {
            // The info is read from the server at callback time and travels in the posted message.
            // setgetask picks the Set or Get id, which WndProc turns back into the bool passed to
            // m_QDriverNetgateHardwareInfo.
            if (m_wnd != null)
            {
                structc.NetgateHardwareInfo info = sender.GetNetgateHardwareInfo();
                if (setgetask)
                {
                    m_wnd.PostQWServerMessage((int)DriverQWvsFrmMsgId.QWServerMsg_SetNetgateHardwareinfo, sender, StatusCode, info);
                }
                else
                {
                    m_wnd.PostQWServerMessage((int)DriverQWvsFrmMsgId.QWServerMsg_GetNetgateHardwareinfo, sender, StatusCode, info);
                }
            }
        }
        /// <summary>
        /// Routes a terminal hardware reply through the form, so m_QDriverSetTermalHardwareInfo
        /// runs from WndProc with the device key in WParam.
        /// </summary>
        public void OnSetTermalHardwareInfo(QWServer sender, StatusCode StatusCode, structc.DevHardwareInfo devhardwareinfo)
        {
            if (m_wnd != null)
            {
                m_wnd.PostQWServerMessage((int)DriverQWvsFrmMsgId.QWServerMsg_SetDevHardwareinfo, sender, StatusCode, devhardwareinfo);
            }
        }
        /// <summary>
        /// Only a timed-out heartbeat is reported. It is posted as a connection message, so
        /// subscribers of the connected event receive msgNetgateActiveTimeout as a
        /// ConnectedEventCode.
        /// </summary>
        private void OnHeart(QWServer sender, uint heartsn, bool btimeout)
        {//心跳超时
            if (btimeout && m_wnd != null)
            {
                m_wnd.PostMessage((int)DriverQWvsFrmMsgId.msgNetgateconn, (int)sender.UserData, (int)ConnectedEventCode.msgNetgateActiveTimeout);
            }
        }
        /// <summary>
        /// Labels a session reply by comparing its sequence number with those stored when Start or
        /// Stop sent their session commands; any other number is logged as a generic reply.
        /// StatusCode is not inspected.
        /// </summary>
        private void OnSetSession(QWServer sender, ushort SeqNo, StatusCode StatusCode)
        {
            if (sender.AppStartSeqNo == SeqNo)
            {
                QDriverDebugPrint("收到开始....命令回复!SeqNo=" + SeqNo.ToString(), sender);
            }
            else if (sender.AppStopSeqNo == SeqNo)
            {
                QDriverDebugPrint("收到停止....命令回复!SeqNo=" + SeqNo.ToString(), sender);
            }
            else
            {
                QDriverDebugPrint("收到Session....命令回复!SeqNo=" + SeqNo.ToString(), sender);
            }
        }
        public override Devtype DevType
        {
            get { return Devtype.XCQWIYF200; }
        }
        /// <summary>
        /// True when at least one server is both visible and connected; an empty dictionary gives
        /// false. Start refuses to run otherwise.
        /// </summary>
        public override bool IsConnect()
        {
            int cout = 0;
            foreach (var item in m_QWServerDic)
            {
                if (item.Value.Visable && item.Value.Isconnect)
                {
                    cout++;
                }
            }
            if (cout > 0) return true;
            return false;
        }
        /// <summary>
        /// This driver takes no connection parameters: the call shows a message box and reports
        /// failure.
        /// </summary>
        public override bool SetConnectParam(DriverConnetParam DriverConnetParam)
        {
            MessageBox.Show("qw200 停用 SetConnectParam");
            return false;
        }
        public override void SetTest(IDriverRev IDriverRevTest)
        {
        }
        public override void Disconnect()
        {
            // Sends the idle session and blocks TLV data before the servers go away.
            Stop();
            if (m_conntimer != null)
            {
                m_conntimer.Stop();
                m_conntimer.Dispose();
                m_conntimer = null;
            }
            m_ConnTimeChekList.Clear();
            QDriverDebugPrint("释放QW200驱动成功!，并设置连接网关的设备关机!", null);
            //关闭驱动前先关闭网关所有连接的设备
            SndAllAnniuTerminalDevPowOff_all();
            SndNetgateCtrlInfo_allclosed();
            foreach (var item in m_QWServerDic)
            {
                item.Value.CloseServer(false);
            }
            // Disposed in a second pass, after every server has been closed.
            foreach (var item in m_QWServerDic)
            {
                item.Value.Dispose();
            }
            // After this the driver holds no gateways; Open and ConnectXCQWIYF200_NetAdd are
            // needed to use it again.
            m_QWServerDic.Clear();
            // With m_wnd null, later callbacks post nothing, and OnRegister throws instead.
            if (m_wnd != null)
            {
                m_wnd.Close();
                m_wnd = null;
            }
        }
        /// <summary>
        /// Disposal is the same teardown as Disconnect.
        /// </summary>
        public override void Dispose()
        {
            Disconnect();
        }
        /// <summary>
        /// Setting an id is not supported; the call shows a message box and reports failure.
        /// </summary>
        public override bool SetID(int id)
        {
            MessageBox.Show("qw200 停用 SetID");
            return false;
        }
        //开始
        public override bool Start(int QT)
        {
            // Needs a visible, connected gateway; otherwise it logs and returns false without
            // touching the caches.
            if (!IsConnect())
            {
                QDriverDebugPrint("没有可用的连接网关!", null);
                return false;
            }
            // Zero every cached score and count and forget which items were seen. The first report
            // of each keypad or item after Start is then forwarded even when it equals the old
            // value. The entries themselves stay in m_DataRevList.
            foreach (var item in m_DataRevList)
            {
                for (int i = 0; i < item.Value.fsorce.Length; i++)
                {
                    item.Value.fsorce[i] = 0.0f;
                }
                item.Value.sorcecount = 0;
            }
            m_RevItemList.Clear();
            // Returns true here whatever StartXCQWIYF200 reports, including when m_yjtype is
            // neither 0 nor 1 and no session is sent.
            StartXCQWIYF200();
            return true;
        }
        //停止
        public override bool Stop()
        {
            // Always true: StopXCQWIYF200 does not report send failures.
            return StopXCQWIYF200();
        }
        public override bool RefreshRev()
        {
            return false;
        }
        //抛出一个调试消息信息
        public void QDriverDebugPrint(string msg, object sender)
        {
            // Without a debug hook nothing is formatted. With a sender, the text is prefixed with
            // its UserData, and sender must be a QWServer or the cast throws. The text is passed
            // by ref, so the hook may change it.
            if (m_QDriverDebug != null)
            {
                string fmt;
                if (sender == null)
                {
                    fmt = "QW200:>> " + msg;
                    m_QDriverDebug(ref fmt);
                }
                else
                {
                    QWServer server = ((QWServer)sender);
                    string hear = string.Format("QW200(网关设备{0}):>> ", server.UserData);
                    fmt = hear + msg;
                    m_QDriverDebug(ref fmt);
                }
            }
        }
        #endregion

        #region 打开关闭连接函数
        public void Open()
        {
            // Must run before any gateway is added: the form carries callback messages to WndProc.
            // A second call keeps the existing form.
            if (m_wnd == null)
            {
                m_wnd = new DriverQWvsFrm();
                m_wnd.m_DriverQWvsFrmMSGProc += new DriverQWvsFrm.DriverQWvsFrmMSGProc(WndProc);
                m_wnd.Hide();
            }
            // The one-second timer drives ConnTimer_tick. A second Open restarts it without
            // resetting m_ConnTimer_tick.
            if (m_conntimer == null)
            {
                m_conntimer = new System.Windows.Forms.Timer();
                m_conntimer.Interval = 1000;
                m_conntimer.Tick += ConnTimer_tick;
            }
            else
            {
                m_conntimer.Stop();
            }
            m_conntimer.Start();
            QDriverDebugPrint("打开设备驱动QW200成功!，但还没有网管连接打开!", null);
        }
        /// <summary>
        /// Builds a device ID with every field at its maximum; the power-off caller marks it as
        /// addressing all devices.
        /// </summary>
        public static structc.YFDevID GetAllID()
        {
            structc.YFDevID ID;
            ID.head = 255;
            ID.produceYear = 255;
            ID.produceMonth = 255;
            ID.produceDate = 255;
            ID.sn = 65535;
            return ID;
        }
        /// <summary>
        /// Returns null for an unknown key instead of throwing.
        /// </summary>
        public QWServer GetQWserver(int devkey)
        {
            QWServer entity;
            if (m_QWServerDic.TryGetValue(devkey, out entity))
            {
                return entity;
            }
            return null;
        }
        //创建一个网关服务器
        public void ConnectXCQWIYF200_NetAdd(bool isNet, int devkey, string srvip, int srvportOrComPort, string gateip, int gateportOrBanRate)
        {
            // srvportOrComPort and gateportOrBanRate must both be positive. Every failure path
            // invokes m_QDriverConnectedEvent without a null check, so a handler must be attached
            // before this call.
            if ((srvportOrComPort <= 0) || (gateportOrBanRate <= 0))
            {
                QDriverDebugPrint(string.Format("服务器建立失败，网关({0})参数错误!", devkey), null);
                m_QDriverConnectedEvent(this, devkey, ConnectedEventCode.opensrvfailed);
                System.Windows.Forms.MessageBox.Show("服务器建立失败，网关参数错误!", "错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //检查配置文件是否存在?
            string inipath = Application.StartupPath + string.Format("\\qwini\\gate{0}.ini", devkey);
            // The ini file is per gateway: devkey 3 needs qwini\gate3.ini under the application
            // folder. Its path is later handed to SndActive.
            if (!File.Exists(inipath))
            {
                QDriverDebugPrint(string.Format("服务器建立失败，网关({0})配置文件不存在!", devkey), null);
                m_QDriverConnectedEvent(this, devkey, ConnectedEventCode.opensrvfailed);
                System.Windows.Forms.MessageBox.Show("配置文件不存在!\r\n" + inipath, "错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //判断是否存在连接确检查表中
            if (IsConnTimeChekList(devkey) >= 0)
            {
                // A gateway still waiting in the check list is reopened only if the user confirms.
                // Its pending entry is dropped so the new attempt gets a fresh timeout.
                if (System.Windows.Forms.MessageBox.Show(string.Format("{0}号设备端口{1}已经打开，正等待网关设置控制信息...\r\n是否将其关闭重新打开!", devkey, srvportOrComPort),
                        "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
                RemoveConnTimeChekList(devkey);
            }
            QWServer server;
            bool bfind = m_QWServerDic.TryGetValue(devkey, out server);
            if (bfind)
            {
                // An existing server keeps its event subscriptions and is reused. Its port only
                // needs checking when it changes, since no other gateway may hold the new port.
                if (server.LocalSrvPort != srvportOrComPort)
                {
                    //判断是否服务器端口是已经被占用过
                    foreach (var item in m_QWServerDic)
                    {
                        if (item.Value.LocalSrvPort == srvportOrComPort)
                        {
                            string msg = string.Format("打开网关{0}务器失败，器端口已经被{1}号网关占用!", devkey, item.Value.UserData);
                            QDriverDebugPrint(msg, null);
                            m_QDriverConnectedEvent(this, devkey, ConnectedEventCode.opensrvportfailed);
                            return;
                        }
                    }
                }
                // The old server is closed before it is reopened with the new settings.
                server.CloseServer(true);
            }
            else
            {
                //判断是否服务器端口是已经被占用过
                foreach (var item in m_QWServerDic)
                {
                    // Rejects a port already held by any registered gateway before anything is
                    // created.
                    if (item.Value.LocalSrvPort == srvportOrComPort)
                    {
                        string msg = string.Format("打开网关{0}务器失败，器端口已经被{1}号网关占用!", devkey, item.Value.UserData);
                        QDriverDebugPrint(msg, null);
                        m_QDriverConnectedEvent(this, devkey, ConnectedEventCode.opensrvportfailed);
                        return;
                    }
                }
                // WndProc looks servers up by the UserData value the callbacks post, so UserData
                // has to match the devkey used as dictionary key.
                server = new QWServer((uint)devkey);
                server.m_OnConnected += OnConnected;
                server.m_OnError += OnError;
                server.m_OnRegister += OnRegister;
                server.m_OnHeart += OnHeart;
                server.m_OnSetSession += OnSetSession;
                server.m_OnTLVData += OnTLVData;
                //收到数据处理
                server.m_OnNetgateHardwareInfo += OnNetgateHardwareInfo;
                server.m_OnSetTermalHardwareInfo += OnSetTermalHardwareInfo;
                // Registered before opening, so a failed open still leaves the server in the
                // dictionary for a retry through the reuse branch above.
                m_QWServerDic.Add(devkey, server);
            }
            // Subscribers see conning before the outcome of the open call.
            m_QDriverConnectedEvent(this, devkey, ConnectedEventCode.conning);//正在连接
            {
                bool bopen = false;
                if (isNet)
                {
                    // m_isNet is a single flag for the whole driver and records the transport of
                    // the most recent gateway opened.
                    m_isNet = true;
                    bopen = server.OpenQWUDPServer(srvip, srvportOrComPort, gateip, gateportOrBanRate);
                }
                else
                {
                    m_isNet = false;
                    bopen = server.OpenQWSerialServer(srvportOrComPort, gateportOrBanRate);
                }
                if (bopen)
                {
                    // After a successful open, activation is sent and the gateway joins the check
                    // list with the current tick count. Unless a connect confirmation removes it
                    // first, ConnTimer_tick reports msgNetgateInvalidTimeout.
                    server.SndActive(inipath);//连接成功后发送活动
                    server.SetHeartTimoutCheck(true);//打开心跳包超时检查
                    string timestr = DateTime.Now.ToLongTimeString();
                    QDriverDebugPrint("添加网关设备!发送网关设备的设备控制信息激活网关..!", server);
                    QDriverDebugPrint("启动心跳包:" + timestr, server);
                    m_ConnTimeChekList.Add(new QwTick(devkey, m_ConnTimer_tick));
                }
                else
                {
                    QDriverDebugPrint("服务器建立失败，端口可能被占用，或服务器IP地址不正确!", server);
                    // On failure the server stays registered but is not put in the check list.
                    m_QDriverConnectedEvent(this, devkey, ConnectedEventCode.opensrvfailed);
                }
            }
        }
        //关闭一个网关服务器
        public void DisConnectXCQWIYF200_Net(int devkey, bool buserclose)
        {
            // Both paths close the server but leave it in m_QWServerDic, so
            // ConnectXCQWIYF200_NetAdd can reopen it. An unknown key only clears its check-list
            // entry.
            QWServer server;
            m_QWServerDic.TryGetValue(devkey, out server);
            if (server != null)
            {
                // buserclose selects the argument given to CloseServer and whether userclose is
                // reported.
                if (buserclose)
                {
                    server.CloseServer(false);
                }
                else
                {
                    server.CloseServer(true);
                }
            }
            RemoveConnTimeChekList(devkey);
            if (buserclose)
            {
                QDriverDebugPrint("用户关闭了网关连接!", server);
                if (m_QDriverConnectedEvent != null) m_QDriverConnectedEvent(this, devkey, ConnectedEventCode.userclose);
            }
        }
        /// <summary>
        /// Sends the power-off command with the all-fields-maximum ID through every registered
        /// server, connected or not.
        /// </summary>
        public void SndAllAnniuTerminalDevPowOff_all()
        {
            structc.YFDevID QTid = GetAllID();//所有设备
            foreach (var item in m_QWServerDic)
            {
                item.Value.SndSetDevPowOff(ref QTid);
            }
        }
        public void SndNetgateCtrlInfo_all(string inifile)
        {
        }
        /// <summary>
        /// Sends nothing; Disconnect still calls it before closing the servers.
        /// </summary>
        public void SndNetgateCtrlInfo_allclosed()
        {
        }
        /// <summary>
        /// Returns the index of the first pending entry for devkey, or -1; the caller only tests
        /// for &gt;= 0.
        /// </summary>
        private int IsConnTimeChekList(int devkey)
        {
            for (int i = 0; i < m_ConnTimeChekList.Count; i++)
            {
                if (m_ConnTimeChekList[i].devkey == devkey)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Drops the pending entry for devkey; a key not in the list leaves it unchanged.
        /// </summary>
        private void RemoveConnTimeChekList(int devkey)
        {
            for (int i = 0; i < m_ConnTimeChekList.Count; i++)
            {
                if (m_ConnTimeChekList[i].devkey == devkey)
                {
                    m_ConnTimeChekList.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Adds a pending entry with an explicit tick; ConnectXCQWIYF200_NetAdd builds its entry
        /// directly with the current tick.
        /// </summary>
        private void AddConnTimeChekList(int devkey, int tick)
        {
            QwTick entity = new QwTick(devkey, tick);
            m_ConnTimeChekList.Add(entity);
        }
        /// <summary>
        /// Counts ConnTimer_tick calls, about one per second, for the life of the driver and is
        /// never reset. Check-list entries store the value at which they were added.
        /// </summary>
        private int m_ConnTimer_tick = 0;
        private void ConnTimer_tick(object sender, EventArgs e)
        {//超时检测,启动心跳包检查
            m_ConnTimer_tick++;
            if (m_ConnTimeChekList.Count > 0)
            {
                for (int i = 0; i < m_ConnTimeChekList.Count; )
                {
                    // An entry times out once more than 11 ticks have passed: one added at tick 5
                    // is reported at tick 17 (17 - 5 = 12). The index only advances when nothing
                    // was removed, so the entry shifting into slot i is checked too.
                    if (m_ConnTimer_tick - m_ConnTimeChekList[i].tick > 11)//超时判断
                    {
                        // m_wnd is used without a null check; the timer only runs between Open and
                        // Disconnect, which also bracket the form's lifetime.
                        m_wnd.PostMessage((int)DriverQWvsFrmMsgId.msgNetgateconn, m_ConnTimeChekList[i].devkey, (int)ConnectedEventCode.msgNetgateInvalidTimeout);
                        m_ConnTimeChekList.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }
        #endregion

        #region WIndow MSG消息
        /// <summary>
        /// Handles the messages the server callbacks posted to the hidden form, with the device key
        /// in WParam. Returning false marks a message as not one of the driver's.
        /// </summary>
        private bool WndProc(ref Message msg)
        {
            switch ((UInt32)(msg.Msg))
            {
                case (uint)(DriverQWvsFrmMsgId.msgNetgateconn):
                    {//响应的ID过联接的消息
                        int i = (int)msg.WParam;
                        ConnectedEventCode Netgateconnected = (ConnectedEventCode)msg.LParam;
                        // Only a successful connection clears the pending entry. A failed
                        // connection keeps its entry, so its timeout is still reported later.
                        if (Netgateconnected == ConnectedEventCode.connenable)
                        {
                            RemoveConnTimeChekList(i);
                        }
                        // m_QDriverConnectedEvent must be attached, because it is invoked without
                        // a null check.
                        m_QDriverConnectedEvent(this, i, Netgateconnected);//连接成功
                        return true;
                    }
                case (uint)(DriverQWvsFrmMsgId.msgError):
                    {
                        int i = (int)msg.WParam;
                        QWServer entity;
                        // The text is built from the server's Lasterrorcode, not from the code
                        // posted in LParam. An error for a key no longer registered is dropped.
                        if (m_QWServerDic.TryGetValue(i, out entity))
                        {
                            m_QDriverErrorEvent(this, i, entity.Lasterrorcode + ",ERRORcode:" + entity.Lasterrorcode.ToString());
                        }
                        return true;
                    }
                case (uint)(DriverQWvsFrmMsgId.QWServerMsg_SetNetgateHardwareinfo):
                case (uint)(DriverQWvsFrmMsgId.QWServerMsg_GetNetgateHardwareinfo):
                    {//网关硬件信息回复
                        // LParam is unpacked into the QWServerMessage built by
                        // PostQWServerMessage. The bool argument is true only for the Set id,
                        // restoring OnNetgateHardwareInfo's setgetask.
                        DriverQWvsFrm.QWServerMessage m = DriverQWvsFrm.QWServerMessage.From(msg.LParam);
                        m_QDriverNetgateHardwareInfo((int)msg.WParam, m.senderobjhasid, msg.Msg == DriverQWvsFrmMsgId.QWServerMsg_SetNetgateHardwareinfo, m.StatusCode, (structc.NetgateHardwareInfo)m.info);
                        return true;
                    }
                case (uint)(DriverQWvsFrmMsgId.QWServerMsg_SetDevHardwareinfo):
                    {//终端硬件信息回复
                        DriverQWvsFrm.QWServerMessage m = DriverQWvsFrm.QWServerMessage.From(msg.LParam);
                        // Same unpacking for terminal hardware replies; the info is cast back to
                        // DevHardwareInfo.
                        m_QDriverSetTermalHardwareInfo((int)msg.WParam, m.senderobjhasid, m.StatusCode, (structc.DevHardwareInfo)m.info);
                        return true;
                    }
                default:
                    return false;
            }
        }
        #endregion

        #region 成员函数
        private void OnTLVData(QWServer sender, ushort SessionID, structc.TLVdef.TLV_TYPE_DEFINE tlvtype, System.IntPtr pTLVExData)
        {
            // Data is ignored between Stop and Start and while no receiver is attached. VALUE
            // carries one score per keypad and KSPF_VALUE one item of a multi-item score; other
            // TLV types are ignored.
            if (!m_bStartXCQWIYF200_Qiangda) return;
            if (m_AsynRevCOBJEvent == null) return;
            if (tlvtype == structc.TLVdef.TLV_TYPE_DEFINE.TLV_TYPE_VALUE)
            {
                int tid;
                float sorce;
                unsafe
                {
                    // pTLVExData is read as the native struct for this TLV type. Only the keypad
                    // serial number and the score are taken, and the serial number serves as the
                    // keypad id for the cache.
                    DriverQWvs.structc.TLV_PFRESULT_VALUEEx* pvalue = (DriverQWvs.structc.TLV_PFRESULT_VALUEEx*)pTLVExData.ToPointer();
                    tid = pvalue->DevID.sn;
                    sorce = pvalue->score;
                }
                CPWCMD_SORCEMA_OBJ result;
                // Single scores use key tid * 16, i.e. item slot 0, and HashSet.Add is true only
                // for the first report of that key since Start. Keypad 7: a first 8.5 is
                // forwarded, a second 8.5 is dropped, a later 9 is forwarded.
                bool bnewitem = m_RevItemList.Add(tid * 16);//本次开始后首次收到
                if (m_DataRevList.TryGetValue(tid, out result))
                {
                    // A repeated single score is not forwarded. The first score of a keypad after
                    // Start always is.
                    if (!bnewitem && result.fsorce[0] == sorce) return;//没变化评分不变
                    result.fsorce[0] = sorce;
                }
                else
                {
                    // The first report ever from this keypad creates its cache entry with a count
                    // of one.
                    result = new CPWCMD_SORCEMA_OBJ();
                    result.ptype = (byte)CPOBJ.PTYPE.OBJ_TYPE_QWYF200;
                    result.pcmd = (byte)CPWCMD_SORCEMA_OBJ.yfmcmd.YFM_CMD_SCORE;
                    result.tid = tid;
                    result.sorcecount = 0;
                    result.fsorce[0] = sorce;
                    result.sorcecount++;
                    m_DataRevList.Add(tid, result);
                }
                // Single scores go out as a one-score object, not as the cached multi-score entry.
                CPWCMD_SORCE_OBJ obj = new CPWCMD_SORCE_OBJ();
                obj.ptype = (byte)CPOBJ.PTYPE.OBJ_TYPE_QWYF200;
                obj.pcmd = (byte)CPWCMD_SORCE_OBJ.yfmcmd.YFM_CMD_ITEMSCORE;
                obj.tid = tid;
                obj.fsorce = result.fsorce[0];
                m_AsynRevCOBJEvent(obj);
            }
            else if (tlvtype == structc.TLVdef.TLV_TYPE_DEFINE.TLV_TYPE_KSPF_VALUE)
            {
                int tid;
                float sorce;
                int pos = 0;
                unsafe
                {
                    DriverQWvs.structc.TLV_TYPE_KSPF_VALUEEx* pvalue = (DriverQWvs.structc.TLV_TYPE_KSPF_VALUEEx*)pTLVExData.ToPointer();
                    tid = pvalue->Values.DevID.sn;
                    sorce = pvalue->Values.score;
                    // ItemPos is 1-based and is moved to slots 0..5; anything outside is dropped.
                    // ItemPos 3 becomes slot 2, and ItemPos 7 is ignored.
                    pos = pvalue->ItemPos - 1;
                }
                if ((pos < 0) || (pos >= 6)) return;
                // tid * 16 + slot keeps the items of one keypad apart from each other and from
                // other keypads: keypad 7, slot 2 gives 114.
                bool bnewitem = m_RevItemList.Add(tid * 16 + pos);//本次开始后此项首次收到
                CPWCMD_SORCEMA_OBJ result;
                if (m_DataRevList.TryGetValue(tid, out result))
                {
                    // A count of zero means Start reset this entry, so the value is stored without
                    // the unchanged-score check. Otherwise a repeat of the same score in an
                    // already-seen slot is dropped.
                    if (result.sorcecount == 0)
                    {
                        result.sorcecount = m_pfmxcount;
                        result.fsorce[pos] = sorce;
                    }
                    else
                    {//需要回绕判断
                        if (!bnewitem && result.fsorce[pos] == sorce) return;//没变化评分不变
                        result.sorcecount = m_pfmxcount;
                        result.fsorce[pos] = sorce;
                    }
                }
                else
                {
                    result = new CPWCMD_SORCEMA_OBJ();
                    result.ptype = (byte)CPOBJ.PTYPE.OBJ_TYPE_QWYF200;
                    result.pcmd = (byte)CPWCMD_SORCEMA_OBJ.yfmcmd.YFM_CMD_SCORE;
                    result.tid = tid;
                    result.sorcecount = m_pfmxcount;
                    result.fsorce[pos] = sorce;
                    m_DataRevList.Add(tid, result);
                }
                // Every branch reaching here leaves the count at m_pfmxcount, so each accepted
                // item sends the first m_pfmxcount slots. Slots reset by Start and not reported
                // since carry 0.
                if (result.sorcecount == m_pfmxcount)
                {
                    CPWCMD_SORCEMA_OBJ obj = new CPWCMD_SORCEMA_OBJ();
                    obj.ptype = (byte)CPOBJ.PTYPE.OBJ_TYPE_QWYF200;
                    obj.pcmd = (byte)CPWCMD_SORCEMA_OBJ.yfmcmd.YFM_CMD_SCORE;
                    obj.tid = tid;
                    obj.sorcecount = result.sorcecount;
                    // Copied into a new object, so later reports do not change what the receiver
                    // was given.
                    Array.Copy(result.fsorce, obj.fsorce, result.sorcecount);
                    m_AsynRevCOBJEvent(obj);
                }
            }
        }
        /// <summary>
        /// m_yjtype 0 sends a single-score session and 1 a multi-item session; any other value
        /// sends nothing, returns false and keeps TLV data blocked. m_pfdotcount must fit in a
        /// byte, or Convert throws.
        /// </summary>
        private bool StartXCQWIYF200()
        {
            if (m_yjtype == 0)
            {
                //单项评分
                byte dotnum = System.Convert.ToByte(m_pfdotcount);//小数位数
                // Limits are sent as text cut to m_pfdotcount decimals without rounding. A max of
                // 9.875 with 2 decimals gives "9.87" and with 0 gives "9"; "10" has no '.' and is
                // sent unchanged. Only '.' is searched for, so a ToString with another separator
                // is sent whole.
                string pUp;
                string pDown = m_pfmaxscore.ToString();
                int ddot = pDown.IndexOf('.');
                if (ddot > 0)
                {
                    if (dotnum == 0)
                    {
                        pUp = pDown.Substring(0, Math.Min(pDown.Length, ddot));
                    }
                    else
                    {
                        pUp = pDown.Substring(0, Math.Min(pDown.Length, ddot + dotnum + 1));
                    }
                }
                else pUp = pDown;
                // The minimum is cut the same way; "0" is only the initial value before it is
                // overwritten.
                string pLow = "0";
                pDown = m_pfminscore.ToString();
                ddot = pDown.IndexOf('.');
                if (ddot > 0)
                {
                    if (dotnum == 0)
                    {
                        pLow = pDown.Substring(0, Math.Min(pDown.Length, ddot));
                    }
                    else
                    {
                        pLow = pDown.Substring(0, Math.Min(pDown.Length, ddot + dotnum + 1));
                    }
                }
                else pLow = pDown;

                // No preset sign is requested. The feature bits match those of the other branch
                // and of StopXCQWIYF200.
                bool inputfuhao = false;//是否预置+/-
                structc.SessionParamFeaturesBitEx pFeatures = new structc.SessionParamFeaturesBitEx();
                pFeatures.ScreenShowType = (byte)structc.SessionParamFeaturesBitEx.SCREEN_SHOWTYPE_DEFINE.SCREEN_SHOWTYPE_NOFEN;//熄屏显示类型
                pFeatures.TjAfterModify = 1; //允许修改后再次计数统计 
                pFeatures.TjType = 0;//单纯统计模式
                pFeatures.HidePassword = 0;//密码是否可见
                // Set before sending, so scores arriving right after the session command are not
                // dropped by OnTLVData.
                m_bStartXCQWIYF200_Qiangda = true;
                SndSetSessionPF_all(dotnum, pUp, pLow, inputfuhao, ref pFeatures);
                return true;
            }
            else if (m_yjtype == 1)
            {
                //整数评分
                byte dotnum = System.Convert.ToByte(m_pfdotcount);//小数位数
                string pUp;
                string pDown = m_pfmaxscore.ToString();
                int ddot = pDown.IndexOf('.');
                if (ddot > 0)
                {
                    if (dotnum == 0)
                    {
                        pUp = pDown.Substring(0, Math.Min(pDown.Length, ddot));
                    }
                    else
                    {
                        pUp = pDown.Substring(0, Math.Min(pDown.Length, ddot + dotnum + 1));
                    }
                }
                else pUp = pDown;
                string pLow = "0";
                pDown = m_pfminscore.ToString();
                ddot = pDown.IndexOf('.');
                if (ddot > 0)
                {
                    if (dotnum == 0)
                    {
                        pLow = pDown.Substring(0, Math.Min(pDown.Length, ddot));
                    }
                    else
                    {
                        pLow = pDown.Substring(0, Math.Min(pDown.Length, ddot + dotnum + 1));
                    }
                }
                else pLow = pDown;
                bool inputfuhao = false;//是否预置+/-
                // Item count sent to the gateways and the length OnTLVData copies into each
                // forwarded multi-score; it must fit in a ushort, or Convert throws.
                ushort ItemTotal = System.Convert.ToUInt16(m_pfmxcount);
                structc.SessionParamFeaturesBitEx pFeatures = new structc.SessionParamFeaturesBitEx();
                pFeatures.ScreenShowType = (byte)structc.SessionParamFeaturesBitEx.SCREEN_SHOWTYPE_DEFINE.SCREEN_SHOWTYPE_NOFEN;//熄屏显示类型
                pFeatures.TjAfterModify = 1; //允许修改后再次计数统计 
                pFeatures.TjType = 0;//单纯统计模式
                pFeatures.HidePassword = 0;//密码是否可见
                m_bStartXCQWIYF200_Qiangda = true;
                SndSetSessionKSPF_all(dotnum, pUp, pLow, inputfuhao, ItemTotal, ref pFeatures);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends to each visible, connected server with a fresh session id. The returned sequence
        /// number is kept as AppStartSeqNo so OnSetSession can recognise the reply, and 0 or less
        /// is logged as a failure. Hidden servers are skipped without a log line.
        /// </summary>
        private void SndSetSessionPF_all(byte dotnum, string lpzUpNumStr, string lpzLowNumStr, bool inputfuhao, ref structc.SessionParamFeaturesBitEx pFeatures)
        {
            QWServer entity;
            foreach (var item in m_QWServerDic)
            {
                entity = item.Value;
                if (entity.Visable)
                {
                    if (entity.Isconnect)
                    {
                        entity.AppSessionID++;
                        entity.AppStartSeqNo = entity.SndSetSessionPF(entity.AppSessionID, dotnum, lpzUpNumStr, lpzLowNumStr, inputfuhao, ref pFeatures);
                        if (entity.AppStartSeqNo > 0)
                        {
                            this.QDriverDebugPrint(string.Format("成功，发送（评分）会话设置 sqo={0}", entity.AppStartSeqNo), entity);
                        }
                        else
                        {
                            this.QDriverDebugPrint(string.Format("失败，发送（评分）会话设置 sqo={0}", entity.AppStartSeqNo), entity);
                        }
                    }
                    else
                    {
                        this.QDriverDebugPrint("网关未连接，发送（评分）会话设置", entity);
                    }
                }
            }
        }
        /// <summary>
        /// Same as SndSetSessionPF_all, but with the multi-item command and ItemTotal.
        /// </summary>
        private void SndSetSessionKSPF_all(byte dotnum, string lpzUpNumStr, string lpzLowNumStr, bool inputfuhao, ushort ItemTotal, ref structc.SessionParamFeaturesBitEx pFeatures)
        {
            QWServer entity;
            foreach (var item in m_QWServerDic)
            {
                entity = item.Value;
                if (entity.Visable)
                {
                    if (entity.Isconnect)
                    {
                        entity.AppSessionID++;
                        entity.AppStartSeqNo = entity.SndSetSessionKSPF(entity.AppSessionID, dotnum, lpzUpNumStr, lpzLowNumStr, inputfuhao, ItemTotal, ref pFeatures);
                        if (entity.AppStartSeqNo > 0)
                        {
                            this.QDriverDebugPrint(string.Format("成功，发送（多项评分）会话设置 sqo={0}", entity.AppStartSeqNo), entity);
                        }
                        else
                        {
                            this.QDriverDebugPrint(string.Format("失败，发送（多项评分）会话设置 sqo={0}", entity.AppStartSeqNo), entity);
                        }
                    }
                    else
                    {
                        this.QDriverDebugPrint("网关未连接，发送（多项评分）会话设置", entity);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the receive flag first, so TLV data arriving during the idle commands is dropped.
        /// The idle session goes to every registered server, hidden or unconnected too, with a new
        /// session id. Its sequence number is kept as AppStopSeqNo, and only connected servers are
        /// logged.
        /// </summary>
        private bool StopXCQWIYF200()
        {
            m_bStartXCQWIYF200_Qiangda = false;
            structc.SessionParamFeaturesBitEx pFeatures = new structc.SessionParamFeaturesBitEx();
            pFeatures.ScreenShowType = (byte)structc.SessionParamFeaturesBitEx.SCREEN_SHOWTYPE_DEFINE.SCREEN_SHOWTYPE_NOFEN;//熄屏显示类型
            pFeatures.TjAfterModify = 1; //允许修改后再次计数统计 
            pFeatures.TjType = 0;//单纯统计模式
            pFeatures.HidePassword = 0;//密码是否可见
            foreach (var item in m_QWServerDic)
            {
                item.Value.AppSessionID++;
                item.Value.AppStopSeqNo = item.Value.SndSetSessionIndle(item.Value.AppSessionID, ref pFeatures);
                if (item.Value.Isconnect)
                {
                    QDriverDebugPrint("停止接收数据，设置空闲模式!发送SeqNo="+ item.Value.AppStopSeqNo.ToString(), item.Value);
                }

            }
            return true;
        }
        #endregion

        #region Private成員
        /// <summary>
        /// Hidden form receiving posted callback messages; null before Open and after Disconnect,
        /// when callbacks post nothing.
        /// </summary>
        private DriverQWvsFrm m_wnd;
        /// <summary>
        /// One-second WinForms timer driving ConnTimer_tick; null before Open and after Disconnect.
        /// </summary>
        private System.Windows.Forms.Timer m_conntimer;
        /// <summary>
        /// True from StartXCQWIYF200 with a supported m_yjtype until StopXCQWIYF200; OnTLVData
        /// drops data while false.
        /// </summary>
        private bool m_bStartXCQWIYF200_Qiangda;
        /// <summary>
        /// Transport of the most recently opened gateway: true for UDP, false for serial.
        /// </summary>
        private bool m_isNet;

        /// <summary>
        /// Entries are added on a successful open and removed on connect confirmation, on timeout,
        /// by DisConnectXCQWIYF200_Net and all at once by Disconnect.
        /// </summary>
        List<QwTick> m_ConnTimeChekList = new List<QwTick>(); //用来检查所有连接服务器的设备{key,超时滴答计数器}

        /// <summary>
        /// Keyed by the devkey given to ConnectXCQWIYF200_NetAdd; entries leave only in Disconnect.
        /// </summary>
        Dictionary<int, QWServer> m_QWServerDic = new Dictionary<int, QWServer>();//设备字典
        /// <summary>
        /// Last scores per keypad serial number; Start zeroes the values but keeps the entries.
        /// </summary>
        Dictionary<int, CPWCMD_SORCEMA_OBJ> m_DataRevList = new Dictionary<int, CPWCMD_SORCEMA_OBJ>();
        /// <summary>
        /// Items (sn * 16 + item slot) received since Start; only these are compared with the cache.
        /// </summary>
        HashSet<int> m_RevItemList = new HashSet<int>();
        #endregion
    }
}

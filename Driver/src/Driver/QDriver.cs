/*
 * Wraps three receiver device types behind one driver. CPW goes through a RallaVel.Protocol
 * object, XCT61 through an RF21xDevice polled on a background thread, and XCT62 through static
 * RF219Frm calls whose replies arrive as window messages in RF219_MSGProc. Callers set connect
 * parameters for the non-CPW types, then call Connect, Start, Stop and Disconnect in that order,
 * all keyed on m_devType and the shared m_brfconnect flag. Received answers go to
 * m_IDriverRev.RevData, which SetTest points at this object or at a test receiver. RevData turns
 * number answers into score objects and passes other answers to m_RevVoteDataEvent.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Driver
{
    //connect to device
    public class QDriver : IDriverRev
    {
        #region interface IDriverRev
        /// <summary>
        /// Receives score objects built in RevData and objects forwarded from the CPW protocol;
        /// while it is null they are dropped.
        /// </summary>
        public RallaVel.AsynRevCOBJEvent m_AsynRevCOBJEvent = null;
        public RevVoteDataEvent m_RevVoteDataEvent = null;
        /// <summary>
        /// Subscribed to m_comdev.asynRevObjEvent in Connect; passes each CPW object on unchanged
        /// when a handler is set.
        /// </summary>
        private void ComdevAsynRevCOBJEventFunc(RallaVel.CPOBJ cpobj)
        {
            if (m_AsynRevCOBJEvent != null)
            {
                m_AsynRevCOBJEvent(cpobj);
            }
        }
        /// <summary>
        /// Chooses the path by m_QT, the question type stored by Start, not by rf21x_messageType.
        /// In number mode (the rf21x number type, or 8 for XCT62), data that parses as a float
        /// becomes a score object, e.g. "87" gives fsorce 87, and data that fails to parse is
        /// dropped. XCT62 set-id replies "True"/"False" also arrive here with tid 0, so in number
        /// mode they are dropped.
        /// </summary>
        public void RevData(int rf21x_messageType, int tid, string data)
        {
            if (m_QT == rf21x.RF21X_QT_Number || m_QT == 8)//number
            {
                float sorce;
                if (m_AsynRevCOBJEvent != null && float.TryParse(data, out sorce))
                {
                    RallaVel.CPWCMD_SORCE_OBJ scpobj = new RallaVel.CPWCMD_SORCE_OBJ();
                    scpobj.ptype = 35;
                    scpobj.pcmd = 49;
                    scpobj.tid = tid;
                    scpobj.fsorce = sorce;
                    m_AsynRevCOBJEvent(scpobj);
                }
            }
            else
            {
                if (m_RevVoteDataEvent != null)
                {
                    m_RevVoteDataEvent(tid, data);
                }
            }
        }
        #endregion
        #region attribute

        /// <summary>
        /// Signalled by Disconnect to wake RfThread from its timed wait so it exits.
        /// </summary>
        private AutoResetEvent m_RevMsgTimeEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set by RfThread just before it returns after that wake-up; Disconnect blocks on it.
        /// </summary>
        private AutoResetEvent m_RfThreadOverEvent = new AutoResetEvent(false);

        private Devtype m_devType;
        public virtual Devtype DevType { get { return m_devType; } }
        /// <summary>
        /// When true, RfThread reads device messages even when no quiz is active.
        /// </summary>
        private bool m_bTestMode = false;

        private Thread m_RfThread = null;
        //wcport setting
        private RallaVel.Protocol m_comdev = null;
        public virtual RallaVel.Protocol Comdev { get { return m_comdev; } }

        /// <summary>
        /// Connection flag shared by all three device types; RfThread keeps looping while it stays
        /// true.
        /// </summary>
        private bool m_brfconnect = false;//rf is connecting
        private RF21xDevice m_rfdev = null;
        /// <summary>
        /// Guards every m_rfdev call, because RfThread and caller threads use the device at the
        /// same time.
        /// </summary>
        private object m_lockrfdev = new object();
        public DriverConnetParam m_DriverConnetParam = new DriverConnetParam();//connect param
        private IDriverRev m_IDriverRev;
        /// <summary>
        /// Held by RfThread around each RevData delivery.
        /// </summary>
        private object m_lockIDriverRev = new object();
        private DriverActivateParam m_DriverActivateParam = new DriverActivateParam();//Activate param

        protected int m_yjtype;
        protected int m_pfmxcount = 1;
        protected float m_pfminscore;
        protected float m_pfmaxscore = 100f;
        protected int m_pfdotcount = 2;

        /// <summary>
        /// Set by Start and read by RevData to decide between number and vote handling.
        /// </summary>
        private int m_QT;
        /// <summary>
        /// Port number passed to every RF219Frm call; Connect sets it to 0.
        /// </summary>
        private byte m_ComNo;
        private RF219Frm m_RF219Frm = new RF219Frm();
        private IntPtr m_RR219SrcHandle = IntPtr.Zero;
        /// <summary>
        /// Holds the five header bytes of each XCT62 message: byte 0 selects the kind, bytes 1 and
        /// 2 give the keypad id, and byte 4 gives the set-id result.
        /// </summary>
        private byte[] tempi = new byte[5];
        /// <summary>
        /// Text copied from an XCT62 message is capped at this buffer's 250 bytes.
        /// </summary>
        private byte[] ssB = new byte[250];

        /// <summary>
        /// XCT62 checks only the flag, CPW also needs the protocol object, and XCT61 also needs the
        /// device object. Any other m_devType gives false.
        /// </summary>
        public virtual bool IsConnect()
        {
            if (m_devType == Devtype.CPW)
            {
                if (m_comdev != null && m_brfconnect)
                {
                    return true;
                }
            }
            else if (m_devType == Devtype.XCT61)
            {
                if (m_brfconnect && m_rfdev != null)
                {
                    return true;
                }
            }
            else if (m_devType == Devtype.XCT62)
            {
                if (m_brfconnect)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rejected for CPW, which takes its port and rate in Connect, and while connected, because
        /// Connect for XCT61 and XCT62 reads these values.
        /// </summary>
        public virtual bool SetConnectParam(DriverConnetParam DriverConnetParam)
        {
            if (m_devType == Devtype.CPW)
            {
                return false;
            }
            if (IsConnect())//is connecting
            {
                return false;
            }
            m_DriverConnetParam.Copy(DriverConnetParam);
            return true;
        }

        public virtual void SetDevCfg(int yjtype, int pfmxcount, float pfminscore, float pfmaxscore, int pfdotcount)
        {
            m_yjtype = yjtype;
            m_pfmxcount = pfmxcount;
            m_pfminscore = pfminscore;
            m_pfmaxscore = pfmaxscore;
            m_pfdotcount = pfdotcount;
        }

        /// <summary>
        /// A null argument routes received data back into this object's RevData. A non-null
        /// receiver gets the data instead and turns on test mode.
        /// </summary>
        public virtual void SetTest(IDriverRev IDriverRevTest)
        {
            if (IDriverRevTest != null)
            {
                m_bTestMode = true;
                m_IDriverRev = IDriverRevTest;
            }
            else
            {
                m_bTestMode = false;
                m_IDriverRev = this;
            }
        }
        #endregion

        #region device connect 2107/CPW
        /// <summary>
        /// Fails if already connected. port and bandrate are used only for CPW. XCT61 opens a HID
        /// device with the configured keypad id range and starts RfThread. XCT62 looks up a window
        /// by class name and registers this form's handle with it, so replies reach RF219_MSGProc.
        /// </summary>
        public bool Connect(Devtype devtype, int port, int bandrate)
        {
            if (IsConnect())//is connecting
            {
                return false;
            }
            // Cleared first so a failed attempt leaves the driver disconnected.
            m_brfconnect = false;
            if (devtype == Devtype.CPW)
            {
                m_devType = devtype;
                // Disconnect releases and nulls the protocol object, so each new object gets
                // exactly one event subscription.
                if (m_comdev == null)
                {
                    m_comdev = new RallaVel.Protocol();
                    m_comdev.asynRevObjEvent += ComdevAsynRevCOBJEventFunc;
                }
                m_brfconnect = m_comdev.CreateProtocolObj(port, bandrate);
                if (m_brfconnect)
                {
                    m_comdev.SetRevMode(true);//blck
                    return true;
                }
                return false;
            }
            else if (devtype == Devtype.XCT61)
            {
                m_devType = devtype;
                if (m_rfdev == null)
                {
                    m_rfdev = new RF21xDevice();
                }
                m_brfconnect = m_rfdev.open(m_DriverConnetParam.m_DeviceType, "hid://",
                    m_DriverConnetParam.m_mintid, m_DriverConnetParam.m_maxtid);
                if (m_brfconnect)
                {
                    // RfThread is static, so it gets this driver as its parameter.
                    m_RfThread = new Thread(RfThread);
                    m_RfThread.Start(this);
                    return true;
                }
                return false;
            }
            else if (devtype == Devtype.XCT62)
            {
                m_devType = devtype;
                // The null check keeps repeated Connect calls from adding the handler twice.
                if (m_RF219Frm.RF219_MSGProc == null)
                {
                    m_RF219Frm.RF219_MSGProc += new RF219_MSGProc(this.RF219_MSGProc);
                }
                m_ComNo = 0;
                byte connectFlag = 0;
                m_RR219SrcHandle = RF219Frm.FindWindow("TestRF219V2", null);
                if (!RF219Frm.Set_Hnd_MsgNo(m_RR219SrcHandle, m_RF219Frm.Handle, 3452))
                {
                    return false;
                }
                // maxtid is passed before mintid here, the reverse of the order in the XCT61 open
                // call.
                if (RF219Frm.Connect(m_ComNo, m_DriverConnetParam.m_maxtid, m_DriverConnetParam.m_mintid, 1, 0, connectFlag) == 1)
                {
                    m_brfconnect = true;
                    return true;
                }
                return false;
            }
            // Any other device type shows an error box and fails.
            MessageBox.Show("无效设备类型", "连接设备错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        /// <summary>
        /// Stop runs first because it does nothing once IsConnect is false. For XCT61 the polling
        /// thread is woken and awaited before the device is closed.
        /// </summary>
        public virtual void Disconnect()
        {
            Stop();
            if (m_devType == Devtype.CPW)
            {
                if (m_comdev != null)
                {
                    m_comdev.ReleaseProtocolObj();
                    m_comdev = null;
                }
                m_brfconnect = false;
            }
            else if (m_devType == Devtype.XCT61)
            {
                if (m_rfdev != null)
                {
                    if (m_RfThread != null)
                    {
                        // If the thread is busy reading, the auto-reset event stays signalled
                        // until its next wait, so the following WaitOne still returns.
                        m_RevMsgTimeEvent.Set();
                        m_RfThreadOverEvent.WaitOne();
                        m_RfThread = null;
                    }
                    lock (m_lockrfdev)
                    {
                        m_rfdev.close();
                        m_rfdev.Dispose();
                        m_rfdev = null;
                    }
                    // Clears the receiver, so SetTest has to run again before the next XCT61
                    // session can deliver data.
                    m_IDriverRev = null;
                }
                m_brfconnect = false;
            }
            else if (m_devType == Devtype.XCT62)
            {
                if (m_brfconnect)
                {
                    RF219Frm.DisConnect(m_ComNo);
                }
                m_brfconnect = false;
            }
            else
            {
                MessageBox.Show("Disconnect 位置类型");
            }
        }

        public virtual void Dispose()
        {

        }
        #endregion

        #region set id
        //id>0
        public virtual bool SetID(int id)
        {
            // Only XCT61 and XCT62 can set a keypad id, and only while connected.
            if (!IsConnect())
            {
                return false;
            }
            if (m_devType == Devtype.CPW)
            {
                return false;
            }
            // The valid range is 1 to 400; 0 or 401 returns false without contacting the device.
            if (id <= 0 || id > 400)
            {
                return false;
            }
            if (m_devType == Devtype.XCT61)
            {
                lock (m_lockrfdev)
                {
                    return m_rfdev.setKeypadId(id);
                }
            }
            // XCT62 succeeds when the call returns 1; its result also arrives later as a set-id
            // message in RF219_MSGProc.
            return RF219Frm.Set_ID(m_ComNo, id) == 1;
        }
        #endregion

        #region StartRev
        /// <summary>
        /// CPW only restarts protocol reception. For the other types a negative QT selects the
        /// default number type, the rf21x number constant for XCT61 and 8 for XCT62, and m_QT
        /// records the choice so RevData reads replies correctly.
        /// </summary>
        public virtual bool Start(int QT)
        {
            if (!IsConnect())//is connecting
            {
                return false;
            }
            if (m_devType == Devtype.CPW)
            {
                return m_comdev.StartRevData();
            }
            else if (m_devType == Devtype.XCT61)
            {
                // For example, Start(-1) sets m_QT and quType to the rf21x number type, and
                // Start(3) sets both to 3.
                m_QT = QT >= 0 ? QT : rf21x.RF21X_QT_Number;
                int quType = rf21x.RF21X_QT_Number;
                if (QT >= 0)
                {
                    quType = QT;
                }
                int quPara1 = 0;
                int quPara2 = 1;
                int newQuiz = 1;
                return Activate2178(quType, quPara1, quPara2, newQuiz);
            }
            else if (m_devType == Devtype.XCT62)
            {
                byte lastParam = 0;
                byte sixthParam = 1;
                byte comNo = m_ComNo;
                m_QT = QT >= 0 ? QT : 8;
                byte quType = 8;
                if (QT >= 0)
                {
                    // Convert.ToByte throws an OverflowException for a QT above 255.
                    quType = Convert.ToByte(QT);
                }
                byte thirdParam = 1;
                byte fourthParam = 6;
                byte fifthParam = 100;
                // A failed open only shows a message box; the result comes from the activation
                // call.
                if (RF219Frm.Open_Receiver(m_ComNo, 1) != 1)
                {
                    MessageBox.Show("Open Error");
                }
                if (RF219Frm.Activate_Receiver(comNo, quType, thirdParam, fourthParam, fifthParam, sixthParam, lastParam) == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Returns true when not connected, so Disconnect and repeated Stop calls succeed. For
        /// XCT61, clearing m_b2178IsActivate stops RfThread from reading unless test mode is on.
        /// </summary>
        public virtual bool Stop()
        {
            if (!IsConnect())//is connecting
            {
                return true;
            }
            bool brt = false;
            if (m_devType == Devtype.CPW)
            {
                brt = m_comdev.StopRevData();
            }
            else if (m_devType == Devtype.XCT61)
            {
                lock (m_lockrfdev)
                {
                    brt = m_rfdev.stopQuiz();
                    m_b2178IsActivate = false;
                }
            }
            else if (m_devType == Devtype.XCT62)
            {
                if (RF219Frm.Stop_Receiver(m_ComNo) == 1)
                {
                    brt = true;
                }
            }
            return brt;
        }
        #endregion

        #region RefreshRev
        /// <summary>
        /// Only CPW supports a refresh, which restarts protocol reception; the other types return
        /// false.
        /// </summary>
        public virtual bool RefreshRev()
        {
            if (!IsConnect())//is connecting
            {
                return false;
            }
            if (m_devType == Devtype.CPW)
            {
                return m_comdev.StartRevData();
            }
            return false;
        }
        #endregion

        #region RF219 message
        /// <summary>
        /// LParam points to a native buffer of five header bytes followed by a zero-terminated
        /// ASCII string. Kind 2 carries a keypad answer and kind 3 a set-id result; other kinds are
        /// ignored.
        /// </summary>
        private unsafe void RF219_MSGProc(ref Message msg)
        {
            int tid;
            byte* pdata = (byte*)msg.LParam.ToPointer();
            int i = 0;
            for (; i < 5; i++)
            {
                tempi[i] = Convert.ToByte(pdata[i]);
            }
            if (tempi[0] == 2)
            {
                i = 5;
                int len = 0;
                string data = "";
                // Copying stops at the first zero byte or after 250 bytes, so longer text is cut
                // off.
                while (len < ssB.Length && pdata[i] != 0)
                {
                    ssB[len] = pdata[i];
                    i++;
                    len++;
                }
                data = Encoding.ASCII.GetString(ssB, 0, len);
                // Combines the low six bits of header bytes 1 and 2; for example, 2 and 5 give
                // 2*32+5 = 69.
                tid = (tempi[1] & 63) * 32 + (tempi[2] & 63);
                m_IDriverRev.RevData(rf21x.RF21X_MT_Student, tid, data);
            }
            else if (tempi[0] == 3)
            {
                // The set-id result is always reported with tid 0.
                if (tempi[4] == 65)
                {
                    m_IDriverRev.RevData(rf21x.RF21X_MT_SetId, 0, "True");
                }
                else
                {
                    m_IDriverRev.RevData(rf21x.RF21X_MT_SetId, 0, "False");
                }
            }
        }
        #endregion

        #region ReadCardinfo 2178

        /// <summary>
        /// Throws an Exception instead of returning false when the host model in
        /// m_DriverConnetParam cannot run the requested type: RF217 refuses number and
        /// multiple-choice, and text needs RF219. The quiz starts under the device lock, and its
        /// result sets m_b2178IsActivate, which gates polling in RfThread.
        /// </summary>
        private bool Activate2178(int TempQuType, int TempQuPara1,  int TempQuPara2, int sNewQuiz)
        {
            if (!IsConnect())//is connecting
            {
                return false;
            }
            if (TempQuType == rf21x.RF21X_QT_Number)
            {
                if (m_DriverConnetParam.m_DeviceType == rf21x.RF21X_DT_RF217)
                {
                    throw new Exception("主机不支持数字模式！");
                }
            }
            else if (TempQuType == rf21x.RF21X_QT_Multiple)
            {
                if (m_DriverConnetParam.m_DeviceType == rf21x.RF21X_DT_RF217)
                {
                    throw new Exception("主机不支持多选模式！");
                }
            }
            else if (TempQuType == rf21x.RF21X_QT_Text)
            {
                if (m_DriverConnetParam.m_DeviceType != rf21x.RF21X_DT_RF219)
                {
                    throw new Exception("主机不支持文字模式！");
                }
            }
            m_DriverActivateParam.m_TempQuType = TempQuType;
            m_DriverActivateParam.m_TempQuPara1 = TempQuPara1;
            m_DriverActivateParam.m_TempQuPara2 = TempQuPara2;
            m_DriverActivateParam.m_sNewQuiz = sNewQuiz;

            lock (m_lockrfdev)
            {
                m_b2178IsActivate = m_rfdev.startQuiz(m_DriverActivateParam.m_TempQuType, m_DriverActivateParam.m_TempQuPara1,
                m_DriverActivateParam.m_TempQuPara2, m_DriverActivateParam.m_sNewQuiz);
            }

            return m_b2178IsActivate;
        }

        /// <summary>
        /// Written under m_lockrfdev by Activate2178 and Stop, and read by RfThread without that
        /// lock.
        /// </summary>
        private bool m_b2178IsActivate = false;//is activate
        /// <summary>
        /// Each round waits up to m_RevMsgTimeSpan. A signal means Disconnect wants the thread to
        /// exit. On a timeout, when a quiz is active or test mode is on, it drains every pending
        /// message. It takes the device lock only around each getMessage so caller threads can
        /// interleave.
        /// </summary>
        static void RfThread(Object param)
        {
            bool brt;
            QDriver qDriver = (QDriver)param;
            RF21xMessage msg = new RF21xMessage();
            // Disconnect keeps m_brfconnect true until after its wait, so the exit it waits for is
            // the signalled one.
            while (qDriver.m_brfconnect)
            {
                brt = qDriver.m_RevMsgTimeEvent.WaitOne(qDriver.m_DriverConnetParam.m_RevMsgTimeSpan);
                if (brt)
                {
                    qDriver.m_RfThreadOverEvent.Set();
                    return;
                }
                if (qDriver.m_b2178IsActivate  || qDriver.m_bTestMode)
                {
                    lock (qDriver.m_lockrfdev)
                    {
                        brt = qDriver.m_rfdev.getMessage(msg);
                    }
                    while (brt && qDriver.m_brfconnect)
                    {
                        lock (qDriver.m_lockIDriverRev)
                        {
                            qDriver.m_IDriverRev.RevData(msg.messageType, msg.keypadId, msg.data);
                        }
                        lock (qDriver.m_lockrfdev)
                        {
                            brt = qDriver.m_rfdev.getMessage(msg);
                        }
                    }
                }
            }
        }
        #endregion
    }
}

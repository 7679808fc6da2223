/*
 * Part of Form1 that connects the form to a gateway device driver, runs a local app server,
 * broadcasts command structs to connected apps, sets display options on scoring templates and
 * handles messages from a network client. Driver connection events write a state prefix plus the
 * device key into each gateway button's text, and QW200_Click reads that prefix back to choose
 * whether to connect, reconfigure or disconnect. The handle m_Midsrv is shared state: nonzero
 * means the app server is running, and every send and close handler checks it first. A forced
 * re-login reported by PPTclientRevEvent is posted as WM_RELOGIN_ERROR and finished later in
 * NetappWndProc.
 */
using JSPr.Lijie;
using Microsoft.Win32;
using MidTerminal;
using MyControls;
using MyControls.MyUserControl;
using OperatorLog;
using PPTcomcs;
using PPTcomcs.PPTcomclient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using Templet;
using BRIROVO.Midsrv;
using en_Midcmd = BRIROVO.Midsrv.comanddef;
using BRIROVO.sysSetup;
namespace BRIROVO
{
    public partial class Form1 : Form
    {
        #region QDriver 设备
        /// <summary>
        /// Maps each connection code from the driver to a log line and a button state for the
        /// gateway identified by devkey. The button comes from m_Btn_Click_QW200_list and may be
        /// absent, so every branch checks it for null. Its text is always a state prefix followed
        /// by the button's Tag, which is what QW200_Click matches on. For example, with Tag "3" a
        /// timeout leaves "连接网关3" in black, and a successful connect leaves "断开网关3" in green.
        /// </summary>
        void OnQDriverConnectedEvent(Driver.Xcqwify200 sender, int devkey, Driver.ConnectedEventCode error)
        {
            // srv may be null; only the user-close branch checks it before reading a member.
            DriverQWvs.QWServer srv = sender.GetQWserver(devkey);
            Button btn = null;
            m_Btn_Click_QW200_list.TryGetValue(devkey, out btn);
            if (error == global::Driver.ConnectedEventCode.CONNECTEDEVENTERROR_SERVERINITERROR)
            {
                sender.QDriverDebugPrint("服务器建立失败，端口可能被占用，或服务器IP地址不正确!", srv);
                // Error codes tear the link down with false as the second argument; the user's own
                // disconnect in QW200_Click passes true.
                sender.DisConnectXCQWIYF200_Net(devkey, false);
                if (btn != null)
                {
                    btn.Text = "连接网关" + btn.Tag.ToString();
                    btn.ForeColor = Color.Black;
                }
                return;
            }
            if (error == global::Driver.ConnectedEventCode.CONNECTEDEVENTERROR_INIT)
            {
                // The init code is a transitional state: nothing is disconnected, and the orange
                // "网关连接中.." prefix sends the next click to the reconfigure branch of QW200_Click.
                sender.QDriverDebugPrint("网关连接中....!", srv);
                if (btn != null)
                {
                    btn.Text = "网关连接中.." + btn.Tag.ToString();
                    btn.ForeColor = Color.Orange;
                }
                return;
            }
            if (error == global::Driver.ConnectedEventCode.CONNECTEDEVENTERROR_TIMEOUT)
            {
                sender.QDriverDebugPrint("连接超时，网关连接断开!", srv);
                sender.DisConnectXCQWIYF200_Net(devkey, false);
                if (btn != null)
                {
                    btn.Text = "连接网关" + btn.Tag.ToString();
                    btn.ForeColor = Color.Black;
                }
                return;
            }
            if (error == global::Driver.ConnectedEventCode.CONNECTEDEVENTERROR_CONNECTED)
            {
                sender.QDriverDebugPrint("网关连接成功!", srv);
                if (btn != null)
                {
                    btn.Text = "断开网关" + btn.Tag.ToString();
                    btn.ForeColor = Color.Green;
                }
                return;
            }
            if (error == global::Driver.ConnectedEventCode.CONNECTEDEVENTERROR_PORTCLOSE)
            {
                sender.QDriverDebugPrint("连接关闭，网关连接断开!", srv);
                sender.DisConnectXCQWIYF200_Net(devkey, false);
                if (btn != null)
                {
                    btn.Text = "连接网关" + btn.Tag.ToString();
                    btn.ForeColor = Color.Black;
                }
                return;
            }
            if (error == global::Driver.ConnectedEventCode.CONNECTEDEVENTERROR_HEARTBEATPACKERROR)
            {
                sender.QDriverDebugPrint("心跳包超时，网关连接断开!" + DateTime.Now.ToLongTimeString(), srv);
                sender.DisConnectXCQWIYF200_Net(devkey, false);
                if (btn != null)
                {
                    btn.Text = "连接网关" + btn.Tag.ToString();
                    btn.ForeColor = Color.Black;
                }
                return;
            }
            if (error == global::Driver.ConnectedEventCode.CONNECTEDEVENTERROR_USERCLOSE)
            {
                // A user close was started from QW200_Click, which already called the disconnect,
                // so this branch only logs and resets the button.
                if (srv != null)
                {
                    sender.QDriverDebugPrint("用户关闭网关连接!设备名称:" + srv.DevName, srv);
                }
                if (btn != null)
                {
                    btn.Text = "连接网关" + btn.Tag.ToString();
                    btn.ForeColor = Color.Black;
                }
                return;
            }
            // Any code not matched above is treated like an error: the link is dropped and the
            // button reset so the user can connect again.
            sender.QDriverDebugPrint("网关未知错误!", srv);
            sender.DisConnectXCQWIYF200_Net(devkey, false);
            if (btn != null)
            {
                btn.Text = "连接网关" + btn.Tag.ToString();
                btn.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// Debug sink registered on the driver in QW200_Click; every message is passed straight to
        /// the driver log.
        /// </summary>
        void QDriverDebugOut(ref string msginfo)
        {
            m_qdXLog.WriteLog(true, msginfo);
        }

        /// <summary>
        /// Subscribed in QW200_Click; the body ignores the reported gateway hardware info.
        /// </summary>
        void OnQDriverNetgateHardwareInfo(int driverkey, int senderobjhasid, bool setgetask, DriverQWvs.StatusCode StatusCode, DriverQWvs.structc.NetgateHardwareInfo netgatehardwareinfo)
        {

        }
        /// <summary>
        /// Subscribed in QW200_Click; the body ignores the reported terminal hardware info.
        /// </summary>
        void OnQDriverSetTermalHardwareInfo(int driverkey, int senderobjhasid, DriverQWvs.StatusCode StatusCode, DriverQWvs.structc.DevHardwareInfo devhardwareinfo)
        {

        }
        #endregion

        /// <summary>
        /// Handles a click on one gateway button, whose Tag holds the numeric device key. The
        /// driver is shared by all buttons, so it is created on the first click and reused after
        /// that. The button's text prefix chooses the action: "连接网关" opens the settings dialog and
        /// connects, "网关连接" opens it again while a connect is pending, and "断开网关" disconnects.
        /// </summary>
        void QW200_Click(Button btn)
        {
            Driver.Xcqwify200 xc200 = null;
            if (m_QDriver != null)
            {
                // A driver of another device type is closed and dropped so that a gateway driver
                // can replace it.
                if (m_QDriver.DevType != global::Driver.Devtype.DEVICE_XCQW200)
                {
                    m_QDriver.Disconnect();
                    m_QDriver = null;
                }
            }
            if (m_QDriver == null)
            {
                // Handlers are attached only when the driver is created. Open runs before the
                // driver is stored in m_QDriver, so the field is set only after Open returns.
                xc200 = new Driver.Xcqwify200();
                xc200.m_AsynRevCOBJEvent += this.AsynRevCOBJEventFunc;
                xc200.m_QDriverDebug += this.QDriverDebugOut;
                xc200.m_QDriverErrorEvent += this.OnQDriverErrorEvent;
                xc200.m_QDriverConnectedEvent += this.OnQDriverConnectedEvent;
                xc200.m_QDriverNetgateHardwareInfo += this.OnQDriverNetgateHardwareInfo;
                xc200.m_QDriverSetTermalHardwareInfo += this.OnQDriverSetTermalHardwareInfo;
                xc200.Open();
                m_QDriver = xc200;
            }
            else
            {
                xc200 = (Driver.Xcqwify200)m_QDriver;
            }
            // int.Parse throws if the Tag is not a number; every gateway button's Tag must hold
            // its key.
            int devkey = int.Parse(btn.Tag.ToString());
            // The button is registered before the dialog so connection events for this key can
            // find it; a cancelled dialog removes it again unless a connect is pending.
            if (!m_Btn_Click_QW200_list.ContainsKey(devkey))
            {
                m_Btn_Click_QW200_list.Add(devkey, btn);
            }
            if (btn.Text.IndexOf("连接网关") == 0)
            {
                JSPr.Lijie.NetDevSetFrm setfrm = new JSPr.Lijie.NetDevSetFrm(devkey);
                DialogResult ret = setfrm.ShowDialog(this);
                if (ret == DialogResult.OK)
                {
                    // In server-network mode the server and gateway ports are passed. Otherwise
                    // the same two argument slots carry the serial port and the baud rate.
                    if (setfrm.cfg.m_IsSrvNet)
                    {
                        xc200.ConnectXCQWIYF200_NetAdd(setfrm.cfg.m_IsSrvNet, devkey, setfrm.cfg.m_srvip, setfrm.cfg.m_srvport, setfrm.cfg.m_gateip, setfrm.cfg.m_gateport);
                    }
                    else
                    {
                        xc200.ConnectXCQWIYF200_NetAdd(setfrm.cfg.m_IsSrvNet, devkey, setfrm.cfg.m_srvip, setfrm.cfg.m_ComoPort, setfrm.cfg.m_gateip, setfrm.cfg.m_bandRate);
                    }
                }
                else
                {
                    m_Btn_Click_QW200_list.Remove(devkey);
                }
            }
            else if (btn.Text.IndexOf("网关连接") == 0)
            {
                JSPr.Lijie.NetDevSetFrm setfrm = new JSPr.Lijie.NetDevSetFrm(devkey);
                DialogResult ret = setfrm.ShowDialog(this);
                if (ret == DialogResult.OK)
                {
                    if (setfrm.cfg.m_IsSrvNet)
                    {
                        xc200.ConnectXCQWIYF200_NetAdd(setfrm.cfg.m_IsSrvNet, devkey, setfrm.cfg.m_srvip, setfrm.cfg.m_srvport, setfrm.cfg.m_gateip, setfrm.cfg.m_gateport);
                    }
                    else
                    {
                        xc200.ConnectXCQWIYF200_NetAdd(setfrm.cfg.m_IsSrvNet, devkey, setfrm.cfg.m_srvip, setfrm.cfg.m_ComoPort, setfrm.cfg.m_gateip, setfrm.cfg.m_bandRate);
                    }
                }
            }
            else if (btn.Text.IndexOf("断开网关") == 0)
            {
                // The button is reset only when the driver later raises the user-close event.
                xc200.DisConnectXCQWIYF200_Net(devkey, true);
            }
        }

        /// <summary>
        /// Routes each object received from the driver. An open download form takes every object.
        /// Otherwise objects are queued with the currently selected object and stage only while
        /// scoring is running, and are dropped when it is not.
        /// </summary>
        private void AsynRevCOBJEventFunc(RallaVel.CPOBJ cpobj)
        {
            if (downDataFrm != null)
            {
                downDataFrm.AsynRevCOBJEventFunc(cpobj);
                return;
            }
            if (bStartPingfeng)
            {
                RevPOBJThreadItem item = new RevPOBJThreadItem(selDuixiang, selHuanjie, cpobj);
                RevPOBJThread.AddItem(item);
            }
        }

        #region APP模块

        /// <summary>
        /// Adds the four drop-down entries whose display names midsrv_btnAppSrv_ButtonMenuClick
        /// compares against.
        /// </summary>
        private void InitializeComponent_AppSrv()
        {
            this.btnAppSrv.AddMenuItem("APP服务器设置", "APP服务器设置");
            this.btnAppSrv.AddMenuItem("APP客户端设置", "APP客户端设置");
            this.btnAppSrv.AddMenuItem("批量同步APP数据", "批量同步APP数据");
            this.btnAppSrv.AddMenuItem("APP跳到主页", "APP跳到主页");
        }

        /// <summary>
        /// A menu entry opens a settings dialog or sends a command to the apps. A click on the
        /// button itself toggles the app server, using the button text as the state flag.
        /// </summary>
        private void midsrv_btnAppSrv_ButtonMenuClick(object sender, bool ismenu, string submenuName)
        {
            if (ismenu)
            {
                if (string.Compare(submenuName, "APP服务器设置") == 0)
                {
                    BRIROVO.sysSetup.APPSrvSetupFrm frm = new BRIROVO.sysSetup.APPSrvSetupFrm();
                    frm.ShowDialog(this);
                    return;
                }
                if (string.Compare(submenuName, "APP客户端设置") == 0)
                {
                    Setup.AppSetupFrm frm = new Setup.AppSetupFrm();
                    frm.ShowDialog(this);
                    return;
                }
                if (string.Compare(submenuName, "批量同步APP数据") == 0)
                {
                    // The database is exported and saved again before the sync command, so apps
                    // that download it receive current data. Nothing is sent while the server is
                    // stopped.
                    NetDataApp.SysDatadb sysdb = this.BRIROVOExportSysDatadb();
                    if (sysdb != null)
                    {
                        if (m_Midsrv!=0)
                        {
                            this.midsrv_send_cmd_srv_appdownsysdata();
                        }
                    }
                    return;
                }
                if (string.Compare(submenuName, "APP跳到主页") == 0)
                {
                    if (m_Midsrv != 0)
                    {
                        midsrv_send_cmd_srv_appgotoPage(AppPageId.pwpage);
                    }
                    return;
                }
                return;
            }
            // The start sequence runs in order: load the config, export the database, make sure
            // the file service is registered at the expected path and running, then create the mid
            // server. The first failing step returns and leaves the button showing "not started".
            if (btnAppSrv.ButnText == "APP服务器未启动")
            {
                m_APPSrvconfig = new APPSrvconfig();
                bool isOK = m_APPSrvconfig.Load();
                if (!isOK)
                {
                    MessageBox.Show(this, "加载APP服务器配置文件失败!\r\n配置文件可能丢失.", "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_APPSrvconfig = null;
                    return;
                }
                ///导出数据库
                NetDataApp.SysDatadb sysdb =  this.BRIROVOExportSysDatadb();
                // BRIROVOExportSysDatadb has already shown its own error when it returns null, so this
                // returns silently.
                if (sysdb == null)
                {
                    return;
                }
                m_SysDatadb = sysdb;
                if (m_SysDatadb == null)
                {
                    MessageBox.Show(this, "加载APP数据库失败!\r\n请先导出APP数据库后再试.", "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try
                {
                    // The path is quoted so it can be compared with the registry ImagePath, which
                    // holds the quoted executable path.
                    string ftpsrvexe = "\"" + Application.StartupPath + "\\FileZillaServer\\FileZilla server.exe\"";
                    bool bInstallZJPfilesrv = true;
                    string pathexe = GetZJPfilesrvPathexe();
                    if(!string.IsNullOrEmpty(pathexe))
                    {
                        // If the registered service points at this install, it is kept. If it
                        // points anywhere else, it is stopped and deleted, then installed again
                        // from this folder. If it is missing, pathexe is empty and the service is
                        // installed.
                        if(string.Compare(ftpsrvexe,pathexe,true)==0)
                        {
                            bInstallZJPfilesrv = false;
                        }else
                        {
                            string deleteRet =  sc_delete_service("ZJPfilesrv");
                            m_qdXLog.WriteLog(true, deleteRet);
                            bInstallZJPfilesrv = true;    
                        }
                    }
                    if (bInstallZJPfilesrv)
                    {
                        string installRet =  sc_Install_ZJPfilesrv(ftpsrvexe);
                        m_qdXLog.WriteLog(true, installRet);
                    }
                    // The service is looked up again after a possible install, so a failed install
                    // shows up here as a missing service.
                    ServiceController[] services = ServiceController.GetServices();
                    ServiceController sc = null;
                    for (int i = 0; i < services.Count(); i++)
                    {
                        if (string.Compare(services[i].ServiceName, "ZJPfilesrv", true) == 0)
                        {
                            sc = services[i];
                            break;
                        }
                    }
                    if (sc == null)
                    {
                        MessageBox.Show(this, "APP数据服务安装失败!", "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (sc.Status!=ServiceControllerStatus.Running)
                    {
                        // Start returns without waiting for the service to reach the running
                        // state.
                        sc.Start();
                    }
                }catch(Exception e)
                {
                    m_qdXLog.WriteLog(true, e.Message); 
                    MessageBox.Show(this, "APP服务器启动失败!", "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                // The two callbacks are created once, kept in fields and reused each time the
                // server restarts.
                if (m_OnRevmidstruct == null)
                {
                    m_OnRevmidstruct = this.midsrv_OnRevmidstruct;
                }
                if (m_OnClietClose == null)
                {
                    m_OnClietClose = this.midsrv_OnClietClose;
                }
                // A zero handle means creation failed, and zero is also the "not running" value
                // that every other member checks.
                m_Midsrv = Midsrvapi.CreateMidServer(0, m_APPSrvconfig.appSrvport,false,m_OnRevmidstruct,m_OnClietClose);
                if (m_Midsrv == 0)
                {
                    MessageBox.Show("APP服务器启动失败!", "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                btnAppSrv.ButnText = "APP服务器已启动";
                btnAppSrv.BackColor = Color.DarkGreen;
                return;
            }
            // Any button text other than "not started" means the server is running, so the click
            // stops it.
            this.StopAppsrv();
            btnAppSrv.ButnText = "APP服务器未启动";
            btnAppSrv.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// m_Midsrv is cleared before the server is destroyed. Callbacks that check it, such as
        /// midsrv_OnClietClose, then skip their work while teardown runs. The file service is
        /// stopped even if the mid server was never created.
        /// </summary>
        void StopAppsrv()
        {
            if (m_Midsrv != 0)
            {
                uint midsrvtmp = m_Midsrv;
                m_Midsrv = 0;
                Midsrvapi.DestoryMidServer(midsrvtmp);
            }
            sc_stop_service("ZJPfilesrv");
        }
        /// <summary>
        /// Reads the saved sysdb.xml back from the race data folder as UTF-8. What happens on a
        /// missing or malformed file depends on XmlSerialize.
        /// </summary>
        private NetDataApp.SysDatadb LoadSysdb()
        {
            string xmlfile = Application.StartupPath + "\\race\\NetAppData\\sysdb.xml";
            XmlSerialize serialize = new XmlSerialize();
            NetDataApp.SysDatadb sysdb = serialize.DeserializeXMLFile<NetDataApp.SysDatadb>("UTF-8", xmlfile);
            return sysdb;
        }
        /// <summary>
        /// Returns the ImagePath registry value of the ZJPfilesrv service. It returns an empty
        /// string when the service key or the value is missing, which the start sequence treats as
        /// "not installed".
        /// </summary>
        private string GetZJPfilesrvPathexe()
        {

            string exeFileName = string.Empty;
            RegistryKey serviceKey = Registry.LocalMachine.OpenSubKey(string.Format(@"SYSTEM\CurrentControlSet\services\{0}", "ZJPfilesrv"));
            if (serviceKey != null)
            {
                object regValue = serviceKey.GetValue("ImagePath");
                if (regValue!=null)
                {
                    exeFileName = regValue.ToString();
                }
                serviceKey.Dispose();
            }
            return exeFileName;
        }
        /// <summary>
        /// Builds a snapshot of the stage, judge, judge-class and object lists, with a new GUID
        /// each time. The snapshot is written to sysdb_tmp.xml first and replaces sysdb.xml only if
        /// that write succeeded, so a failed serialization leaves the previous file in place. On
        /// success it returns the snapshot; on failure it shows an error and returns null.
        /// </summary>
        private NetDataApp.SysDatadb BRIROVOExportSysDatadb()
        {
            NetDataApp.SysDatadb sysdb = new NetDataApp.SysDatadb();

            sysdb.dbguid = Guid.NewGuid().ToString();

            sysdb.huanjieTable = new NetDataApp.HuanjieInfoTable();
            sysdb.pingweiTable = new NetDataApp.PingweiInfoTable();
            sysdb.pingweiclassTable = new NetDataApp.PingweiclassTable();
            sysdb.duixiangTable = new NetDataApp.DuixiangInfoTable();

            sysdb.huanjieTable.huanjielist = huanjieList;
            sysdb.pingweiTable.pingweilist = pingweiList;
            sysdb.pingweiclassTable.pwclasslist = PwClass.GetPwClassList();
            // The object list is read from the combo box's DataSource, which must be a DataTable
            // or the cast throws.
            sysdb.duixiangTable.dxlist = DuixiangTab.GetDuixiangList((DataTable)cbxDuixiang.DataSource);
            string xmlfile = Application.StartupPath + "\\race\\NetAppData\\sysdb_tmp.xml";
            XmlSerialize serialize = new XmlSerialize();
            bool isOK = serialize.SerializeXMLFile<NetDataApp.SysDatadb>(sysdb, "UTF-8", xmlfile);
            try
            {
                if (isOK)
                {
                    if (File.Exists(Application.StartupPath + "\\race\\NetAppData\\sysdb.xml"))
                    {
                        File.Delete(Application.StartupPath + "\\race\\NetAppData\\sysdb.xml");
                    }
                    // The old file is deleted first because File.Move fails when the destination
                    // already exists.
                    File.Move(Application.StartupPath + "\\race\\NetAppData\\sysdb_tmp.xml", Application.StartupPath + "\\race\\NetAppData\\sysdb.xml");
                    return sysdb;
                }
            }catch(Exception exp)
            {
                MessageBox.Show(this, "导出失败\r\n" + exp.Message, "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            MessageBox.Show(this, "导出失败\r\n" + serialize.ErrorInfo, "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;

        }
        /// <summary>
        /// Runs a hidden cmd.exe and types "net stop", "sc delete" and "exit" into its standard
        /// input. ReadToEnd blocks until cmd exits, and the captured output is returned for the
        /// log.
        /// </summary>
        private string sc_delete_service(string servicename)
        {
            Process cmd = new Process();
            cmd.StartInfo.FileName = "cmd.exe";
            cmd.StartInfo.RedirectStandardInput = true;
            cmd.StartInfo.RedirectStandardOutput = true;
            cmd.StartInfo.RedirectStandardError = true;
            cmd.StartInfo.CreateNoWindow = true;
            cmd.StartInfo.UseShellExecute = false;
            cmd.Start();
            cmd.StandardInput.WriteLine("net stop " + servicename);
            cmd.StandardInput.WriteLine("sc delete " + servicename);
            cmd.StandardInput.WriteLine("exit");
            string strRst = cmd.StandardOutput.ReadToEnd();
            cmd.WaitForExit();
            cmd.Close();
            return strRst;
        }
        /// <summary>
        /// Feeds "&lt;quoted exe&gt; /install auto" to a hidden cmd.exe the same way and returns
        /// its standard output for logging.
        /// </summary>
        private string sc_Install_ZJPfilesrv(string ftpexe)
        {
            Process cmd = new Process();
            cmd.StartInfo.FileName = "cmd.exe";
            cmd.StartInfo.RedirectStandardInput = true;
            cmd.StartInfo.RedirectStandardOutput = true;
            cmd.StartInfo.RedirectStandardError = true;
            cmd.StartInfo.CreateNoWindow = true;
            cmd.StartInfo.UseShellExecute = false;
            cmd.Start();
            cmd.StandardInput.WriteLine(ftpexe + " /install auto");
            cmd.StandardInput.WriteLine("exit");
            string strRst = cmd.StandardOutput.ReadToEnd();
            cmd.WaitForExit();
            cmd.Close();
            return strRst;
        }
        /// <summary>
        /// Finds the service by a case-insensitive name and asks it to stop if it is running. It
        /// does nothing when the service is missing or not running, and it does not wait for the
        /// stop to finish.
        /// </summary>
        private static void sc_stop_service(string servicename)
        {
            ServiceController[] services = ServiceController.GetServices();
            ServiceController sc = null;
            for (int i = 0; i < services.Count(); i++)
            {
                if (string.Compare(services[i].ServiceName, servicename, true) == 0)
                {
                    sc = services[i];
                    break;
                }
            }
            if (sc == null)
            {
                return;
            }
            if (sc.Status == ServiceControllerStatus.Running)
            {
                sc.Stop();
            }
        }
        /// <summary>
        /// Runs the file from its own folder with the given arguments and blocks the caller until
        /// the process exits. Exceptions are written to the console, and the process object is
        /// released in every case.
        /// </summary>
        private void Runbat(string filebat, string Arguments)
        {
            Process process = null;
            try
            {
                string targetDir = Path.GetDirectoryName(filebat);
                string ProcessName = Path.GetFileName(filebat);
                process = new Process();
                process.StartInfo.WorkingDirectory = targetDir;
                process.StartInfo.FileName = ProcessName;
                process.StartInfo.Arguments = Arguments;
                process.StartInfo.CreateNoWindow = false;
                process.OutputDataReceived += new DataReceivedEventHandler(MyDataReceivedEventHandler);
                process.Start();
                process.WaitForExit();
            }
            catch (Exception ee)
            {
                Console.WriteLine($"Exception Occurred :{ee.Message},{ee.StackTrace.ToString()}");
            }
            finally
            {
                if (process != null)
                {
                    process.Close();
                    process.Dispose();
                }
            }
        }
        static void MyDataReceivedEventHandler(object sender, DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Broadcasts the selected stage id to all apps. It needs a running server and a selection.
        /// curdxid stays at its default of zero; midsrv_buttonSetDx_Click sends the same command
        /// with only the object id filled in.
        /// </summary>
        private unsafe void midsrv_buttonSetHj_Click(object sender, EventArgs e)
        {
            if(m_Midsrv == 0)
            {
                MessageBox.Show("APP服务器未启动！");
                return;
            }
            if(selHuanjie == null)
            {
                MessageBox.Show("请选择环节！");
                return;
            }
            MidCurhjdx curhjdx = default(MidCurhjdx);
            curhjdx.head.cmd = 4;
            // uint.MaxValue as the destination is the value the sync command labels as broadcast.
            curhjdx.head.dest = uint.MaxValue;
            curhjdx.curhjid = selHuanjie.id;
            int MidCurhjdxsize = Marshal.SizeOf(typeof(MidCurhjdx));
            // The struct lives on the stack, so its address stays valid for the synchronous send
            // that follows.
            MidCurhjdx* pMidCurhjdx = &curhjdx;
            Midsrvapi.Sndmidstruct(m_Midsrv, new IntPtr(pMidCurhjdx), MidCurhjdxsize);
        }

        private unsafe void midsrv_buttonSetDx_Click(object sender,EventArgs e)
        {
            if (m_Midsrv == 0)
            {
                MessageBox.Show("APP服务器未启动！");
                return;
            }
            if (selDuixiang == null)
            {
                MessageBox.Show("请选择对象！");
                return;
            }
            MidCurhjdx curhjdx = default(MidCurhjdx);
            curhjdx.head.cmd = 4;
            curhjdx.head.dest = uint.MaxValue;
            curhjdx.curdxid = selDuixiang.id;
            int MidCurhjdxsize = Marshal.SizeOf(typeof(MidCurhjdx));
            MidCurhjdx* pMidCurhjdx = &curhjdx;
            Midsrvapi.Sndmidstruct(m_Midsrv, new IntPtr(pMidCurhjdx), MidCurhjdxsize);
        }
        /// <summary>
        /// Tells the apps whether the server has started or stopped receiving data, along with the
        /// current object and stage. curdx and curhj must be non-null because their ids are read
        /// before the running check. Nothing is sent while the server is stopped, and a failed send
        /// shows a message.
        /// </summary>
        private unsafe void midsrv_send_revstatus(APPSrvRevDtaStatusdef status,Duixiang curdx,Huanjie curhj)
        {
            Mid_cmd_srv_revdata_status ssrvstatus = default(Mid_cmd_srv_revdata_status);
            ssrvstatus.head.cmd = (int)en_Midcmd.cmd_srv_revstatus;
            ssrvstatus.head.dest = uint.MaxValue;
            ssrvstatus.SrvIsStartReData = (int)status;
            ssrvstatus.curdxid = curdx.id;
            ssrvstatus.curhjid = curhj.id;
            int MidCurhjdxsize = Marshal.SizeOf(typeof(Mid_cmd_srv_revdata_status));
            Mid_cmd_srv_revdata_status* pssrvstatus = &ssrvstatus;
            if (m_Midsrv != 0)
            {
                bool ret = Midsrvapi.Sndmidstruct(m_Midsrv, new IntPtr(pssrvstatus), MidCurhjdxsize);
                if (!ret)
                {
                    MessageBox.Show("发送命令：通知服务端：启动或停止接收命令,失败！");
                }
            }
        }
        /// <summary>
        /// Broadcasts a request for apps to download every data part: the database, app settings
        /// and the three picture sets. cmdsn is stamped with the tick count at send time.
        /// </summary>
        private unsafe void midsrv_send_cmd_srv_appdownsysdata()
        {
            Mid_cmd_srv_appdownsysdata midcmddownsysdata = default(Mid_cmd_srv_appdownsysdata);
            midcmddownsysdata.head.cmd = (int)en_Midcmd.cmd_srv_appdownsysdata;
            midcmddownsysdata.head.cmdsn = System.Environment.TickCount;
            midcmddownsysdata.head.dest = uint.MaxValue;//广播
            midcmddownsysdata.down_SysDb = true;
            midcmddownsysdata.down_Appsetup = true;
            midcmddownsysdata.down_AppPicture = true;
            midcmddownsysdata.down_DxPicture = true;
            midcmddownsysdata.down_PwPicture = true;
            int MidCurhjdxsize = Marshal.SizeOf(typeof(Mid_cmd_srv_appdownsysdata));
            // The bools are 1 byte each in the struct's managed layout; the marshalled copy has the
            // 4-byte BOOLs of the 36 bytes sent.
            byte* pMidCurhjdx = stackalloc byte[MidCurhjdxsize];
            Marshal.StructureToPtr(midcmddownsysdata, new IntPtr(pMidCurhjdx), false);
            if (m_Midsrv != 0)
            {
                Midsrvapi.Sndmidstruct(m_Midsrv, new IntPtr(pMidCurhjdx), MidCurhjdxsize);
            }
        }
        /// <summary>
        /// Broadcasts the page the apps should switch to, sent as the integer value of the enum.
        /// </summary>
        private unsafe void midsrv_send_cmd_srv_appgotoPage(AppPageId pageid)
        {
            Mid_cmd_srv_appgotoPage gotopage = default(Mid_cmd_srv_appgotoPage);
            gotopage.head.cmd = (int)en_Midcmd.cmd_srv_appgotoPage;
            gotopage.head.dest = uint.MaxValue;
            gotopage.pageid = (int)pageid;
            int Midcmdlen = Marshal.SizeOf(typeof(Mid_cmd_srv_appgotoPage));
            Mid_cmd_srv_appgotoPage* pMidcmddata = &gotopage;
            if (m_Midsrv != 0)
            {
                Midsrvapi.Sndmidstruct(m_Midsrv, new IntPtr(pMidcmddata), Midcmdlen);
            }
        }
        /// <summary>
        /// Called when an app disconnects. It reads the login record from native memory and logs
        /// its login id, but only while the server is running, since StopAppsrv clears m_Midsrv
        /// first.
        /// </summary>
        private void midsrv_OnClietClose(uint userdata, uint hclient, IntPtr ploginfo)
        {
            if (m_Midsrv!=0)
            {
                MidLogin midloginfo = (MidLogin)Marshal.PtrToStructure(ploginfo, typeof(MidLogin));
                m_qdXLog.WriteLog(true, string.Format("APP[{0}]断开", midloginfo.loginId));
            }
        }
        #endregion

        #region 助子界面

        /// <summary>
        /// Initialises the three secondary-display score panels with false.
        /// </summary>
        public void Init_Zhuzi(RaceFramImpl impl)
        {
            impl.HjzuiHouDefeng_zhu_Init(false);
            impl.MXzuiHouDefeng_zhu_init(false);
            impl.ZuiHouDefenValuesZhuzi_init(false);
        }
        #region 运行界面 初始化
        //=============================初始化=========================================//
        public void InitTempletShowMode(RaceFramImpl impl)
        {
            // Each display option reads one named real-time setting and turns its panel on or off.
            if (IsShishiShow("环节分"))
            {
                impl.ShowHjMxzf(null, true);
            }
            else
            {
                impl.ShowHjMxzf(null, false);
            }
            if (IsShishiShow("明细分"))
            {
                impl.ShowHjMxf(null, true, -1);
            }
            else
            {
                impl.ShowHjMxf(null, false, -1);
            }
            if (IsShishiShow("最后得分"))
            {
                impl.Show_ZuihouDefen(true);
            }
            else
            {
                impl.Show_ZuihouDefen(false);
            }
            if (IsShishiShow("最高分"))
            {
                impl.ShowMaxScore(true);
            }
            else
            {
                impl.ShowMaxScore(false);
            }
            if (IsShishiShow("最低分"))
            {
                impl.ShowMinScore(true);
            }
            else
            {
                impl.ShowMinScore(false);
            }
            // The high-score and low-score coloring settings are applied only when enabled; a
            // disabled setting leaves the current coloring unchanged.
            if (IsShishiShow("高分变色"))
            {
                this.button28_Click_call(null,impl);
            }
            if (IsShishiShow("低分变色"))
            {
                this.button29_Click_call(null, impl);
            }
            if (IsShishiShow("投票数"))
            {
                impl.Show_VoteResult_zhu(true);
            }
            else
            {
                impl.Show_VoteResult_zhu(false);
            }
        }
        /// <summary>
        /// For each of three secondary-display panels it passes the rate from sysIni when that
        /// panel's setting is enabled and 0 otherwise, then sets the panel's visibility from its
        /// real-time setting. It returns true if at least one panel is enabled; for example, only
        /// the detail-score panel enabled gives a count of 1 and true.
        /// </summary>
        public bool InitTempletShowMode_zhuzi(RaceFramImpl impl)
        {
            float dyrate = Program.sysIni.DySetup;
            int allen = 0;
            bool show = IsShishiShow("环节分");
            bool dysetup = Program.sysIni.IsDyHjf_zhuzi_enable;
            if (dysetup)
            {
                allen++;
                impl.UpdateValues_HjzuiHouDefeng_zhu_static(dyrate);
            }
            else
            {
                impl.UpdateValues_HjzuiHouDefeng_zhu_static(0);
            }
            impl.Show_HjzuiHouDefeng_zhu(null, show);
            show = IsShishiShow("明细分");
            dysetup = Program.sysIni.IsDyMxf_zhuzi_enable;
            if (dysetup)
            {
                allen++;
                impl.UpdateValues_MXzuiHouDefeng_zhu_static(dyrate);
            }
            else
            {
                impl.UpdateValues_MXzuiHouDefeng_zhu_static(0);
            }
            impl.Show_MXzuiHouDefeng_zhu(null, show, -1);

            show = IsShishiShow("最后得分");
            dysetup = Program.sysIni.IsDyZuihouf_zhuzi_enable;
            if (dysetup)
            {
                allen++;
                impl.UpdateValues_ZuiHouDefenValuesZhuzi_static(dyrate);
            }
            else
            {
                impl.UpdateValues_ZuiHouDefenValuesZhuzi_static(0);
            }
            impl.Show_ZuiHouDefenValuesZhuzi(show);
            return allen>0;
        }
        #endregion
        #endregion

        /// <summary>
        /// Message hook that returns true when it handled one of the two network messages.
        /// WM_RELOGIN_ERROR is posted by PPTclientRevEvent, so the disconnect runs later, when the
        /// window processes the message.
        /// </summary>
        private bool NetappWndProc(ref Message m)
        {
            if (m.Msg == WM_NETCLOSE)
            {
                ON_WM_NETCLOSE(ref m);
                return true;
            }else if(m.Msg == WM_RELOGIN_ERROR)
            {
                m_PPTcomcs.Disconn();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Disconnects the network client and tells the user the server dropped; it does nothing
        /// when no client exists.
        /// </summary>
        private void ON_WM_NETCLOSE(ref Message m)
        {
            if (m_PPTcomcs != null)
            {
                m_PPTcomcs.Disconn();
                MessageBox.Show("服务器断开!", "ZJPCTROL");
            }
        }

        #region NetClientCS.dll net
        /// <summary>
        /// Dispatches commands from the network client by number. Command 2 reports a successful
        /// login when the header type is PT_OK. Command 1 answers a login with the project context
        /// for that client id, sent to the sender's address, and is ignored when the JSON does not
        /// parse. Command 5 passes an info request to snd_PCMD_APP_REQUEST_HJPFINFO. Command 4 is
        /// ignored. Command 3 disconnects this client, posts WM_RELOGIN_ERROR to the form and shows
        /// a forced-offline warning.
        /// </summary>
        public void PPTclientRevEvent(PPTclientE client,int cmd, int version, ref string dataclassname, uint fromaddr, uint toaddr, Prtheadtype prtype, ref string pjsonchar, int jsonlen)
        {
            switch (cmd)
            {
                case 2:
                    if (prtype == Prtheadtype.PT_OK)
                    {
                        MessageBox.Show("登录服务器成功!","ZJPCTROL",MessageBoxButtons.OK);
                    }
                    break;
                case 1:
                    PPTcomcs.ZJPcmd.LoginInfo logininfo = PPTcomcs.ZJPcmd.JsonHelper.JsonDeserialize<PPTcomcs.ZJPcmd.LoginInfo>(pjsonchar);
                    if (logininfo == null)
                    {
                        break;
                    }
                    send_PCMD_ZJPF_PROJECT_CONTEXT((int)logininfo.m_clientid, fromaddr);
                    break;
                case 5:
                    PPTcomcs.ZJPcmd.HjpfinfoAppRequest request = PPTcomcs.ZJPcmd.JsonHelper.JsonDeserialize<PPTcomcs.ZJPcmd.HjpfinfoAppRequest>(pjsonchar);
                    snd_PCMD_APP_REQUEST_HJPFINFO(fromaddr, request);
                    break;
                case 4:
                    break;
                case 3:
                    client.Disconn();
                    PPTcomcs.ZJPcmd.ReLoginError relogin = PPTcomcs.ZJPcmd.JsonHelper.JsonDeserialize<PPTcomcs.ZJPcmd.ReLoginError>(pjsonchar);
                    // PostMessage queues the message, so the warning box appears before
                    // NetappWndProc handles WM_RELOGIN_ERROR.
                    Templet.WinApi.PostMessage(this.Handle, WM_RELOGIN_ERROR, 0, 0);
                    MessageBox.Show("该号帐号在另外一个地方登录,被强制下线!","ZJPCTROL",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    break;
            }
        }
        #endregion
    }
}

/*
 * Part of the main form: it loads Pingwei, Huanjie and Duixiang records from the database into
 * lists, lookup maps and combo boxes, answers judge-app network requests with JSON or XML packets,
 * and drives the scoring window. Choosing a Huanjie or Duixiang in the combo boxes leads to
 * LoadRace, which stores selDuixiang and selHuanjie; the start and stop buttons and the app
 * request handler later read those two fields. ChangeDefFen queues incoming scores onto
 * RevPOBJThread, and timer1_Tick repaints whichever score windows are shown when
 * SetUpdateRaceScore is set. Form1_Load builds everything in a fixed order, and Form1_FormClosing
 * tears it down.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using RECT = Tools.WinApis.RECT;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using Driver;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using System.Media;
using RallaVel;

using PPTcomcs;
using Templet;
using BRIROVO.NetData;
using NVotesys;

namespace BRIROVO
{
    public partial class Form1 : Form
    {
        int PWPHIGHT = 32;

        #region APP服务相关
        private List<Button> m_cmdBtns = new List<Button>();

        // 后台主机
        public void SndSrvInfoJson(int Responsecmd, int Rqcmd, int Resultcode, string Info, uint toaddr)
        {
            // Builds a generic status reply. Rqcmd echoes the request being answered, and
            // Responsecmd is the packet command actually sent. Every caller in this file passes
            // Resultcode 1 together with a text message that explains why the request could not be
            // served.
            PPTcomcs.ZJPcmd.SrvInfo srvInfo = new PPTcomcs.ZJPcmd.SrvInfo();
            srvInfo.Rqcmd = Rqcmd;
            srvInfo.Resultcode = Resultcode;
            srvInfo.Info = Info;
            string json = srvInfo.JsonSerializer<PPTcomcs.ZJPcmd.SrvInfo>(srvInfo);
            // The JSON is built before this check, so when there is no communication object the
            // serialized text is simply dropped and nothing is sent.
            if (m_PPTcomcs == null)
                return;

            m_PPTcomcs.SendPack(Responsecmd, 1, 1,
                                "SrvInfo", 
                                toaddr, json);
        }
        //返回工程数据
        public void send_PCMD_ZJPF_PROJECT_CONTEXT(int pwid, uint toaddr)
        {
            // pwid is matched against Pingwei.tid, not Pingwei.id or aid, through a linear search
            // of pingweiList.
            Pingwei pw = FindPingweiForTid(pwid);
            if (pw == null)
            {
                // 发送错误信息
                PPTcomcs.ZJPcmd.LoginInfoResponse resp = new PPTcomcs.ZJPcmd.LoginInfoResponse();
                // When no judge is found, the failure goes out on the app-login response command
                // as a LoginInfoResponse with result 1, not on the project-context command, so the
                // caller receives a login-style error instead of project data.
                resp.m_result = 1;
                resp.m_info = "没有找到评委信息";
                string json = resp.JsonSerializer<PPTcomcs.ZJPcmd.LoginInfoResponse>(resp);
                // 数据送出
                m_PPTcomcs.SendPack((int)BRIROVO.PwBoxPcmd.ResponsePCMD_APP_LOGIN, 
                    1, 
                    1,
                    "LOGINPWINFO",
                    toaddr,
                    json);
                return;
            }

            // These fields are written into the shared m_brirovo before serializing, so each reply
            // carries the requesting judge. The last requester's values stay in m_brirovo afterwards.
            m_brirovo.PingWeiBox.pwid = pw.id;
            m_brirovo.PingWeiBox.pwname = pw.mingcheng;

            m_brirovo.PingWeiBox.abstracts = pw.abstracts;
            // 发送工程数据,
            Templet.XmlSerialize t = new XmlSerialize();
            // The whole shared m_brirovo object is serialized as UTF-8 XML, so the reply also
            // carries every field set elsewhere, together with the three judge fields written just
            // above.
            string args = t.SerializeXML<PPTcomcs.ZJPcmd.PCMD_ZJPF_PROJECT_CONTEXT_CLASS>(m_brirovo, "UTF-8");
            m_PPTcomcs.SendPack((int)BRIROVO.PwBoxPcmd.ResponsePCMD_ZJPF_PROJECT_CONTEXT, 
                1, 
                1, 
                "PCMDEXT", 
                toaddr, 
                args);
        }

        public void snd_PCMD_APP_REQUEST_HJPFINFO(uint fromaddr, PPTcomcs.ZJPcmd.HjpfinfoAppRequest rq)
        {
            // A request with a nonzero HJdi only pops up a message box on this machine and gets no
            // reply packet.
            if(rq.HJdi!=0)
            {
                System.Windows.Forms.MessageBox.Show("snd_PCMD_APP_REQUEST_HJPFINFO");
                return;
            }
            // 判断工程数据
            if (m_brirovo == null)
            {
                // The checks run in a fixed order: project data, then the selected Duixiang, then
                // the selected Huanjie. Each failure answers with result 1 and a message, and the
                // method stops at the first failure.
                SndSrvInfoJson((int)BRIROVO.PwBoxPcmd.ResponsePCMD_APP_REQUEST_HJPFINFO,
                    (int)BRIROVO.PwBoxPcmd.PCMD_APP_REQUEST_HJPFINFO, 1, 
                    "没有APP评分项目！",
                    fromaddr);
                return;
            }
            // 判断当前对象
            if (this.selDuixiang == null)
            {
                SndSrvInfoJson((int)BRIROVO.PwBoxPcmd.ResponsePCMD_APP_REQUEST_HJPFINFO,
                    (int)BRIROVO.PwBoxPcmd.PCMD_APP_REQUEST_HJPFINFO, 1,
                    "控制端没有选择对象",
                    fromaddr);
                return;
            }
            // 判断当前环节
            if (this.selHuanjie == null)
            {
                SndSrvInfoJson((int)BRIROVO.PwBoxPcmd.ResponsePCMD_APP_REQUEST_HJPFINFO,
                    (int)BRIROVO.PwBoxPcmd.PCMD_APP_REQUEST_HJPFINFO, 1,
                    "控制端没有选择环节",
                    fromaddr);
                return;
            }

            // 发送,投影方评分相关数据，名次排名，得分，总评，明次打分，......
            PPTcomcs.ZJPcmd.HJpfinfo info = new PPTcomcs.ZJPcmd.HJpfinfo();
            info.MainTitleBox = m_brirovo.MainTitleBox;
            info.HJnameBox = this.selHuanjie.mingcheng;
            info.HJid = this.selHuanjie.id;

            // PFBox and PFBoxInput grow in step, with one entry per Huanjie detail. For example,
            // three details produce three names and three empty input strings, so the app gets an
            // empty score slot for each named item.
            List<Huanjiemx> mxList = this.selHuanjie.MxList;
            for(int i=0;i<mxList.Count;i++)
            {
                info.PFBox.Add(mxList[i].mingcheng);
                info.PFBoxInput.Add(string.Empty);
            }
            info.DxIdBox = this.selDuixiang.id.ToString();
            info.DxNameBox = this.selDuixiang.mingcheng;
            info.DxPictureBox = this.selDuixiang.picture;
            string json = info.JsonSerializer<PPTcomcs.ZJPcmd.HJpfinfo>(info);
            m_PPTcomcs.SendPack((int)BRIROVO.PwBoxPcmd.ResponsePCMD_APP_REQUEST_HJPFINFO,
                1,
                1,
                "HJpfinfo",
                fromaddr, json);
        }

        /// <summary>
        /// A path counts as absolute only when its second character is a colon, as in a drive
        /// letter. For example, "C:\\a.xml" is returned unchanged, while "tpl\\a.xml" becomes
        /// StartupPath + "\\tpl\\a.xml". UNC paths and rooted paths without a drive letter are
        /// prefixed as well.
        /// </summary>
        static public string GetAbsPathfile(string pathfile)
        {
            if (pathfile.IndexOf(':') != 1)
            {
                pathfile = Application.StartupPath + "\\" + pathfile;
            }
            return pathfile;
        }
        #endregion
        public NVoteManger m_NvoteManger = new NVoteManger();

        private Dictionary<int, Button> m_Btn_Click_QW200_list = new Dictionary<int, Button>();
        
        /// <summary>
        /// True while the window shows its full client area. WndProc and DefWndProc toggle it when
        /// they collapse the window to its title bar or restore it.
        /// </summary>
        private bool m_bWndExtend = true;

        private List<Huanjie> huanjieList = new List<Huanjie>();
        private List<Duixiang> duixiangList = new List<Duixiang>();
        public BRIROVO.DuixiangDefenMxTabSafe DfTablemx = new BRIROVO.DuixiangDefenMxTabSafe();

        /// <summary>
        /// Keyed by aid, which LoadHuanjieList fills. A second row with the same aid makes
        /// Dictionary.Add throw during loading.
        /// </summary>
        private Dictionary<int, Huanjie> huanjieMap = new Dictionary<int, Huanjie>();
        private Dictionary<int, Pingwei> pingweiMap = new Dictionary<int, Pingwei>();

        // 状态
        public Dictionary<int, int> sd = new Dictionary<int, int>();

        //排序标志
        public Dictionary<int, int> sdmx = new Dictionary<int, int>();
        // 向前还是向后冲
        private int forward = 1;
        // 声音播放器
        private SoundPlayer player = new SoundPlayer();
        public IntPtr hDefenMxFrm2 = IntPtr.Zero;


        private int voteid_test = 100;
        public Form1()
        {
            InitializeComponent();
            InitializeComponent_Pwpf_control();
            InitializeComponent_AppSrv();
            Form1.From1Icon = this.Icon;

            MainForm = this;
            // Captured after InitializeComponent, when WinForms has already created controls on
            // this thread, so it holds the UI thread's synchronization context.
            Sync = SynchronizationContext.Current;

            wndRect = new Rectangle(Location, Size);
            // clientRect keeps the designed client size. Collapsing and restoring the window later
            // use it to return to exactly this size.
            clientRect = this.ClientRectangle;

            this.TopMost = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            m_initsize = this.Size;
            // 操作日志功能初始化=====================================================================================================================
            string exeFilePath = Application.StartupPath + @"\BRIROVO.log";
            // The operation log is created first so that the steps that follow can log.
            m_qdXLog.Create(exeFilePath);
            // ========================BRIROVO start=================================================================================
            Form1_Load_Pwpf();
            this.Form1Handle = this.Handle;

            // If either classification table fails to load, WM_CLOSE is posted and Load returns at
            // once. The later objects, such as the score windows and database helpers, are then
            // never created before FormClosing runs.
            if (!PwClass.Load())
            {
                MessageBox.Show("加载评委分类表失败!");
                WinApi.PostMessage(this.Handle, (int)Msg.WM_CLOSE, 0, 0);
                return;
            }
            if (!PwMapClass.Load())
            {
                MessageBox.Show("加载评委分类映射表失败!");
                WinApi.PostMessage(this.Handle, (int)Msg.WM_CLOSE, 0, 0);
                return;
            }

            tongbuShow.Checked = true;
            checkboxPfmx.Checked = true;

            Devtype dt = Program.sysIni.GetDevtype();
            // button30 (device refresh) is enabled only when the configured device type equals the
            // enum's default value.
            if (dt == default(Devtype))
            {
                button30.Enabled = true;
            }
            else
            {
                button30.Enabled = false;
            }


            this.Location = new Point(Screen.AllScreens[0].Bounds.Left + 20, Screen.AllScreens[0].Bounds.Top + 20);

            // Three separate RaceFramImpl instances are created: the main scoring window and the
            // two per-Duixiang score windows that timer1_Tick refreshes independently.
            raceFramImpl = new RaceFramImpl(this, false);
            dxMxFenFromImpl = new RaceFramImpl(this, false);
            dxHJFenFromImpl = new RaceFramImpl(this, false);

            touyingFramImpl = new TouYingFrmImpl(this, false);
            phbFrmImpl = new PHBFrmImpl(this, false);

            sFrmImps2 = new ScoreFrmImpls2(this);

            // DB 初始化相关==========================================================================================================================
            if (!DfTablemx.OpenDbHelper(Sysconfig.Currentdbfull))
            {
                MessageBox.Show("打开数据库得分明细表失败");
            }
            if(!m_NvoteManger.Open(this,Sysconfig.Currentdbfull))
            {
                MessageBox.Show("打开数据库投票表失败");

            }

            // The network data manager exists only in network receive mode. Everywhere else it is
            // guarded by a null check along with IsRevNetData.
            if (Program.sysIni.IsRevNetData())
            {
                m_NetDataManger = new BRIROVO.NetData.NetDataManger(this);
                m_NetDataManger.m_AsynRevCOBJEvent += new RallaVel.AsynRevCOBJEvent(AsynRevCOBJEventFunc);
            }
            // 载入评委列表
            LoadPingweiList();
            // 载入环节列表
            LoadHuanjieList();            
            // 载入对象列表
            LoadDuixiangList();
            //载入排行榜班级列表
            phbBnjiangList_Load();


            // 总评分表初始化
            this.allDuixaingDefen = new AllDuixaingDefen(this, DxTable.Rows.Count);
            // The total-score table is sized from DxTable, so it has to be built after
            // LoadDuixiangList has set the combo box's DataSource.
            allDuixaingDefen.LoadFromDB(DxTable);
            // 初始化得分明细表
            InitDefenMxTable();
            // 显示投影
            if (Program.sysIni.iniFiles.ReadBool("TOUYING",
                "startshow", false) == true)
            {
                btnShowTouyingOrClose_Click(this, null);
            }
            // 启动计分处理线程
            RevPOBJThread.Start(this);
            // 初始化表现数据
            if (cbxHuanjie_list.Items.Count > 0)
            {
                // Setting the index raises cbxHuanjie_list_SelectedIndexChanged, which fills the
                // detail list and notifies the network. It calls LoadRace only if a Duixiang is
                // already selected.
                cbxHuanjie_list.SelectedIndex = 0;
            }
            mbUpdateTimer.Start();
            // 给了排序方式之后，开始排序
            forward = Program.sysIni.iniFiles.ReadInteger("JISHIQI0", "forward", -1);
            if (forward == 1)
            {
                chekforward.Checked = true;
            }
            else
            {
                chekforward.Checked = false;
            }

            // 发送运行环境初始化消息
            Tools.Windows.Forms.Formmsgqueue.XQtPostMessage(this.Handle, WM_InitRunEnvironment, 0, 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseComm();
            // The score-processing thread is stopped and waited on before the database helpers
            // further down are closed.
            RevPOBJThread.Stop();
            RevPOBJThread.WaitStop();
            if (m_NetDataManger != null)
            {
                m_NetDataManger.Close();
            }
            // 释放掉APP服务
            StopAppsrv();
            // 停止定时器
            mbUpdateTimer.Stop();
            timer2.Stop();

            DfTablemx.CloseDbHelper();

            m_NvoteManger.Close();
            // 关闭所有子窗体

            if (daojishiFrmImpl != null)
                daojishiFrmImpl.Close();
            if (sFrmImps2 != null)
                sFrmImps2.Close();
            if (raceFramImpl != null)
                raceFramImpl.Close();
            if (phbFrmImpl != null)
                phbFrmImpl.Close();
            if (touyingFramImpl != null)
                touyingFramImpl.Close();

            if (computerClockTimer != null)
            {
                this.computerClockTimer.Stop();
                this.computerClockTimer.Dispose();
            }

            if (this.computerClock != null)
                this.computerClock.Close();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_SIZING = 0x214;
            switch (m.Msg)
            {
                case (int)Msg.WM_SYSCOMMAND:
                    IntPtr wParam = m.WParam;
                    // Minimize is intercepted: instead of reaching base.WndProc, the client height
                    // is shrunk so that only the title bar remains. Maximize likewise restores the
                    // designed size and does not maximize. Other system commands pass through.
                    if (wParam.ToInt32() == 0xF020)     // SC_MINIMIZE
                    {
                        m_bWndExtend = false;
                        // 只显示标题
                        this.ClientSize = new Size(clientRect.Width, -2);  //-2
                        break;
                    }
                    else if (m.WParam.ToInt32() == 0xF030)  //SC_MAXIMIZE
                    {
                        m_bWndExtend = true;
                        // 初始化原窗口大小
                        this.ClientSize = clientRect.Size;
                        break;
                    }
                    base.WndProc(ref m);
                    break;

                case WM_SIZING:
                    // 固定窗体的左右边界
                    RECT rect = (RECT)m.GetLParam(typeof(RECT));
                    rect.left = this.Left;
                    rect.right = this.Right;
                    Marshal.StructureToPtr(rect, m.LParam, true);
                    break;

                case WM_VOTE_COUNT:
                    // 收到网络数据当前
                    if (raceFramImpl != null)
                    {
                        raceFramImpl.Update_VoteResult_zhu();
                        raceFramImpl.RefreshTempeltPanel();                             
                    }
                    break;
                case WM_InitRunEnvironment:
                    ON_WM_InitRunEnvironment();
                    break;
                default:
                    // NetappWndProc returns true when it consumed the message. Only unhandled
                    // messages reach the base window procedure.
                    if (NetappWndProc(ref m))
                    {

                    }
                    else
                        base.WndProc(ref m);
                    break;
            }
        }


        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // A double-click on the caption toggles between the collapsed title-bar-only state
                // and the designed client size, matching the minimize and maximize handling in
                // WndProc. Returning early stops the default double-click behaviour.
                case (int)Msg.WM_NCLBUTTONDBLCLK:   // 163
                    if (m.WParam.ToInt32() == (int)Msg.HTCAPTION)
                    {
                        if (m_bWndExtend)
                        {
                            m_bWndExtend = false;
                            // 只显示标题
                            this.ClientSize = new Size(clientRect.Width, -2);
                        }
                        else
                        {
                            m_bWndExtend = true;
                            // 初始化原窗口大小
                            this.ClientSize = clientRect.Size;
                        }

                        return;
                    }
                    break;
            }


            base.DefWndProc(ref m);
        }

        private void OnDBChange(string changeInfo)
        {
            // 对象改变后重新载入对象列表和总评分表，同 Form1_Load；原选中的对象仍在时保持选中
            if (changeInfo != "duixiang")
                return;
            // The selected aid is captured before the reload, because LoadDuixiangList replaces
            // and disposes the old DataSource table.
            object aid = cbxDuixiang.SelectedValue;
            LoadDuixiangList();
            this.allDuixaingDefen = new AllDuixaingDefen(this, DxTable.Rows.Count);
            allDuixaingDefen.LoadFromDB(DxTable);
            // The processing thread's Duixiang map is cleared because the table it was built from
            // has just been replaced.
            RevPOBJThread.ClearDuixiangMap();
            if (aid != null && DxTable.Select("aid = " + aid).Length > 0)
                cbxDuixiang.SelectedValue = aid;
        }
        /// <summary>
        /// 
        /// </summary>
        private void LoadHuanjieList()
        {
            huanjieList.Clear();
            huanjieMap.Clear();
            cbxHuanjie_list.Items.Clear();

            // The detail table is read once and split per Huanjie by aid, so the database is not
            // queried again for each Huanjie row.
            DataTable hjTable = HuanjieTab.GetDBTable();
            DataTable hjmxTable = HuanjiemxTab.GetDBTable();
            for (int i = 0; i < hjTable.Rows.Count; i++)
            {
                // The constructor receives the Huanjie's position in huanjieList. The combo box
                // items are added in the same order, so cbxHuanjie_list.SelectedIndex can be used
                // directly as an index into huanjieList.
                Huanjie hj = new Huanjie(huanjieList.Count);
                hj.Fill(hjTable.Rows[i]);
                hj.MxList = HuanjiemxTab.GetHuanjieMx(hjmxTable, hj.aid);
                huanjieList.Add(hj);
                huanjieMap.Add(hj.aid, hj);
            }
            for (int i = 0; i < huanjieList.Count; i++)
                cbxHuanjie_list.Items.Add(huanjieList[i].mingcheng);
        }

        public List<Huanjie> HuanjieList
        {
            get { return huanjieList; }
        }

        public Huanjie FindHuanjieByaid(int aid)
        {
            try
            {
                // A missing aid makes the indexer throw KeyNotFoundException. The catch turns that
                // into a null return.
                return huanjieMap[aid];
            }
            catch
            {

            }
            return null;
        }

        public Huanjie FindHuanjieByID(int ID)
        {
            for (int i = 0; i < huanjieList.Count; i++)
            {
                // Linear search on id, unlike FindHuanjieByaid, which uses the map. The first
                // match wins if ids repeat.
                if (huanjieList[i].id == ID)
                    return huanjieList[i];
            }
            return null;
        }

        public Huanjie FindHuanjieByMingcheng(string hjmingcheng)
        {
            for (int i = 0; i < huanjieList.Count; i++)
            {
                if (huanjieList[i].mingcheng == hjmingcheng)
                    return huanjieList[i];
            }
            return null;
        }

        public Huanjie IndexOfHuanjie(int hjidx)
        {
            if (hjidx >= 0 && hjidx < huanjieList.Count)
                return huanjieList[hjidx];
            return null;
        }

        private void LoadDuixiangList()
        {
            DataTable table = DuixiangTab.GetDBTableFormDB();
            // The old table is detached from the combo box before it is disposed, so the control
            // never binds to a disposed table.
            if (cbxDuixiang.DataSource != null)
            {
                DataTable tmp = (DataTable)cbxDuixiang.DataSource;
                cbxDuixiang.DataSource = null;
                tmp.Dispose();
            }

            // The value is aid but the displayed text is id, so cbxDuixiang.Text is the Duixiang
            // id, which cbxDuixiang_KeyDown parses as an integer.
            this.cbxDuixiang.ValueMember = "aid";
            this.cbxDuixiang.DisplayMember = "id";
            cbxDuixiang.DataSource = table;
        }

        public DataTable DxTable
        {
            // Returns the table currently bound to cbxDuixiang. It is null before the first
            // LoadDuixiangList, and it is replaced on every reload.
            get { return (DataTable)this.cbxDuixiang.DataSource; }
        }


        private void LoadPingweiList()
        {
            DataTable pwTab = PingweiTab.GetDBTable();
            pingweiList = PingweiTab.GetPingweiList(pwTab);
            pingweiMap.Clear();
            // pingweiMap is rebuilt by aid from the fresh list. Duplicate aids throw from
            // Dictionary.Add.
            for (int i = 0; i < pingweiList.Count; i++)
                pingweiMap.Add(pingweiList[i].aid, pingweiList[i]);
        }

        public List<Pingwei> PingweiList
        {
            get { return pingweiList; }
        }

        public Pingwei FindPingweiForTid(int tid)
        {
            for (int i = 0; i < pingweiList.Count; i++)
            {
                // Matches on tid and returns the first Pingwei with that tid, or null.
                // send_PCMD_ZJPF_PROJECT_CONTEXT uses this to resolve a judge number.
                if (pingweiList[i].tid == tid)
                    return pingweiList[i];
            }
            return null;
        }

        public Pingwei FindPingweiByaid(int aid)
        {
            try
            {
                // A missing aid returns null through the swallowed KeyNotFoundException.
                return pingweiMap[aid];
            }
            catch
            {

            }
            return null;
        }

        public Pingwei FindPingweiByID(int ID)
        {
            for (int i = 0; i < pingweiList.Count; i++)
            {
                if (pingweiList[i].id == ID)
                    return pingweiList[i];
            }
            return null;
        }

        public AllDuixaingDefen AllDuixaingDefen
        {
            get { return allDuixaingDefen; }
        }

        // 当前的对象和环节改变了分数
        public void ChangeDefFen(Duixiang duixiang, Huanjie huanjie, CPWCMD_SORCEMA_OBJ cobj)
        {
            // The score change is only queued here. RevPOBJThread processes it on its own thread,
            // so the caller does not wait for scoring to finish.
            RevPOBJThreadItem item = new RevPOBJThreadItem(duixiang, huanjie, cobj);
            RevPOBJThread.AddItem(item);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            TestForm frm = new TestForm(this);
            frm.Show();
        }

        /// <summary>
        /// 对象管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDuixiang_Click(object sender, EventArgs e)
        {
            DuixiangMangerFrm frm = new DuixiangMangerFrm(this);
            // OnDBChange is subscribed so that edits made in the modal Duixiang manager reload the
            // list and totals when that form raises the event.
            frm.OnDBChangeHandler += new DBChangeHandler(OnDBChange);
            frm.ShowDialog(this);
        }
        private void button2_Click(object sender, EventArgs e)
        {
            PingweiMangerFrm frm = new PingweiMangerFrm(this);
            frm.ShowDialog(this);
        }

        private void btnHuanjie_Click(object sender, EventArgs e)
        {
            HuanjieMangerFrm frm = new HuanjieMangerFrm(this);
            frm.ShowDialog(this);
        }

        private void cbxHuanjie_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxHuanjie_list.SelectedIndex >= 0)
            {
                // Relies on the combo box items and huanjieList being filled in the same order in
                // LoadHuanjieList.
                cbxHuanjie_huanjie = huanjieList[cbxHuanjie_list.SelectedIndex];
                this.textBox1.Text = cbxHuanjie_huanjie.DaojishiSeconds.ToString();

                cbxHjmx_list.Items.Clear();
                cbxHjmx_hjmx = null;

                this.cbxHjmx_list.DisplayMember = "Mingcheng";

                if (cbxHuanjie_huanjie.MxList != null)
                {
                    foreach (Huanjiemx hjmx in cbxHuanjie_huanjie.MxList)
                        cbxHjmx_list.Items.Add(hjmx);
                    // Selecting the first detail raises cbxHjmx_list_SelectedIndexChanged, which
                    // sets cbxHjmx_hjmx. Start scoring later requires that field.
                    if (cbxHjmx_list.Items.Count > 0)
                        cbxHjmx_list.SelectedIndex = 0;
                }

                if (Program.sysIni.IsRevNetData() && m_NetDataManger != null
                    && false == m_NetDataManger.SendHj(cbxHuanjie_huanjie.id, 1))
                {
                    MessageBox.Show("通知网络环节改变失败!");
                }
                if (cbxDuixiang_duixiang != null)
                    LoadRace(cbxDuixiang_duixiang, cbxHuanjie_huanjie);

            }
            else
            {
                // With no Huanjie selected, the cached Huanjie and detail are cleared and the
                // countdown box is reset to 0.
                cbxHuanjie_huanjie = null;
                cbxHjmx_hjmx = null;
                this.textBox1.Text = "0";
            }
        }

        private void cbxHjmx_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxHjmx_list.SelectedIndex >= 0)
            {
                cbxHjmx_hjmx = (Huanjiemx)cbxHjmx_list.Items[cbxHjmx_list.SelectedIndex];
            }
            else
                cbxHjmx_hjmx = null;
        }

        private void cbxDuixiang_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A synthetic Enter key makes picking from the drop-down follow the same validation
            // and loading path as typing an id and pressing Enter.
            KeyEventArgs args = new KeyEventArgs(Keys.Enter);
            cbxDuixiang_KeyDown(this, args);
        }

        private void cbxDuixiang_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            if (String.IsNullOrEmpty(this.cbxDuixiang.Text))
                return;
            int id = 0;
            // The text is the displayed id column. Anything non-numeric is rejected before the
            // table lookup.
            if (!int.TryParse(this.cbxDuixiang.Text, out id))
            {
                MessageBox.Show("对象编号应数字");
                return;
            }

            DataTable table = (DataTable)cbxDuixiang.DataSource;
            Duixiang duixiang = GetDuixiangObjByid(id);
            // An unknown id clears the current Duixiang and name box and returns before the
            // network is notified.
            if (duixiang == null)
            {
                cbxDuixiang_duixiang = null;
                txbDxName.Text = "";
                MessageBox.Show("编号输入错误，该对象不存在");
                return;
            }
            else
            {
                cbxDuixiang_duixiang = duixiang;
                txbDxName.Text = cbxDuixiang_duixiang.mingcheng;
                if (cbxHuanjie_huanjie != null)
                    LoadRace(cbxDuixiang_duixiang, cbxHuanjie_huanjie);
            }

            // The network notification uses the Duixiang's id, not its aid.
            if (Program.sysIni.IsRevNetData() && m_NetDataManger != null
                && false == m_NetDataManger.SendDx(duixiang.id, 1))
            {
                MessageBox.Show("通知网络对象改变失败!");
            }
        }

        public Duixiang GetDuixiangObjByid(int dxid)
        {
            DataTable table = (DataTable)cbxDuixiang.DataSource;
            // The lookup fills a fresh Duixiang through ref. When the id is not in the bound
            // table, null is returned instead of the partly filled object.
            Duixiang duixiang = new Duixiang();
            if (DuixiangTab.GetDuixiangForid(table, dxid, ref duixiang))
                return duixiang;
            return null;
        }

        private void btnPingWeiPingfen_Click(object sender, EventArgs e)
        {
            // PwpfHidesocre is set to false here so judge scores are shown. btnPfStatus_Click sets
            // it to true for the status-only view. The dynamic button leaves it at its previous
            // value.
            Program.sysIni.PwpfHidesocre = false;
            if (m_currentShowPfImpl != raceFramImpl)
            {
                m_currentShowPfImpl = raceFramImpl;
            }
            // LoadRace's result is ignored. When nothing is selected it shows its own warning, and
            // the window is still shown with whatever it held before.
            LoadRace(cbxDuixiang_duixiang, cbxHuanjie_huanjie);
            raceFramImpl.UnResetPwpfDyShowInit();
            raceFramImpl.Show(true);
        }


        private void btnPingWeiPingfenDy_Click(object sender, EventArgs e)
        {
            if (m_currentShowPfImpl != raceFramImpl)
            {
                m_currentShowPfImpl = raceFramImpl;
            }

            LoadRace(cbxDuixiang_duixiang, cbxHuanjie_huanjie);
            // Unlike the plain button, this resets the dynamic display before showing and then
            // turns on its random dynamic mode.
            raceFramImpl.ResetPwpfDyShowInit();

            raceFramImpl.Show(true);
            raceFramImpl.SetPwpfMxzfcDysuijiEnable(true);
        }


        private void btnPfStatus_Click(object sender, EventArgs e)
        {
            Program.sysIni.PwpfHidesocre = true;
            if (m_currentShowPfImpl != raceFramImpl)
            {
                m_currentShowPfImpl = raceFramImpl;
            }

            LoadRace(cbxDuixiang_duixiang, cbxHuanjie_huanjie);
            raceFramImpl.Show(true);
        }

        private bool LoadRace(Duixiang dx, Huanjie hj)
        {
            if (dx == null)
            {
                MessageBox.Show("请选择对象");
                return false;
            }
            if (hj == null)
            {
                MessageBox.Show("请选择环节");
                return false;
            }

            // These two fields are what the start button and the app request handler read, so they
            // change only after both arguments have passed the null checks.
            selDuixiang = dx;
            selHuanjie = hj;

            bool changetemp = false;
            // The template is picked by the Huanjie combo position plus one. For example, the
            // first Huanjie (index 0) uses GetRaceTplfile(1). The choice comes from the combo box,
            // not from the hj argument.
            if (raceFramImpl.CurrTempFile != Program.sysIni.GetRaceTplfile(cbxHuanjie_list.SelectedIndex + 1))
            {
                raceFramImpl.LoadTplfile(Program.sysIni.GetRaceTplfile(cbxHuanjie_list.SelectedIndex + 1));
                changetemp = true;
            }


            // 设置界面显示的内容为选定评委评定的界面
            if (setDuixiangaid == 0 || setDuixiangaid != selDuixiang.aid || changetemp)
                raceFramImpl.SetDuixiang(selDuixiang);
            // 设置界面显示的内容为选定环节的界面
            if (setHuanjieaid == 0 || setHuanjieaid != selHuanjie.aid || changetemp)
                raceFramImpl.SetCurrentHuanjie(selHuanjie);

            setDuixiangaid = selDuixiang.aid;
            setHuanjieaid = selHuanjie.aid;

            Init_NVoteManger();
            Init_Zhuzi(raceFramImpl);

            // 环节的明次排序
            raceFramImpl.HJSortMingciForTmp();
            // 环节的总评
            raceFramImpl.MXSortMingciForTmp();
            //初始化 界面中评委评分相关元素
            raceFramImpl.ResetInitTemplete();

            // 关闭掉环节追加输入的对话框
            btnCloseScoreWnd_Click(this, null);

            // Scores are zeroed before every update below, so the display is rebuilt from scratch
            // for the new pair. The true arguments to the max and min updates differ from the
            // false used on timer ticks.
            raceFramImpl.ZeroValues_score();            // 得分清零
            // 更新得分
            raceFramImpl.UpdateValues_score();
            // 更新环节最后得分
            raceFramImpl.UpdateValues_HjzuiHouDefeng();
            // 更新对象最后得分
            raceFramImpl.UpdateValues_ZuihouDefen();
            // 更新对象名次
            raceFramImpl.UpdateDuixiangMingci(null);
            // 评委选中人数
            raceFramImpl.Upatate_PwPresscount();
            // 更新最大值
            raceFramImpl.Update_MaxScore(true);
            // 更新最小值
            raceFramImpl.Update_MinScore(true);
            raceFramImpl.Update_dxzhScore();
            raceFramImpl.Update_dxhjScore();
            raceFramImpl.Update_dxzhScore_name();
            raceFramImpl.Update_dxhjScore_name();
            // 更新WM_UPDATE_NVOTE
            raceFramImpl.Update_VoteResult_zhu();
            
            // 设置是否显示评委评分
            InitTempletShowMode(raceFramImpl);

            // 是否评委玩法
            InitTempletShowMode_zhuzi(raceFramImpl);

            // 表单是否显示
            if (raceFramImpl.IsShow())
            {
                // Repainting and starting the dynamic display happen only when the window is
                // already visible. The show buttons call Show afterwards themselves.
                raceFramImpl.RefreshTempeltPanel();
                raceFramImpl.Activate();
                raceFramImpl.TryStartDyZhuzi(SysIni.DyUpdateTime);
            }

            return true;
        }



        private void btnBeginOrStopPingfen_Click(object sender, EventArgs e)
        {
            if (this.selDuixiang == null)
            {
                MessageBox.Show("请选择对象！");
                return;
            }
            if (this.selHuanjie == null)
            {
                MessageBox.Show("请选择环节！");
                return;
            }
            // Scoring needs a loaded Duixiang and Huanjie and a selected detail, because the
            // detail's min and max scores configure the device.
            if (this.cbxHjmx_hjmx == null)
            {
                MessageBox.Show("请选择明细！");
                return;
            }



            // Selection and calculation controls are locked while scores are being received.
            // button18_Click re-enables the same set.
            cbxDuixiang.Enabled = false;
            txbDxName.Enabled = false;
            this.cbxHuanjie_list.Enabled = false;
            this.btnMaxScore.Enabled = false;
            this.btnMinScore.Enabled = false;
            this.btnAverageScore.Enabled = false;
            this.btnTotleScore.Enabled = false;
            this.button6.Enabled = false;
            this.button5.Enabled = false;
            this.button3.Enabled = false;


            bStartPingfeng = true;
            if (m_QDriver != null)
            {
                // The device is configured with the Huanjie's yjtype, its detail count, the
                // current detail's score range and the decimal digit count before reception
                // starts.
                m_QDriver.SetDevCfg(selHuanjie.yjtype,
                    selHuanjie.mxlist.Count, cbxHjmx_hjmx.minscore, cbxHjmx_hjmx.maxscore,
                    Program.sysIni.PingWeiScoreDotCount);
                StartMtRevData();
            }

            button18.Enabled = true;
            btnBeginOrStopPingfen.Enabled = false;

            // 通告环节开始接收数据
            if (Program.sysIni.IsRevNetData() && m_NetDataManger != null)
            {
                int hjid = -1;
                int duixiangid = -1;
                if (selDuixiang != null)
                    duixiangid = selDuixiang.id;
                if (selHuanjie != null)
                    hjid = selHuanjie.id;
                // The -1 defaults are never sent here, because both selections were checked above.
                if (false == m_NetDataManger.SendRevSatrt(duixiangid,
                    hjid, 1, selHuanjie.yjtype))
                {
                    MessageBox.Show("通知网络开始接收数据失败!");
                }
            }

            // 通知中间件，数据状态改变
            if (m_Midsrv != 0)
            {
                midsrv_send_revstatus(Midsrv.APPSrvRevDtaStatusdef.revstarted, selDuixiang, selHuanjie);
            }

        }

        private void button30_Click(object sender, EventArgs e)
        {
            // The device refresh works only while scoring is running, a device is connected and
            // that device is not a QD08.
            if (!this.bStartPingfeng)
                return;
            if (m_QDriver == null)
            {
                MessageBox.Show("没有连接设备!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (m_QDriver.DevType == Devtype.QD08)
            {
                MessageBox.Show("当前设备不支持!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            m_QDriver.RefreshRev();
        }

        private void button18_Click(object sender, EventArgs e)
        {
            this.bStartPingfeng = false;
            // Device reception is stopped only when not in network receive mode. In network mode
            // the stop is announced through SendRevStop below instead.
            if (!Program.sysIni.IsRevNetData())
            {
                StopMtRevData();
            }

            if (this.raceFramImpl.IsShow())
                this.raceFramImpl.Activate();

            cbxDuixiang.Enabled = true;
            txbDxName.Enabled = true;
            this.cbxHuanjie_list.Enabled = true;
            this.btnMaxScore.Enabled = true;
            this.btnMinScore.Enabled = true;
            this.btnAverageScore.Enabled = true;
            this.btnTotleScore.Enabled = true;
            this.button6.Enabled = true;
            this.button5.Enabled = true;
            this.button3.Enabled = true;
            button18.Enabled = false;

            btnBeginOrStopPingfen.Enabled = true;

            // 通告环节停止接收数据
            if (Program.sysIni.IsRevNetData() && m_NetDataManger != null)
            {
                int hjid = -1;
                int duixiangid = -1;
                if (selDuixiang != null)
                    duixiangid = selDuixiang.id;
                if (selHuanjie != null)
                    hjid = selHuanjie.id;
                if (false == m_NetDataManger.SendRevStop(duixiangid,
                    hjid, 1))
                {
                    MessageBox.Show("通知网络停止接收数据失败!");
                }
            }

            // 通知中间件，数据状态改变
            if (m_Midsrv != 0 && selDuixiang != null && selHuanjie != null)
            {
                midsrv_send_revstatus(Midsrv.APPSrvRevDtaStatusdef.revstoped, selDuixiang, selHuanjie);
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Re-enables only the two selection combos, not the other controls that the start
            // button locked.
            this.cbxHuanjie_list.Enabled = true;
            cbxDuixiang.Enabled = true;
        }

        private void btnTempleSet_Click(object sender, EventArgs e)
        {
            // Only one template settings window is kept. Later clicks bring the existing instance
            // to the front.
            if (this.SysTempeltFrm2 == null)
            {
                this.SysTempeltFrm2 = new SysTempeltFrm2(this);
                this.SysTempeltFrm2.TopMost = false;
                this.SysTempeltFrm2.Show(this);
            }
            else
            {
                this.SysTempeltFrm2.Activate();
            }
        }


        private void btnStop_Click_1(object sender, EventArgs e)
        {

        }
        // 定时器，更新所对应的得分
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (SetUpdateRaceScore == true)
            {
                // The flag is cleared on the first tick that sees it, so each raised request
                // causes exactly one refresh pass.
                SetUpdateRaceScore = false;

                // 获取环节的状态==================================================
                sd.Clear();
                sdmx.Clear();
                zfpaiming = false;     //纠正bug：只要对象处于最终排名状态时，其他窗体显示重新计算后，显示的分数都变为状态1(排序中)，2012.2.12预留显示bug之一
                if (this.raceFramImpl != null && this.raceFramImpl.IsShow())
                {
                    // The sort-state dictionaries are merged from every shown window. A total
                    // re-sort by final score happens once, before any window updates, if any shown
                    // window sorts by final score.
                    this.raceFramImpl.UionSortHjidx(ref sd);
                    this.raceFramImpl.UionSortMxHjidx(ref sdmx);
                    if (this.raceFramImpl.IsZuifenSort == true)
                    {
                        zfpaiming = true;
                    }
                }
                if (this.dxMxFenFromImpl != null && this.dxMxFenFromImpl.IsShow())
                {
                    this.dxMxFenFromImpl.UionSortHjidx(ref sd);
                    this.dxMxFenFromImpl.UionSortMxHjidx(ref sdmx);
                    if (this.dxMxFenFromImpl.IsZuifenSort == true)
                    {
                        zfpaiming = true;
                    }
                }
                // 总排名对象，重新排名
                if (zfpaiming)
                {
                    allDuixaingDefen.SortByZuihoufen();
                }

                if (this.raceFramImpl.IsShow())
                {
                    // 更新得分
                    this.raceFramImpl.UpdateValues_score();
                    // 更新环节最后得分
                    this.raceFramImpl.UpdateValues_HjzuiHouDefeng();
                    // 更新对象最后得分
                    this.raceFramImpl.UpdateValues_ZuihouDefen();
                    // 更新对象名次
                    this.raceFramImpl.UpdateDuixiangMingci(null);
                    // 评委选中人数
                    this.raceFramImpl.Upatate_PwPresscount();
                    // 更新最大值
                    this.raceFramImpl.Update_MaxScore(false);
                    // 更新最小值
                    this.raceFramImpl.Update_MinScore(false);
                    this.raceFramImpl.Update_dxzhScore();
                    this.raceFramImpl.Update_dxhjScore();

                    // 刷新
                     if(!raceFramImpl.IsPfpfSujiDyShow)
                        this.raceFramImpl.RefreshTempeltPanel();

                }


                // The two per-Duixiang windows get a smaller update set than the main window,
                // without the judge count, max or min updates.
                if (this.dxMxFenFromImpl.IsShow())
                {
                    // 更新得分
                    this.dxMxFenFromImpl.UpdateValues_score();
                    // 更新环节最后得分
                    this.dxMxFenFromImpl.UpdateValues_HjzuiHouDefeng();
                    // 更新对象最后得分
                    this.dxMxFenFromImpl.UpdateValues_ZuihouDefen();
                    // 更新对象名次
                    this.dxMxFenFromImpl.UpdateDuixiangMingci(null);
                    this.dxMxFenFromImpl.Update_dxzhScore();
                    this.dxMxFenFromImpl.Update_dxhjScore();
                    // 刷新
                    this.dxMxFenFromImpl.RefreshTempeltPanel();
                }

                if (this.dxHJFenFromImpl.IsShow())
                {
                    // 更新得分
                    this.dxHJFenFromImpl.UpdateValues_score();
                    // 更新环节最后得分
                    this.dxHJFenFromImpl.UpdateValues_HjzuiHouDefeng();
                    // 更新对象最后得分
                    this.dxHJFenFromImpl.UpdateValues_ZuihouDefen();
                    // 更新对象名次
                    this.dxHJFenFromImpl.UpdateDuixiangMingci(null);
                    this.dxHJFenFromImpl.Update_dxzhScore();
                    this.dxHJFenFromImpl.Update_dxhjScore();
                    // 刷新
                    this.dxHJFenFromImpl.RefreshTempeltPanel();
                }

            }
        }

        #region 计时器
        private void StartNumberDaojishi()
        {
            // The countdown window is created lazily on first use and reused afterwards.
            if (this.daojishiFrmImpl == null)
                this.daojishiFrmImpl = new DaoJishiFrmImpl(this);
            timer2.Start();
            // One tick runs immediately, so the window shows its starting value without waiting a
            // full timer interval.
            NumberDaojishiTick();
            daojishiFrmImpl.Show(true);
        }

        private void StopNumberDaojishi(bool hidewnd)
        {
            PlaySoundStop();
            timer2.Stop();
            if (daojishiFrmImpl != null)
            {
                // Passing false stops the countdown and sound but leaves the countdown window
                // visible.
                if (hidewnd)
                    daojishiFrmImpl.Show(false);
            }
        }
        #endregion
    }
}

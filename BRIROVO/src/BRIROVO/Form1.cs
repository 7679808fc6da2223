/*
 * Main window logic that connects the scoring hardware, routes vote data into scores, and lets the
 * operator arrange display-command buttons. The primary QDriver and an optional additional QDriver
 * on the same COM port are created by OpenComm. Received objects go to AsynRevCOBJEventFunc, and
 * vote data goes to OnRevVoteDataEvent. Four owner-drawn list boxes host hidden buttons whose text
 * names a display command, and every layout change is saved through Pwpfcfg. The call order
 * matters: OpenComm must succeed before StartMtRevData, and Init_NVoteManger must succeed before
 * any vote is counted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using Microsoft.Win32;

using PPTcomcs;
using BRIROVO.NetData;
using BRIROVO.sysSetup;
using BRIROVO.Midsrv;
using NVotesys;
using Driver;
using Templet;
using MyControls;
using System.Threading;
using System.Collections.Concurrent;

using RallaVel;
using DriverQWvs;
using DriverQWvs.structc;
using JSPr;
using Tools;
using NetDataApp;
using static BRIROVO.sysSetup.APPSrvconfig;

namespace BRIROVO
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Posted to Form1Handle by OnRevVoteDataEvent after each accepted vote. The follow-up work
        /// is queued on the window's message loop rather than run inside the driver callback.
        /// </summary>
        public const int WM_VOTE_COUNT = 1224;
        private const int WM_InitRunEnvironment = 2025;

        const int WM_NETCLOSE = 10624;
        const int WM_RELOGIN_ERROR = 10625;

        /// <summary>
        /// True only while the additional COM driver is configured for use and was set up by
        /// OpenComm. CloseComm resets it, and it gates the second driver in StartMtRevData and
        /// StopMtRevData.
        /// </summary>
        bool m_openQDrivermAdd = false;
        /// <summary>
        /// Device type of the additional driver, read from settings in OpenComm. StartMtRevData
        /// picks the RF218 model when this equals RF218 and the RF219 model otherwise.
        /// </summary>
        Driver.Devtype m_maddtype = Devtype.COM;



        /// <summary>
        /// The one display list box that currently owns a selection, or null. The move buttons
        /// reset it to null after moving an item, so the next selection starts fresh.
        /// </summary>
        ListBox m_ActiveShowCtrlListBox = null;

        /// <summary>
        /// Cleared at the start of Init_NVoteManger and set only after InitVote returns.
        /// OnRevVoteDataEvent drops every vote while it is false.
        /// </summary>
        public bool m_NvoteManger_init = false;

        private int att;
        private SetRegAppRight m_SetRegAppRight;
        private NetgateHardwareInfo m_SetNetgateHardwareInfo;
        private NetgateHardwareInfo m_GetNetgateHardwareInfo;
        private DevHardwareInfo m_SetDevHardwareinfo;
        private DownDataFrm downDataFrm;
        private uint m_Midsrv;
        private Midsrv.OnRevmidstruct m_OnRevmidstruct;
        private Midsrv.OnClietClose m_OnClietClose;
        private SysDatadb m_SysDatadb;
        private APPSrvconfig m_APPSrvconfig;
        private PPTcomcs.ZJPcmd.PCMD_ZJPF_PROJECT_CONTEXT_CLASS m_brirovo;
        private PPTcomcs.PPTcomclient.PPTclientE m_PPTcomcs;
        public static SynchronizationContext Sync;
        /// <summary>
        /// Primary hardware driver. It is null whenever no connection is open, because CloseComm
        /// disposes it and clears the field.
        /// </summary>
        private QDriver m_QDriver;
        /// <summary>
        /// Additional driver used only for COM devices when the settings enable it. It connects on
        /// the same port and baud rate as the primary driver.
        /// </summary>
        private QDriver m_QDrivermAdd;
        private NetDataManger m_NetDataManger;
        private RaceFramImpl m_currentShowPfImpl;
        private RaceFramImpl raceFramImpl;
        private RaceFramImpl dxMxFenFromImpl;
        private RaceFramImpl dxHJFenFromImpl;
        private TouYingFrmImpl touyingFramImpl;
        private PHBFrmImpl phbFrmImpl;
        private ScoreFrmImpls2 sFrmImps2;
        private AllDuixaingDefen allDuixaingDefen;
        private Huanjie selHuanjie;
        private Duixiang selDuixiang;
        private Rectangle wndRect;
        private Rectangle clientRect;
        public static Icon From1Icon;
        public static Form1 MainForm;
        private IntPtr Form1Handle;
        private List<Pingwei> pingweiList;
        private Huanjie cbxHuanjie_huanjie;
        private Huanjiemx cbxHjmx_hjmx;
        private Duixiang cbxDuixiang_duixiang;
        /// <summary>
        /// Votes arriving while this is false are ignored by OnRevVoteDataEvent.
        /// </summary>
        private bool bStartPingfeng;
        private int setDuixiangaid;
        private int setHuanjieaid;
        public SysTempeltFrm2 SysTempeltFrm2;
        public bool SetUpdateRaceScore;
        public bool zfpaiming;
        private DaoJishiFrmImpl daojishiFrmImpl;
        private ClockFrmImpl daojishiClockFrmImpl;
        private int seconds;
        private int timersec;
        private int jstype;
        private string Soundfile;
        private int TishiSeconds;
        private string TishiSoundfile;
        private Color TishiColor;
        private int TishiSeconds2;
        private string TishiSoundfile2;
        private Color TishiColor2;
        private int TishiSeconds3;
        private string TishiSoundfile3;
        private Color TishiColor3;
        private Color JsNomalColr;
        private Color JsShowColr;
        private bool bJSQAutoClose;
        private ClockFrmImpl computerClock;
        private System.Windows.Forms.Timer computerClockTimer;
        private bool m_logWndExtend;
        private Size m_initsize;
        private int testbtn_Click_n;

        private IContainer components;
        private Button btnBeginOrStopPingfen;
        private Button btnDuixiang;
        private Button button2;
        private Button btnHuanjie;
        public ComboBox cbxDuixiang;
        private Label label3;
        private Label label1;
        private Button btnTempleSet;
        private Button btnStartOrStopJishi;
        private Button btnMaxScore;
        private Button btnMinScore;
        private Button btnTotleScore;
        private Button btnAverageScore;
        private Button btnShowTouyingOrClose;
        private Button button3;
        private System.Windows.Forms.Timer mbUpdateTimer;
        private System.Windows.Forms.Timer timer2;
        private Button btnCloseScoreWnd;
        private Button button7;
        private Button button5;
        private Button btnSet;
        private Button button6;
        private Button button8;
        private Button btnPingWeiPingfen;
        private Button button41;
        private Button button42;
        private Button button43;
        private TextBox textBox1;
        private TextBox txbDxName;
        private Button button44;
        private Button button1;
        private Button button4;
        private Button button9;
        private Button button10;
        private Button button11;
        private GroupBox groupBox1;
        private Label label14;
        private CheckBox chekforward;
        private Button button13;
        private Button button12;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox6;
        private Button button15;
        private Button button14;
        private Button btnConnect;
        private CheckBox checkboxPfmx;
        private Button button17;
        private GroupBox groupBox8;
        private Button button18;
        private Label label4;
        private Button button23;
        private Button button24;
        private Button button22;
        private Button button21;
        private Button button19;
        private Label label5;
        private Button button20;
        private Button button25;
        private Button button27;
        private Button button26;
        private Button button29;
        private Button button28;
        private Button button30;
        private Button button32;
        private Button button31;
        private Button button33;
        private ListBox cbxHuanjie_list;
        private GroupBox groupBox9;
        private ListBox cbxHjmx_list;
        private GroupBox groupBox10;
        private ListBox realtimeShowListbox1;
        private Label label6;
        private ListBox realtimeShowListbox2;
        private Button btnToRight;
        private ListBox fenbuShowListBox2;
        private ListBox fenbuShowListBox1;
        private Button btnToLeft;
        private Button todown;
        private Button toup;
        private Label label2;
        private RadioButton radioButton2;
        private RadioButton tongbuShow;
        private Button btnVote;
        private Button LoginSrvBtn;
        private Button btnSendCurrentHjpf;
        private Button button34;
        private Button disconnsrv;
        private Button btnConnectNetDev;
        public OperatorLog.ShowLogCtrl m_qdXLog;
        private Button btnShowSysLog;
        private Button testbtn;
        private MyControls.MyUserControl.ButtonMenu btnAppSrv;
        private Button btnPfStatus;
        private Button button16;
        private Button btnUpProj;
        private ComboBox phbBnjiangList;
        private Button btnBangjiang;
        private Button btnTimoutKoufen;
        private Button btnPingWeiPingfenDy;

        /// <summary>
        /// Exposes the primary driver to other code. Callers must allow for null when the device is
        /// not connected.
        /// </summary>
        public QDriver Driver
        {
            get
            {
                return m_QDriver;
            }
        }

        #region **** Comm ****
        /// <summary>
        /// The caption doubles as the connection state: "连接设备" means closed and "断开设备" means open,
        /// so the compared strings must stay exactly as the designer sets them. On a successful
        /// connect the caption becomes "断开设备".
        /// </summary>
        private void button16_Click(bool bShowDlg)
        {
            // The comparison is against exact caption text. A caption matching neither string
            // makes the click do nothing.
            if (btnConnect.Text == "连接设备")
            {
                // OpenComm first closes anything already open, so a failed attempt leaves both
                // drivers null.
                if (!OpenComm())
                {
                    // Keeps the caption in the closed state after a failed attempt. The dialog is
                    // shown only when the caller asks for it.
                    btnConnect.Text = "连接设备";
                    if (bShowDlg)
                    {
                        MessageBox.Show("连接设备失败");
                    }
                    return;
                }
                btnConnect.Text = "断开设备";
                btnConnect.ForeColor = Color.Green;
            }
            else if (btnConnect.Text == "断开设备")
            {
                CloseComm();
                btnConnect.Text = "连接设备";
                btnConnect.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// All disconnects happen before any dispose, and both fields are then nulled. The null
        /// checks let this run when nothing is open, which OpenComm relies on by calling it first.
        /// </summary>
        private void CloseComm()
        {
            if (m_QDriver != null)
            {
                m_QDriver.Disconnect();
            }
            if (m_QDrivermAdd != null)
            {
                m_QDrivermAdd.Disconnect();
            }
            m_openQDrivermAdd = false;
            if (m_QDriver != null)
            {
                m_QDriver.Dispose();
                m_QDriver = null;
            }
            if (m_QDrivermAdd != null)
            {
                m_QDrivermAdd.Dispose();
                m_QDrivermAdd = null;
            }
        }

        /// <summary>
        /// Returns true when the primary driver connects and one of these holds: the device is not
        /// COM, the additional driver is disabled, or the additional driver also connects. Example:
        /// a COM device with the additional driver enabled whose second Connect fails falls through
        /// to CloseComm and returns false, leaving both drivers null.
        /// </summary>
        private bool OpenComm()
        {
            // CloseComm nulls m_QDriver, so the null check below always succeeds here. Each open
            // therefore builds a fresh driver and re-reads the tid range and receive timeout for
            // the current device type.
            CloseComm();
            Driver.Devtype devtype = Program.sysIni.GetDevtype();
            int comPort = Program.sysIni.GetComPort();
            int bandRate = Program.sysIni.GetCommBandRate();
            if (m_QDriver == null)
            {
                m_QDriver = new QDriver();
                m_QDriver.m_AsynRevCOBJEvent += AsynRevCOBJEventFunc;
                m_QDriver.m_DriverConnetParam.m_maxtid = Program.sysIni.GetMaxTid(devtype);
                m_QDriver.m_DriverConnetParam.m_mintid = Program.sysIni.GetMinTid(devtype);
                // The configured value is taken as milliseconds. For example, 500 becomes a
                // TimeSpan of half a second.
                m_QDriver.m_DriverConnetParam.m_RevMsgTimeSpan = new TimeSpan(0, 0, 0, 0, Program.sysIni.GetQtimeSpan(devtype));
            }
            m_QDriver.SetTest(null);
            if (m_QDriver.Connect(devtype, comPort, bandRate))
            {
                if (devtype == Devtype.COM)
                {
                    // Only COM devices consult the additional-driver setting. For other device
                    // types m_openQDrivermAdd keeps the false value CloseComm gave it.
                    m_openQDrivermAdd = Program.sysIni.GetComPortMaddUsed();
                    if (m_openQDrivermAdd)
                    {
                        if (m_QDrivermAdd == null)
                        {
                            m_QDrivermAdd = new QDriver();
                            m_QDrivermAdd.m_AsynRevCOBJEvent += AsynRevCOBJEventFunc;
                        }
                        m_maddtype = Program.sysIni.GetComPortMadd();
                        DxCategory doType = Program.sysIni.GetComPortMaddDoType();
                        // Vote data from the second driver is delivered only for the biaojue and
                        // yian handling types. For any other type the event is cleared, so no vote
                        // reaches OnRevVoteDataEvent.
                        if (doType == DxCategory.biaojue || doType == DxCategory.yian)
                        {
                            // The null check stops the handler from being added twice to the same
                            // driver.
                            if (m_QDrivermAdd.m_RevVoteDataEvent == null)
                            {
                                m_QDrivermAdd.m_RevVoteDataEvent += OnRevVoteDataEvent;
                            }
                        }
                        else
                        {
                            m_QDrivermAdd.m_RevVoteDataEvent = null;
                        }
                        m_QDrivermAdd.SetTest(null);
                        // The second driver opens the same comPort and bandRate as the primary but
                        // with its own device type. When this Connect fails, execution reaches
                        // CloseComm below.
                        if (m_QDrivermAdd.Connect(m_maddtype, comPort, bandRate))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // With the additional driver disabled, any leftover instance is
                        // disconnected and dropped, and the primary connection alone counts as
                        // success.
                        if (m_QDrivermAdd != null)
                        {
                            m_QDrivermAdd.Disconnect();
                        }
                        m_QDrivermAdd = null;
                        return true;
                    }
                }
                else
                {
                    // Non-COM devices never use the additional driver, so success depends only on
                    // the primary Connect.
                    if (m_QDrivermAdd != null)
                    {
                        m_QDrivermAdd.Disconnect();
                    }
                    return true;
                }
            }
            // Reached when the primary Connect fails or the enabled additional Connect fails. Both
            // drivers are torn down so no half-open state remains.
            CloseComm();
            return false;
        }

        /// <summary>
        /// Must follow a successful OpenComm. The primary driver starts with -1, and the second
        /// driver starts with a value computed from its model, the configured handling type and
        /// sSelect. The second driver is skipped for QWNet devices.
        /// </summary>
        private void StartMtRevData()
        {
            if (m_QDriver == null)
            {
                MessageBox.Show("没有连接硬件!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            m_QDriver.Start(-1);
            if (m_QDriver.DevType != Devtype.QWNet && m_openQDrivermAdd)
            {
                DxCategory doType = Program.sysIni.GetComPortMaddDoType();
                int devModel = rf21x.RF21X_DT_RF219;
                if (m_maddtype == Devtype.RF218)
                {
                    devModel = rf21x.RF21X_DT_RF218;
                }
                int driverQt = DxDriver.GetDxDriverQT(devModel, doType, DxCateSubType.sSelect);
                m_QDrivermAdd.Start(driverQt);
            }
        }

        /// <summary>
        /// Stops the second driver only while it is flagged as open. The null check covers the case
        /// where it was never created.
        /// </summary>
        private void StopMtRevData()
        {
            if (m_QDriver != null)
            {
                m_QDriver.Stop();
            }
            if (m_openQDrivermAdd && m_QDrivermAdd != null)
            {
                m_QDrivermAdd.Stop();
            }
        }
        #endregion

        #region **** Pwpf ListBox ****
        /// <summary>
        /// Tags 0 to 3 identify the four boxes, and DrawItem copies that number into each button's
        /// tag object. Only the two real-time boxes get the MeasureItem handler that sets a fixed
        /// row height. All four share one selection handler, which keeps a single active selection.
        /// </summary>
        private void InitializeComponent_Pwpf_control()
        {
            realtimeShowListbox1.DrawMode = DrawMode.OwnerDrawVariable;
            realtimeShowListbox2.DrawMode = DrawMode.OwnerDrawVariable;
            fenbuShowListBox1.DrawMode = DrawMode.OwnerDrawVariable;
            fenbuShowListBox2.DrawMode = DrawMode.OwnerDrawVariable;
            realtimeShowListbox1.Tag = 0;
            realtimeShowListbox2.Tag = 1;
            fenbuShowListBox1.Tag = 2;
            fenbuShowListBox2.Tag = 3;
            realtimeShowListbox1.DrawItem += realtimeShowListbox_DrawItem;
            realtimeShowListbox1.MeasureItem += realtimeShowListbox_MeasureItem;
            realtimeShowListbox1.SelectedIndexChanged += realtimeShowListbox1_SelectedIndexChanged;
            realtimeShowListbox2.DrawItem += realtimeShowListbox_DrawItem;
            realtimeShowListbox2.MeasureItem += realtimeShowListbox_MeasureItem;
            realtimeShowListbox2.SelectedIndexChanged += realtimeShowListbox1_SelectedIndexChanged;
            fenbuShowListBox1.DrawItem += realtimeShowListbox_DrawItem;
            fenbuShowListBox1.SelectedIndexChanged += realtimeShowListbox1_SelectedIndexChanged;
            fenbuShowListBox2.DrawItem += realtimeShowListbox_DrawItem;
            fenbuShowListBox2.SelectedIndexChanged += realtimeShowListbox1_SelectedIndexChanged;
        }

        /// <summary>
        /// Each saved list fills one box in order: pshow1 and pshow2 go to the two real-time boxes,
        /// pshow3 and pshow4 to the two step boxes.
        /// </summary>
        private void Form1_Load_Pwpf()
        {
            Pwpfcfg cfg = Pwpfcfg.Load();
            foreach (string txt in cfg.pshow1)
            {
                AddPwpfListBoxItem(realtimeShowListbox1, txt);
            }
            foreach (string txt in cfg.pshow2)
            {
                AddPwpfListBoxItem(realtimeShowListbox2, txt);
            }
            foreach (string txt in cfg.pshow3)
            {
                AddPwpfListBoxItem(fenbuShowListBox1, txt);
            }
            foreach (string txt in cfg.pshow4)
            {
                AddPwpfListBoxItem(fenbuShowListBox2, txt);
            }
        }

        private void AddPwpfListBoxItem(ListBox box, string txt)
        {
            Button btn = new Button();
            btn.FlatStyle = FlatStyle.Flat;
            btn.Visible = false;
            btn.Text = txt;
            btn.Click += PwpfListBoxbtn_Click;
            // Starts at 0,0. DrawItem overwrites both values with the real box number and row each
            // time the row is painted.
            btn.Tag = new PwpfListBoxBtnTage(0, 0);
            AddPwpfListBoxItem(box, btn);
        }

        /// <summary>
        /// Also used when moving an existing button between boxes. The button stays hidden until
        /// the target box paints its row.
        /// </summary>
        private void AddPwpfListBoxItem(ListBox box, Button btn)
        {
            btn.Visible = false;
            box.Items.Add(" ");
            box.Controls.Add(btn);
        }

        /// <summary>
        /// Removes the button and its placeholder item at the same index and returns the hidden
        /// button for re-adding elsewhere. Returns null when the index is not below the control
        /// count.
        /// </summary>
        private Button RemovePwpfListBoxItemAt(ListBox box, int index)
        {
            if (index < box.Controls.Count)
            {
                Button btn = (Button)box.Controls[index];
                box.Controls.RemoveAt(index);
                box.Items.RemoveAt(index);
                btn.Visible = false;
                return btn;
            }
            return null;
        }

        /// <summary>
        /// Each paint places the hosted button over its row. The bounds shrink by 3 pixels on each
        /// side and then shift 8 pixels right. Example: row bounds (0,0,200,30) become (3,3,194,24)
        /// and then (11,3,194,24), so the button sits at 11,3 with size 194x24.
        /// </summary>
        private void realtimeShowListbox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.Graphics.FillRectangle(new SolidBrush(e.BackColor), e.Bounds);
            ListBox listBox = (ListBox)sender;
            if (e.Index >= 0 && e.Index < listBox.Controls.Count)
            {
                Button btn = (Button)listBox.Controls[e.Index];
                Rectangle rect = e.Bounds;
                rect.Inflate(-3, -3);
                rect.Offset(8, 0);
                btn.Location = new Point(rect.Left, rect.Top);
                btn.Size = new Size(rect.Width, rect.Height);
                btn.Visible = true;
                // Writes the box's Tag number and the row index into the button's tag object, so
                // the button records where it is currently shown.
                PwpfListBoxBtnTage tage = (PwpfListBoxBtnTage)btn.Tag;
                tage.showidx = (int)listBox.Tag;
                tage.listindex = e.Index;
            }
        }

        /// <summary>
        /// Every row in the real-time boxes gets the same height, PWPHIGHT.
        /// </summary>
        private void realtimeShowListbox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = PWPHIGHT;
        }

        /// <summary>
        /// Keeps a selection in only one box at a time. Setting the old box's SelectedIndex to -1
        /// re-enters this handler with that box as sender, which briefly disables all four buttons.
        /// The outer call then switches the active box and re-enables them for the new selection.
        /// </summary>
        private void realtimeShowListbox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ActiveShowCtrlListBox == null)
            {
                m_ActiveShowCtrlListBox = (ListBox)sender;
            }
            else if (m_ActiveShowCtrlListBox != sender)
            {
                m_ActiveShowCtrlListBox.SelectedIndex = -1;
                m_ActiveShowCtrlListBox = (ListBox)sender;
            }
            if (m_ActiveShowCtrlListBox.SelectedIndex >= 0)
            {
                // Items in the real-time boxes can only move right, and items in the step boxes
                // can only move left. Up and down are enabled for any selected row.
                if (m_ActiveShowCtrlListBox == realtimeShowListbox1 || m_ActiveShowCtrlListBox == realtimeShowListbox2)
                {
                    btnToRight.Enabled = true;
                    btnToLeft.Enabled = false;
                }
                else
                {
                    btnToRight.Enabled = false;
                    btnToLeft.Enabled = true;
                }
                toup.Enabled = true;
                todown.Enabled = true;
                return;
            }
            // With nothing selected, all four move buttons are disabled.
            btnToRight.Enabled = false;
            btnToLeft.Enabled = false;
            toup.Enabled = false;
            todown.Enabled = false;
        }

        /// <summary>
        /// Moves the selected button from real-time box 1 to step box 1, or from real-time box 2 to
        /// step box 2. Both boxes are repainted, the active box is cleared and all four layouts are
        /// saved.
        /// </summary>
        private void btnToRight_Click(object sender, EventArgs e)
        {
            if (m_ActiveShowCtrlListBox == realtimeShowListbox1)
            {
                Button btn = RemovePwpfListBoxItemAt(m_ActiveShowCtrlListBox, m_ActiveShowCtrlListBox.SelectedIndex);
                AddPwpfListBoxItem(fenbuShowListBox1, btn);
                m_ActiveShowCtrlListBox.Refresh();
                fenbuShowListBox1.Refresh();
                m_ActiveShowCtrlListBox = null;
                Pwpfcfg.Save(realtimeShowListbox1, realtimeShowListbox2, fenbuShowListBox1, fenbuShowListBox2);
                CancelShshiXianshi(btn.Text);
                return;
            }
            if (m_ActiveShowCtrlListBox == realtimeShowListbox2)
            {
                Button btn = RemovePwpfListBoxItemAt(m_ActiveShowCtrlListBox, m_ActiveShowCtrlListBox.SelectedIndex);
                AddPwpfListBoxItem(fenbuShowListBox2, btn);
                m_ActiveShowCtrlListBox.Refresh();
                fenbuShowListBox2.Refresh();
                m_ActiveShowCtrlListBox = null;
                Pwpfcfg.Save(realtimeShowListbox1, realtimeShowListbox2, fenbuShowListBox1, fenbuShowListBox2);
                CancelShshiXianshi(btn.Text);
                return;
            }
            MessageBox.Show("请选择需要移除实时显示项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Mirror of btnToRight_Click: moves from step box 1 to real-time box 1, or from step box 2
        /// to real-time box 2, then repaints, clears the active box and saves.
        /// </summary>
        private void btnToLeft_Click(object sender, EventArgs e)
        {
            if (m_ActiveShowCtrlListBox == fenbuShowListBox1)
            {
                Button btn = RemovePwpfListBoxItemAt(m_ActiveShowCtrlListBox, m_ActiveShowCtrlListBox.SelectedIndex);
                AddPwpfListBoxItem(realtimeShowListbox1, btn);
                m_ActiveShowCtrlListBox.Refresh();
                realtimeShowListbox1.Refresh();
                m_ActiveShowCtrlListBox = null;
                Pwpfcfg.Save(realtimeShowListbox1, realtimeShowListbox2, fenbuShowListBox1, fenbuShowListBox2);
                CancelFenbuXianshi(btn.Text);
                return;
            }
            if (m_ActiveShowCtrlListBox == fenbuShowListBox2)
            {
                Button btn = RemovePwpfListBoxItemAt(m_ActiveShowCtrlListBox, m_ActiveShowCtrlListBox.SelectedIndex);
                AddPwpfListBoxItem(realtimeShowListbox2, btn);
                m_ActiveShowCtrlListBox.Refresh();
                realtimeShowListbox2.Refresh();
                m_ActiveShowCtrlListBox = null;
                Pwpfcfg.Save(realtimeShowListbox1, realtimeShowListbox2, fenbuShowListBox1, fenbuShowListBox2);
                CancelFenbuXianshi(btn.Text);
                return;
            }
            MessageBox.Show("请选择需要移除分步显示项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Swaps the texts of the selected button and the one above it. The Button objects stay in
        /// place, so only the command they run changes. The guard stops at the top row.
        /// </summary>
        private void toup_Click(object sender, EventArgs e)
        {
            if (m_ActiveShowCtrlListBox == null || m_ActiveShowCtrlListBox.SelectedIndex == 0)
            {
                return;
            }
            int index = m_ActiveShowCtrlListBox.SelectedIndex;
            Control prevCtrl = m_ActiveShowCtrlListBox.Controls[index - 1];
            Control curCtrl = m_ActiveShowCtrlListBox.Controls[index];
            string txt = prevCtrl.Text;
            prevCtrl.Text = curCtrl.Text;
            curCtrl.Text = txt;
            // Moving the selection keeps it on the item that moved. Because texts were swapped,
            // the saved order reflects the new positions.
            m_ActiveShowCtrlListBox.SelectedIndex = index - 1;
            Pwpfcfg.Save(realtimeShowListbox1, realtimeShowListbox2, fenbuShowListBox1, fenbuShowListBox2);
        }

        /// <summary>
        /// Same swap as toup_Click but with the row below. The guard stops at the last row, whose
        /// index is the control count minus one.
        /// </summary>
        private void todown_Click(object sender, EventArgs e)
        {
            if (m_ActiveShowCtrlListBox == null || m_ActiveShowCtrlListBox.SelectedIndex == m_ActiveShowCtrlListBox.Controls.Count - 1)
            {
                return;
            }
            int index = m_ActiveShowCtrlListBox.SelectedIndex;
            Control nextCtrl = m_ActiveShowCtrlListBox.Controls[index + 1];
            Control curCtrl = m_ActiveShowCtrlListBox.Controls[index];
            string txt = nextCtrl.Text;
            nextCtrl.Text = curCtrl.Text;
            curCtrl.Text = txt;
            m_ActiveShowCtrlListBox.SelectedIndex = index + 1;
            Pwpfcfg.Save(realtimeShowListbox1, realtimeShowListbox2, fenbuShowListBox1, fenbuShowListBox2);
        }

        /// <summary>
        /// A hosted button runs whatever command its current text names, so a text swap changes the
        /// command.
        /// </summary>
        private void PwpfListBoxbtn_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            string cmdtext = btn.Text;
            DoPwpfListBoxCmd(btn, cmdtext);
        }

        /// <summary>
        /// True when the command text appears in either real-time box, by exact comparison against
        /// each hosted button's text.
        /// </summary>
        public bool IsShishiShow(string cmdtxt)
        {
            foreach (Control ctrl in realtimeShowListbox1.Controls)
            {
                if (cmdtxt == ctrl.Text)
                {
                    return true;
                }
            }
            foreach (Control ctrl in realtimeShowListbox2.Controls)
            {
                if (cmdtxt == ctrl.Text)
                {
                    return true;
                }
            }
            return false;
        }

        private void CancelShshiXianshi(string cmdtxt)
        {
        }

        private void CancelFenbuXianshi(string cmdtxt)
        {
        }

        /// <summary>
        /// Dispatches by exact command text to the matching click handler. It passes the hosted
        /// button as sender and null event args, and text that matches none of the commands does
        /// nothing.
        /// </summary>
        public void DoPwpfListBoxCmd(Button btn, string cmdtext)
        {
            if (cmdtext == "最高分")
            {
                button19_Click(btn, null);
                return;
            }
            if (cmdtext == "最低分")
            {
                button20_Click(btn, null);
                return;
            }
            if (cmdtext == "高分变色")
            {
                button28_Click(btn, null);
                return;
            }
            if (cmdtext == "低分变色")
            {
                button29_Click(btn, null);
                return;
            }
            if (cmdtext == "环节分")
            {
                button21_Click(btn, null);
                return;
            }
            if (cmdtext == "明细分")
            {
                button24_Click(btn, null);
                return;
            }
            if (cmdtext == "投票数")
            {
                button34_Click(btn, null);
                return;
            }
            if (cmdtext == "最后得分")
            {
                button26_Click(btn, null);
            }
        }
        #endregion

        #region **** Vote ****
        /// <summary>
        /// Vote settings come from sysIni, and the ids come from selDuixiang, selHuanjie and the
        /// selected detail item. If no detail item is selected, a message is shown and the flag
        /// stays false, so later votes are dropped.
        /// </summary>
        public void Init_NVoteManger()
        {
            m_NvoteManger_init = false;
            int voteTotalCount = Program.sysIni.GetVoteTotalCount();
            string voteRightValue = Program.sysIni.GetVoteRightValue();
            bool voteEnableChange = Program.sysIni.GetVoteEnableChange();
            int hjmxIndex = 0;
            Huanjiemx hjmx = GetSelHjmx(out hjmxIndex);
            if (hjmx == null)
            {
                MessageBox.Show("三键投票模式/字母表决模式初始化失败!\r\n请选择环节明细！");
                return;
            }
            m_NvoteManger.InitVote(voteRightValue, voteEnableChange, voteTotalCount, selDuixiang.id, selHuanjie.id, hjmx.id);
            m_NvoteManger_init = true;
        }

        /// <summary>
        /// Handler for vote data from the additional driver. A vote counts only after
        /// Init_NVoteManger succeeded and while scoring is running. After the vote is pushed, a
        /// positive host id turns the vote count into a score object for that id. That object goes
        /// through AsynRevCOBJEventFunc, the same path as objects received from hardware.
        /// </summary>
        private void OnRevVoteDataEvent(int tid, string data)
        {
            if (!m_NvoteManger_init)
            {
                return;
            }
            if (!bStartPingfeng)
            {
                return;
            }
            m_NvoteManger.PushVote(tid, data);
            int zhurenId = m_NvoteManger.VotePwZhurenID;
            if (zhurenId > 0)
            {
                float score = m_NvoteManger.VoteCountTofc();
                CPWCMD_SORCE_OBJ scoreObj = new CPWCMD_SORCE_OBJ();
                scoreObj.ptype = 35;
                scoreObj.pcmd = 49;
                scoreObj.tid = zhurenId;
                scoreObj.fsorce = score;
                AsynRevCOBJEventFunc(scoreObj);
            }
            // Posted rather than sent, so the window handles the vote count later on its own
            // thread instead of inside this callback.
            Templet.WinApi.PostMessage(Form1Handle, WM_VOTE_COUNT, 0, 0);
        }
        #endregion

        #region **** ON_WM_InitRunEnvironment ****
        /// <summary>
        /// The handler is added before InitRunEnvironment receives the delegate, so any callback
        /// made during initialisation reaches Form1_SetRegAppRight. A nonzero result is only
        /// logged.
        /// </summary>
        void ON_WM_InitRunEnvironment()
        {
            m_SetRegAppRight += Form1_SetRegAppRight;
            int ResInitRunEnvironment_pw = JSPr.RegApp.InitRunEnvironment(m_SetRegAppRight);
            if (ResInitRunEnvironment_pw != 0)
            {
                m_qdXLog.WriteLog(true, String.Format("系统运行环境初始化失败!res={0}\r\n", ResInitRunEnvironment_pw));
            }
        }

        /// <summary>
        /// For WRPDlgexe a modal registration dialog opens on top of this form. For every other
        /// type the licence is queried and the title and app-server button are set from the result.
        /// </summary>
        void Form1_SetRegAppRight(Apptype apptype)
        {
            if (apptype == Apptype.WRPDlgexe)
            {
                try
                {
                    Regfrm dlg = new Regfrm(Apptype.WRPDlgexe);
                    dlg.TopMost = true;
                    dlg.ShowDialog(this);
                }
                catch (Exception oe)
                {
                    this.Text = "明远专家评分系统";
                    btnAppSrv.Enabled = false;
                    m_qdXLog.WriteLog(true, "注册异常：" + oe.Message);
                }
            }
            else
            {
                try
                {
                    UserLinceinfo userLinceinfo = new UserLinceinfo();
                    int size = System.Runtime.InteropServices.Marshal.SizeOf(userLinceinfo);
                    int Res = JSPr.RegApp.GetUserLinceinfo(ref userLinceinfo);
                    // The registered title and the app-server button require both a zero licence
                    // result and the BriveViaStander type. Anything else, including an exception,
                    // shows the unregistered title and disables the button.
                    if (Res == 0 && apptype == Apptype.BriveViaStander)
                    {
                        this.Text = "明远专家评分系统 已注册";
                        btnAppSrv.Enabled = true;
                    }
                    else
                    {
                        this.Text = "明远专家评分系统";
                        btnAppSrv.Enabled = false;
                    }
                }
                catch (Exception oe)
                {
                    this.Text = "明远专家评分系统";
                    btnAppSrv.Enabled = false;
                    m_qdXLog.WriteLog(true, "设置注册异常：" + oe.Message);
                }

            }
        }


        #endregion

        #region **** QWPort ****
        /// <summary>
        /// Handles a gateway error by looking up the connect button for this devkey; TryGetValue
        /// leaves it null if none is registered. The error is then logged and the gateway
        /// disconnected before the dialog opens, so the disconnect is not held up by the modal box.
        /// </summary>
        void OnQDriverErrorEvent(Xcqwify200 sender, int devkey, string msg)
        {
            QWServer netgate = sender.GetQWserver(devkey);
            Button btnConnectNet = null;
            m_Btn_Click_QW200_list.TryGetValue(devkey, out btnConnectNet);
            sender.QDriverDebugPrint("网关错误:" + msg, netgate);
            sender.DisConnectXCQWIYF200_Net(devkey, false);
            if (btnConnectNet != null)
            {
                // Puts the caption back to its not-connected text, so the next click on this
                // button tries to connect again.
                btnConnectNet.Text = "连接网关";
                btnConnectNet.ForeColor = Color.Black;
            }
            MessageBox.Show(this, "网关错误:" + msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion
    }
}

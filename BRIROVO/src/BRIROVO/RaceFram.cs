/*
 * Shows a scoring template in a form and binds the template's named items to value objects that
 * callers then update. LoadTplfile clears every binding and both blinks, loads the file into
 * tempeltPanel, and calls InitTmpValuesObj. InitTmpValuesObj sends each item to a judge, Huanjie,
 * mx, Mingci or counter field or slot, based on the prefix and numbers in its nameid. Callers then
 * use the Show*, Update*_static and Update*_dy methods: these set visibility, set a bar straight
 * to its value, or arm the bar to grow, and each _dy call moves the armed bars one step. Two
 * timers blink the 评委N评分 item of one Pingwei each for the maximum and minimum. PostUpdatePanel
 * posts a private window message, and WndProc turns that message into a panel repaint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace BRIROVO
{
    /// <summary>
    /// Borderless, maximized form with no taskbar button. Its only control is tempeltPanel, which
    /// fills the client area. Every displayed value lives in a template item that one of the fields
    /// below is bound to.
    /// </summary>
    public class RaceFram : Form
    {
        /// <summary>
        /// Private message id posted by PostUpdatePanel and matched in WndProc; every other message
        /// goes to the base handler.
        /// </summary>
        private const int WM_PostUpdatePanel = 9913;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Window handle captured in the Load handler for PostUpdatePanel; it stays IntPtr.Zero
        /// until the form has loaded.
        /// </summary>
        IntPtr thisHandle = IntPtr.Zero;

        public Templet.TempeltPanel tempeltPanel;
        /// <summary>
        /// Blink timers for the maximum and minimum 评委N评分 objects. Being WinForms timers, their
        /// ticks run on the UI thread. Their interval is set in FlashPingweipingfenMax/Min.
        /// </summary>
        private System.Windows.Forms.Timer maxPingweipingfentimer;
        private System.Windows.Forms.Timer minPingweipingfentimer;

        /// <summary>
        /// Supplies the parentfrm Pingwei and Huanjie lists read when a template is bound, and the
        /// current Huanjie used to number the 环节分0(柱状图) bar.
        /// </summary>
        private RaceFramImpl impl;

        /// <summary>
        /// Single-item bindings, each set when the loaded template contains the matching name.
        /// </summary>
        public DuixiangValuesObj duixiangValues;
        public HjZhuziValueObj m_currentHjfenZhuzi;
        public Templet.TempeltItem CurrentHjzuiHouDengfenValues_name;
        public HjZuiHouDengfenValuesObj CurrentHjzuiHouDengfenValues;
        public ZuiHouDefenValuesObj zuiHouDefenValuesObj;
        public ZuiHouDefenValuesZhuziObj m_ZuiHouDefenValuesZhuziObj;
        public MingciValueObj ZuifenMingci;

        /// <summary>
        /// Bound to the 总人数, 已按数, 未按数, 最高分 and 最低分 items; LoadTplfile nulls all five before a new
        /// template is bound.
        /// </summary>
        public OlyValue m_totlalPw;
        public OlyValue m_pressPw;
        public OlyValue m_noPressPw;
        public OlyValue m_maxScore;
        public OlyValue m_minScore;

        /// <summary>
        /// LoadTplfile refills both lists with one null slot per Pingwei in parentfrm.PingweiList.
        /// Slot i holds the object bound to the template item numbered i+1, and it stays null when
        /// the template has no such item.
        /// </summary>
        public List<PingweiValuesObj> pingweiValuesObjList = new List<PingweiValuesObj>();
        public List<PingweipingfenValuesObj> pingweipingfenValuesObjList = new List<PingweipingfenValuesObj>();
        /// <summary>
        /// One slot per Huanjie in parentfrm.HuanjieList. Slot i holds the 环节分N object for N = i+1,
        /// and the _name list holds the matching 环节名称N item. Number 0 goes to the Current fields
        /// instead.
        /// </summary>
        public List<HjZuiHouDengfenValuesObj> HjzuiHouDengfenValuesObjList = new List<HjZuiHouDengfenValuesObj>();
        public List<Templet.TempeltItem> HjzuiHouDengfenValuesObjList_name = new List<Templet.TempeltItem>();
        public List<HjZhuziValueObj> m_HjfenZhuziList = new List<HjZhuziValueObj>();
        /// <summary>
        /// Bars named 明细分H-M(柱状图), grouped under the number H exactly as written in the name (so
        /// 1-based). Each list holds the bars for every M with that H.
        /// </summary>
        public Dictionary<int, List<MXZhuziValueObj>> m_MXfenZhuziList = new Dictionary<int, List<MXZhuziValueObj>>();
        /// <summary>
        /// HJmingcilist holds 名次N items and Mxmingcilist holds 名次N-M items. Both store N-1 and M-1,
        /// and the first list stores -1 in place of M-1.
        /// </summary>
        public List<MingciValueObj> HJmingcilist = new List<MingciValueObj>();
        public List<MingciValueObj> Mxmingcilist = new List<MingciValueObj>();

        /// <summary>
        /// Template colours of the 最高分 and 最低分 items, captured at bind time so the Reset*ScoreColor
        /// methods can restore them. They stay Orange when the template has no such item.
        /// </summary>
        Color m_ShowMaxScoreColorTempin = Color.Orange;
        Color m_ShowminScoreColorTempin = Color.Orange;

        /// <summary>
        /// Items named 对象[D]环节[H] go to the first list, and 对象[D]...最后分 items go to the second.
        /// m_VoteResultZhs holds every 投票结果(柱状图) item.
        /// </summary>
        public List<DxfenZhuValueObj> m_Dxfen_zh_hj = new List<DxfenZhuValueObj>();
        public List<DxfenZhuValueObj> m_Dxfen_zh_zh = new List<DxfenZhuValueObj>();
        public List<VoteZhuValueObj> m_VoteResultZhs = new List<VoteZhuValueObj>();

        /// <summary>
        /// Sets both blinks to a frequency of 2 and a length of 3. FlashPingweipingfenMax/Min turn
        /// these into a 500 ms interval and a stop after 6 reappearances. Item selection on the
        /// panel is switched off, so the panel only displays.
        /// </summary>
        public RaceFram(RaceFramImpl impl)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            tempeltPanel.SelectItemEnable = false;
            this.impl = impl;
            IniMaxScoreFlushFrequency = 2;
            IniMaxScoreFlushSeconds = 3;
            IniMinScoreFlushFrequency = 2;
            IniMinScoreFlushSeconds = 3;
        }

        private void RaceFram_Load(object sender, EventArgs e)
        {
            // Reading Handle makes the window handle exist and stores it for PostUpdatePanel.
            thisHandle = this.Handle;
        }

        protected override void Dispose(bool disposing)
        {
            // The two timers were created inside the components container, so disposing it
            // releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tempeltPanel = new Templet.TempeltPanel();
            this.maxPingweipingfentimer = new System.Windows.Forms.Timer(this.components);
            this.minPingweipingfentimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tempeltPanel
            // 
            this.tempeltPanel.AutoScroll = true;
            this.tempeltPanel.Category = null;
            this.tempeltPanel.Comments = null;
            this.tempeltPanel.CurrentTmpType = 0;
            this.tempeltPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tempeltPanel.Location = new System.Drawing.Point(0, 0);
            this.tempeltPanel.Name = "tempeltPanel";
            this.tempeltPanel.SelectItemEnable = true;
            this.tempeltPanel.Selid = -1;
            this.tempeltPanel.Size = new System.Drawing.Size(826, 619);
            this.tempeltPanel.TabIndex = 24;
            // 
            // maxPingweipingfentimer
            // 
            this.maxPingweipingfentimer.Tick += new System.EventHandler(this.maxPingweipingfentimer_Tick);
            // 
            // minPingweipingfentimer
            // 
            this.minPingweipingfentimer.Tick += new System.EventHandler(this.minPingweipingfentimer_Tick);
            // 
            // RaceFram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 619);
            this.Controls.Add(this.tempeltPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RaceFram";
            this.ShowInTaskbar = false;
            this.Text = "RaceFram";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.RaceFram_Load);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Clears every binding and both blinks, resets the panel to a black background with no
        /// image, then loads stplfile. On success InitTmpValuesObj binds the new items and true is
        /// returned; on failure a message box is shown and false is returned, with the bindings
        /// left cleared.
        /// </summary>
        public bool LoadTplfile(string stplfile)
        {
            duixiangValues = null;

            List<Pingwei> pwlist = impl.parentfrm.PingweiList;

            //全局参数初始化
            pingweiValuesObjList.Clear();
            pingweipingfenValuesObjList.Clear();
            // Pre-filling with null lets InitTmpValuesObj assign by index whatever order the items
            // come in. A Pingwei count of 0 leaves both lists empty, so no 评委 item binds.
            for (int i = 0; i < pwlist.Count; i++)
            {
                pingweiValuesObjList.Add(null);
                pingweipingfenValuesObjList.Add(null);
            }

            List<Huanjie> hjlist = impl.parentfrm.HuanjieList;

            HjzuiHouDengfenValuesObjList.Clear();
            HjzuiHouDengfenValuesObjList_name.Clear();
            for (int i = 0; i < hjlist.Count; i++)
            {
                HjzuiHouDengfenValuesObjList.Add(null);
                HjzuiHouDengfenValuesObjList_name.Add(null);
            }
            CurrentHjzuiHouDengfenValues = null;
            m_HjfenZhuziList.Clear();
            m_currentHjfenZhuzi = null;
            m_MXfenZhuziList.Clear();
            zuiHouDefenValuesObj = null;
            HJmingcilist.Clear();
            Mxmingcilist.Clear();
            ZuifenMingci = null;

            m_totlalPw = null;
            m_pressPw = null;
            m_noPressPw = null;
            m_maxScore = null;
            m_minScore = null;

            m_Dxfen_zh_hj.Clear();
            m_Dxfen_zh_zh.Clear();
            m_VoteResultZhs.Clear();


            // The timers are stopped and the blink targets nulled before the panel is cleared. A
            // tick still pending then finds no target and touches no item of the old template.
            maxPingweipingfentimer.Stop();
            maxPingweipingfenValuesObj_flush = null;
            minPingweipingfentimer.Stop();
            minPingweipingfenValuesObj_flush = null;

            tempeltPanel.ClearAllTempeltItem();
            tempeltPanel.SetTempletBackGroundColor(Color.Black);
            tempeltPanel.SetTempletBackGroundImage("");

            // Items are bound only when LoasAs reports that the file loaded.
            if (tempeltPanel.LoasAs(stplfile))
            {
                InitTmpValuesObj();
                return true;
            }
            MessageBox.Show("加载失败");
            return false;
        }
        /// <summary>
        /// Ends both blinks and makes the blinked item visible again if a blink left it hidden. It
        /// then restores the 最高分 and 最低分 colours and undoes both colour helpers. Only Visible is
        /// changed here; unlike the Flash methods, no UpdateTemp call follows.
        /// </summary>
        public void ResetInitTemplete()
        {
            if (maxPingweipingfenValuesObj_flush != null)
            {
                maxPingweipingfentimer.Stop();
                // Index 0 of PingfenmxTempList is the item the timers blink. These checks cover
                // objects that have no such list or no item at index 0.
                if (maxPingweipingfenValuesObj_flush.PingfenmxTempList != null && maxPingweipingfenValuesObj_flush.PingfenmxTempList[0] != null)
                {
                    if (!maxPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible)
                    {
                        maxPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible = true;
                    }
                }
                maxPingweipingfenValuesObj_flush = null;

            }
            if (minPingweipingfenValuesObj_flush != null)
            {
                minPingweipingfentimer.Stop();
                if (minPingweipingfenValuesObj_flush.PingfenmxTempList != null && minPingweipingfenValuesObj_flush.PingfenmxTempList[0] != null)
                {
                    if (!minPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible)
                    {
                        minPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible = true;
                    }
                }
                minPingweipingfenValuesObj_flush = null;
            }
            ResetShowMaxScoreColor();
            ResetShowMinScoreColor();

            Recover_FlashPingweipingfenMinColor();
            Recover_FlashPingweipingfenMaxColor();
        }

        /// <summary>
        /// PostMessage queues the request and returns at once, so the repaint runs later on the
        /// form's own thread, after the messages already queued. Each post causes one UpdatePanel
        /// call.
        /// </summary>
        public void PostUpdatePanel()
        {
            Templet.WinApi.PostMessage(thisHandle, WM_PostUpdatePanel, 0, 0);
        }

        /// <summary>
        /// Binds each loaded item to a value object according to its nameid. Each branch matches
        /// one name pattern, parses the numbers in it, and stores the object in the matching field
        /// or slot. A name that fails to parse, or whose number is out of range, is skipped, and
        /// the try blocks swallow any exception from parsing. When several items share a
        /// single-item name, the last one wins.
        /// </summary>
        void InitTmpValuesObj()
        {
            List<Pingwei> pwlist = impl.parentfrm.PingweiList;
            List<Huanjie> hjlist = impl.parentfrm.HuanjieList;

            List<Templet.TempeltItem> items = tempeltPanel.GetTempeltItems();
            for (int i = 0; i < items.Count; i++)
            {
                // 对象 matches only exactly; names that start with 对象[ fall through to the final
                // else.
                if (items[i].nameid == "对象")
                {
                    duixiangValues = new DuixiangValuesObj();
                    duixiangValues.AttchtlpItem(items[i]);
                }
                else if (items[i].nameid.IndexOf("评委") == 0)
                {
                    // For 评委3评分, the two-character prefix and suffix are cut off: Substring(2,
                    // 5-4) gives "3", and the object lands in slot 2 with pwlist[2]. 评委12评分 gives
                    // "12" and slot 11.
                    if (items[i].nameid.IndexOf("评分") > 0)
                    {
                        try
                        {
                            string s01 = items[i].nameid.Substring(2, items[i].nameid.Length - 4);
                            int idx;
                            if (int.TryParse(s01, out idx))
                            {
                                idx--;
                                if (idx >= 0 && idx < pingweipingfenValuesObjList.Count)
                                {
                                    // pwlist has the same length as the slot list, so the same idx
                                    // selects the matching Pingwei.
                                    PingweipingfenValuesObj obj = new PingweipingfenValuesObj(pwlist[idx]);
                                    obj.AttchtlpItem(items[i]);
                                    pingweipingfenValuesObjList[idx] = obj;
                                }
                            }
                        }
                        catch { }
                        continue;
                    }
                    try
                    {
                        // For plain 评委N, everything after the two-character prefix must parse, so
                        // 评委4 fills slot 3. Any other text after the number makes TryParse fail
                        // and the item is skipped.
                        string s01 = items[i].nameid.Substring(2, items[i].nameid.Length - 2);
                        int idx;
                        if (int.TryParse(s01, out idx))
                        {
                            idx--;
                            if (idx >= 0 && idx < pingweiValuesObjList.Count)
                            {
                                PingweiValuesObj o = new PingweiValuesObj();
                                o.AttchtlpItem(items[i]);
                                pingweiValuesObjList[idx] = o;
                            }
                        }
                    }
                    catch { }

                    continue;
                }
                else if (items[i].nameid.IndexOf("环节分") == 0)
                {
                    // nidx > 3 requires at least one character between 环节分 and the bar marker.
                    // 环节分3(柱状图) yields "3" and joins m_HjfenZhuziList with hjidx 3. 环节分0(柱状图)
                    // becomes the single current bar. Only items of BarType are taken, and
                    // negative numbers are ignored.
                    int nidx = items[i].nameid.IndexOf("(柱状图)");
                    if (nidx > 3)
                    {
                        if (items[i].type == Templet.TempeltItemType.BarType)
                        {
                            //环节分3(柱状图)
                            string s1 = items[i].nameid.Substring(3, nidx - 3);
                            int x1;
                            if (int.TryParse(s1, out x1))
                            {
                                if (x1 == 0)
                                {
                                    HjZhuziValueObj obj1 = new HjZhuziValueObj();
                                    obj1.hjidx = x1;
                                    Templet.TempeltItemZF tzf = (Templet.TempeltItemZF)items[i];
                                    obj1.AttchtlpItem(items[i]);
                                    m_currentHjfenZhuzi = obj1;
                                }
                                else if (x1 >= 1)
                                {
                                    HjZhuziValueObj obj1 = new HjZhuziValueObj();
                                    obj1.hjidx = x1;
                                    Templet.TempeltItemZF tzf = (Templet.TempeltItemZF)items[i];
                                    obj1.AttchtlpItem(items[i]);
                                    m_HjfenZhuziList.Add(obj1);
                                }
                            }
                        }
                    }
                    else
                    {

                        // Without the bar marker, the rest of the name after 环节分 must be a number.
                        // 环节分2 fills slot 1, 环节分0 becomes CurrentHjzuiHouDengfenValues, and
                        // numbers above the Huanjie count are dropped. The object is created here
                        // with a null Huanjie.
                        try
                        {
                            string s01 = items[i].nameid.Substring(3, items[i].nameid.Length - 3);
                            int idx;
                            if (int.TryParse(s01, out idx))
                            {
                                if (idx > 0 && idx <= HjzuiHouDengfenValuesObjList.Count)
                                {
                                    HjZuiHouDengfenValuesObj o = new HjZuiHouDengfenValuesObj(null);
                                    o.AttchtlpItem(items[i]);
                                    HjzuiHouDengfenValuesObjList[idx - 1] = o;
                                }
                                else if (idx == 0)
                                {
                                    HjZuiHouDengfenValuesObj o = new HjZuiHouDengfenValuesObj(null);
                                    o.AttchtlpItem(items[i]);
                                    CurrentHjzuiHouDengfenValues = o;
                                }
                            }
                        }
                        catch { }
                    }
                }
                else if (items[i].nameid.IndexOf("环节名称") == 0)
                {
                    try
                    {
                        // Same numbering as 环节分N, except that the four-character prefix is cut off
                        // and the raw template item is stored rather than a value object.
                        string s01 = items[i].nameid.Substring(4, items[i].nameid.Length - 4);
                        int idx;
                        if (int.TryParse(s01, out idx))
                        {
                            if (idx > 0 && idx <= HjzuiHouDengfenValuesObjList_name.Count)
                            {
                                HjzuiHouDengfenValuesObjList_name[idx - 1] = items[i];
                            }
                            else if (idx == 0)
                            {
                                CurrentHjzuiHouDengfenValues_name = items[i];
                            }
                        }
                    }
                    catch { }
                }
                else if (items[i].nameid.IndexOf("最后得分") == 0)
                {
                    // A 最后得分 name that contains the bar marker binds the bar object; any other
                    // binds the text object. Only the last item of each kind is kept.
                    if (items[i].nameid.IndexOf("(柱状图)") > 0)
                    {
                        m_ZuiHouDefenValuesZhuziObj = new ZuiHouDefenValuesZhuziObj();
                        m_ZuiHouDefenValuesZhuziObj.AttchtlpItem(items[i]);
                    }
                    else
                    {
                        zuiHouDefenValuesObj = new ZuiHouDefenValuesObj();
                        zuiHouDefenValuesObj.AttchtlpItem(items[i]);

                    }
                }
                else if (items[i].nameid.IndexOf("名次") == 0 && items[i].nameid != "名次All")
                {

                    try
                    {
                        // A '-' at index 3 or later marks the two-number form. 名次2-3 has '-' at 3,
                        // which gives 2 and 3 and stores MingciValueObj(1, 2) in Mxmingcilist. 名次2
                        // has no '-' and becomes (1, -1) in HJmingcilist. A continue inside the
                        // try still moves on to the next item.
                        int nidx = items[i].nameid.IndexOf('-');
                        if (nidx >= 3)
                        {
                            string s01 = items[i].nameid.Substring(2, nidx - 2);
                            int idx;
                            if (!int.TryParse(s01, out idx))
                            {
                                continue;
                            }
                            s01 = items[i].nameid.Substring(nidx + 1, items[i].nameid.Length - nidx - 1);
                            int idx2;
                            if (!int.TryParse(s01, out idx2))
                            {
                                continue;
                            }
                            MingciValueObj o = new MingciValueObj(idx - 1, idx2 - 1);
                            o.AttchtlpItem(items[i]);
                            Mxmingcilist.Add(o);
                        }
                        else
                        {
                            string s01 = items[i].nameid.Substring(2, items[i].nameid.Length - 2);
                            int idx;
                            if (!int.TryParse(s01, out idx))
                            {
                                continue;
                            }

                            MingciValueObj o = new MingciValueObj(idx - 1, -1);
                            o.AttchtlpItem(items[i]);
                            HJmingcilist.Add(o);
                        }
                    }
                    catch { }
                }
                else if (items[i].nameid == "名次All")
                {
                    // 名次All is kept out of the branch above and is bound as MingciValueObj(-1,
                    // -1).
                    ZuifenMingci=new MingciValueObj(-1, -1);
                    ZuifenMingci.AttchtlpItem(items[i]);
                }
                else if (items[i].nameid == "总人数")
                {
                    m_totlalPw = new OlyValue();
                    m_totlalPw.AttchtlpItem(items[i]);
                }
                else if (items[i].nameid == "已按数")
                {
                    m_pressPw = new OlyValue();
                    m_pressPw.AttchtlpItem(items[i]);
                }
                else if (items[i].nameid == "未按数")
                {
                    m_noPressPw = new OlyValue();
                    m_noPressPw.AttchtlpItem(items[i]);
                }
                else if (items[i].nameid == "最高分")
                {
                    // The 最高分 and 最低分 items start hidden. Their template colour is saved here,
                    // before any Set*ScoreColor call can change it.
                    m_maxScore = new OlyValue();
                    m_maxScore.AttchtlpItem(items[i]);
                    m_maxScore.TempeltItem.Visible = false;
                    this.m_ShowMaxScoreColorTempin = m_maxScore.TempeltItem.fColor;
                }
                else if (items[i].nameid == "最低分")
                {
                    m_minScore = new OlyValue();
                    m_minScore.AttchtlpItem(items[i]);
                    m_minScore.TempeltItem.Visible = false;
                    this.m_ShowminScoreColorTempin = m_minScore.TempeltItem.fColor;
                }
                else
                {
                    // For 对象[1]环节[2], the first ']' searched from index 2 is at 4, so Substring(3,
                    // 1) gives D = 1. Then 环节[ is found at 5, the number starts at 8, and the ']'
                    // at 9 gives H = 2, which adds DxfenZhuValueObj(1, 2) to m_Dxfen_zh_hj.
                    // Brackets that are empty or not numeric skip the item.
                    if (items[i].nameid.IndexOf("对象[") == 0)
                    {
                        Templet.TempeltItem item = items[i];
                        int duiid = 0;
                        int hjid = 0;
                        //对象[1]环节[2]
                        int lastidx = item.nameid.IndexOf("]", 2);
                        if (lastidx > 3)
                        {
                            string s1 = item.nameid.Substring(3, lastidx - 3);
                            if (!int.TryParse(s1, out duiid))
                            {
                                continue;
                            }
                            lastidx = item.nameid.IndexOf("环节[", lastidx + 1);
                            if (lastidx > 0)
                            {
                                lastidx += 3;
                                int n3 = item.nameid.IndexOf(']', lastidx);
                                if (n3 <= lastidx)
                                {
                                    continue;
                                }
                                s1 = item.nameid.Substring(lastidx, n3 - lastidx);
                                if (!int.TryParse(s1, out hjid))
                                {
                                    continue;
                                }
                                DxfenZhuValueObj o = new DxfenZhuValueObj(duiid, hjid);
                                o.AttchtlpItem(item);
                                m_Dxfen_zh_hj.Add(o);
                                continue;

                            }
                            // Reached when no 环节[ follows. lastidx is then -1, so the search for
                            // 最后分 starts at index 0. 对象[1]最后分 joins m_Dxfen_zh_zh with hjid still
                            // 0.
                            lastidx = item.nameid.IndexOf("最后分", lastidx + 1);
                            if (lastidx > 0)
                            {
                                DxfenZhuValueObj o = new DxfenZhuValueObj(duiid, hjid);
                                o.AttchtlpItem(item);
                                m_Dxfen_zh_zh.Add(o);
                                continue;
                            }

                        }

                    }


                    // Every item whose name starts with 投票结果(柱状图) is collected; no number is
                    // parsed.
                    if (items[i].nameid.IndexOf("投票结果(柱状图)") == 0)
                    {
                        Templet.TempeltItem item = items[i];
                        VoteZhuValueObj o = new VoteZhuValueObj();
                        o.AttchtlpItem(item);
                        m_VoteResultZhs.Add(o);
                        continue;
                    }

                    if (items[i].nameid.IndexOf("明细分") == 0)
                    {
                        //柱状图
                        int nidx = items[i].nameid.IndexOf("(柱状图)");
                        // nidx >= 6 requires room for H-M between 明细分 and the marker. 明细分3-3(柱状图)
                        // yields "3-3", which splits into hjidx 3 and mxidx 3, and the bar is
                        // appended to the list under key 3, created on first use. Anything other
                        // than exactly two numeric parts is skipped.
                        if (nidx >= 6 && items[i].type == Templet.TempeltItemType.BarType)
                        {
                            //明细分3-3(柱状图)

                            string s1 = items[i].nameid.Substring(3, nidx - 3);
                            string[] strs = s1.Split(new char[] { '-' });
                            int hjidx, mxidx;
                            if (strs != null && strs.Length == 2 && int.TryParse(strs[0], out hjidx) && int.TryParse(strs[1], out mxidx))
                            {
                                MXZhuziValueObj obj1 = new MXZhuziValueObj();
                                obj1.hjidx = hjidx;
                                obj1.mxidx = mxidx;
                                Templet.TempeltItemZF tzf = (Templet.TempeltItemZF)items[i];
                                obj1.AttchtlpItem(items[i]);
                                List<MXZhuziValueObj> mxzhlist;
                                if (m_MXfenZhuziList.TryGetValue(hjidx, out mxzhlist))
                                {
                                    mxzhlist.Add(obj1);
                                }
                                else
                                {
                                    mxzhlist = new List<MXZhuziValueObj>();
                                    m_MXfenZhuziList.Add(hjidx, mxzhlist);
                                    mxzhlist.Add(obj1);
                                }

                            }

                        }

                    }

                }
            }

        }


        /// <summary>
        /// Linear search over the bound 评委N评分 objects. Empty slots are skipped, the first object
        /// whose Pingwei.aid equals pwaid is returned, and null is returned when none matches.
        /// </summary>
        public PingweipingfenValuesObj FindPingweipingfenValuesObjByPwaid(int pwaid)
        {
            for (int i = 0; i < pingweipingfenValuesObjList.Count; i++)
            {
                if (pingweipingfenValuesObjList[i] != null)
                {
                    if (pingweipingfenValuesObjList[i].Pingwei.aid == pwaid)
                    {
                        return pingweipingfenValuesObjList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Length and rate of the maximum blink, set only by the constructor. The frequency divides
        /// 1000 to give the timer interval, so it must not be 0.
        /// </summary>
        private int IniMaxScoreFlushSeconds
        {
            get;
            set;
        }
        private int IniMaxScoreFlushFrequency
        {
            get;
            set;
        }
        /// <summary>
        /// Each tick toggles PingfenmxTempList[0] and counts only the ticks that make it visible,
        /// so the timer always stops with the item showing. With the constructor's values, ticks
        /// come every 500 ms and the blink stops at the sixth reappearance, after 12 ticks or about
        /// 6 seconds. The repaint targets the object's TempeltItem and is skipped while the panel
        /// is hidden.
        /// </summary>
        private void maxPingweipingfentimer_Tick(object sender, EventArgs e)
        {
            if (maxPingweipingfenValuesObj_flush != null && maxPingweipingfenValuesObj_flush.PingfenmxTempList[0] != null)
            {
                maxPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible = !maxPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible;
                if (maxPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible)
                {
                    maxPwpfScoreTickCount++;
                }
                if (tempeltPanel.Visible)
                {
                    tempeltPanel.UpdateTemp(maxPingweipingfenValuesObj_flush.TempeltItem);
                }
                if (maxPwpfScoreTickCount >= maxPwpfScoreFlushCount)
                {
                    maxPingweipingfentimer.Stop();
                }
            }

        }

        /// <summary>
        /// Target of the current maximum blink; while it is null, ticks do nothing.
        /// </summary>
        private PingweipingfenValuesObj maxPingweipingfenValuesObj_flush;
        /// <summary>
        /// Number of ticks that made the item visible, and the count at which the blink stops.
        /// </summary>
        private int maxPwpfScoreTickCount;
        private int maxPwpfScoreFlushCount;
        /// <summary>
        /// Starts the blink on the 评委N评分 object of Pingwei pwaid. The counter is reset first, so a
        /// second call for the same Pingwei restarts a full blink. Switching to another Pingwei
        /// makes the previous target visible again and repaints it if the blink had left it hidden.
        /// If pwaid has no bound object, the target becomes null and the timer stays stopped.
        /// </summary>
        public void FlashPingweipingfenMax(int pwaid)
        {
            maxPingweipingfentimer.Stop();
            maxPingweipingfentimer.Interval = 1000 / IniMaxScoreFlushFrequency;
            maxPwpfScoreTickCount = 0;
            maxPwpfScoreFlushCount = this.IniMaxScoreFlushSeconds * this.IniMaxScoreFlushFrequency;
            PingweipingfenValuesObj obj1 = null;
            if (maxPingweipingfenValuesObj_flush != null)
            {
                if (this.maxPingweipingfenValuesObj_flush.Pingwei.aid == pwaid)
                {
                    maxPingweipingfentimer.Start();
                    return;
                }
                else
                {
                    obj1 = maxPingweipingfenValuesObj_flush;
                }
            }
            this.maxPingweipingfenValuesObj_flush = FindPingweipingfenValuesObjByPwaid(pwaid);
            if (this.maxPingweipingfenValuesObj_flush != null)
            {
                maxPingweipingfentimer.Start();
            }
            if (obj1 != null)
            {
                if (obj1.PingfenmxTempList[0] != null)
                {
                    if (!obj1.PingfenmxTempList[0].Visible)
                    {
                        obj1.PingfenmxTempList[0].Visible = true;
                        if (tempeltPanel.Visible)
                        {
                            tempeltPanel.UpdateTemp(obj1.TempeltItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Created on first use with a label string; Recover_FlashPingweipingfenMaxColor does
        /// nothing until it exists.
        /// </summary>
        ChagePwweipingTmpColorAssistant m_chagePingweipfMaxTmpColor;
        /// <summary>
        /// Hands the colouring to the helper; ResetInitTemplete undoes it through the Recover
        /// method below.
        /// </summary>
        public void FlashPingweipingfenMaxColor(int[] pwaids, int mxidx, Color clr)
        {
            if (m_chagePingweipfMaxTmpColor == null)
            {
                m_chagePingweipfMaxTmpColor = new ChagePwweipingTmpColorAssistant(this, "最高分助手变色");
            }
            m_chagePingweipfMaxTmpColor.FlashPingweipingfenColor(pwaids, mxidx, clr);
        }

        public void Recover_FlashPingweipingfenMaxColor()
        {
            if (m_chagePingweipfMaxTmpColor == null)
            {
                return;
            }
            m_chagePingweipfMaxTmpColor.Recover_FlashPingweipingfenColor();
        }

        /// <summary>
        /// Separate instance from the maximum helper, so each colouring can be recovered on its
        /// own.
        /// </summary>
        ChagePwweipingTmpColorAssistant m_chagePingweipfMinTmpColor;
        public void FlashPingweipingfenMinColor(int[] pwaids, int mxidx, Color clr)
        {
            if (m_chagePingweipfMinTmpColor == null)
            {
                m_chagePingweipfMinTmpColor = new ChagePwweipingTmpColorAssistant(this, "最低分助手变色");
            }
            m_chagePingweipfMinTmpColor.FlashPingweipingfenColor(pwaids, mxidx, clr);
        }

        public void Recover_FlashPingweipingfenMinColor()
        {
            if (m_chagePingweipfMinTmpColor == null)
            {
                return;
            }
            m_chagePingweipfMinTmpColor.Recover_FlashPingweipingfenColor();
        }

        /// <summary>
        /// Minimum-blink counterparts of the settings above, also set to 3 and 2 by the
        /// constructor.
        /// </summary>
        private int IniMinScoreFlushSeconds
        {
            get;
            set;
        }
        private int IniMinScoreFlushFrequency
        {
            get;
            set;
        }
        /// <summary>
        /// Same toggle-and-count logic as the maximum tick, with its own target and counters, so
        /// both blinks can run at the same time.
        /// </summary>
        private void minPingweipingfentimer_Tick(object sender, EventArgs e)
        {
            if (this.minPingweipingfenValuesObj_flush != null && minPingweipingfenValuesObj_flush.PingfenmxTempList[0] != null)
            {
                minPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible = !minPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible;
                if (minPingweipingfenValuesObj_flush.PingfenmxTempList[0].Visible)
                {
                    minPwpfScoreTickCount++;
                }
                if (tempeltPanel.Visible)
                {
                    tempeltPanel.UpdateTemp(minPingweipingfenValuesObj_flush.TempeltItem);
                }
                if (minPwpfScoreTickCount >= minPwpfScoreFlushCount)
                {
                    minPingweipingfentimer.Stop();
                }
            }
        }

        private PingweipingfenValuesObj minPingweipingfenValuesObj_flush;
        private int minPwpfScoreTickCount;
        private int minPwpfScoreFlushCount;
        /// <summary>
        /// Mirrors FlashPingweipingfenMax for the minimum blink, using the minimum timer, target
        /// and counters.
        /// </summary>
        public void FlashPingweipingfenMin(int pwaid)
        {
            minPingweipingfentimer.Stop();
            minPingweipingfentimer.Interval = 1000 / IniMinScoreFlushFrequency;
            minPwpfScoreTickCount = 0;
            minPwpfScoreFlushCount = this.IniMinScoreFlushSeconds * this.IniMinScoreFlushFrequency;
            PingweipingfenValuesObj obj1 = null;
            if (minPingweipingfenValuesObj_flush != null)
            {
                if (this.minPingweipingfenValuesObj_flush.Pingwei.aid == pwaid)
                {
                    minPingweipingfentimer.Start();
                    return;
                }
                else
                {
                    obj1 = minPingweipingfenValuesObj_flush;
                }
            }
            this.minPingweipingfenValuesObj_flush = FindPingweipingfenValuesObjByPwaid(pwaid);
            if (this.minPingweipingfenValuesObj_flush != null)
            {
                minPingweipingfentimer.Start();
            }

            if (obj1 != null)
            {
                if (!obj1.PingfenmxTempList[0].Visible)
                {
                    obj1.PingfenmxTempList[0].Visible = true;
                    if (tempeltPanel.Visible)
                    {
                        tempeltPanel.UpdateTemp(obj1.TempeltItem);
                    }
                }
            }
        }

        /// <summary>
        /// Calls ShowMxzf on the slot whose Huanjie.aid matches hj, or on every slot that has a
        /// Huanjie when hj is null. Slots without a Huanjie are never reached.
        /// CurrentHjzuiHouDengfenValues is updated in both cases.
        /// </summary>
        public void ShowHjZhfen(Huanjie hj, bool bshow)
        {
            if (HjzuiHouDengfenValuesObjList == null)
            {
                return;
            }
            if (hj == null)
            {
                for (int i = 0; i < HjzuiHouDengfenValuesObjList.Count; i++)
                {
                    if (HjzuiHouDengfenValuesObjList[i] != null && HjzuiHouDengfenValuesObjList[i].Huanjie != null)
                    {
                        HjzuiHouDengfenValuesObjList[i].ShowMxzf(bshow);
                    }
                }
            }
            else
            {
                for (int i = 0; i < HjzuiHouDengfenValuesObjList.Count; i++)
                {
                    if (HjzuiHouDengfenValuesObjList[i] != null && HjzuiHouDengfenValuesObjList[i].Huanjie != null)
                    {
                        if (HjzuiHouDengfenValuesObjList[i].Huanjie.aid == hj.aid)
                        {
                            HjzuiHouDengfenValuesObjList[i].ShowMxzf(bshow);
                            break;
                        }
                    }
                }
            }
            if (CurrentHjzuiHouDengfenValues != null)
            {
                CurrentHjzuiHouDengfenValues.ShowMxzf(bshow);
            }
        }

        /// <summary>
        /// Applies Showfen to every bound 环节分N object, whether or not it has a Huanjie; the current
        /// 环节分0 object is not included.
        /// </summary>
        public void ShowAllfen(bool bshow)
        {

            if (HjzuiHouDengfenValuesObjList == null)
            {
                return;
            }
            foreach (HjZuiHouDengfenValuesObj o in HjzuiHouDengfenValuesObjList)
            {
                if (o != null)
                {
                    o.Showfen(bshow);
                }
            }


        }
        /// <summary>
        /// Picks slots the same way as ShowHjZhfen, then calls ShowMxf with mxidx, whose meaning is
        /// left to HjZuiHouDengfenValuesObj.
        /// </summary>
        public void ShowHjMxfen(Huanjie hj, int mxidx, bool bshow)
        {
            if (HjzuiHouDengfenValuesObjList == null)
            {
                return;
            }

            if (hj == null)
            {
                for (int i = 0; i < HjzuiHouDengfenValuesObjList.Count; i++)
                {
                    if (HjzuiHouDengfenValuesObjList[i] != null && HjzuiHouDengfenValuesObjList[i].Huanjie != null)
                    {
                        HjzuiHouDengfenValuesObjList[i].ShowMxf(bshow, mxidx);
                    }
                }
            }
            else
            {
                for (int i = 0; i < HjzuiHouDengfenValuesObjList.Count; i++)
                {
                    if (HjzuiHouDengfenValuesObjList[i] != null && HjzuiHouDengfenValuesObjList[i].Huanjie != null)
                    {
                        if (HjzuiHouDengfenValuesObjList[i].Huanjie.aid == hj.aid)
                        {
                            HjzuiHouDengfenValuesObjList[i].ShowMxf(bshow, mxidx);
                            break;
                        }
                    }
                }
            }
            if (CurrentHjzuiHouDengfenValues != null)
            {
                CurrentHjzuiHouDengfenValues.ShowMxf(bshow, mxidx);
            }
        }
        /// <summary>
        /// Has no branch for a null hj: hj.aid is read for each slot that has a Huanjie, so callers
        /// pass a real Huanjie. The current object is always updated.
        /// </summary>
        public void ShowHjALLMxfen(Huanjie hj, bool bshow)
        {
            if (HjzuiHouDengfenValuesObjList == null)
            {
                return;
            }
            for (int i = 0; i < HjzuiHouDengfenValuesObjList.Count; i++)
            {
                if (HjzuiHouDengfenValuesObjList[i] != null && HjzuiHouDengfenValuesObjList[i].Huanjie != null)
                {
                    if (HjzuiHouDengfenValuesObjList[i].Huanjie.aid == hj.aid)
                    {
                        HjzuiHouDengfenValuesObjList[i].ShowAllMxf(bshow);
                        break;
                    }
                }
            }
            if (CurrentHjzuiHouDengfenValues != null)
            {
                CurrentHjzuiHouDengfenValues.ShowAllMxf(bshow);
            }
        }

        /// <summary>
        /// Changes only fColor; ResetShowMaxScoreColor restores the colour saved at bind time. Each
        /// of the four colour methods does nothing when the template has no matching item.
        /// </summary>
        public void SetShowMaxScoreColor(Color clr)
        {
            if (m_maxScore != null)
            {
                m_maxScore.TempeltItem.fColor = clr;
            }
        }

        public void ResetShowMaxScoreColor()
        {
            if (m_maxScore != null)
            {
                m_maxScore.TempeltItem.fColor = this.m_ShowMaxScoreColorTempin;
            }
        }

        public void SetShowMinScoreColor(Color clr)
        {
            if (m_minScore != null)
            {
                m_minScore.TempeltItem.fColor = clr;
            }
        }

        public void ResetShowMinScoreColor()
        {
            if (m_minScore != null)
            {
                m_minScore.TempeltItem.fColor = this.m_ShowminScoreColorTempin;
            }
        }

        /// <summary>
        /// Prepares the 环节分N bars: each bar's 1-based hjidx picks hjlist[hjidx-1], which supplies
        /// its name. A bar whose number exceeds hjlist.Count gets m_DataVisavle false, and the
        /// update methods then skip it.
        /// </summary>
        public void HjzuiHouDefeng_zhu_Init(List<Huanjie> hjlist, bool bshow)
        {
            foreach (HjZhuziValueObj o in m_HjfenZhuziList)
            {
                if (o.hjidx < 1 || o.hjidx > hjlist.Count)
                {
                    o.m_DataVisavle = false;
                    continue;
                }
                Huanjie hj = hjlist[o.hjidx - 1];
                HjzuiHouDefeng_zhu_Init_static(o, hj, bshow);
            }
            if (m_currentHjfenZhuzi != null)
            {
                // 环节分0(柱状图) is the bar of the round now selected.
                m_currentHjfenZhuzi.hjidx = impl.Huanjie != null ? impl.Huanjie.Idx + 1 : 0;
                // With no current Huanjie, hjidx becomes 0; that fails this range check and
                // disables the current bar.
                if (m_currentHjfenZhuzi.hjidx >= 1 && m_currentHjfenZhuzi.hjidx <= hjlist.Count)
                {
                    Huanjie hj = hjlist[m_currentHjfenZhuzi.hjidx - 1];
                    HjzuiHouDefeng_zhu_Init_static(m_currentHjfenZhuzi, hj, bshow);
                    return;
                }
                m_currentHjfenZhuzi.m_DataVisavle = false;
            }
        }

        /// <summary>
        /// hj.Idx is 0-based and bar numbers are 1-based, so Huanjie Idx 2 toggles the bars
        /// numbered 3, including the current bar when it was set to that Huanjie. A null hj toggles
        /// every bar. Only Visible changes.
        /// </summary>
        public void Show_HjzuiHouDefeng_zhu(Huanjie hj, bool bshow)
        {
            if (hj != null)
            {
                int ndata = hj.Idx + 1;
                foreach (HjZhuziValueObj o in m_HjfenZhuziList)
                {
                    if (ndata == o.hjidx)
                    {
                        o.TempeltItemZF.Visible = bshow;
                    }
                }
                if (m_currentHjfenZhuzi != null)
                {
                    if (m_currentHjfenZhuzi.hjidx == ndata)
                    {
                        m_currentHjfenZhuzi.TempeltItemZF.Visible = bshow;
                    }
                }
            }
            else
            {
                foreach (HjZhuziValueObj o in m_HjfenZhuziList)
                {
                    o.TempeltItemZF.Visible = bshow;
                }
                if (m_currentHjfenZhuzi != null)
                {
                    m_currentHjfenZhuzi.TempeltItemZF.Visible = bshow;
                }
            }
        }

        /// <summary>
        /// Fetches each enabled bar's HPScore with FindHPScoreByIdx(hjidx-1). With dysetup &gt; 0
        /// the bar is reset to 0 and armed to grow toward HuanjieScore by dysetup on each
        /// UpdateValues_HjzuiHouDefeng_zhu_dy call. Otherwise the final value is set at once. A
        /// missing HPScore disables the bar.
        /// </summary>
        public void UpdateValues_HjzuiHouDefeng_zhu_static(DuixiangAlldefen dall,float dysetup)
        {
            for (int i = 0; i < m_HjfenZhuziList.Count; i++)
            {
                HjZhuziValueObj zh = m_HjfenZhuziList[i];
                if (zh.hjidx >= 1&& zh.m_DataVisavle)
                {
                    HPScore hpscore = dall.FindHPScoreByIdx(zh.hjidx - 1);
                    if (hpscore == null)
                    {
                        zh.m_DataVisavle = false;
                        continue;
                    }

                    if (dysetup > 0)
                    {
                        zh.m_beginValue_dy = 0;
                        zh.m_endValue_dy = hpscore.HuanjieScore;
                        zh.m_stepvalue_dy = dysetup;
                        zh.SetZhuziValue(zh.m_beginValue_dy);
                    }
                    else
                    {
                        zh.SetZhuziValue(hpscore.HuanjieScore);
                    }
                }
            }
            if (m_currentHjfenZhuzi != null)
            {
                if (m_currentHjfenZhuzi.m_DataVisavle&& m_currentHjfenZhuzi.hjidx >= 1)
                {
                    HPScore hpscore = dall.FindHPScoreByIdx(m_currentHjfenZhuzi.hjidx - 1);
                    if (hpscore != null)
                    {
                        if (dysetup > 0)
                        {
                            m_currentHjfenZhuzi.m_beginValue_dy = 0;
                            m_currentHjfenZhuzi.m_endValue_dy = hpscore.HuanjieScore;
                            m_currentHjfenZhuzi.m_stepvalue_dy = dysetup;
                            m_currentHjfenZhuzi.SetZhuziValue(m_currentHjfenZhuzi.m_beginValue_dy);
                        }
                        else
                        {
                            m_currentHjfenZhuzi.SetZhuziValue(hpscore.HuanjieScore);
                        }
                        // The current bar is handled last, so this return only skips the disable
                        // below.
                        return;
                    }
                    m_currentHjfenZhuzi.m_DataVisavle = false;
                }
            }

        }

        /// <summary>
        /// Advances every armed, visible bar by one step, clamped at its end value, and returns how
        /// many bars moved; 0 means every animation has finished. Example: end 8.5 with step 2
        /// gives 2, 4, 6, 8, 8.5, and the next call returns 0 for that bar. A bar whose value is
        /// already at or above its end value is skipped.
        /// </summary>
        public int UpdateValues_HjzuiHouDefeng_zhu_dy()
        {
            int flg = 0;
            for (int i = 0; i < m_HjfenZhuziList.Count; i++)
            {
                HjZhuziValueObj zh = m_HjfenZhuziList[i];
                if (zh.m_DataVisavle && zh.m_stepvalue_dy > 0 && zh.TempeltItemZF.Visible)
                {
                    double d1 = zh.GetZhuziValue();
                    if (d1>= zh.m_endValue_dy)
                    {
                        continue;
                    }
                    double d2 = d1 + zh.m_stepvalue_dy;
                    if (d2> zh.m_endValue_dy)
                    {
                        d2 = zh.m_endValue_dy;
                    }
                    zh.SetZhuziValue(d2);
                    flg++;
                }
            }
            if (m_currentHjfenZhuzi != null)
            {
                if (m_currentHjfenZhuzi.TempeltItemZF.Visible)
                {
                    if (m_currentHjfenZhuzi.m_DataVisavle && m_currentHjfenZhuzi.m_stepvalue_dy > 0)
                    {
                        double d1 = m_currentHjfenZhuzi.GetZhuziValue();
                        if (d1 < m_currentHjfenZhuzi.m_endValue_dy)
                        {
                            double d2 = d1 + m_currentHjfenZhuzi.m_stepvalue_dy;
                            if (d2 > m_currentHjfenZhuzi.m_endValue_dy)
                            {
                                d2 = m_currentHjfenZhuzi.m_endValue_dy;
                            }
                            m_currentHjfenZhuzi.SetZhuziValue(d2);
                            flg++;
                        }

                    }
                }
            }

            return flg;
        }

        /// <summary>
        /// Shows or hides the bar, enables it, takes the number format from Program.sysIni and the
        /// name from hj.mingcheng, and zeroes the animation fields. The _dy calls leave the bar
        /// alone until a _static update arms it.
        /// </summary>
        void HjzuiHouDefeng_zhu_Init_static(HjZhuziValueObj obj, Huanjie hj, bool bshow)
        {
            obj.TempeltItemZF.Visible = bshow;
            obj.m_DataVisavle = true;
            obj.SetNumberLabelFormat(Program.sysIni.CountScoreDotCountFormat);
            obj.SetZhuziName(hj.mingcheng);
            obj.m_beginValue_dy = 0;
            obj.m_endValue_dy = 0;
            obj.m_stepvalue_dy = 0;
        }

        /// <summary>
        /// Same preparation for the 明细分 bars: the dictionary key picks hjlist[key-1], and each
        /// bar's mxidx picks hj.MxList[mxidx-1] for its name. A key or mxidx outside those lists
        /// disables the bar.
        /// </summary>
        public void MXzuiHouDefeng_zhu_init(List<Huanjie> hjlist, bool bshow)
        {
            foreach (KeyValuePair<int, List<MXZhuziValueObj>> sp in m_MXfenZhuziList)
            {
                int hjidx = sp.Key;
                if (hjidx >= 1 && hjidx <= hjlist.Count)
                {
                    Huanjie hj = hjlist[hjidx - 1];
                    List<MXZhuziValueObj> value = sp.Value;
                    List<Huanjiemx> mxlist = hj.MxList;
                    foreach (MXZhuziValueObj o in value)
                    {
                        if (o.mxidx >= 1 && o.mxidx <= mxlist.Count)
                        {
                            o.TempeltItemZF.Visible = bshow;
                            o.m_DataVisavle = true;
                            o.SetNumberLabelFormat(Program.sysIni.CountScoreDotCountFormat);
                            o.SetZhuziName(mxlist[o.mxidx - 1].mingcheng);
                            o.m_beginValue_dy = 0;
                            o.m_endValue_dy = 0;
                            o.m_stepvalue_dy = 0;
                        }
                        else
                        {
                            o.m_DataVisavle = false;
                        }
                    }
                }
                else
                {
                    List<MXZhuziValueObj> value = sp.Value;
                    foreach (MXZhuziValueObj o in value)
                    {
                        o.m_DataVisavle = false;
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// mxidx is 0-based here and is compared with the 1-based number from the name, so mxidx 0
        /// toggles the 明细分H-1 bars and -1 toggles every bar in the selection. A null hj covers
        /// every key; otherwise only the key hj.Idx + 1 is used.
        /// </summary>
        public void Show_MXzuiHouDefeng_zhu(Huanjie hj, bool bshow, int mxidx)
        {
            int mmxIdx = mxidx + 1;
            if (hj == null)
            {
                foreach (KeyValuePair<int, List<MXZhuziValueObj>> sp in m_MXfenZhuziList)
                {
                    List<MXZhuziValueObj> value = sp.Value;
                    foreach (MXZhuziValueObj o in value)
                    {
                        if (mxidx == -1)
                        {
                            o.TempeltItemZF.Visible = bshow;
                        }
                        else if (o.mxidx == mmxIdx)
                        {
                            o.TempeltItemZF.Visible = bshow;
                        }
                    }
                }
            }
            else
            {
                List<MXZhuziValueObj> zhuzivalueList;
                if (m_MXfenZhuziList.TryGetValue(hj.Idx + 1, out zhuzivalueList))
                {
                    foreach (MXZhuziValueObj o in zhuzivalueList)
                    {
                        if (mxidx == -1)
                        {
                            o.TempeltItemZF.Visible = bshow;
                        }
                        else if (o.mxidx == mmxIdx)
                        {
                            o.TempeltItemZF.Visible = bshow;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the HPScore by key-1 and each bar's value from MxTotalScoreList[mxidx-1]. A
        /// missing HPScore disables all bars under that key, while an mxidx past the list leaves
        /// the bar's value as it was. dysetup &gt; 0 arms growth from 0, as for the 环节分 bars.
        /// </summary>
        public void UpdateValues_MXzuiHouDefeng_zhu_static(DuixiangAlldefen dall,float dysetup)
        {
            foreach (KeyValuePair<int, List<MXZhuziValueObj>> sp in m_MXfenZhuziList)
            {
                int hjidx = sp.Key;
                List<MXZhuziValueObj> value = sp.Value;
                if (hjidx >= 1)
                {
                    HPScore hpScore = dall.FindHPScoreByIdx(hjidx - 1);
                    if (hpScore == null)
                    {
                        foreach (MXZhuziValueObj o in value)
                        {
                            o.m_DataVisavle = false;
                        }
                        continue;
                    }
                    foreach (MXZhuziValueObj o in value)
                    {
                        if (o.mxidx >= 1 && o.m_DataVisavle)
                        {
                            if (o.mxidx <= hpScore.MxTotalScoreList.Count)
                            {
                                if (dysetup > 0)
                                {
                                    o.m_beginValue_dy = 0;
                                    o.m_endValue_dy = hpScore.MxTotalScoreList[o.mxidx - 1];
                                    o.m_stepvalue_dy = dysetup;
                                    o.SetZhuziValue(o.m_beginValue_dy);
                                }
                                else
                                {
                                    o.SetZhuziValue(hpScore.MxTotalScoreList[o.mxidx - 1]);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same stepping and return count as UpdateValues_HjzuiHouDefeng_zhu_dy, applied to every
        /// 明细分 bar.
        /// </summary>
        public int UpdateValues_MXzuiHouDefeng_zhu_dy()
        {
            int flg = 0;
            foreach (KeyValuePair<int, List<MXZhuziValueObj>> sp in m_MXfenZhuziList)
            {
                int hjidx = sp.Key;
                List<MXZhuziValueObj> value = sp.Value;
                foreach (MXZhuziValueObj o in value)
                {
                    if (o.m_DataVisavle && o.m_stepvalue_dy > 0 && o.TempeltItemZF.Visible)
                    {
                        double d1 = o.GetZhuziValue();
                        if (d1 >= o.m_endValue_dy)
                        {
                            continue;
                        }
                        double d2 = d1 + o.m_stepvalue_dy;
                        if (d2 > o.m_endValue_dy)
                        {
                            d2 = o.m_endValue_dy;
                        }
                        o.SetZhuziValue(d2);
                        flg++;
                    }
                }
            }
            return flg;
        }
        /// <summary>
        /// Prepares the single 最后得分 bar the same way as the other bars, but sets no name.
        /// </summary>
        public void ZuiHouDefenValuesZhuzi_init(bool bshow)
        {
            if (m_ZuiHouDefenValuesZhuziObj != null)
            {
                m_ZuiHouDefenValuesZhuziObj.TempeltItemZF.Visible = bshow;
                m_ZuiHouDefenValuesZhuziObj.m_DataVisavle = true;
                m_ZuiHouDefenValuesZhuziObj.SetNumberLabelFormat(Program.sysIni.CountScoreDotCountFormat);
                m_ZuiHouDefenValuesZhuziObj.m_beginValue_dy = 0;
                m_ZuiHouDefenValuesZhuziObj.m_endValue_dy = 0;
                m_ZuiHouDefenValuesZhuziObj.m_stepvalue_dy=0;
            }
        }

        public void Show_ZuiHouDefenValuesZhuzi(bool bshow)
        {
            if (m_ZuiHouDefenValuesZhuziObj != null)
            {
                m_ZuiHouDefenValuesZhuziObj.TempeltItemZF.Visible = bshow;
            }
        }

        /// <summary>
        /// var is the final value. With dysetup &gt; 0 the bar is reset to 0 and armed to grow
        /// toward var; otherwise var is shown at once.
        /// </summary>
        public void UpdateValues_ZuiHouDefenValuesZhuzi_static(double var,double dysetup)
        {
            if (m_ZuiHouDefenValuesZhuziObj == null)
            {
                return;
            }
            if (dysetup > 0)
            {
                m_ZuiHouDefenValuesZhuziObj.m_beginValue_dy = 0;
                m_ZuiHouDefenValuesZhuziObj.m_endValue_dy = var;
                m_ZuiHouDefenValuesZhuziObj.m_stepvalue_dy = dysetup;
                m_ZuiHouDefenValuesZhuziObj.SetZhuziValue(m_ZuiHouDefenValuesZhuziObj.m_beginValue_dy);
                
            }
            else
            {
                m_ZuiHouDefenValuesZhuziObj.SetZhuziValue(var);
            }
        }

        /// <summary>
        /// One step for the 最后得分 bar. Returns 1 if the bar moved, and 0 if it is missing, hidden,
        /// not armed or already at its end value.
        /// </summary>
        public int UpdateValues_ZuiHouDefenValuesZhuzi_dy()
        {
            if (m_ZuiHouDefenValuesZhuziObj == null)
            {
                return 0;
            }
            if (m_ZuiHouDefenValuesZhuziObj.TempeltItemZF.Visible&& m_ZuiHouDefenValuesZhuziObj.m_stepvalue_dy > 0)
            {
                double d1 = m_ZuiHouDefenValuesZhuziObj.GetZhuziValue();
                if (d1 >= m_ZuiHouDefenValuesZhuziObj.m_endValue_dy)
                {
                    return 0;
                }
                double d2 = d1 + m_ZuiHouDefenValuesZhuziObj.m_stepvalue_dy;
                if (d2 > m_ZuiHouDefenValuesZhuziObj.m_endValue_dy)
                {
                    d2 = m_ZuiHouDefenValuesZhuziObj.m_endValue_dy;
                }
                m_ZuiHouDefenValuesZhuziObj.SetZhuziValue(d2);
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Only the private message is handled here: it calls UpdatePanel and does not reach the
        /// base handler. Every other message goes to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == RaceFram.WM_PostUpdatePanel)
            {
                this.tempeltPanel.UpdatePanel();
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}

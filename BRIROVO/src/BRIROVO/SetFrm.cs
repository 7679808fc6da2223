/*
 * Fills every settings page from Program.sysIni when the dialog loads, and loads the award (颁奖)
 * list from its own file into an in-memory list. Edits stay in the controls and that list until 应用
 * is clicked. Only the page that is selected at that moment is written back. Template rows and the
 * 比赛信息 browse buttons find their targets through Tag values: a section/key pair on each grid row,
 * and a text-box name on each button. Pages 0–5 then raise SetFrmChangeHander. Page 7 and any
 * other page return before it is raised.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Driver;
using BRIROVO.Phb.Banjiang;

namespace BRIROVO
{
    /// <summary>
    /// 系统设置。每页的“应用”把该页写入 sys\Sys.inf 并以该页的 emSetTab 通知主窗口重新加载；
    /// 网络数据页由主窗口在对话框关闭后处理；比赛信息页的文件由主窗口的 PPT 按钮每次点击时读取。
    /// 对话框打开期间设备数据经 IDriverRev 显示在硬件页（按键测试）。
    /// </summary>
    public partial class SetFrm : Form, IDriverRev
    {
        /// <summary>
        /// The argument is the selected tab index cast straight to emSetTab, so moving a tab
        /// changes which emSetTab value is sent.
        /// </summary>
        public event SetFrmChangeHander SetFrmChangeHander;
        /// <summary>
        /// 颁奖列表已改动（主窗口据此重新加载颁奖列表）
        /// </summary>
        public bool Is_phbBanjiangPage_Change = false;
        /// <summary>
        /// Only used in SetFrm_Load, to count how many race template rows to add.
        /// </summary>
        Form1 form1;
        /// <summary>
        /// Loaded once in SetFrm_Load. Add and delete change only this list; it reaches disk only
        /// when page 4 is applied, and closing without that discards the edits.
        /// </summary>
        BanjiangList banjiangList;

        public SetFrm(Form1 form1)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = "系统设置";
            this.form1 = form1;
        }

        public void RevData(int rf21x_messageType, int tid, string data)
        {
            // BeginInvoke needs a window handle, so data that arrives before the handle exists or
            // after the dialog is disposed is dropped.
            if (this.IsDisposed || !this.IsHandleCreated)
                return;
            string text = string.Format("按键测试: 终端{0} 数据{1}", tid, data);
            // BeginInvoke posts the label update to the UI thread without waiting, so RevData can
            // be called from any thread.
            this.BeginInvoke(new MethodInvoker(delegate { lblTest.Text = text; }));
        }

        private void SetFrm_Load(object sender, EventArgs e)
        {
            SysIni ini = Program.sysIni;
            // 硬件
            cbxDevtype.SelectedIndex = Math.Min(Math.Max((int)ini.GetDevtype(), 0), cbxDevtype.Items.Count - 1);
            numCom.Value = ini.GetComPort();
            cbxRate.Text = ini.GetCommBandRate().ToString();
            chkMaddused.Checked = ini.GetComPortMaddUsed();
            // Any stored value other than HWVS8 shows index 1, and applying page 0 then saves it
            // as XCT26.
            cbxMadd.SelectedIndex = ini.GetComPortMadd() == Devtype.HWVS8 ? 0 : 1;
            // 显示模板
            int hjcount = Math.Max(1, form1.HuanjieList == null ? 0 : form1.HuanjieList.Count);
            for (int i = 1; i <= hjcount; i++)
                AddTplRow("环节" + i.ToString() + "比赛模板", "RACETPL" + i.ToString(), "tpl", "race1.tpl");
            AddTplRow("明细模板", "MXTMP", "tpl", "明细模板.tpl");
            AddTplRow("环节分数模板", "HJSCORETMP", "tpl", "环节分数.tpl");
            AddTplRow("排行榜模板", "PHB", "tmpfile", "排行榜.tpl");
            AddTplRow("颁奖模板", "PHBbanjiang", "tmpfile", "排行榜颁奖.tpl");
            AddTplRow("投影模板", "TOUYING", "touyingfile", "启动投影.tpl");
            chkStartshow.Checked = ini.iniFiles.ReadBool("TOUYING", "startshow", false);
            // 计时器
            cbxJstype.SelectedIndex = ini.iniFiles.ReadInteger("JISHIQI0", "jstype", 0) == 0 ? 0 : 1;
            numTxseconds.Value = ini.iniFiles.ReadInteger("JISHIQI0", "txseconds", 5);
            chkAutoclose.Checked = ini.iniFiles.ReadBool("JISHIQI0", "autoclose", false);
            // 分数窗口
            chkShowstype.Checked = ini.iniFiles.ReadInteger("ShowScore0", "showstype", 0) != 0;
            chkShowForward.Checked = ini.iniFiles.ReadInteger("ShowScore0", "showForward", 0) != 0;
            numFontSize.Value = (decimal)ini.iniFiles.ReadFloat("ShowScore0", "fontSize", 20);
            txtMaxname.Text = ini.iniFiles.ReadString("ShowScore0", "maxscorename", "最高分");
            txtMinname.Text = ini.iniFiles.ReadString("ShowScore0", "minscorename", "最低分");
            // The key "avgscorenmae" is written back with the same spelling when page 3 is
            // applied, so the two must change together.
            txtAvgname.Text = ini.iniFiles.ReadString("ShowScore0", "avgscorenmae", "平均分");
            txtTotalname.Text = ini.iniFiles.ReadString("ShowScore0", "totalscorename", "总分");
            txtLastname.Text = ini.iniFiles.ReadString("ShowScore0", "lastscorename", "最后得分");
            // 排行榜
            cbxSortkey.SelectedIndex = ini.GetPhbSortkey() == PHBSortKey.dxid ? 1 : 0;
            chkExclude0.Checked = ini.Getphb_exclude_0_DuixiangZongfen();
            banjiangList = BanjiangList.LoadFile();
            FillBanjiang();
            // 分数统计
            numRemovescore.Value = ini.iniFiles.ReadInteger("ScoreCount", "Removescore", 1);
            // Only a stored 1 selects index 1; every other value shows index 0.
            cbxScoreCountType.SelectedIndex = ini.iniFiles.ReadInteger("ScoreCount", "ScoreCountType", 0) == 1 ? 1 : 0;
            numCountDot.Value = ini.CountScoreDotCount;
            numPwDot.Value = ini.PingWeiScoreDotCount;
            // 网络数据
            chkNetData.Checked = ini.IsRevNetData();
            txtNetUrl.Text = ini.GetNetDataServerIP();
            // 比赛信息：主窗口 PPT 按钮打开的文件
            txbGuiZhe.Text = ini.iniFiles.ReadString("tabBSXX", "txbGuiZhe", "");
            txbXSJJ.Text = ini.iniFiles.ReadString("tabBSXX", "txbXSJJ", "");
            txbPWJJ.Text = ini.iniFiles.ReadString("tabBSXX", "txbPWJJ", "");
            txbZTbj.Text = ini.iniFiles.ReadString("tabBSXX", "txbZTbj", "");
            txbMeiTiGuangGao.Text = ini.iniFiles.ReadString("tabBSXX", "txbMeiTiGuangGao", "");
        }

        private void btnBSXX_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "PPT|*.ppt;*.pptx;*.pps;*.ppsx|所有文件|*.*";
            // The button's Tag must be the Name of a control on tabBSXX; with no match the name
            // indexer returns null and setting Text throws.
            if (dialog.ShowDialog(this) == DialogResult.OK)
                tabBSXX.Controls[(string)((Button)sender).Tag].Text = dialog.FileName;
        }

        /// <summary>
        /// The row shows the current ini value, or deffile when the key is absent. The Tag keeps
        /// {section, ident}, and applying page 1 reads it back as key[0] and key[1].
        /// </summary>
        private void AddTplRow(string name, string section, string ident, string deffile)
        {
            int r = gridTpl.Rows.Add(name, Program.sysIni.iniFiles.ReadString(section, ident, deffile));
            gridTpl.Rows[r].Tag = new string[] { section, ident };
        }

        private void gridTpl_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1 and is ignored.
            if (e.RowIndex < 0)
                return;
            string tpldir = Application.StartupPath + "\\sys\\tpl";
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = tpldir;
            dialog.Filter = "模板|*.tpl";
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            // A template in sys\tpl is kept as its bare name, which the readers resolve there.
            string file = dialog.FileName;
            // Choosing <startup>\sys\tpl\race2.tpl stores "race2.tpl", while a file from any other
            // folder keeps its full path. Both sides go through GetFullPath, but == is an ordinal,
            // case-sensitive compare.
            if (Path.GetFullPath(Path.GetDirectoryName(file)) == Path.GetFullPath(tpldir))
                file = Path.GetFileName(file);
            // Only the grid cell changes; the ini is written when page 1 is applied.
            gridTpl.Rows[e.RowIndex].Cells[1].Value = file;
        }

        /// <summary>
        /// The list is rebuilt from scratch in Bindlist order, so list index i is always
        /// Bindlist[i]; btnBjDel_Click depends on this. An item shows as e.g. "一等奖  1-3".
        /// </summary>
        private void FillBanjiang()
        {
            lstBanjiang.Items.Clear();
            foreach (BanjiangItem item in banjiangList.Bindlist)
                lstBanjiang.Items.Add(string.Format("{0}  {1}-{2}", item.bjName, item.bjBeginPhbmc, item.bjEndPhbmc));
        }

        private void btnBjAdd_Click(object sender, EventArgs e)
        {
            // Rejects a blank name or a begin rank above the end rank. Equal ranks such as 2-2 are
            // accepted.
            if (txtBjName.Text.Trim().Length == 0 || numBjBegin.Value > numBjEnd.Value)
            {
                MessageBox.Show("请输入颁奖名称和名次范围");
                return;
            }
            BanjiangItem item = new BanjiangItem();
            item.bjName = txtBjName.Text.Trim();
            item.bjBeginPhbmc = (int)numBjBegin.Value;
            item.bjEndPhbmc = (int)numBjEnd.Value;
            banjiangList.Bindlist.Add(item);
            FillBanjiang();
        }

        private void btnBjDel_Click(object sender, EventArgs e)
        {
            if (lstBanjiang.SelectedIndex < 0)
                return;
            // Removes by list index, which is valid because FillBanjiang keeps both lists in the
            // same order.
            banjiangList.Bindlist.RemoveAt(lstBanjiang.SelectedIndex);
            FillBanjiang();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            SysIni ini = Program.sysIni;
            // Only the page shown now is saved; edits on other pages are kept in their controls
            // until their own page is applied.
            int page = tabControl1.SelectedIndex;
            switch (page)
            {
                case 0:
                    ini.SaveDevtype((Devtype)cbxDevtype.SelectedIndex);
                    ini.SaveComms((int)numCom.Value);
                    int rate;
                    // When the rate text is not a number, nothing is written and the old rate
                    // stays, with no message.
                    if (int.TryParse(cbxRate.Text, out rate))
                        ini.iniFiles.WriteInteger("XCT60", "rate", rate);
                    ini.SaveComPortMaddUsed(chkMaddused.Checked);
                    // Index 0 saves HWVS8 and any other index saves XCT26.
                    ini.SaveComPortMadd(cbxMadd.SelectedIndex == 0 ? Devtype.HWVS8 : Devtype.XCT26);
                    break;
                case 1:
                    foreach (DataGridViewRow row in gridTpl.Rows)
                    {
                        string[] key = (string[])row.Tag;
                        // Convert.ToString turns an empty (null) cell into "".
                        ini.WriteTplfile(key[0], key[1], Convert.ToString(row.Cells[1].Value));
                    }
                    ini.iniFiles.WriteBool("TOUYING", "startshow", chkStartshow.Checked);
                    break;
                case 2:
                    ini.iniFiles.WriteInteger("JISHIQI0", "jstype", cbxJstype.SelectedIndex);
                    ini.iniFiles.WriteInteger("JISHIQI0", "txseconds", (int)numTxseconds.Value);
                    ini.iniFiles.WriteBool("JISHIQI0", "autoclose", chkAutoclose.Checked);
                    break;
                case 3:
                    ini.iniFiles.WriteInteger("ShowScore0", "showstype", chkShowstype.Checked ? 1 : 0);
                    ini.iniFiles.WriteInteger("ShowScore0", "showForward", chkShowForward.Checked ? 1 : 0);
                    ini.iniFiles.WriteFloat("ShowScore0", "fontSize", (float)numFontSize.Value);
                    ini.iniFiles.WriteString("ShowScore0", "maxscorename", txtMaxname.Text);
                    ini.iniFiles.WriteString("ShowScore0", "minscorename", txtMinname.Text);
                    ini.iniFiles.WriteString("ShowScore0", "avgscorenmae", txtAvgname.Text);
                    ini.iniFiles.WriteString("ShowScore0", "totalscorename", txtTotalname.Text);
                    ini.iniFiles.WriteString("ShowScore0", "lastscorename", txtLastname.Text);
                    break;
                case 4:
                    ini.SavePhbSortkey(cbxSortkey.SelectedIndex == 1 ? PHBSortKey.dxid : PHBSortKey.zf);
                    ini.iniFiles.WriteBool("PHB", "exclude_0_DuixiangZongfen", chkExclude0.Checked);
                    // The same file BanjiangList.LoadFile reads.
                    using (FileStream fs = File.Create(Application.StartupPath + "\\sys\\banjiang.xml"))
                        new XmlSerializer(typeof(BanjiangList)).Serialize(fs, banjiangList);
                    // Set only here, after the file has been written. Nothing in this class clears
                    // it.
                    Is_phbBanjiangPage_Change = true;
                    break;
                case 5:
                    ini.iniFiles.WriteInteger("ScoreCount", "Removescore", (int)numRemovescore.Value);
                    ini.iniFiles.WriteInteger("ScoreCount", "ScoreCountType", cbxScoreCountType.SelectedIndex);
                    ini.CountScoreDotCount = (int)numCountDot.Value;
                    ini.PingWeiScoreDotCount = (int)numPwDot.Value;
                    ini.pingWeiScoreDotCountFormat = null;
                    break;
                case 7:
                    ini.iniFiles.WriteString("tabBSXX", "txbGuiZhe", txbGuiZhe.Text);
                    ini.iniFiles.WriteString("tabBSXX", "txbXSJJ", txbXSJJ.Text);
                    ini.iniFiles.WriteString("tabBSXX", "txbPWJJ", txbPWJJ.Text);
                    ini.iniFiles.WriteString("tabBSXX", "txbZTbj", txbZTbj.Text);
                    ini.iniFiles.WriteString("tabBSXX", "txbMeiTiGuangGao", txbMeiTiGuangGao.Text);
                    // Returns before the event, because these files are read only when the PPT
                    // button is clicked.
                    return;
                default:
                    // Also covers page 6 and any index past 7. It returns without the event,
                    // leaving the net data to be handled after the dialog closes.
                    ini.SaveNetDataServerIP(chkNetData.Checked, txtNetUrl.Text.Trim());
                    return;
            }
            // Reached only from pages 0–5.
            if (SetFrmChangeHander != null)
                SetFrmChangeHander((emSetTab)page);
        }
    }
}

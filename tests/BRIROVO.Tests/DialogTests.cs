/*
 * Drives the main window's dialogs end to end. MainWindow extends FreshDatabase, seeds a round
 * with two items, a judge class, a judge and two contestants, then runs Form1 with Application.Run
 * on its own background thread. Each test runs on that thread through UI, registers a When timer
 * for the dialog it expects, then calls a Form1 click handler by reflection. A modal dialog blocks
 * that handler, so the timer tick fires inside the dialog's own message loop: it fills in fields,
 * clicks buttons and closes the dialog. The handler then returns, and the asserts check the
 * database, the settings or Form1's fields. Private controls and methods are reached by field and
 * method name.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using RallaVel;
using Templet;
using Xunit;

namespace BRIROVO.Tests;

// A judge, a round of two items, two contestants; Form1 on its own UI thread.
public class MainWindow : FreshDatabase
{
    /// <summary>
    /// F is set on the UI thread; the constructor waits on ready before anyone reads it.
    /// </summary>
    public Form1 F;
    public MainWindow()
    {
        var hj = new Huanjie { id = 1, mingcheng = "初赛", yjtype = 1 };
        // Save fills hj.aid, which the two items below use as their round key.
        HuanjieTab.Save(hj, out string m);
        HuanjiemxTab.Save(new Huanjiemx { hjaid = hj.aid, id = 1, mingcheng = "内容", maxscore = 100 });
        HuanjiemxTab.Save(new Huanjiemx { hjaid = hj.aid, id = 2, mingcheng = "表达", maxscore = 100 });
        PwClass.Save(new PwClass { classname = "C1" });
        PingweiTab.Save(new Pingwei { id = 1, tid = 11, mingcheng = "P1" });
        DuixiangTab.Save(new Duixiang { id = 1, mingcheng = "D1" });
        DuixiangTab.Save(new Duixiang { id = 2, mingcheng = "D2" });
        var ready = new ManualResetEvent(false);
        // A background thread does not keep the test process alive, and Load fires once the form
        // exists, which releases the constructor.
        var ui = new Thread(() => { F = new Form1(); F.Load += (s, e) => ready.Set(); Application.Run(F); }) { IsBackground = true };
        ui.Start();
        // Blocks until Form1 has loaded, so F is never null in a test.
        ready.WaitOne();
    }
}

// Dialogs open via main-window handlers; a UI-thread timer drives them.
public class DialogTests : IClassFixture<MainWindow>
{
    Form1 F;
    public DialogTests(MainWindow w) { F = w.F; }
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// Reads a field of any visibility by name; a wrong name gives a null FieldInfo and so a
    /// NullReferenceException.
    /// </summary>
    static T C<T>(object o, string n) => (T)o.GetType().GetField(n, All).GetValue(o);
    static object Call(object o, string n, params object[] a) => o.GetType().GetMethod(n, All).Invoke(o, a);
    static void Click(object f, string b) => C<Button>(f, b).PerformClick();
    /// <summary>
    /// A NumericUpDown needs a decimal Value; every other control gets Text, so v must then be a
    /// string.
    /// </summary>
    static void Set(object f, string n, object v) { var c = C<Control>(f, n); if (c is NumericUpDown u) u.Value = Convert.ToDecimal(v); else c.Text = (string)v; }
    /// <summary>
    /// Control.Invoke runs the action on Form1's thread and waits, and an exception thrown there,
    /// such as a failed assert, is rethrown to the test.
    /// </summary>
    void UI(Action a) => F.Invoke(a);
    void Main(string h, object s = null) => Handler(F, h, s);
    /// <summary>
    /// Handlers take (sender, EventArgs); the sender is null unless one is given.
    /// </summary>
    static void Handler(object f, string h, object s = null) => Call(f, h, s, EventArgs.Empty);
    /// <summary>
    /// Picks the most recently opened form of the type, for dialogs shown without blocking.
    /// </summary>
    static T Open<T>() => Application.OpenForms.OfType<T>().Last();
    static void When<T>(Action<T> act, Func<T, bool> p = null) where T : Form
    {
        var t = new System.Windows.Forms.Timer { Interval = 50 };
        // A Forms timer ticks on the UI thread, even inside a modal loop. It skips forms that are
        // not yet visible and is disposed before act runs, so act runs once.
        t.Tick += (s, e) => { T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (p?.Invoke(x) ?? true)); if (f != null) { t.Dispose(); act(f); } };
        t.Start();
    }
    /// <summary>
    /// Message boxes are matched by the type name MessageBoxForm.
    /// </summary>
    static void Box(Action<Form> act) => When<Form>(act, f => f.GetType().Name == "MessageBoxForm");
    // A shipped folder put beside the program, as installed (the test host's StartupPath is the SDK's folder).
    static void Shipped(string dir)
    {
        string to = Directory.CreateDirectory(Path.Combine(Application.StartupPath, dir)).FullName;
        foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir)))
            File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
    }
    /// <summary>
    /// Pumps messages for up to 1000 tries about 5 ms apart (roughly 5 seconds), then returns the
    /// condition's last value.
    /// </summary>
    static bool Wait(Func<bool> c) { for (int i = 0; i < 1000 && !c(); i++) { Application.DoEvents(); Thread.Sleep(5); } return c(); }
    /// <summary>
    /// Score of item mx in round 0 for the first contestant in Form1's list.
    /// </summary>
    double Score(int mx) => F.AllDuixaingDefen.Items[0].GetHPScore(0).GetScore(mx, 0);
    static string Xls(params string[] rows)
    {
        var book = new HSSFWorkbook();
        var sheet = book.CreateSheet("Sheet1");
        for (int r = 0; r < rows.Length; r++)
        {
            var row = sheet.CreateRow(r);
            // Each comma-separated value becomes a string cell appended at Cells.Count, so cells
            // fill left to right.
            foreach (string v in rows[r].Split(',')) row.CreateCell(row.Cells.Count).SetCellValue(v);
        }
        // GetTempFileName creates an empty file, and appending .xls names a second path, which is
        // the one written here.
        string file = Path.GetTempFileName() + ".xls";
        using (var fs = File.Create(file)) book.Write(fs);
        return file;
    }

    [Fact]
    public void ContestantManagerAdds() => UI(() =>
    {
        // Registered before the handler, because the dialog is modal and the handler only returns
        // after d.Close.
        When<DuixiangMangerFrm>(d => { Set(d, "txtMingcheng", "A"); Click(d, "btnAdd"); d.Close(); });
        Main("btnDuixiang_Click");
        Assert.Single(DuixiangTab.GetDBTableFormDB().Select("mingcheng='A'"));
        // The main window's list and totals follow at once.
        Assert.NotNull(F.AllDuixaingDefen.FindBydxaid((int)F.DxTable.Select("mingcheng='A'").Single()["aid"]));
    });

    // Deleting an item unlinks its judge classes (grid column id, not hjaid).
    [Fact]
    public void RoundManagerAddsClassedItemThenDeletesIt() => UI(() =>
    {
        // Each inner dialog's When is registered just before the button that opens it, while the
        // manager stays open.
        When<HuanjieMangerFrm>(m =>
        {
            When<HuanjieFrm>(h => { Set(h, "txtMingcheng", "R2"); Click(h, "btnOK"); });
            Click(m, "btnAddHuanjie");
            // Checks the first judge class in the list, so the new item is linked to it.
            When<HuanjiemxFrm>(x => { C<CheckedListBox>(x, "clbPwclass").SetItemChecked(0, true); Click(x, "btnOK"); });
            Click(m, "btnAddHuanjiemx");
            var g = C<DataGridView>(m, "dbGridmx");
            // CurrentCell sets the row that btnDelHuanjiemx acts on; here it is the grid's second
            // row.
            g.CurrentCell = g.Rows[1].Cells[2];
            Box(b => b.DialogResult = DialogResult.Yes);
            Click(m, "btnDelHuanjiemx"); m.Close();
        });
        Main("btnHuanjie_Click");
        var hj = HuanjieTab.GetDBTable(true).Select("mingcheng='R2'")[0];
        Assert.Single(HuanjiemxTab.GetDBTable(true).Select("hjaid=" + hj["aid"]));
        // The class map is keyed by the round's id column and item id 2, and nothing must be left
        // there.
        Assert.Empty(HjmxMapPwclass.load((int)hj["id"], 2));
    });

    [Fact]
    public void JudgeManagerAddsClassJudgeAndImports() => UI(() =>
    {
        // A header row, then two judges with keypads 121 and 122; ImportExcel returns how many
        // rows it took.
        string xls = Xls("评委编号,硬件编号,名称", "21,121,B", "22,122,C");
        object n = null, refused = null;
        When<PingweiMangerFrm>(m =>
        {
            When<PwClassMagrFrm>(c => { Set(c, "txtClassname", "C2"); Click(c, "btnAdd"); c.Close(); });
            Click(m, "button1");
            // Keypad 11 already belongs to P1 from the fixture, so OK raises a message box, whose
            // caption is kept.
            When<PingweiFrm>(p => { Set(p, "numTid", 11); Box(b => { refused = b.Text; b.Close(); }); Click(p, "btnOK"); p.Close(); });
            Click(m, "btnAdd");   // keypad 11 is P1's: refused
            // The class just added, C2, is the last entry in the class combo box.
            When<PingweiFrm>(p => { Set(p, "numTid", 66); ComboBox k = C<ComboBox>(p, "cbxPwclass"); k.SelectedIndex = k.Items.Count - 1; Click(p, "btnOK"); });
            Click(m, "btnAdd");
            n = Call(m, "ImportExcel", xls); m.Close();
        });
        Main("button2_Click");
        object classid = PwClass.GetPwClassList().Single(c => c.classname == "C2").classid;
        var t = PingweiTab.GetDBTable(true);
        var pw = t.Select("tid=66")[0];
        Assert.Equal("错误", refused);
        Assert.Single(t.Select("tid=11"));
        // The new judge's class is checked both in its row and in the judge-to-class map; the
        // import reports 2.
        Assert.Equal(new[] { classid, classid, 2, "C" }, new[] { pw["classid"], PwMapClass.GetPwClassid((int)pw["id"]), n, t.Select("tid=122")[0]["mingcheng"] });
    });

    [Fact]
    public void SettingsReachMainWindow() => UI(() =>
    {
        When<SetFrm>(s =>
        {
            // The tab page is selected before the page's controls are set.
            C<TabControl>(s, "tabControl1").SelectedIndex = 5;
            // Index 1 of the count-type box maps to ScoreCountType.average, as the assert below
            // expects.
            Set(s, "numRemovescore", 2); C<ComboBox>(s, "cbxScoreCountType").SelectedIndex = 1;
            Click(s, "btnApply"); s.Close();
        });
        Main("btnSet_Click");
        Type cfg = typeof(Form1).Assembly.GetType("BRIROVO.ResultScoreConfig");
        // Apply writes the static fields of ResultScoreConfig, read here by reflection.
        Assert.Equal(new object[] { 2, ScoreCountType.average }, new[] { cfg.GetField("Removescore").GetValue(null), cfg.GetField("ScoreCountType").GetValue(null) });
        // Live network scores switched on here: the new network manager hands its scores on.
        When<SetFrm>(s =>
        {
            C<TabControl>(s, "tabControl1").SelectedIndex = 6;
            // Port 1 on loopback is the address given; only the handler wiring is checked, not any
            // traffic.
            C<CheckBox>(s, "chkNetData").Checked = true; Set(s, "txtNetUrl", "127.0.0.1:1");
            Click(s, "btnApply"); s.Close();
        });
        Main("btnSet_Click");
        object ini = typeof(Form1).Assembly.GetType("BRIROVO.Program").GetField("sysIni").GetValue(null);
        // The stored net-data setting is turned off again; the manager already built by Apply is
        // still checked.
        ini.GetType().GetMethod("SaveNetDataServerIP").Invoke(ini, new object[] { false, "" });
        Assert.NotNull(C<NetData.NetDataManger>(F, "m_NetDataManger").m_AsynRevCOBJEvent);
        // A QW200 device type (4) shows on the 硬件 page and is saved back as 4.
        object devtype = Call(ini, "GetDevtype");
        Call(ini, "SaveDevtype", Driver.Devtype.QWNet);
        // Only Apply is clicked, so whatever the dialog loaded for the device is what gets saved
        // back.
        When<SetFrm>(s => { Click(s, "btnApply"); s.Close(); });
        Main("btnSet_Click");
        Assert.Equal(Driver.Devtype.QWNet, Call(ini, "GetDevtype"));
        Call(ini, "SaveDevtype", devtype);
    });

    // 比赛信息 sets the files the PPT buttons open ([tabBSXX] in Sys.inf) and shows them again.
    [Fact]
    public void MatchInfoPageSetsPptFiles() => UI(() =>
    {
        // back receives the five text boxes' contents from the second opening of the dialog.
        string[] keys = { "txbGuiZhe", "txbXSJJ", "txbPWJJ", "txbZTbj", "txbMeiTiGuangGao" }, back = null;
        When<SetFrm>(s =>
        {
            C<TabControl>(s, "tabControl1").SelectedIndex = 7;
            foreach (string k in keys) Set(s, k, "/tmp/" + k + ".pptx");
            Click(s, "btnApply"); s.Close();
        });
        Main("btnSet_Click");
        // Reopening the dialog shows the saved paths again.
        When<SetFrm>(s => { back = keys.Select(k => C<TextBox>(s, k).Text).ToArray(); s.Close(); });
        Main("btnSet_Click");
        // Reads Sys.inf directly through the iniFiles field of Program.sysIni, section tabBSXX.
        IniFiles ini = C<IniFiles>(typeof(Form1).Assembly.GetType("BRIROVO.Program").GetField("sysIni").GetValue(null), "iniFiles");
        Assert.Equal(keys.Select(k => "/tmp/" + k + ".pptx"), keys.Select(k => ini.ReadString("tabBSXX", k, "")));
        Assert.Equal(keys.Select(k => "/tmp/" + k + ".pptx"), back);
    });

    // Export and import back; each score goes to the item its row names, in any order.
    [Fact]
    public void ScoreDetailsImportExportAndClear() => UI(() =>
    {
        // DefenMxFrm2 opens without blocking, so Open finds it after the handler returns.
        Main("button7_Click");
        var d = Open<DefenMxFrm2>();
        // The list is filled when the finish message comes, after the last queued score is stored.
        Func<bool> shows9 = () => d.lvDfByDx.Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Any(x => x.Text.StartsWith("9."));
        string file = Path.GetTempFileName() + ".xls";
        // The first pass imports a built sheet; the second imports the file that the first pass
        // exported, so the export must read back to the same scores. The 表达 row comes before 内容.
        foreach (string xls in new[] { Xls("评委号,评委名,环节名,环节明细,选手1,选手2", "1,P1,初赛,表达,7,7", "1,P1,初赛,内容,9,9"), file })
        {
            bool done = false;
            // The finish message marks the import as done; closing it lets the test go on.
            Box(b => { done = true; b.Close(); });
            Call(C<object>(d, "pw"), "PWImportExcelfile", xls);
            // 内容 is item 0 and gets 9, and 表达 is item 1 and gets 7, whatever the row order.
            Assert.True(Wait(() => done) && Score(0) == 9 && Score(1) == 7 && shows9());
            // The last choice in comboBox4 is selected before exporting listView2 to file.
            d.comboBox4.SelectedIndex = d.comboBox4.Items.Count - 1;
            Box(b => b.Close());
            Call(C<object>(d, "pw"), "ListViewExportExcel", file, d, d.listView2);
        }
        d.comboBox1.SelectedIndex = 0;   // every contestant
        d.comboBox3.SelectedIndex = d.comboBox3.Items.Count - 1;
        // The clear asks for confirmation, which the box answers with Yes.
        Box(b => b.DialogResult = DialogResult.Yes);
        Click(d, "btnClear");
        // After the clear, both item scores are 0 and no cell in the list starts with "9.".
        Assert.True(Wait(() => Score(0) == 0 && Score(1) == 0 && !shows9()));
        d.Close();
    });

    [Fact]
    public void TimedScoringSubmitsMarks() => UI(() =>
    {
        // Sets the full mark to 40 and clicks btnStart twice, then submits.
        When<DefenMxFrmHelpertTimeout>(t => { Set(t, "numFull", 40); Click(t, "btnStart"); Click(t, "btnStart"); Click(t, "btnSubmit"); });
        Main("btnTimoutKoufen_Click");
        // Both items of the first contestant end at the full mark of 40.
        Assert.True(Wait(() => Score(0) == 40 && Score(1) == 40));
    });

    [Fact]
    public void TemplateEditorSetsTextAndBarThenReopens() => UI(() =>
    {
        // The template editor opens without blocking and is reached through F.SysTempeltFrm2.
        Main("btnTempleSet_Click");
        SysTempeltFrm2 t = F.SysTempeltFrm2;
        foreach (TempeltItemType k in new[] { TempeltItemType.txt, TempeltItemType.zf })
            Call(t, "CreateNewTplObj", k, new System.Drawing.Point(10, 10));
        // The attribute and name dialogs act on selectTempeltItemObj.
        t.selectTempeltItemObj = t.tempeltPanel.GetTempeltItems().Last();
        Handler(t, "mAttr_Click");
        // AttrTrendFrm stays open without blocking, so Open finds it right after the handler.
        Set(Open<AttrTrendFrm>(), "numMax", 50); Click(Open<AttrTrendFrm>(), "btnApply");
        t.selectTempeltItemObj = t.tempeltPanel.GetTempeltItems().First();
        // Naming the text item 对象 lets FindTempeltItem find it after the reload.
        When<cbxTempItemType>(d => { Set(d, "cbxNameid", "对象"); Click(d, "btnOK"); });
        Handler(t, "mSetNameId_Click");
        Handler(t, "mAttr_Click");
        Set(C<AttrTextcs>(Open<TextLabeltAttr>(), "attrTextcs1"), "txtText", "T");
        string file = Path.GetTempFileName();
        var back = new TempeltPanel();
        // The editor saves to the file and a new panel loads it back.
        Assert.True(t.tempeltPanel.SaveAs(file) && back.LoasAs(file));
        Assert.Equal("T", back.FindTempeltItem("对象").GetValue());
        Assert.Equal(50, ((TempeltItemZF)back.GetTempeltItems().Last()).Zhuzi.MaxRang);
        t.Close();
    });

    [Fact]
    public void GatewayConnectsAndDisconnects() => UI(() =>
    {
        Shipped("qwini");
        // The button is passed as the handler's sender, and the handler rewrites its Text.
        Button b = new Button { Tag = "1", Text = "连接网关1" };
        When<JSPr.Lijie.NetDevSetFrm>(s => { Set(s, "numSrvport", 47311); Click(s, "btnOK"); });
        Main("btnConnectNetDev_Click", b);
        // The caption switches once the gateway is connected, and the second call switches it back
        // on disconnect.
        Assert.True(Wait(() => b.Text == "断开网关1"));
        Main("btnConnectNetDev_Click", b);
        Assert.True(Wait(() => b.Text == "连接网关1"));
    });

    // APP评分项目 saves into the shipped sys\netapp, and the dialog reads it back.
    [Fact]
    public void AppProjectTitlesSave() => UI(() =>
    {
        // The dialog saves into the copied sys/netapp folder beside the program.
        Shipped("sys/netapp");
        When<netApp.PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm>(d => { Set(d, "txtMainTitle", "大赛"); Click(d, "btnOK"); });
        Main("button34_Click_2");
        // A new dialog instance reads the saved title back.
        Assert.Equal("大赛", new netApp.PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm().m_brirovo.MainTitleBox);
    });

    [Fact]
    public void KeypadDownloadListsReplies() => UI(() =>
    {
        // OpenComm is called by reflection and must return true before the download window opens.
        Assert.True((bool)Call(F, "OpenComm"));
        Main("button10_Click");
        DownDataFrm d = Open<DownDataFrm>();
        Click(d, "btnEnter");
        // A score from keypad 11 is passed straight to Form1's receive handler.
        Call(F, "AsynRevCOBJEventFunc", new CPWCMD_SORCE_OBJ { tid = 11, fsorce = 8 });
        Assert.True(Wait(() => C<ListBox>(d, "listBox1").Items.Count == 1));
        Click(d, "btnQuit");
        // Quitting clears Form1's downDataFrm field.
        Assert.Null(C<DownDataFrm>(F, "downDataFrm"));
    });
}

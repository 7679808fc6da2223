/*
 * Drives the main window's screens by invoking Form1's private click and timer handlers through
 * reflection, then reads what each screen's template items show. Every test runs through OnUi,
 * which starts one background thread with a Windows Forms message loop on first use and sends each
 * test body to it. Start builds Form1 only once and keeps it in the static main, so all tests
 * share one window and each test sees the state the others leave behind. Exceptions are caught on
 * the UI thread and rethrown on the test thread with their original stack. The MainWindow
 * collection makes xUnit run its classes one after another.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Templet;
using Xunit;

namespace BRIROVO.Tests
{
    // The screens as the main window drives them: Form1 started as Program.Main does on a copy of the
    // database holding one contestant, one round of one item and three judges with marks 8, 9, 7.
    [Collection("MainWindow")]
    public class ScreenTests
    {
        /// <summary>
        /// Covers every field and method, so the private handlers and fields of Form1 and the
        /// screen classes can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        static Form1 main;
        static SynchronizationContext ui;

        // All tests run on one UI thread with a message loop.
        static void OnUi(Action body)
        {
            // The UI thread is created on the first call only; ready makes the caller wait until
            // ui is assigned before using it.
            if (ui == null)
            {
                var ready = new ManualResetEvent(false);
                // A background thread, so the never-ending Application.Run does not keep the test
                // process alive.
                var t = new Thread(() => { ui = new WindowsFormsSynchronizationContext(); SynchronizationContext.SetSynchronizationContext(ui); ready.Set(); Application.Run(); });
                t.IsBackground = true;
                t.Start();
                ready.WaitOne();
            }
            Exception err = null;
            // Send runs the body synchronously on the UI thread; Start is called for every test
            // but builds the window only once.
            ui.Send(_ => { try { Start(); body(); } catch (Exception e) { err = e; } }, null);
            // Reflection wraps handler exceptions in TargetInvocationException, so the inner one
            // is rethrown to surface the real assertion failure, and ExceptionDispatchInfo keeps
            // its stack trace.
            if (err != null) ExceptionDispatchInfo.Capture(err is TargetInvocationException ? err.InnerException : err).Throw();
        }

        static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        static void Set(object o, string name, object v) { o.GetType().GetField(name, Any).SetValue(o, v); }
        /// <summary>
        /// Calls a Form1 event handler by name as if the form had raised it, with main as the
        /// sender.
        /// </summary>
        static void Click(string handler) { typeof(Form1).GetMethod(handler, Any).Invoke(main, new object[] { main, EventArgs.Empty }); }
        /// <summary>
        /// Returns the text of child under item in the first frame of a screen's template panel.
        /// </summary>
        static string Text(RaceFramImpl impl, string item, string child)
        {
            return ((RaceFram)Get(impl, "raceFram0")).tempeltPanel.FindTempeltItem(item).FindChiled(child).GetValue();
        }

        static void Start()
        {
            // Later calls return here and reuse the same window and data.
            if (main != null) return;
            // Without a sound card Mono's SoundPlayer waits for ever; a null ALSA device plays at once.
            string alsa = Path.Combine(Path.GetTempPath(), "alsa-null.conf");
            File.WriteAllText(alsa, "pcm.!default { type null }\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", alsa);
            // The shipped sys folder (templates, sounds) lies beside the program, as installed; the
            // test host's Application.StartupPath is the SDK's folder. Settings already there stay.
            string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sys");
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(Application.StartupPath, "sys", f.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                // Files in subfolders of sys are always overwritten; a file at the top of sys is
                // copied only when missing.
                if (Path.GetDirectoryName(f) != from || !File.Exists(to)) File.Copy(f, to, true);
            }
            // The program's private start-up routine runs before the database path is read.
            typeof(Form1).Assembly.GetType("BRIROVO.Program").GetMethod("ProgramInitLoad", Any).Invoke(null, null);
            string db = Path.Combine(Path.GetTempPath(), "screens-" + Guid.NewGuid().ToString("N") + ".db");
            // Tests work on a GUID-named copy, so the database in sys is not changed, and
            // Currentdbfull is pointed at the copy so the window opens it.
            File.Copy(Sysconfig.Currentdbfull, db);
            Sysconfig.Currentdbfull = db;
            // Empties the contest tables, then inserts one contestant, one round with one item
            // scored 0 to 10 and removeMaxMinScoreCount 0, and three judges with tids 11, 12 and
            // 13.
            Assert.True(Common.DbHelperEx.ExeNonQuerySql(db,
                "delete from duixiang; delete from huanjie; delete from huanjiemx; delete from pingwei; delete from hjmxmappwclass; delete from duixiangDefenMx2;" +
                "insert into duixiang (id,mingcheng) values (1,'张三');" +
                "insert into huanjie (id,mingcheng,yjtype) values (1,'初赛',1);" +
                "insert into huanjiemx (hjaid,id,mingcheng,removeMaxMinScoreCount,minscore,maxscore) select aid,1,'表现',0,0,10 from huanjie;" +
                "insert into pingwei (id,tid,mingcheng,pwclassid) values (1,11,'评委1',0),(2,12,'评委2',0),(3,13,'评委3',0);"));
            main = new Form1();
            main.Show();
            Application.DoEvents();
            // Marks are added only after the window has loaded the data: in contestant 1's first
            // round, judges 0, 1 and 2 give 8, 9 and 7.
            HPScore hp = main.AllDuixaingDefen.FindBydxid(1).FindHPScoreByIdx(0);
            float[] marks = { 8, 9, 7 };
            for (int i = 0; i < 3; i++) hp.AddScore(0, i, marks[i]);
        }

        [Fact]
        public void JudgeScreenShowsContestantMarksBarFinalScoreAndRank()
        {
            OnUi(() =>
            {
                // Opens the judge screen, then raises SetUpdateRaceScore and fires timer1 once
                // before the screen is read.
                Click("btnPingWeiPingfen_Click");
                main.SetUpdateRaceScore = true;
                Click("timer1_Tick");
                RaceFramImpl race = (RaceFramImpl)Get(main, "raceFramImpl");
                RaceFram fram = (RaceFram)Get(race, "raceFram0");
                DuixiangAlldefen df = main.AllDuixaingDefen.FindBydxid(1);
                Assert.True(race.IsShow());
                Assert.Equal("张三", Text(race, "对象", "对象名称"));
                // Judge 2's mark is the 9 entered in Start.
                Assert.Equal(9, double.Parse(Text(race, "评委2评分", "明细分1")));
                // The final score on screen must match the contestant's total to two decimal
                // places.
                Assert.Equal(df.DuixiangZongfen, double.Parse(fram.zuiHouDefenValuesObj.TempeltItem.GetValue()), 2);
                // 名次All is the final rank; 环节分0(柱状图) is the bar of the selected round.
                Assert.Equal("1", fram.ZuifenMingci.TempeltItem.GetValue());
                Assert.True(fram.m_currentHjfenZhuzi.m_DataVisavle);
                Assert.Equal(df.FindHPScoreByIdx(0).HuanjieScore, fram.m_currentHjfenZhuzi.GetZhuziValue(), 2);
            });
        }

        // On two screens the second judge frame copies each rank from the first. A rank item for a
        // round the contest lacks (名次2 with one round) stays blank on both.
        [Fact]
        public void RankOfAMissingRoundIsBlankOnBothScreens()
        {
            OnUi(() =>
            {
                string tpl = Path.Combine(Path.GetTempPath(), "race-rank2.tpl");
                string shipped = Path.Combine(Application.StartupPath, "sys", "tpl", "race1.tpl");
                // Renames the shipped template's 名次0 item to 名次2, a round index the one-round
                // contest does not have.
                File.WriteAllText(tpl, File.ReadAllText(shipped).Replace("nameid=\"名次0\"", "nameid=\"名次2\""));
                // The loop below reads both raceFram0 and raceFram1 from this instance.
                RaceFramImpl race = new RaceFramImpl(main, false);
                Assert.True(race.LoadTplfile(tpl));
                race.SetDuixiang((Duixiang)Get(main, "selDuixiang"));
                // Called with null, the missing round's rank must come out empty on both frames.
                race.UpdateDuixiangMingci(null);
                foreach (string frame in new[] { "raceFram0", "raceFram1" })
                    Assert.Equal("", ((RaceFram)Get(race, frame)).HJmingcilist.Single().TempeltItem.GetValue());
            });
        }

        [Fact]
        public void HiddenAndRollingModesMaskMarksUntilNormalScreen()
        {
            OnUi(() =>
            {
                // First the screen masks marks with ★, then rolling mode is turned on, and the
                // plain judge screen button turns it off again so judge 1's real 8 shows.
                Click("btnPfStatus_Click");
                RaceFramImpl race = (RaceFramImpl)Get(main, "raceFramImpl");
                Assert.Contains("★", Text(race, "评委1评分", "明细分1"));
                Click("btnPingWeiPingfenDy_Click");
                Assert.True(race.IsPfpfSujiDyShow);
                Click("btnPingWeiPingfen_Click");
                Assert.False(race.IsPfpfSujiDyShow);
                Assert.Equal(8, double.Parse(Text(race, "评委1评分", "明细分1")));
            });
        }

        [Fact]
        public void MaxScorePopsUpAndMinColourNeedsOnlyAMinElement()
        {
            OnUi(() =>
            {
                Click("btnPingWeiPingfen_Click");
                // The score window must be open and visible; it is closed afterwards so later
                // tests start without it.
                Click("btnMaxScore_Click");
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "ScoreFrm" && f.Visible);
                Click("btnCloseScoreWnd_Click");
                // A template with 最低分 and no 最高分 still takes the min colour.
                string tpl = Path.Combine(Path.GetTempPath(), "min-only.tpl");
                // A minimal template: a single 最低分 text item on a 400x300 panel.
                File.WriteAllText(tpl, "<panel cx=\"400\" cy=\"300\"><tpl nameid=\"最低分\" type=\"tmpTxt\" visible=\"True\" fontSize=\"20\" /></panel>");
                RaceFramImpl impl = new RaceFramImpl(main, true);
                Assert.True(impl.LoadTplfile(tpl));
                impl.SetShowMinScoreColor(Color.Lime);
                // Compared as ARGB, since Color equality also compares the colour's name.
                Assert.Equal(Color.Lime.ToArgb(), ((RaceFram)Get(impl, "raceFram0")).m_minScore.TempeltItem.fColor.ToArgb());
                // The extra screen is closed so its window does not outlive the test.
                impl.Close();
            });
        }

        [Fact]
        public void DetailAndRoundScreensFillTheirOwnBars()
        {
            OnUi(() =>
            {
                // Each button's screen is read from its own field: dxMxFenFromImpl after
                // button5_Click_1 and dxHJFenFromImpl after button17_Click.
                Click("button5_Click_1");
                RaceFramImpl mx = (RaceFramImpl)Get(main, "dxMxFenFromImpl");
                Assert.True(mx.IsShow());
                Assert.Equal(7, double.Parse(Text(mx, "评委3评分", "明细分1")));
                Click("button17_Click");
                RaceFramImpl hj = (RaceFramImpl)Get(main, "dxHJFenFromImpl");
                // Bars are picked by hjidx; the one round has hjidx 1 here, while FindHPScoreByIdx
                // reaches it with index 0.
                HjZhuziValueObj bar = ((RaceFram)Get(hj, "raceFram0")).m_HjfenZhuziList.First(b => b.hjidx == 1);
                Assert.True(bar.m_DataVisavle);
                Assert.Equal(main.AllDuixaingDefen.FindBydxid(1).FindHPScoreByIdx(0).HuanjieScore, bar.GetZhuziValue(), 2);
            });
        }

        [Fact]
        public void RankingBoardListsContestantAndTakesPageKeys()
        {
            OnUi(() =>
            {
                Click("button3_Click");
                PHBFrmImpl phb = (PHBFrmImpl)Get(main, "phbFrmImpl");
                PHBFrm frm = (PHBFrm)Get(phb, "phbFram0");
                Assert.True(phb.IsShow());
                // Row 0 of the 排行榜 table must name the only contestant.
                PHBTmp table = (PHBTmp)frm.tempeltPanel.FindTempeltItem("排行榜");
                Assert.Equal("张三", table.Rows[0].FindChiled("对象名称").GetValue());
                Assert.True(frm.m_ZhPhbList[0].TempeltItem.Visible);
                Assert.False(frm.m_ZhPhbList[1].TempeltItem.Visible);
                // A WM_KEYDOWN (0x100) for PageDown is passed to the frame's message filter; true
                // means the filter took the key.
                Message key = Message.Create(frm.Handle, 0x100, (IntPtr)Keys.PageDown, IntPtr.Zero);
                Assert.True(frm.PreFilterMessage(ref key));
                // Hidden again so the next test that opens the board does not find it already
                // shown.
                phb.Show(false);
            });
        }

        // The award board keeps the contestants ranked within the chosen award's range (sys\banjiang.xml).
        [Fact]
        public void AwardBoardShowsOnlyTheAwardsRankRange()
        {
            OnUi(() =>
            {
                ComboBox awards = (ComboBox)Get(main, "phbBnjiangList");
                PHBFrmImpl phb = (PHBFrmImpl)Get(main, "phbFrmImpl");
                TempeltPanel panel = ((PHBFrm)Get(phb, "phbFram0")).tempeltPanel;
                // Returns an item's text, or for a PHBTmp table the contestant name in its row 0.
                Func<string, string> shown = name => panel.FindTempeltItem(name) is PHBTmp t
                    ? t.Rows[0].FindChiled("对象名称").GetValue() : panel.FindTempeltItem(name).GetValue();
                // The test expects 一等奖 first and 二等奖 second in the list, with the one contestant
                // falling only inside the first award's range.
                awards.SelectedIndex = 0;
                Click("btnBangjiang_Click");
                Assert.EndsWith("排行榜颁奖.tpl", phb.CurrTempFile);
                Assert.Equal("一等奖", shown("颁奖项目名称"));
                Assert.Equal("张三", shown("排行榜"));
                awards.SelectedIndex = 1;
                Click("btnBangjiang_Click");
                Assert.Equal("二等奖", shown("颁奖项目名称"));
                Assert.NotEqual("张三", shown("排行榜"));
                phb.Show(false);
            });
        }

        [Fact]
        public void ProjectionScreenShowsItsTemplate()
        {
            OnUi(() =>
            {
                Click("btnShowTouyingOrClose_Click");
                TouYingFrmImpl ty = (TouYingFrmImpl)Get(main, "touyingFramImpl");
                Assert.True(ty.IsShow());
                Assert.EndsWith("启动投影.tpl", ty.CurrTempFile);
                ty.Show(false);
            });
        }

        [Fact]
        public void CountdownCountsDownWithWarningColour()
        {
            OnUi(() =>
            {
                // forward is set to -1 for a countdown from the 6 entered in textBox1.
                Set(main, "forward", -1);
                ((TextBox)Get(main, "textBox1")).Text = "6";
                Click("btnStartOrStopJishi_Click");
                DaoJishiFrm frm = (DaoJishiFrm)Get(Get(main, "daojishiFrmImpl"), "daojishiFrm0");
                Assert.True(frm.Visible);
                // The first display is already one second below the value entered.
                Assert.Equal("00:05", Get(frm, "timeText"));
                // With five seconds left, the time is drawn in a colour other than JsNomalColr.
                Assert.NotEqual(Get(main, "JsNomalColr"), Get(frm, "timeColor"));
                for (int i = 0; i < 5; i++) Click("timer2_Tick");
                Assert.Equal("00:00", Get(frm, "timeText"));
                // Five timer2 ticks reach 00:00, after which the countdown stops itself and the
                // button reads 计时开始 again.
                Assert.Equal("计时开始", ((Button)Get(main, "btnStartOrStopJishi")).Text);
            });
        }

        // Clock mode ([JISHIQI0] jstype=1): the clock face opens and pauses; reset closes it.
        [Fact]
        public void ClockCountdownPausesAndResetClosesIt()
        {
            OnUi(() =>
            {
                // Program.sysIni is the shared settings object; jstype is set back to 0 in the
                // finally block so later tests get the plain countdown again.
                object ini = typeof(Form1).Assembly.GetType("BRIROVO.Program").GetField("sysIni").GetValue(null);
                IniFiles files = (IniFiles)Get(ini, "iniFiles");
                files.WriteInteger("JISHIQI0", "jstype", 1);
                try
                {
                    ((TextBox)Get(main, "textBox1")).Text = "6";
                    Click("btnStartOrStopJishi_Click");
                    ClockFrmImpl clock = (ClockFrmImpl)Get(main, "daojishiClockFrmImpl");
                    Assert.True(clock.IsShow());
                    // button12_Click must leave timer2 off, and button13_Click must close the
                    // clock face and reset the button.
                    Click("button12_Click");
                    Assert.False(((System.Windows.Forms.Timer)Get(main, "timer2")).Enabled);
                    Click("button13_Click");
                    Assert.False(clock.IsShow());
                    Assert.Equal("计时开始", ((Button)Get(main, "btnStartOrStopJishi")).Text);
                }
                finally { files.WriteInteger("JISHIQI0", "jstype", 0); }
            });
        }

        [Fact]
        public void WallClockOpensAndCloses()
        {
            OnUi(() =>
            {
                // button44_Click toggles the wall clock: the first call shows it and the second
                // hides it.
                Click("button44_Click");
                ClockFrmImpl clock = (ClockFrmImpl)Get(main, "computerClock");
                Assert.True(clock.IsShow());
                Click("button44_Click");
                Assert.False(clock.IsShow());
            });
        }
    }
}

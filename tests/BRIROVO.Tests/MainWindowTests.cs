/*
 * Drives the main window end to end against a private copy of the database. The static constructor
 * fills that copy with two contestants, one round of two items and three judges, then saves the
 * device settings. Each test opens Form1 on its own STA thread, pumps messages until the window
 * settles, and reaches private controls by reflection. Scores arrive as UDP datagrams on loopback
 * port 47005 or as downloads from the web peer. Results are checked in the form's score objects,
 * the log pane, the database and the exported workbooks.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Common;
using RallaVel;
using Xunit;
using static BRIROVO.Tests.Peers;

namespace BRIROVO.Tests
{
    // The main window as Program.Main builds it (settings, then Form1), on a copy of the shipped
    // database holding two contestants, one round with two items and three judges (keypads 11-13).
    public class MainWindowTests
    {
        /// <summary>
        /// Public, nonpublic, instance and static together, so one lookup finds private controls,
        /// handlers and static keys such as Control's click-event key.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Path of the per-run database copy, set once by the static constructor and written back
        /// into Sysconfig.Currentdbfull before every window.
        /// </summary>
        static string db;

        /// <summary>
        /// Order matters: FreshDatabase first, then ProgramInitLoad, which must succeed before
        /// Sysconfig.Currentdbfull is read and copied; the deletes and inserts then touch only the
        /// copy.
        /// </summary>
        static MainWindowTests()
        {
            new FreshDatabase();
            // The Program type is reached by name and its private static method is invoked with no
            // instance; a false result fails the type initializer and with it every test in the
            // class.
            Assert.True((bool)typeof(Form1).Assembly.GetType("BRIROVO.Program").GetMethod("ProgramInitLoad", Any).Invoke(null, null));
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own file
            // name.
            db = Path.Combine(Path.GetTempPath(), "mainwindow-" + Guid.NewGuid().ToString("N") + ".db");
            File.Copy(Sysconfig.Currentdbfull, db);
            Sysconfig.Currentdbfull = db;
            // Item rows take the round's generated aid through a select on huanjie. Item 1 drops
            // one highest and one lowest mark, item 2 drops none, and both accept 0..10. Judges'
            // tid values 11-13 are the keypad ids Feed sends.
            Assert.True(DbHelperEx.ExeNonQuerySql(db,
                "delete from duixiang; delete from huanjie; delete from huanjiemx; delete from pingwei; delete from hjmxmappwclass; delete from duixiangDefenMx2;" +
                "insert into duixiang (id,mingcheng) values (1,'甲'),(2,'乙');" +
                "insert into huanjie (id,mingcheng,yjtype) values (1,'决赛',1);" +
                "insert into huanjiemx (hjaid,id,mingcheng,removeMaxMinScoreCount,minscore,maxscore) select aid,1,'内容',1,0,10 from huanjie;" +
                "insert into huanjiemx (hjaid,id,mingcheng,removeMaxMinScoreCount,minscore,maxscore) select aid,2,'表现',0,0,10 from huanjie;" +
                "insert into pingwei (id,tid,mingcheng,pwclassid) values (1,11,'评委一',0),(2,12,'评委二',0),(3,13,'评委三',0);"));
            // A CPW receiver on COM 5, alone.
            object ini = typeof(Form1).Assembly.GetType("BRIROVO.Program").GetField("sysIni").GetValue(null);
            // Saved through reflection on the settings object's runtime type, before any window
            // reads the device settings.
            ini.GetType().GetMethod("SaveDevtype").Invoke(ini, new object[] { Driver.Devtype.COM });
            ini.GetType().GetMethod("SaveComms").Invoke(ini, new object[] { 5 });
            ini.GetType().GetMethod("SaveComPortMaddUsed").Invoke(ini, new object[] { false });
        }

        // Each test runs its window on a thread of its own, as the program's UI thread.
        static void OnUiThread(Action body)
        {
            // An exception on the worker thread would otherwise be lost, so it is captured here
            // and rethrown after Join with the original as inner exception.
            Exception failure = null;
            Sysconfig.Currentdbfull = db;   // other test classes point it elsewhere
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { failure = e; } });
            // Windows Forms controls and common dialogs need a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (failure != null)
                throw new Exception("UI thread", failure);
        }

        /// <summary>
        /// Runs the message loop with DoEvents until the condition holds or 10 seconds pass; a
        /// timeout does not throw, so the caller's next assertion reports it.
        /// </summary>
        static void Pump(Func<bool> until)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static T Get<T>(Form1 f, string name)
        {
            // Reads a private field by name; a wrong name makes GetField return null and GetValue
            // throw, and a wrong T fails the cast.
            return (T)typeof(Form1).GetField(name, Any).GetValue(f);
        }

        static void Click(Form1 f, string button)
        {
            // PerformClick raises the button's Click on this thread, so the handler has finished
            // when this returns, modal dialogs included.
            Get<Button>(f, button).PerformClick();
        }

        static bool HasClickHandler(Control c)
        {
            // The static key for Click has one of two field names depending on the Windows Forms
            // implementation; whichever exists is used.
            FieldInfo key = typeof(Control).GetField("EventClick", Any) ?? typeof(Control).GetField("ClickEvent", Any);
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", Any).GetValue(c);
            // Component.Events is protected; a null entry under the key means no Click handler is
            // attached.
            return events[key.GetValue(null)] != null;
        }

        // Mono's WindowsFormsSynchronizationContext posts to the process's first UI thread; the
        // program has only one, these tests one per window, so Form1.Sync posts to this window's.
        class WindowContext : SynchronizationContext
        {
            public Control Window;
            /// <summary>
            /// Only Post is redirected, through BeginInvoke onto Window's thread; Send keeps the
            /// base behaviour of running the callback on the caller.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) { Window.BeginInvoke(d, state); }
        }

        /// <summary>
        /// Sync must be set before Show so callbacks posted during Load reach this window. The pump
        /// ends once btnAppSrv is disabled, or after the 10-second cap.
        /// </summary>
        static Form1 Open()
        {
            Form1 f = new Form1();
            Form1.Sync = new WindowContext { Window = f };
            f.Show();
            Pump(() => !Get<Button>(f, "btnAppSrv").Enabled);   // Load, then the licence answer
            return f;
        }

        [Fact]
        public void StartBuildsTheWindowWithEveryControlWired()
        {
            OnUiThread(() =>
            {
                Form1 f = Open();
                // The licence stand-in refuses: the window stays unregistered.
                Assert.Equal("明远专家评分系统", f.Text);
                Assert.False(Get<Button>(f, "btnAppSrv").Enabled);
                Assert.Equal("APP服务器未启动", Get<MyControls.MyUserControl.ButtonMenu>(f, "btnAppSrv").ButnText);
                // Only fields whose declared type is exactly Button are checked; fields declared
                // as a Button subclass are skipped by the equality test.
                foreach (FieldInfo fi in typeof(Form1).GetFields(Any))
                {
                    if (fi.FieldType == typeof(Button))
                    {
                        Button b = (Button)fi.GetValue(f);
                        // The field name is the failure message, naming the first button that is
                        // missing, on another form or without a handler.
                        Assert.True(b != null && b.FindForm() == f && HasClickHandler(b), fi.Name);
                    }
                }
                Assert.Equal("连接设备", Get<Button>(f, "btnConnect").Text);
                Assert.Equal("计时开始", Get<Button>(f, "btnStartOrStopJishi").Text);
                Assert.True(Get<System.Windows.Forms.Timer>(f, "mbUpdateTimer").Enabled);
                Assert.Equal(2, Get<ComboBox>(f, "cbxDuixiang").Items.Count);
                // The log button opens the log pane under the window.
                int height = f.Height;
                Click(f, "btnShowSysLog");
                // The window grows by the pane's height plus 5 pixels.
                Assert.Equal(height + Get<OperatorLog.ShowLogCtrl>(f, "m_qdXLog").Height + 5, f.Height);
                f.Close();
            });
        }

        // A CPW keypad's item scores, as the receiver stand-in on COM 5 takes them (feed.py cpwma):
        // the POBJ head {size, class name[12], idx, from, ptype, pcmd 50}, tid, count, ten scores.
        static void Feed(int tid, params float[] scores)
        {
            // 80 bytes: size at 0, a zeroed 12-byte class name at 4, zero idx and from at 16 and
            // 20, ptype at 24, pcmd at 28, tid at 32, count at 36 and floats from 40. Ten floats
            // fill it exactly; an eleventh overflows the array. Feed(11, 8, 7) writes tid 11,
            // count 2, and 8f and 7f at 40 and 44.
            byte[] d = new byte[80];
            BitConverter.GetBytes(80).CopyTo(d, 0);
            BitConverter.GetBytes(35).CopyTo(d, 24);
            BitConverter.GetBytes(50).CopyTo(d, 28);
            BitConverter.GetBytes(tid).CopyTo(d, 32);
            BitConverter.GetBytes(scores.Length).CopyTo(d, 36);
            for (int i = 0; i < scores.Length; i++) BitConverter.GetBytes(scores[i]).CopyTo(d, 40 + 4 * i);
            // One datagram to loopback with no reply awaited; the window's arrival is detected
            // later through the log pane.
            using (UdpClient u = new UdpClient()) u.Send(d, d.Length, "127.0.0.1", 47005);
        }

        [Fact]
        public void ScoringRoundStoresAndTotalsTheJudgesScores()
        {
            OnUiThread(() =>
            {
                Form1 f = Open();
                // Connecting flips the button text, which is the only sign checked that the device
                // opened.
                Click(f, "btnConnect");
                Assert.Equal("断开设备", Get<Button>(f, "btnConnect").Text);
                // Index 1 is the second inserted contestant, id 2.
                Get<ComboBox>(f, "cbxDuixiang").SelectedIndex = 1;     // contestant 2
                Assert.Equal(2, Get<ListBox>(f, "cbxHjmx_list").Items.Count);
                Click(f, "btnBeginOrStopPingfen");
                Feed(11, 8, 7);
                Feed(12, 9, 6);
                Feed(13, 7, 50);   // 50 is outside the item's 0..10: refused
                RichTextBox log = Get<OperatorLog.ShowLogCtrl>(f, "m_qdXLog").richTextBox1;
                // Waits until each of the three keypads has logged one scoring line.
                Pump(() => Regex.Matches(log.Text, "pingfen tid=").Count == 3);
                Click(f, "button18");
                Assert.Contains("pingfen tid=13", log.Text);

                DuixiangAlldefen dx = f.AllDuixaingDefen.FindBydxid(2);
                // Item 1 drops the highest and lowest (9, 7); item 2 sums 7 + 6 without the refused mark.
                Assert.Equal(new double[] { 8, 13 }, dx.FindHPScoreByIdx(0).MxTotalScoreList);
                // 8 from item 1 plus 7 + 6 = 13 from item 2 gives 21.
                Assert.Equal(21, dx.DuixiangZongfen);
                // Contestant 1 received no marks, so its total stays 0.
                Assert.Equal(0, f.AllDuixaingDefen.FindBydxid(1).DuixiangZongfen);
                // Judge 3's row in duixiangDefenMx2 keeps 0 for the refused mark.
                var row = DbHelperEx.GetDataTable(Sysconfig.Currentdbfull,
                    "select d.mx0, d.mx1 from duixiangDefenMx2 d join pingwei p on p.aid=d.pwaid join duixiang x on x.aid=d.dxaid where x.id=2 and p.tid=13").Rows[0];
                // Judge 3's first item mark of 7 is stored as sent.
                Assert.Equal(7f, Convert.ToSingle(row["mx0"]));
                Assert.Equal(0f, Convert.ToSingle(row["mx1"]));
                // 清空分数 clears the totals with the stored rows.
                Click(f, "button25");
                Assert.Equal(0, dx.DuixiangZongfen);
                // Clicking again disconnects and restores the text.
                Click(f, "btnConnect");
                Assert.Equal("连接设备", Get<Button>(f, "btnConnect").Text);
                f.Close();
            });
        }

        // A UI-thread timer hands the first shown form of that type to act.
        static void When(string type, Action<Form> act)
        {
            // The timer belongs to the creating UI thread, so it keeps ticking inside a modal
            // dialog's message loop. That lets act drive a form opened by a blocking click.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // Matches on the runtime type name, so internal dialog types can be found without
                // referencing them.
                Form w = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == type);
                // The timer is disposed before act runs, so act fires once. If no such form ever
                // appears, the timer ticks until the thread ends.
                if (w != null) { t.Dispose(); act(w); }
            };
            t.Start();
        }

        // 按评委导出 writes 得分明细's 按评委 rows for judge 2, then for ALL, to the .xls chosen; with
        // no judges, the page and the file list nothing.
        [Fact]
        public void ExportByJudgeWritesTheJudgesRows()
        {
            // Stores rows for judges 1 and 2 on contestant 1 with mx0 = judge id and mx1 = id + 5,
            // so judge 2 has 2 and 7; judge 3 gets no row.
            Assert.True(DbHelperEx.ExeNonQuerySql(db, "insert into duixiangDefenMx2 (pwaid,dxaid,hjaid,mx0,mx1) " +
                "select p.aid,x.aid,h.aid,p.id,p.id+5 from pingwei p, duixiang x, huanjie h where p.id<3 and x.id=1"));
            // GetTempFileName creates an empty file; appending .xls yields a fresh path that the
            // export creates.
            string[] files = { Path.GetTempFileName() + ".xls", Path.GetTempFileName() + ".xls", Path.GetTempFileName() + ".xls" };
            OnUiThread(() =>
            {
                Form1 f = Open();
                for (int i = 0; i < 3; i++)
                {
                    // The third pass empties the form's judge list, so the export has no judges to
                    // write.
                    if (i == 2) f.PingweiList.Clear();
                    string file = files[i];
                    int pick = i == 0 ? 2 : 0;   // judge 2, then ALL
                    // The watcher must be set before the click, because the click blocks in
                    // ShowDialog until the export form closes.
                    When("ExportByPingwweiFrmi", x =>
                    {
                        ((ExportByPingwweiFrmi)x).cbxDuixiang.SelectedIndex = pick;
                        When("DialogForm", d =>
                        {
                            // The dialog form's private owner field holds the FileDialog; its
                            // private file-name box and save button are set and clicked as a user
                            // would.
                            object fd = d.GetType().GetField("owner", Any).GetValue(d);
                            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(fd)).Text = file;
                            ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(fd)).PerformClick();
                        });
                        When("MessageBoxForm", b => b.Close());
                        ((Button)x.GetType().GetField("btnDuixiang", Any).GetValue(x)).PerformClick();
                        // Closing the export form ends its modal loop, so Click at the bottom of
                        // the loop returns.
                        x.Close();
                    });
                    Click(f, "btnExportByPw");
                }
                f.Close();
            });
            // Runs after the UI thread has ended, so later tests start with no stored rows.
            DbHelperEx.ExeNonQuerySql(db, "delete from duixiangDefenMx2");
            string[][] rows = files.Select(file =>
            {
                using (FileStream s = File.OpenRead(file))
                {
                    NPOI.SS.UserModel.ISheet sh = new NPOI.HSSF.UserModel.HSSFWorkbook(s).GetSheetAt(0);
                    // Row 0 is the header, so rows 1 to LastRowNum are read. A header-only sheet
                    // has LastRowNum 0, Range(1, 0) is empty, and the result is an empty array.
                    return Enumerable.Range(1, sh.LastRowNum).Select(r => string.Join(",", sh.GetRow(r).Cells.Select(c => c.ToString()))).ToArray();
                }
            }).ToArray();
            // Judge 2's mx0 of 2 and mx1 of 7 appear as the item scores.
            Assert.Equal(new[] { "2,评委二,决赛,内容,2,0", "2,评委二,决赛,表现,7,0" }, rows[0]);
            // ALL lists judges 1, 2 and 3 in order; judge 3 has no stored row and shows 0 for both
            // items.
            Assert.Equal(new[] { "1,评委一,决赛,内容,1,0", "1,评委一,决赛,表现,6,0" }.Concat(rows[0])
                .Concat(new[] { "3,评委三,决赛,内容,0,0", "3,评委三,决赛,表现,0,0" }), rows[1]);
            Assert.Empty(rows[2]);
        }

        // 下载全部评分 with contestant 2 selected: each downloaded set is stored for its own contestant,
        // also for contestant 3 added in 对象管理 after the first download; contestant 2 stays selected.
        [Fact]
        public void DownloadAllStoresEachSetForItsOwnContestant()
        {
            // The peer stores its data under a temp directory named after the port.
            int port = FreePort();
            Process peer = Peer("web_peer.py", port + " " + Path.Combine(Path.GetTempPath(), "webpeer" + port));
            try
            {
                IniCall("SaveNetDataServerIP", true, "127.0.0.1:" + port);
                // Two sets are uploaded before the window opens: judge 1 for contestant 1 and
                // judge 2 for contestant 2.
                Upload("requestType=8&pwid=1&dxid=1&hjid=1&score=9,9.5");
                Upload("requestType=8&pwid=2&dxid=2&hjid=1&score=5,6");
                // Only rows with a positive first mark count as downloaded; ordering by contestant
                // keeps the final comparison stable.
                string sql = "select x.id as dx, p.id as pw, d.mx0, d.mx1 from duixiangDefenMx2 d join pingwei p on p.aid=d.pwaid join duixiang x on x.aid=d.dxaid where d.mx0>0 order by x.id";
                OnUiThread(() =>
                {
                    Form1 f = Open();
                    Get<ComboBox>(f, "cbxDuixiang").SelectedIndex = 1;
                    // The first download must store both sets under their own contestants even
                    // though contestant 2 is selected.
                    Click(f, "button32");
                    Pump(() => DbHelperEx.GetDataTable(db, sql).Rows.Count == 2);
                    // Adds contestant 3 from the management form that btnDuixiang opens modally.
                    When("DuixiangMangerFrm", d =>
                    {
                        ((NumericUpDown)d.GetType().GetField("numId", Any).GetValue(d)).Value = 3;
                        ((Button)d.GetType().GetField("btnAdd", Any).GetValue(d)).PerformClick();
                        d.Close();
                    });
                    Click(f, "btnDuixiang");
                    // The contestant list is rebuilt after the management form, and the selection
                    // must still be contestant 2.
                    Assert.Equal("2", Get<ComboBox>(f, "cbxDuixiang").Text);
                    Upload("requestType=8&pwid=3&dxid=3&hjid=1&score=4,4.5");
                    Click(f, "button32");
                    // Only contestant 3's new set can raise the count to 3.
                    Pump(() => DbHelperEx.GetDataTable(db, sql).Rows.Count == 3);
                    f.Close();
                });
                // Each row is contestant id, judge id, mx0, mx1.
                Assert.Equal(new[] { "1,1,9,9.5", "2,2,5,6", "3,3,4,4.5" }, DbHelperEx.GetDataTable(db, sql).Rows.Cast<System.Data.DataRow>().Select(r => string.Join(",", r.ItemArray)));
            }
            finally { peer.Kill(); IniCall("SaveNetDataServerIP", false, ""); DbHelperEx.ExeNonQuerySql(db, "delete from duixiangDefenMx2; delete from duixiang where id=3"); }
        }
    }
}

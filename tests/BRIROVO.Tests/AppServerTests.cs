/*
 * xUnit tests that drive the real main form and setup dialogs through reflection. A static
 * constructor prepares the folders, runs the program's own init and points Sysconfig at a seeded
 * temporary copy of the database. Each test runs its forms on a new thread and pumps messages
 * until a condition holds or about ten seconds pass, while python3 peers talk to the server over
 * TCP.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRIROVO.sysSetup;
using Common;
using Xunit;

namespace BRIROVO.Tests
{
    // The APP server for the judges' tablets (behind the refusing licence) and its setup dialogs, on
    // a copy of the shipped database: one contestant, one round of two items, judges 1 and 2
    // (keypads 11, 12). stubs/tablet_peer.py plays the tablet.
    public class AppServerTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static AppServerTests()
        {
            // The program starts in its own folder, where cmd.exe is; the test host's StartupPath is
            // the SDK's folder, so the shipped FileZillaServer\ and race\NetAppData\ go there.
            string from = AppDomain.CurrentDomain.BaseDirectory, to = Application.StartupPath, xml = "FileZillaServer/FileZilla Server.xml";
            // From here on, relative paths such as the services file resolve against the test
            // output folder.
            Directory.SetCurrentDirectory(from);
            File.Delete(Path.Combine(from, "services"));   // no file service yet: the APP server start installs it
            // Only the constructor's side effects are wanted; the instance is not kept.
            new FreshDatabase();
            Directory.CreateDirectory(Path.Combine(to, "race/NetAppData"));
            Directory.CreateDirectory(Path.Combine(to, "FileZillaServer"));
            // When both folders are the same, the copy would be onto itself, so it is skipped.
            if (Path.Combine(from, xml) != Path.Combine(to, xml))
                File.Copy(Path.Combine(from, xml), Path.Combine(to, xml), true);
            // ProgramInitLoad is looked up with non-public flags and must return true before any
            // form is built.
            Assert.True((bool)typeof(Form1).Assembly.GetType("BRIROVO.Program").GetMethod("ProgramInitLoad", Any).Invoke(null, null));
            // A unique temporary file per run leaves the shipped database untouched. The seed rows
            // below go only into this copy, which every later query reaches through
            // Sysconfig.Currentdbfull.
            string db = Path.Combine(Path.GetTempPath(), "appsrv-" + Guid.NewGuid().ToString("N") + ".db");
            File.Copy(Sysconfig.Currentdbfull, db);
            Sysconfig.Currentdbfull = db;
            Assert.True(DbHelperEx.ExeNonQuerySql(db,
                "delete from duixiang; delete from huanjie; delete from huanjiemx; delete from pingwei; delete from hjmxmappwclass; delete from duixiangDefenMx2;" +
                "insert into duixiang (id,mingcheng) values (1,'甲');" +
                "insert into huanjie (id,mingcheng,yjtype) values (1,'决赛',1);" +
                "insert into huanjiemx (hjaid,id,mingcheng,removeMaxMinScoreCount,minscore,maxscore) select aid,1,'内容',0,0,10 from huanjie;" +
                "insert into huanjiemx (hjaid,id,mingcheng,removeMaxMinScoreCount,minscore,maxscore) select aid,2,'表现',0,0,10 from huanjie;" +
                "insert into pingwei (id,tid,mingcheng,pwclassid) values (1,11,'评委一',0),(2,12,'评委二',0);"));
        }

        static void OnUiThread(Action body)
        {
            Exception failure = null;
            // The new thread becomes the forms' UI thread. Any exception is caught, carried out,
            // and checked by Assert.Null after Join, so a failure inside the body fails the test
            // instead of ending the thread.
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { failure = e; } });
            t.Start();
            t.Join();
            Assert.Null(failure);
        }

        static void Pump(Func<bool> until)
        {
            // At most 1000 rounds of 10 ms, about ten seconds. Pump returns silently on timeout,
            // so it is the caller's next assertion that fails.
            for (int i = 0; i < 1000 && !until(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        static Form1 Open()
        {
            Form1 f = new Form1();
            f.Show();
            Pump(() => !Get<Button>(f, "btnAppSrv").Enabled);
            return f;
        }

        // As the enabled button reports it: main part (start/stop) or a menu item.
        static void AppSrv(Form1 f, bool ismenu, string menu)
        {
            // Calls the handler directly with the button, the menu flag and the menu text, with no
            // mouse input involved.
            typeof(Form1).GetMethod("btnAppSrv_ButtonMenuClick", Any).Invoke(f, new object[] { Get<Button>(f, "btnAppSrv"), ismenu, menu });
        }

        static Process Tablet(int port, string args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder until stubs/tablet_peer.py is found. TrimEnd('/')
            // makes GetDirectoryName drop the last folder rather than the empty name after a
            // trailing slash.
            while (!File.Exists(Path.Combine(dir, "stubs", "tablet_peer.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "stubs", "tablet_peer.py") + " " + port + " " + args)
                { UseShellExecute = false, RedirectStandardOutput = true });
        }

        [Fact]
        public void TabletLogsInAsAJudgeAndItsItemScoresAreThatJudgesScores()
        {
            // Binding port 0 lets the system choose a free port. It is released at once and saved
            // as appSrvport for the server to bind.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Assert.True(new APPSrvconfig { appSrvport = port }.Save());
            OnUiThread(() =>
            {
                Form1 f = Open();
                AppSrv(f, false, "");
                Assert.Equal("APP服务器已启动", Get<Button>(f, "btnAppSrv").Text);
                Get<Button>(f, "btnBeginOrStopPingfen").PerformClick();
                // The assertions below expect this peer to log in as judge 2 with tid 12 and item
                // scores 8 and 7; the other peer's login is expected to be refused.
                Process judge = Tablet(port, "2 8 7 --listen 20");
                Process stranger = Tablet(port, "9 5 --listen 1");
                Func<System.Data.DataTable> stored = () => DbHelperEx.GetDataTable(Sysconfig.Currentdbfull,
                    "select p.tid, d.mx0, d.mx1 from duixiangDefenMx2 d join pingwei p on p.aid=d.pwaid where p.tid=12");
                // Waits until judge 2's row appears in duixiangDefenMx2 and the refused peer has
                // exited, or until the pump limit.
                Pump(() => stored().Rows.Count > 0 && stranger.HasExited);
                AppSrv(f, true, "批量同步APP数据");
                AppSrv(f, true, "APP跳到主页");
                Get<Button>(f, "button18").PerformClick();
                Thread.Sleep(300);
                AppSrv(f, false, "");
                Assert.Equal("APP服务器未启动", Get<Button>(f, "btnAppSrv").Text);
                Assert.True(judge.WaitForExit(5000));
                string said = judge.StandardOutput.ReadToEnd();
                Assert.Contains("login_result err=0 id=2 tid=12 ftpPort=7030 msg=评委二", said);
                Assert.Contains("appdownsysdata (1, 1, 1, 1, 1)", said);
                Assert.Contains("appgotoPage (0,)", said);
                Assert.Contains("revdata_status (0, 1, 1)", said);
                // A login name that is no judge is refused.
                Assert.Contains("login_result err=2 id=0", stranger.StandardOutput.ReadToEnd());
                Assert.Contains("APP[2]登录成功", Get<OperatorLog.ShowLogCtrl>(f, "m_qdXLog").richTextBox1.Text);
                // tid comes back as int and the two scores as float, so the row must be exactly
                // 12, 8f and 7f.
                Assert.Equal(new object[] { 12, 8f, 7f }, stored().Rows[0].ItemArray);
                f.Close();
            });
        }

        [Fact]
        public void SetupDialogsSaveTheirFiles()
        {
            OnUiThread(() =>
            {
                APPSrvSetupFrm srv = new APPSrvSetupFrm();
                srv.Show();
                // appDataSrvPort is a NumberBox, so this writes "7031" as invariant text, and the
                // OK handler reads it back from there.
                Get<MyControls.MyUserControl.NumberBox>(srv, "appDataSrvPort").Number = 7031;
                Get<Button>(srv, "btnOK").PerformClick();
                APPSrvconfig cfg = new APPSrvconfig();
                Assert.True(cfg.Load());
                Assert.Equal(7031, cfg.appDataSrvPort);

                Setup.AppSetupFrm app = new Setup.AppSetupFrm();
                app.Show();
                Get<TextBox>(app, "danweiname").Text = "测试单位";
                Setup.KeySetupPanel keys = Get<Setup.KeySetupPanel>(app, "keySetupPanel");
                Get<MyControls.MyUserControl.ColorBlock>(keys, "NumberKeyColor").SelectedColor = Color.Green;
                Get<Button>(app, "btnOK").PerformClick();
                Setup.Sysconfig saved = Setup.Sysconfig.LoadSyscfg();
                Assert.Equal("测试单位", saved.Danweinamecfg.Titletext);
                // The color is compared as ARGB, so the saved alpha must match as well.
                Assert.Equal(Color.Green.ToArgb(), saved.DuoxiangdfPagecfg.Keyboardcf.NumberKeycfg.KeyColor.GetColor().ToArgb());
                // The saved Version only has to be non-empty; its value is not checked.
                Assert.False(string.IsNullOrEmpty(saved.Version));
                srv.Close();
                app.Close();
            });
        }
    }
}

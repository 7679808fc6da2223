/*
 * Shared helpers start the Python peer scripts on a free loopback port and change the program's
 * settings by reflection. Peer blocks until the script prints its first line, so a test's first
 * request finds the peer listening. The tests cover the relay client against a relay script and
 * the library's own server, plus the net-data manager's reports and score downloads, project
 * upload and media upload against the web peer. Each test kills its peer in finally and resets the
 * NetData setting, which is global.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PPTcomcs.PPTcomclient;
using PPTcomcs.PPTcomserver;
using PPTcomcs.ZJPcmd;
using Xunit;
using static BRIROVO.Tests.Peers;

namespace BRIROVO.Tests
{
    // The peer scripts in stubs/, and the settings that point the program at them.
    static class Peers
    {
        // Program.sysIni (internal): [NetData] enable/url in sys\Sys.inf.
        internal static object Ini => typeof(Form1).Assembly.GetType("BRIROVO.Program").GetField("sysIni").GetValue(null);
        /// <summary>
        /// Finds the public method by name on the settings object's runtime type and invokes it,
        /// returning its result boxed.
        /// </summary>
        internal static object IniCall(string m, params object[] a) => Ini.GetType().GetMethod(m).Invoke(Ini, a);
        /// <summary>
        /// Binding port 0 lets the system pick a free port; the listener is stopped before
        /// returning, so the peer can bind it.
        /// </summary>
        internal static int FreePort() { var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); return p; }

        internal static Process Peer(string script, string args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", script))) dir = Path.GetDirectoryName(dir);
            var p = Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "stubs", script) + " " + args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the peer prints its first line.
            p.StandardOutput.ReadLine(); // listening
            return p;
        }

        // A judge's tablet posting a set to the web peer.
        internal static void Upload(string form)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // The form body goes to the URL the settings derive from the NetData address, so
                // SaveNetDataServerIP must be called first.
                wc.UploadString((string)IniCall("GetUpProjUrl"), form);
            }
        }
    }

    // Against the peer scripts in stubs/.
    public class NetworkTests
    {
        static NetworkTests() { new FreshDatabase(); }

        /// <summary>
        /// Holds the fields copied out of one received packet, whether it came through the client
        /// event or the server callback.
        /// </summary>
        class Pack { public int cmd; public string cls; public uint from; public Prtheadtype pt; public string json; }

        static PPTclientE Client(int port, string login, uint id, BlockingCollection<Pack> got)
        {
            // The header type and the receive handler are set before Connect, so the login answer
            // cannot arrive unhandled.
            var c = new PPTclientE();
            c.SetPrtheadtype(Prtheadtype.XRPT_Pack);
            c.OnPPTclientRevEvent += (PPTclientE cl, int cmd, int v, ref string cls, uint from, uint to, Prtheadtype pt, ref string json, int len) => got.Add(new Pack { cmd = cmd, cls = cls, from = from, pt = pt, json = json });
            Assert.True(c.Connect("127.0.0.1", port, 1000));
            // Login is command 1 with class "login", carrying a serialized LoginInfo with the
            // given client id and login name.
            c.SendPack(1, 1, 1, "login", 0xffff, JsonHelper.JsonSerializer(new LoginInfo { m_clientid = id, m_loginId = login, m_loginpwd = "***" }));
            return c;
        }

        /// <summary>
        /// Waits up to 5 seconds for the next packet and fails the test if none arrives.
        /// </summary>
        static Pack Next(BlockingCollection<Pack> q) { Pack p; Assert.True(q.TryTake(out p, 5000)); return p; }

        // PPTclientE as Form1 uses it: login, a tablet's login relayed, the round sheet broadcast
        // to the tablet and its request back.
        [Fact]
        public void RelayLoginThenRoundSheetSentAndAnswered()
        {
            int port = FreePort();
            Process peer = Peer("pptrelay_peer.py", port.ToString());
            try
            {
                var ctrlQ = new BlockingCollection<Pack>(); var tabQ = new BlockingCollection<Pack>();
                PPTclientE ctrl = Client(port, "zjpctrl", 0, ctrlQ);
                Pack ok = Next(ctrlQ);
                // The controller's own login is answered with command 2 and PT_OK.
                Assert.Equal(2, ok.cmd); Assert.Equal(Prtheadtype.PT_OK, ok.pt);
                PPTclientE tab = Client(port, "pw1", 1, tabQ);
                Assert.Equal(2, Next(tabQ).cmd);
                // The controller then receives the tablet's login, whose from field is the
                // tablet's address used below.
                Pack login = Next(ctrlQ);
                Assert.Equal(1u, JsonHelper.JsonDeserialize<LoginInfo>(login.json).m_clientid);

                var sheet = new HJpfinfo { HJnameBox = "初赛", DxNameBox = "张三" };
                sheet.PFBox.Add("表现"); sheet.PFBoxInput.Add("");
                ctrl.SendPack(5, 1, 1, "HJPFINFO", 0xfffffffd, JsonHelper.JsonSerializer(sheet));
                Pack got = Next(tabQ);
                Assert.Equal("HJPFINFO", got.cls);
                Assert.Equal("张三", JsonHelper.JsonDeserialize<HJpfinfo>(got.json).DxNameBox);

                // The tablet answers to the sender of the sheet it received.
                tab.SendPack((int)PwBoxPcmd.PCMD_APP_REQUEST_HJPFINFO, 1, 1, "HjpfinfoAppRequest", got.from, "{\"HJdi\":0}");
                Pack rq = Next(ctrlQ);
                // The request must come from the same address as the relayed login, tying it to
                // that tablet.
                Assert.True(login.from == rq.from);
                Assert.Equal(0, JsonHelper.JsonDeserialize<HjpfinfoAppRequest>(rq.json).HJdi);

                ctrl.Disconn(); tab.Disconn();
            }
            finally { peer.Kill(); }
        }

        // The relay library's server half (PPTServer) and a PPTclientE: one packet each way; a second
        // server cannot open the same port.
        [Fact]
        public void RelayServerAndClientExchangeOnePacketEachWay()
        {
            int port = FreePort();
            var server = new PPTServer(); var srvQ = new BlockingCollection<Pack>();
            server.ClientRevCallbackEvent = (PPTServer s, uint key, int cmd, int v, ref string cls, ref string json) => srvQ.Add(new Pack { cmd = cmd, cls = cls, from = key, json = json });
            // OpenSrv returns 1 once listening.
            Assert.Equal(1, server.OpenSrv(port));
            try
            {
                var cliQ = new BlockingCollection<Pack>();
                PPTclientE cl = Client(port, "评委1", 1, cliQ);
                Pack login = Next(srvQ);
                Assert.Equal("login", login.cls);
                Assert.Equal("评委1", JsonHelper.JsonDeserialize<LoginInfo>(login.json).m_loginId);
                string cls = "HJPFINFO", json = "{\"DxNameBox\":\"张三\"}";
                // The reply goes to the key the server reported with the login.
                server.SendPackto(login.from, 5, 1, 1, ref cls, ref json);
                Pack back = Next(cliQ);
                Assert.Equal("HJPFINFO", back.cls); Assert.Equal(json, back.json);

                var second = new PPTServer(); ErrorId? err = null;
                second.ErrorCallbackEvent = (s, id, w, l) => err = id;
                // The port is already held, so OpenSrv returns 0 and reports LISTEN_ERROR through
                // the callback before returning.
                Assert.Equal(0, second.OpenSrv(port));
                Assert.Equal(ErrorId.LISTEN_ERROR, err);
                second.Dispose(); cl.Disconn();
            }
            finally { server.Dispose(); }
        }

        // NetDataManger reports round, contestant, start, stop; downloaded scores become score objects.
        [Fact]
        public void NetDataReportsAndDownloadedScoresArriveAsScoreObjects()
        {
            int port = FreePort();
            string dir = Path.Combine(Path.GetTempPath(), "webpeer" + port);
            Process peer = Peer("web_peer.py", port + " " + dir);
            try
            {
                IniCall("SaveNetDataServerIP", true, "127.0.0.1:" + port);
                Form1 main = new Form1();
                // A single judge with id 2 on keypad 12 lets the download map pwid 2 to tid 12.
                typeof(Form1).GetField("pingweiList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(main, new List<Pingwei> { new Pingwei { id = 2, tid = 12 } });
                var net = new NetData.NetDataManger(main);
                var objs = new BlockingCollection<RallaVel.CPOBJ>();
                net.m_AsynRevCOBJEvent += o => objs.Add(o);

                // Each report returns true when the peer accepts it; the peer appends one line per
                // report to reports.log.
                Assert.True(net.SendHj(3, 1));
                Assert.True(net.SendDx(7, 1));
                Assert.True(net.SendRevSatrt(7, 3, 1, 1));
                Upload("requestType=8&pwid=2&score=8.5,9");
                // Judge 9 is not in the judge list set above.
                Upload("requestType=8&pwid=9&score=5");
                Assert.True(net.SendRevStop(7, 3, 1));
                Assert.Equal(new[] { "hj hjid=3 pj=1", "dx dxid=7 pj=1", "start dxid=7 hjid=3 pj=1 yjtype=1", "stop dxid=7 hjid=3 pj=1" },
                    File.ReadAllLines(Path.Combine(dir, "reports.log")));

                // The download runs asynchronously; its results arrive through m_AsynRevCOBJEvent,
                // so the test waits on the queue.
                net.AsyncDownPfData(1, 7, 0, 3, 1);
                RallaVel.CPOBJ obj;
                Assert.True(objs.TryTake(out obj, 5000));
                var ma = Assert.IsType<RallaVel.CPWCMD_SORCEMA_OBJ>(obj);
                Assert.Equal(12, ma.tid);
                Assert.Equal(7, ma.idx);
                // Only the first sorcecount entries of fsorce hold scores.
                Assert.Equal(new[] { 8.5f, 9f }, ma.fsorce.Take(ma.sorcecount));
                // Judge 9 is unknown here: no score object, only a log line.
                Assert.False(objs.TryTake(out obj, 500));

                // Nothing listens on loopback port 1, so the report fails and SendHj returns
                // false.
                IniCall("SaveNetDataServerIP", true, "127.0.0.1:1");
                Assert.False(new NetData.NetDataManger(main).SendHj(3, 1));
            }
            finally { peer.Kill(); IniCall("SaveNetDataServerIP", false, ""); }
        }

        // 上传项目 posts the project named in [upproj] as XML; the server keeps it.
        [Fact]
        public void ProjectUploadPostsTheProjectXml()
        {
            int port = FreePort();
            string dir = Path.Combine(Path.GetTempPath(), "webpeer" + port);
            Process peer = Peer("web_peer.py", port + " " + dir);
            var boxes = new System.Windows.Forms.Timer { Interval = 50 };
            // Every 50 ms, closes any open message box so the handler's modal boxes return.
            boxes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
            try
            {
                // NetData is left disabled, but the address is still what the project upload posts
                // to.
                IniCall("SaveNetDataServerIP", false, "127.0.0.1:" + port);
                Templet.IniFiles files = (Templet.IniFiles)Ini.GetType().GetField("iniFiles").GetValue(Ini);
                files.WriteString("upproj", "pjbianhao", "P1");
                files.WriteString("upproj", "pjname", "决赛");
                files.WriteString("upproj", "pjzhubiaoti", "主标题");
                Form1 main = new Form1();
                boxes.Start();
                // The handler is private and is invoked directly with a null sender; it returns
                // after the post completes.
                typeof(Form1).GetMethod("btnUpProj_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });
                string xml = File.ReadAllText(Path.Combine(dir, "proj.xml"));
                Assert.Contains("<bianhao>P1</bianhao>", xml);
                Assert.Contains("<name>决赛</name>", xml);
            }
            finally { boxes.Dispose(); peer.Kill(); IniCall("SaveNetDataServerIP", false, ""); }
        }

        // MediaUpfrm posts each picture; the row's message is the server's verdict.
        [Fact]
        public void MediaUploadPostsEachPicture()
        {
            int port = FreePort();
            string dir = Path.Combine(Path.GetTempPath(), "webpeer" + port);
            Process peer = Peer("web_peer.py", port + " " + dir);
            try
            {
                var medias = new List<MediaUp.MediaInfo>();
                for (int i = 1; i <= 2; i++)
                {
                    string f = Path.Combine(Path.GetTempPath(), "pic" + i + ".jpg");
                    // Files of 20000 and 40000 bytes, each filled with its own index byte, so the
                    // stored sizes can be told apart.
                    File.WriteAllBytes(f, Enumerable.Repeat((byte)i, 20000 * i).ToArray());
                    medias.Add(new MediaUp.MediaInfo { m_fenlei = "对象", m_id = i.ToString(), m_name = "n" + i, m_localmediafilename = f });
                }
                var frm = new MediaUp.MediaUpfrm("上传", medias) { Url = "http://127.0.0.1:" + port + "/api/index.php" };
                frm.Show();
                // The form's first Button is the one that starts the upload.
                frm.Controls.OfType<Button>().First().PerformClick();
                // Pumps for up to 100 × 50 ms = 5 seconds until every row reports Over.
                for (int n = 0; n < 100 && medias.Any(m => m.UpStatus != MediaUp.UpMediaStatus.Over); n++) { Application.DoEvents(); Thread.Sleep(50); }
                Assert.All(medias, m => Assert.Equal("成功", m.Upmsg));
                Assert.All(medias, m => Assert.Equal(100f, m.Upprogress));
                // The peer stored the second picture whole, all 40000 bytes.
                Assert.Equal(40000, new FileInfo(Path.Combine(dir, "media", "pic2.jpg")).Length);
                frm.Close();
            }
            finally { peer.Kill(); }
        }
    }
}

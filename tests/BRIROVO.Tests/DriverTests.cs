/*
 * Drives the keypad drivers the way Form1 does: connect, configure, start, feed datagrams to
 * loopback UDP ports, and check the events they raise. Each test queues the driver's events into
 * BlockingCollections, because the events arrive on driver threads. Next waits on a queue while
 * pumping this thread's messages. Send joins the byte parts from the small helpers into one
 * datagram. Qw wraps the gateway driver's setup, the ini file it needs and the expected pair of
 * connection events, and Close undoes them.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Driver;
using DriverQWvs;
using DriverQWvs.structc;
using RallaVel;
using Xunit;

namespace BRIROVO.Tests
{
    // The keypad drivers as Form1 drives them (OpenComm / QW200_Click / StartMtRevData); the keypads
    // are datagrams sent to the receiver stand-ins' loopback UDP ports.
    public class DriverTests
    {
        /// <summary>
        /// The parts are joined in order into a single datagram, sent from a new client each call.
        /// </summary>
        static void Send(int port, params byte[][] parts)
        {
            using (UdpClient u = new UdpClient())
            {
                byte[] d = parts.SelectMany(p => p).ToArray();
                u.Send(d, d.Length, "127.0.0.1", port);
            }
        }
        static byte[] B(params int[] v) { return v.Select(x => (byte)x).ToArray(); }
        /// <summary>
        /// BitConverter writes in the machine's byte order.
        /// </summary>
        static byte[] I(int v) { return BitConverter.GetBytes(v); }
        static byte[] F(float v) { return BitConverter.GetBytes(v); }
        static byte[] U16(int v) { return BitConverter.GetBytes((ushort)v); }
        /// <summary>
        /// The ASCII text ends with a NUL byte.
        /// </summary>
        static byte[] S(string s) { return Encoding.ASCII.GetBytes(s + "\0"); }
        /// <summary>
        /// Four int fields around a 12-byte text field, then pcmd. Per the tests below, 49 gives a
        /// single-score object and 50 a multi-score object.
        /// </summary>
        static byte[] Pobj(int pcmd) { return I(0).Concat(Encoding.ASCII.GetBytes("XXX\0\0\0\0\0\0\0\0\0")).Concat(I(0)).Concat(I(0)).Concat(I(35)).Concat(I(pcmd)).ToArray(); }
        /// <summary>
        /// Four fixed bytes, then the 16-bit sn, which comes back as tid and as fromDevID.sn.
        /// </summary>
        static byte[] DevId(int sn) { return B(1, 19, 1, 1).Concat(U16(sn)).ToArray(); }

        // Waits for the next item while pumping the test thread's window messages.
        static T Next<T>(BlockingCollection<T> q, int ms = 5000)
        {
            T x;
            // Polls in 10 ms steps up to ms and returns default on timeout, which is null for
            // class types, so Assert.Null proves nothing arrived.
            for (int t = 0; t < ms; t += 10)
            {
                Application.DoEvents();
                if (q.TryTake(out x, 10)) return x;
            }
            return default(T);
        }

        [Fact]
        public void CpwReceiverDeliversSingleAndMultiItemScores()
        {
            var got = new BlockingCollection<CPOBJ>();
            QDriver d = new QDriver();
            d.m_AsynRevCOBJEvent += got.Add;
            d.SetTest(null);
            Assert.True(d.Connect(Devtype.COM, 3, 9600));
            Assert.True(d.Start(-1));

            // After the header come tid 12 and score 8.5, which come back unchanged.
            Send(47003, Pobj(49), I(12), F(8.5f));
            var s = Assert.IsType<CPWCMD_SORCE_OBJ>(Next(got));
            Assert.Equal(new object[] { 12, 8.5f }, new object[] { s.tid, s.fsorce });

            // tid 3, count 3, three marks, then 28 zero bytes; only the first sorcecount marks are
            // compared.
            Send(47003, Pobj(50), I(3), I(3), F(7f), F(8f), F(9.5f), new byte[28]);
            var ma = Assert.IsType<CPWCMD_SORCEMA_OBJ>(Next(got));
            Assert.Equal(3, ma.tid);
            Assert.Equal(new[] { 7f, 8f, 9.5f }, ma.fsorce.Take(ma.sorcecount));

            Assert.True(d.Stop());
            d.Disconnect();
            Assert.False(d.IsConnect());
            // After Stop and Disconnect, a datagram to the same port yields nothing within 300 ms.
            Send(47003, Pobj(49), I(12), F(1f));
            Assert.Null(Next(got, 300));
        }

        // Xcqwify200 with Form1's handlers and one gateway connected. The driver requires
        // qwini\gate{key}.ini beside the program (here the test host): made here, removed by Close.
        class Qw
        {
            public Xcqwify200 xc = new Xcqwify200();
            public BlockingCollection<ConnectedEventCode> conn = new BlockingCollection<ConnectedEventCode>();
            public BlockingCollection<CPOBJ> got = new BlockingCollection<CPOBJ>();
            public BlockingCollection<object[]> other = new BlockingCollection<object[]>();
            /// <summary>
            /// qwini sits beside StartupPath, where the driver looks for gate{key}.ini.
            /// </summary>
            string dir = Path.Combine(Application.StartupPath, "qwini"), ini;
            public Qw(bool isNet, int devkey, int port)
            {
                ini = Path.Combine(dir, "gate" + devkey + ".ini");
                Directory.CreateDirectory(dir);
                // An empty ini file is enough here.
                File.WriteAllText(ini, "");
                xc.m_AsynRevCOBJEvent += got.Add;
                xc.m_QDriverConnectedEvent += (x, k, e) => conn.Add(e);
                xc.m_QDriverErrorEvent += (x, k, m) => other.Add(new object[] { k, m });
                xc.m_QDriverNetgateHardwareInfo += (k, h, set, st, i) => other.Add(new object[] { k, set, st, i });
                xc.m_QDriverSetTermalHardwareInfo += (k, h, st, i) => other.Add(new object[] { k, st, i });
                xc.Open();
                // Network mode uses port+1 as the second port; COM mode passes 9600.
                xc.ConnectXCQWIYF200_NetAdd(isNet, devkey, "127.0.0.1", port, "127.0.0.1", isNet ? port + 1 : 9600);
                // INIT must arrive before CONNECTED, otherwise the constructor fails.
                Assert.Equal(ConnectedEventCode.CONNECTEDEVENTERROR_INIT, Next(conn));
                Assert.Equal(ConnectedEventCode.CONNECTEDEVENTERROR_CONNECTED, Next(conn));
            }
            public void Close()
            {
                xc.Disconnect();
                File.Delete(ini);
                // The folder is removed only when empty, so other files in it stay.
                if (!Directory.EnumerateFileSystemEntries(dir).Any()) Directory.Delete(dir);
            }
        }

        [Fact]
        public void Qw200GatewayConnectsAndDeliversPfAndKspfScores()
        {
            Qw q = new Qw(true, 1, 46501);
            Assert.True(q.xc.IsConnect());
            // The configuration is set before each Start; the 0, 1 form gives single scores.
            q.xc.SetDevCfg(0, 1, 0f, 10f, 2);
            Assert.True(q.xc.Start(-1));
            Send(46501, B(5), U16(1), B(0x22), DevId(7), F(9.5f));
            var s = Assert.IsType<CPWCMD_SORCE_OBJ>(Next(q.got));
            // DevId(7) becomes tid 7, with ptype 35 and pcmd 49, as in the single-score packets
            // above.
            Assert.Equal(new object[] { 35, 49, 7, 9.5f }, new object[] { s.ptype, s.pcmd, s.tid, s.fsorce });

            // The 1, 3 form gives multi-score objects with three marks.
            q.xc.SetDevCfg(1, 3, 0f, 10f, 2);
            Assert.True(q.xc.Start(-1));
            Send(46501, B(5), U16(2), B(0x32), DevId(7), F(6f), U16(2));
            var ma = Assert.IsType<CPWCMD_SORCEMA_OBJ>(Next(q.got));
            Assert.Equal(new object[] { 35, 50, 7, 3 }, new object[] { ma.ptype, ma.pcmd, ma.tid, ma.sorcecount });
            // The one mark arrives in the second of the three slots, and the others stay 0.
            Assert.Equal(new[] { 0f, 6f, 0f }, ma.fsorce.Take(3));

            // Close disconnects before deleting the ini file.
            q.Close();
            Assert.False(q.xc.IsConnect());
        }

        [Fact]
        public void QwScoreOfZeroAfterRestartIsDelivered()
        {
            Qw q = new Qw(true, 3, 46503);
            q.xc.SetDevCfg(0, 1, 0f, 10f, 2);
            q.xc.Start(-1);
            Send(46503, B(5), U16(1), B(0x22), DevId(8), F(5f));
            Assert.Equal(5f, ((CPWCMD_SORCE_OBJ)Next(q.got)).fsorce);
            q.xc.Stop();
            q.xc.Start(-1);
            // After a restart, a mark of 0 is still delivered rather than dropped.
            Send(46503, B(5), U16(2), B(0x22), DevId(8), F(0f));
            var s = Assert.IsType<CPWCMD_SORCE_OBJ>(Next(q.got));
            Assert.Equal(0f, s.fsorce);
            q.Close();
        }

        [Fact]
        public void QwHardwareInfoAndErrorsReachTheHandlers()
        {
            // COM mode with port 5, so the second port is 9600.
            Qw q = new Qw(false, 2, 5); // COM 5
            byte[] hw = Encoding.ASCII.GetBytes("GATE-A").Concat(new byte[22]).ToArray();
            // The name is padded with zeros to 28 bytes.
            Send(46005, B(7, 0, 0), DevId(1), hw);
            object[] n = Next(q.other);
            // Gateway key 2, set false and SC_OK, and the name comes back at the start of DevName.
            Assert.Equal(new object[] { 2, false, StatusCode.SC_OK }, n.Take(3));
            Assert.StartsWith("GATE-A", new string(((NetgateHardwareInfo)n[3]).HardwareInfo.DevName));

            Send(46005, B(8, 3), DevId(9), B(5), S("FC"), S("KEY-9"), S("1.2"));
            object[] t = Next(q.other);
            var dev = (DevHardwareInfo)t[2];
            // Terminal info comes through with busy status, sn 9 and the name KEY-9.
            Assert.Equal(new object[] { 2, StatusCode.SC_DEV_BUSY, 9, "KEY-9" }, new object[] { t[0], t[1], (int)dev.fromDevID.sn, dev.DevName });

            // Only the gateway key of the error report is checked.
            Send(46005, B(1), I(1000), S("socket"));
            Assert.Equal(2, Next(q.other)[0]);
            q.Close();
        }

        [Fact]
        public void Rf218QuizDeliversNumbersAsScoresAndOtherAnswersAsVotes()
        {
            var got = new BlockingCollection<CPOBJ>();
            var votes = new BlockingCollection<string>();
            QDriver d = new QDriver();
            d.m_AsynRevCOBJEvent += got.Add;
            d.m_RevVoteDataEvent += (tid, data) => votes.Add(tid + ":" + data);
            d.SetTest(null);
            Assert.True(d.Connect(Devtype.RF218, 0, 0));
            Assert.True(d.Start(-1));
            // Numeric text such as "7.25" becomes a score for keypad 21.
            Send(47102, I(rf21x.RF21X_MT_Student), I(21), Encoding.ASCII.GetBytes("7.25"));
            var s = Assert.IsType<CPWCMD_SORCE_OBJ>(Next(got));
            Assert.Equal(new object[] { 21, 7.25f }, new object[] { s.tid, s.fsorce });

            Assert.True(d.Stop());
            // Restarting in RF21X_QT_Single mode turns a non-number answer into a vote.
            Assert.True(d.Start(rf21x.RF21X_QT_Single));
            Send(47102, I(rf21x.RF21X_MT_Student), I(22), Encoding.ASCII.GetBytes("A"));
            // The vote handler above formats each vote as tid:data.
            Assert.Equal("22:A", Next(votes));
            d.Disconnect();
            Assert.False(d.IsConnect());
        }

        [Fact]
        public void Rf219DefaultStartDeliversScores()
        {
            var got = new BlockingCollection<CPOBJ>();
            QDriver d = new QDriver();
            d.m_AsynRevCOBJEvent += got.Add;
            d.SetTest(null);
            Assert.True(d.Connect(Devtype.XCT26, 0, 0));
            Assert.True(d.Start(-1));
            // This packet must yield keypad 37 and a score of 6.5.
            Send(47200, B(2, 1, 5, 0, 0), Encoding.ASCII.GetBytes("6.5\0"));
            var s = Assert.IsType<CPWCMD_SORCE_OBJ>(Next(got));
            Assert.Equal(new object[] { 37, 6.5f }, new object[] { s.tid, s.fsorce });
            d.Disconnect();
        }

        [Fact]
        public void SerialPortNamesHaveNoPadding()
        {
            string dir = Path.Combine(Path.GetTempPath(), "serialcom-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ttyS3"), "");
            // SERIALCOM_DIR points Search at the temp folder; the variable is process-wide, so the
            // finally block clears it.
            Environment.SetEnvironmentVariable("SERIALCOM_DIR", dir);
            try
            {
                var ports = new DriverQWvs.SerialCom.SerialComCollect();
                ports.Search();
                // The port's name is the full path, and its number 3 comes from the ttyS3 entry.
                Assert.Equal(dir + "/ttyS3", Assert.Single(ports).comname);
                Assert.Equal(3, ports[0].port);
            }
            finally { Environment.SetEnvironmentVariable("SERIALCOM_DIR", null); }
        }
    }
}

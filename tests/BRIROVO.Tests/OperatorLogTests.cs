/*
 * Runs the operator log pane and the progress dialog on a real window, with text coming from
 * worker threads. Each test starts the work, then pumps the UI thread's messages until the
 * expected text appears. It then checks the log file, the progress bar and the lines shown, and
 * which thread wrote them.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using OperatorLog;
using Tools.ImpExcel;
using Xunit;

namespace BRIROVO.Tests
{
    // The operator log pane and the progress dialog: both are driven by messages posted to their
    // window (Templet.WinApi / Formmsgqueue) from worker threads. Needs a display (xvfb-run).
    public class OperatorLogTests
    {
        /// <summary>
        /// Posted messages reach a control only while the UI thread runs its message loop, so this
        /// pumps for up to 10 seconds; the final assert turns a timeout into a failure instead of a
        /// hang.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void LinesFromUiAndWorkerThreadsReachPaneAndFile()
        {
            // A GUID name gives each run its own log file in the temp folder.
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log");
            using (Form form = new Form())
            {
                ShowLogCtrl log = new ShowLogCtrl();
                form.Controls.Add(log);
                form.Show();
                Assert.True(log.Create(f));
                log.WriteLog(true, "开始评分");
                Thread worker = new Thread(() => log.WriteLog(true, "收到评分"));
                worker.Start();
                // Join makes the worker's write come after the UI thread's, so the file lines are
                // expected in that order.
                worker.Join();
                PumpUntil(() => log.richTextBox1.Text.Contains("收到评分") && log.richTextBox1.Text.Contains("开始评分"));
                log.Close();
            }
            string[] lines = File.ReadAllLines(f);
            Assert.Equal(2, lines.Length);
            // Only the text after ']' is checked, so the prefix each line carries is not compared.
            Assert.EndsWith("]开始评分", lines[0]);
            Assert.EndsWith("]收到评分", lines[1]);
        }

        class Job : IProgress
        {
            public ProgressFrm Frm;
            public bool Result, Closed;
            public ManualResetEvent Abort;
            public bool DoneProgress()
            {
                Frm.SetProgressRang(0, 10);
                Frm.SetProgress(5);
                Frm.AddLog("上传第1项");
                // When Abort is set, the worker blocks here until AbortProgress signals it, which
                // keeps it running while the dialog is closed.
                if (Abort != null) Abort.WaitOne();
                // With Result false the worker throws, and the dialog is expected to show the
                // exception's message.
                if (!Result) throw new InvalidOperationException("网络错误");
                return true;
            }
            public void AbortProgress() { if (Abort != null) Abort.Set(); }
            public void ProgressClosing() { Closed = true; }
        }

        [Theory]
        [InlineData(true, "导入结束--成功!")]
        [InlineData(false, "导入异常:网络错误")]
        public void ProgressDialogRunsWorkerToItsEnd(bool ok, string last)
        {
            Job job = new Job { Result = ok };
            ProgressFrm frm = new ProgressFrm("上传项目", job);
            job.Frm = frm;
            // The worker's lines are written on the window's thread, also while Load is still running.
            Thread ui = Thread.CurrentThread;
            bool offUi = false;
            frm.Controls["richLog"].TextChanged += (s, e) => offUi |= Thread.CurrentThread != ui;
            // Sleeping in Load makes the worker's lines arrive while Load is still running; the
            // TextChanged handler records whether any of them was written on another thread.
            frm.Load += (s, e) => Thread.Sleep(200);
            frm.Show();
            Button button = (Button)frm.Controls["button1"];
            // The button's caption changing to 关闭 marks the worker's end.
            PumpUntil(() => button.Text == "关闭");
            Assert.Equal(5, ((ProgressBar)frm.Controls["progressBar1"]).Value);
            Assert.EndsWith("上传第1项\n" + last, frm.Controls["richLog"].Text.Replace("\r", ""));
            button.PerformClick();
            Assert.True(job.Closed);
            Assert.False(offUi);
        }

        // 取消 while the worker runs: the window waits for the worker, which logs its end and stops.
        // A hang there ends the test host, which tests/run reports as a failure.
        [Fact]
        public void ProgressDialogClosesWhileWorkerRuns()
        {
            Job job = new Job { Result = false, Abort = new ManualResetEvent(false) };
            ProgressFrm frm = new ProgressFrm("上传项目", job);
            job.Frm = frm;
            frm.Show();
            PumpUntil(() => frm.Controls["richLog"].Text.Contains("上传第1项"));
            // If the click hangs waiting for the worker, the timer ends the process after 10
            // seconds with exit code 1.
            using (new System.Threading.Timer(_ => Environment.Exit(1), null, 10000, Timeout.Infinite))
                ((Button)frm.Controls["button1"]).PerformClick();
            Assert.True(job.Closed);
        }
    }
}

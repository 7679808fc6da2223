/*
 * Times a performance for one object and turns the time into a score. Load refuses a null judge
 * and lists the segments. Picking a segment loads its time limit and the first detail's score as
 * defaults. Start and Stop share one button: stopping computes the deduction. Submit copies that
 * single score into every detail slot of a command packet, hands it to form1.ChangeDefFen and
 * closes with OK. Closing always stops the timer.
 */
using System;
using System.Windows.Forms;
using RallaVel;

namespace BRIROVO
{
    /// <summary>
    /// 自动计时评分：为所选对象计时，停止时按超时扣分算出得分（满分 − 超时秒数 × 每秒扣分，不低于 0），
    /// 提交时作为该评委在所选环节各明细的分数交给主窗口。
    /// </summary>
    public partial class DefenMxFrmHelpertTimeout : Form
    {
        Form1 form1;
        Duixiang duixiang;
        Pingwei pingwei;
        /// <summary>
        /// Reset on every Start. Both the ticking display and the final result measure from it.
        /// </summary>
        DateTime start;

        public DefenMxFrmHelpertTimeout(Form1 form1, Duixiang duixiang, Pingwei pingwei)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = "自动计时评分";
            this.form1 = form1;
            this.duixiang = duixiang;
            this.pingwei = pingwei;
        }

        private void DefenMxFrmHelpertTimeout_Load(object sender, EventArgs e)
        {
            // The window closes before any control is filled, so the other handlers never see a
            // null judge.
            if (pingwei == null)
            {
                MessageBox.Show("没有编号为1的评委!");
                this.Close();
                return;
            }
            lblInfo.Text = string.Format("对象: {0} {1}    评委: {2} {3}", duixiang.id, duixiang.mingcheng, pingwei.id, pingwei.mingcheng);
            cbxHuanjie.DisplayMember = "Mingcheng";
            foreach (Huanjie hj in form1.HuanjieList)
                cbxHuanjie.Items.Add(hj);
            if (cbxHuanjie.Items.Count > 0)
                cbxHuanjie.SelectedIndex = 0;
        }

        private void cbxHuanjie_SelectedIndexChanged(object sender, EventArgs e)
        {
            Huanjie hj = (Huanjie)cbxHuanjie.SelectedItem;
            numLimit.Value = hj.DaojishiSeconds;
            if (hj.MxList != null && hj.MxList.Count > 0)
                numFull.Value = (decimal)hj.MxList[0].score;
        }

        private int Elapsed
        {
            // The cast truncates, so 59.9 seconds counts as 59.
            get { return (int)(DateTime.Now - start).TotalSeconds; }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!timer1.Enabled)
            {
                start = DateTime.Now;
                lblTime.Text = "0";
                timer1.Start();
                btnStart.Text = "停止";
                return;
            }
            timer1.Stop();
            btnStart.Text = "开始";
            int elapsed = Elapsed;
            lblTime.Text = elapsed.ToString();
            // Only seconds past the limit are deducted. For example, with full 100, limit 60, 1.5
            // per second and 75 seconds elapsed, the score is 100 − 15 × 1.5 = 77.5.
            decimal score = numFull.Value - Math.Max(0, elapsed - numLimit.Value) * numKoufen.Value;
            // Clamped at zero: with full 100, limit 60, 1 per second and 200 seconds elapsed, the
            // raw score is −40, so 0 is shown.
            numScore.Value = Math.Max(0, score);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick shows the wall-clock difference from start, not a count of ticks.
            lblTime.Text = Elapsed.ToString();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            Huanjie hj = (Huanjie)cbxHuanjie.SelectedItem;
            if (hj == null || hj.MxList == null)
                return;
            CPWCMD_SORCEMA_OBJ obj = new CPWCMD_SORCEMA_OBJ();
            obj.ptype = prodef.PWHEAD;
            obj.pcmd = prodef.PWCMD_SORCEMA6;
            obj.tid = pingwei.tid;
            obj.sorcecount = 0;
            // The loop is bounded by both the detail count and the packet's array length. With 3
            // details, slots 0–2 get the same score and sorcecount becomes 3.
            for (int i = 0; i < hj.MxList.Count && i < obj.fsorce.Length; i++)
            {
                obj.fsorce[i] = (float)numScore.Value;
                obj.sorcecount++;
            }
            form1.ChangeDefFen(duixiang, hj, obj);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void DefenMxFrmHelpertTimeout_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
        }
    }
}

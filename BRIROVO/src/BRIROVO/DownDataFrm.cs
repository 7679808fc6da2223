using System;
using System.Windows.Forms;
using RallaVel;

namespace BRIROVO
{
    /// <summary>
    /// 下载数据：让评分器进入下载模式，逐条或全部下载，并列出评分器返回的数据。
    /// 窗口存在期间主窗口把收到的每个数据对象都交给它；关闭窗口即退出下载模式。
    /// </summary>
    public partial class DownDataFrm : Form
    {
        Form1 form1;

        public DownDataFrm(Form1 form1)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.form1 = form1;
            this.Text = "下载数据";
        }

        /// <summary>
        /// Called on the driver's thread; the line is added on the window's own thread.
        /// </summary>
        public void AsynRevCOBJEventFunc(CPOBJ cpobj)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
                return;
            string line = ObjText(cpobj);
            this.BeginInvoke(new MethodInvoker(delegate { listBox1.Items.Add(line); }));
        }

        private static string ObjText(CPOBJ cpobj)
        {
            if (cpobj is CPWCMD_SORCE_OBJ)
            {
                CPWCMD_SORCE_OBJ o = (CPWCMD_SORCE_OBJ)cpobj;
                return string.Format("终端{0} 分数 {1}", o.tid, o.fsorce);
            }
            if (cpobj is CPWCMD_SORCEMA_OBJ)
            {
                CPWCMD_SORCEMA_OBJ o = (CPWCMD_SORCEMA_OBJ)cpobj;
                string s = string.Format("终端{0} 分数", o.tid);
                for (int i = 0; i < o.sorcecount && i < o.fsorce.Length; i++)
                    s += " " + o.fsorce[i].ToString();
                return s;
            }
            if (cpobj is CPWCMD_SUDENT_DATA_OBJ)
            {
                CPWCMD_SUDENT_DATA_OBJ o = (CPWCMD_SUDENT_DATA_OBJ)cpobj;
                return string.Format("终端{0} 答案 {1}", o.tid, new string(o.sels, 0, Math.Min(o.selscount, o.sels.Length)));
            }
            return string.Format("ptype={0} pcmd={1} idx={2}", cpobj.ptype, cpobj.pcmd, cpobj.idx);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            form1.EnterDownData();
        }

        private void btnDownAll_Click(object sender, EventArgs e)
        {
            form1.DownDataAll((int)numTid.Value);
        }

        private void btnDownOne_Click(object sender, EventArgs e)
        {
            form1.DownData((int)numTid.Value, (int)numIdx.Value);
        }

        private void btnSendHex_Click(object sender, EventArgs e)
        {
            char[] hex = txtHex.Text.Replace(" ", "").ToCharArray();
            if (hex.Length > 0)
                form1.SendHexBuf(hex, hex.Length);
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DownDataFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            form1.QuitDownData();
        }
    }
}

/*
 * Score-detail window with a by-object tab and a by-judge tab, each run by its own helper that
 * owns that tab's combo boxes and list. Load publishes the window handle to form1, initialises
 * both helpers and their dependent selection, then clears loading and fills both lists once. While
 * loading is true, the selection handlers do nothing. Clearing and importing finish later through
 * the custom message handled in WndProc, which resets the cursor, reports the import result and
 * refreshes both lists. Closing resets the handle in form1, so it is non-zero only while this
 * window exists.
 */
using System;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 得分明细：按对象（DefenMxFrm2_dx）和按评委（DefenMxFrm2_pw）两页，可清除分数、导出和导入 .xls。
    /// 导入和清除的分数经 RevPOBJThread 处理，处理完后它发来消息 8891（wParam 1 导入成功，0 失败，2 已清除）。
    /// </summary>
    public partial class DefenMxFrm2 : Form
    {
        public const int WM_DEFENMX_FINISH = 8891;
        public Form1 form1;
        private DefenMxFrm2_dx dx;
        private DefenMxFrm2_pw pw;
        /// <summary>
        /// Stays true until Load has filled the combo boxes, so their selection events cannot
        /// rebuild the lists early.
        /// </summary>
        private bool loading = true;

        public DefenMxFrm2(Form1 form1)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = "得分明细";
            this.form1 = form1;
            dx = new DefenMxFrm2_dx(this);
            pw = new DefenMxFrm2_pw(this);
        }

        private void DefenMxFrm2_Load(object sender, EventArgs e)
        {
            form1.hDefenMxFrm2 = this.Handle;
            dx.Init();
            // This follows the same order the comboBox2 handler uses: selection-change processing
            // first, then FillListView.
            dx.comboBox2_selectchange();
            pw.Init();
            pw.comboBox5_selectchange();
            // Cleared before the first fill, so later user selections refresh the lists.
            loading = false;
            FillLists();
        }

        private void FillLists()
        {
            dx.FillListView();
            pw.FillListView();
        }

        private void DefenMxFrm2_FormClosed(object sender, FormClosedEventArgs e)
        {
            form1.hDefenMxFrm2 = IntPtr.Zero;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEFENMX_FINISH)
            {
                this.Cursor = Cursors.Default;
                // wParam 1 and 0 each show an import message. Value 2 from a clear, or any other
                // value, only refreshes the lists.
                int result = m.WParam.ToInt32();
                if (result == 1)
                    MessageBox.Show("导入成功！");
                else if (result == 0)
                    MessageBox.Show("导入失败！");
                FillLists();
                // Returning here keeps the handled message away from base.WndProc.
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// comboBox1 and comboBox3 both route here and only refresh. comboBox2 also reruns the
        /// dependent selection processing.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading) dx.FillListView();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            dx.comboBox2_selectchange();
            dx.FillListView();
        }

        /// <summary>
        /// cbxPwId and comboBox4 share this handler.
        /// </summary>
        private void cbxPwId_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading) pw.FillListView();
        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            pw.comboBox5_selectchange();
            pw.FillListView();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要清除所选的分数吗？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            dx.ClearScore();
            // RevPOBJThread is asked to send WM_DEFENMX_FINISH with wParam 2 when it is done, so
            // WndProc shows no message box and just refreshes.
            RevPOBJThread.SetFinishMsg(this.Handle, WM_DEFENMX_FINISH, 2, 0);
        }

        /// <summary>
        /// Both tabs share this export path through the by-judge helper's static exporter.
        /// Cancelling the dialog does nothing.
        /// </summary>
        private void Export(ListView listView)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel|*.xls";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                DefenMxFrm2_pw.ListViewExportExcel(dialog.FileName, this, listView);
            }
        }

        private void btnDxExport_Click(object sender, EventArgs e)
        {
            Export(lvDfByDx);
        }

        private void btnPwExport_Click(object sender, EventArgs e)
        {
            Export(listView2);
        }

        private void btnPwImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel|*.xls";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The import result arrives later through WM_DEFENMX_FINISH.
                pw.PWImportExcelfile(dialog.FileName);
            }
        }
    }
}

/*
 * Modal dialog that collects one new column: a name picked from a fixed list or typed in, and a
 * title that follows the picked name until edited. OK closes with DialogResult.OK only when the
 * trimmed name is non-empty; callers then read Nameid and ColumText.
 */
using System;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 排行榜加一列：列名称（nameid，排行榜窗口按它填数据）和列标题文字。
    /// </summary>
    public partial class AddColumFrm : Form
    {
        public AddColumFrm()
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = "添加列";
            cbxNameid.Items.AddRange(new object[] { "对象编号", "对象名称", "最后得分", "排名", "对象简介" });
            // For i = 1..6 this appends 环节i followed by 明细i-1 through 明细i-6, giving 5 + 6×7 = 47
            // entries in all.
            for (int i = 1; i <= 6; i++)
            {
                cbxNameid.Items.Add("环节" + i.ToString());
                for (int j = 1; j <= 6; j++)
                    cbxNameid.Items.Add("明细" + i.ToString() + "-" + j.ToString());
            }
        }

        public string Nameid
        {
            get { return cbxNameid.Text.Trim(); }
        }

        public string ColumText
        {
            get { return txtColumText.Text; }
        }

        private void cbxNameid_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtColumText.Text = cbxNameid.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Nameid.Length == 0)
            {
                MessageBox.Show("列名称不能为空!");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

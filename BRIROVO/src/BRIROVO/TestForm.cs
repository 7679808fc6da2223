using System;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 测试：选择一个终端编号，主窗口用它生成一条测试评分。
    /// </summary>
    public partial class TestForm : Form
    {
        Form1 form1;

        public TestForm(Form1 form1)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.form1 = form1;
            this.Text = "测试";
        }

        /// <summary>
        /// 终端编号（评委的 tid）
        /// </summary>
        public int Tid
        {
            get { return (int)numTid.Value; }
        }

        private void TestForm_Load(object sender, EventArgs e)
        {
            // Starts on the first judge's keypad, so a plain OK scores for a known judge.
            if (form1.PingweiList != null && form1.PingweiList.Count > 0)
            {
                numTid.Value = form1.PingweiList[0].tid;
            }
        }
    }
}

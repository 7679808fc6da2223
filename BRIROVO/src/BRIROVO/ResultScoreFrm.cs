using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 结果窗口: shows the result list of all contestants.
    /// </summary>
    public partial class ResultScoreFrm : Form
    {
        private ResultScoreFrmImpl impl;

        public ResultScoreFrm(ResultScoreFrmImpl impl)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.impl = impl;
        }

        /// <summary>
        /// Sizes the list window to the driver's Listsize.
        /// </summary>
        public void LoadConfig()
        {
            this.ClientSize = impl.Listsize;
        }

        /// <summary>
        /// Makes listView1 a copy of src: the same columns and the same rows.
        /// </summary>
        public void CopyListview(ListView src)
        {
            listView1.BeginUpdate();
            listView1.Columns.Clear();
            listView1.Items.Clear();
            foreach (ColumnHeader ch in src.Columns)
            {
                listView1.Columns.Add((ColumnHeader)ch.Clone());
            }
            foreach (ListViewItem li in src.Items)
            {
                listView1.Items.Add((ListViewItem)li.Clone());
            }
            listView1.EndUpdate();
        }
    }
}

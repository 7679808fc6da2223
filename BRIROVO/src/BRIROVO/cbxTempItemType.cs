/*
 * A dialog that renames one template item. The constructor fills the name list according to the
 * item's level. The OK handler checks the typed name against the other items on the same level,
 * then writes it to the item and repaints the panel.
 */
using System;
using System.Windows.Forms;
using Templet;

namespace BRIROVO
{
    /// <summary>
    /// 设置模板项的名称（nameid）。名称决定比赛窗口把哪个数据绑定到该项，所以列出已知的名称供选择。
    /// </summary>
    public partial class cbxTempItemType : Form
    {
        private TempeltPanel tempeltPanel;
        private TempeltItem item;

        public cbxTempItemType(TempeltPanel tempeltPanel, TempeltItem item)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = "设置名称";
            this.tempeltPanel = tempeltPanel;
            this.item = item;
            // An item with a parent gets 12 child-level names. A top-level item gets 91: ten fixed
            // names, three per stage 0 to 6, and three per judge 1 to 20.
            if (item.Parent != null)
            {
                cbxNameid.Items.AddRange(new object[] { "图片", "名称", "编号", "简介", "环节名称", "明细总分" });
                for (int i = 1; i <= 6; i++)
                    cbxNameid.Items.Add("明细分" + i.ToString());
            }
            else
            {
                cbxNameid.Items.AddRange(new object[] { "对象", "最后得分", "最后得分(柱状图)", "最高分", "最低分",
                    "名次All", "总人数", "已按数", "未按数", "投票结果(柱状图)" });
                for (int i = 0; i <= 6; i++)
                    cbxNameid.Items.AddRange(new object[] { "环节分" + i, "环节分" + i + "(柱状图)", "环节名称" + i });
                for (int i = 1; i <= 20; i++)
                    cbxNameid.Items.AddRange(new object[] { "评委" + i, "评委" + i + "评分", "名次" + i });
            }
            // The combo box keeps its default editable style, so the current name shows even when
            // it is not in the list, and any typed name is accepted.
            cbxNameid.Text = item.nameid;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string nameid = cbxNameid.Text.Trim();
            if (nameid.Length == 0)
            {
                MessageBox.Show("名称不能为空!");
                return;
            }
            // Names are looked up by nameid, so two items on the same level may not share one.
            TempeltItem other = item.Parent != null ? item.Parent.FindChiled(nameid) : tempeltPanel.FindTempeltItem(nameid);
            // A match on the item itself is allowed, so confirming an unchanged name succeeds.
            if (other != null && other != item)
            {
                MessageBox.Show("名称已存在!");
                return;
            }
            item.nameid = nameid;
            tempeltPanel.UpdatePanel();
            // DialogResult is set before Close so the caller receives OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

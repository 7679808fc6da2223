/*
 * Properties window for a bar-chart template item: the shared attribute editor plus controls for
 * the bar's range, sample value, title, colour and label visibility. Load copies the item into the
 * controls with loading set. Range, value and title are written only on Apply, while colour and
 * the visibility boxes take effect at once. Each write ends in Changed, which re-lays out the item
 * before repainting the panel.
 */
using System;
using System.Windows.Forms;
using Templet;

namespace BRIROVO
{
    /// <summary>
    /// 柱状图属性：通用属性，加上柱子的取值范围、颜色、示例值、标题和各标签是否显示。
    /// </summary>
    public partial class AttrTrendFrm : Form
    {
        protected SysTempeltFrm2 sysTemFrm2;
        private TempeltItemZF zf;
        /// <summary>
        /// Set only during Load, so the checkbox events raised while filling the controls don't
        /// write back and repaint.
        /// </summary>
        private bool loading;

        public AttrTrendFrm(SysTempeltFrm2 sysTemFrm2)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.sysTemFrm2 = sysTemFrm2;
            this.baseAttr1.SetTempeltItem(sysTemFrm2.tempeltPanel, sysTemFrm2.selectTempeltItemObj);
            // Only bar-chart items open this window (SysTempeltFrm2.mAttr_Click).
            this.zf = (TempeltItemZF)sysTemFrm2.selectTempeltItemObj;
        }

        private void AttrTrendFrm_Load(object sender, EventArgs e)
        {
            sysTemFrm2.HattrFrm = this.Handle;
            loading = true;
            numMin.Value = (decimal)zf.Zhuzi.MinRang;
            numMax.Value = (decimal)zf.Zhuzi.MaxRang;
            numValue.Value = (decimal)zf.GetZhuziValue();
            txtTitle.Text = zf.NameLabel.strtxt;
            chkNumber.Checked = zf.NumberLabel.Visible;
            chkPercent.Checked = zf.PercentLabel.Visible;
            chkTitle.Checked = zf.NameLabel.Visible;
            loading = false;
        }

        private void Changed()
        {
            zf.Layout();
            sysTemFrm2.tempeltPanel.UpdatePanel();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            double min = (double)numMin.Value;
            double max = (double)numMax.Value;
            // Checked first so that the ordered setters below always receive a valid pair.
            if (min > max)
            {
                MessageBox.Show("最小值不能大于最大值!");
                return;
            }
            // Zhzi refuses a maximum below its current minimum and a minimum above its current
            // maximum, so the order follows the direction of the move.
            if (min > zf.Zhuzi.MaxRang)
            {
                zf.Zhuzi.MaxRang = max;
                zf.Zhuzi.MinRang = min;
            }
            else
            {
                zf.Zhuzi.MinRang = min;
                zf.Zhuzi.MaxRang = max;
            }
            // The sample value is applied after the new range, so it is taken against the bounds
            // just set.
            zf.SetValue((double)numValue.Value);
            zf.NameLabel.strtxt = txtTitle.Text;
            Changed();
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = zf.Zhuzi.fColor;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                zf.Zhuzi.fColor = dialog.Color;
                Changed();
            }
        }

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            if (loading) return;
            zf.NumberLabel.Visible = chkNumber.Checked;
            zf.PercentLabel.Visible = chkPercent.Checked;
            zf.NameLabel.Visible = chkTitle.Checked;
            Changed();
        }
    }
}

/*
 * Shows one object's scores for one segment as a grid. Each judge gets a row, with one column per
 * detail item and a judge total. A closing row holds the per-detail totals, and a label shows the
 * segment score and the object's overall total. Load fills both combo boxes from form1's data and
 * selects the first entries. FillListView then rebuilds the whole grid from the selected object
 * and segment.
 */
using System;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 得分明细（简表）：一个对象在一个环节的各评委各明细分、评委合计、明细总分、环节分和对象总分。
    /// </summary>
    public partial class DefenMxFrm : Form
    {
        Form1 form1;

        public DefenMxFrm(Form1 form1)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = "得分明细";
            this.form1 = form1;
        }

        private void DefenMxFrm_Load(object sender, EventArgs e)
        {
            cbxDuixiang.DisplayMember = "DxidName";
            foreach (DuixiangAlldefen d in form1.AllDuixaingDefen.Items)
                cbxDuixiang.Items.Add(d);
            cbxHuanjie.DisplayMember = "Mingcheng";
            foreach (Huanjie hj in form1.HuanjieList)
                cbxHuanjie.Items.Add(hj);
            // With an empty list nothing is selected, so FillListView finds a null selection and
            // leaves the grid blank.
            if (cbxDuixiang.Items.Count > 0)
                cbxDuixiang.SelectedIndex = 0;
            if (cbxHuanjie.Items.Count > 0)
                cbxHuanjie.SelectedIndex = 0;
        }

        private void FillListView(object sender, EventArgs e)
        {
            // Clear removes the columns as well as the items. The column set must be rebuilt each
            // time because the number of detail columns depends on the chosen segment's MxList.
            listView1.Clear();
            DuixiangAlldefen dxdf = cbxDuixiang.SelectedItem as DuixiangAlldefen;
            Huanjie hj = cbxHuanjie.SelectedItem as Huanjie;
            if (dxdf == null || hj == null)
                return;
            // The segment's Idx, not its position in the combo box, picks which segment score is
            // read from the object.
            HPScore hps = dxdf.GetHPScore(hj.Idx);
            // Judge cells and judge totals use the judge precision format, while the totals row
            // and the label use CountScoreDotCountFormat.
            string fmt = Program.sysIni.PingWeiScoreDotCountFormat;
            listView1.Columns.Add("评委号", 60);
            listView1.Columns.Add("评委名", 80);
            foreach (Huanjiemx mx in hj.MxList)
                listView1.Columns.Add(mx.mingcheng, 70);
            listView1.Columns.Add("合计", 70);
            // GetScore takes the detail index first and the judge index second. For example, a
            // segment with 3 details gives 6 columns: 评委号, 评委名, three detail columns and 合计.
            for (int j = 0; j < hps.PingweiList.Count; j++)
            {
                ListViewItem lvi = new ListViewItem(hps.PingweiList[j].id.ToString());
                lvi.SubItems.Add(hps.PingweiList[j].mingcheng);
                for (int i = 0; i < hj.MxList.Count; i++)
                    lvi.SubItems.Add(hps.GetScore(i, j).ToString(fmt));
                lvi.SubItems.Add(hps.GetPingweiTotalScore(j).ToString(fmt));
                listView1.Items.Add(lvi);
            }
            // The totals row leaves the id cell empty, puts its caption in the name column and has
            // no cell under 合计.
            ListViewItem total = new ListViewItem("");
            total.SubItems.Add("明细总分");
            for (int i = 0; i < hj.MxList.Count; i++)
                total.SubItems.Add(hps.GetMxTotalScore(i).ToString(Program.sysIni.CountScoreDotCountFormat));
            listView1.Items.Add(total);
            lblTotal.Text = string.Format("环节分: {0}    总分: {1}",
                hps.HuanjieScore.ToString(Program.sysIni.CountScoreDotCountFormat),
                dxdf.DuixiangZongfen.ToString(Program.sysIni.CountScoreDotCountFormat));
        }
    }
}

/*
 * Loads a detail item into the dialog and, on OK, saves it first and then rewrites its
 * judge-category mapping. The category list is read once. Its order fixes both the check boxes and
 * the meaning of the checked indices, so the list and the control must stay aligned. The mapping
 * is keyed by the parent's id and the item's id. That is why the id shown on opening is kept and
 * used to clear the old entry when the user renumbers the item. The caller reads the edited object
 * through the Huanjiemx property after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 添加或修改一个环节明细和它接受的评委类别。确定时经 HuanjiemxTab.Save 存库，类别映射存入
    /// hjmxmappwclass（不选类别即所有评委）；管理窗口再把 Huanjiemx 加到或更新到它的表格。
    /// </summary>
    public partial class HuanjiemxFrm : Form
    {
        /// <summary>
        /// The parent record. Its aid and id are stamped onto the item on every save.
        /// </summary>
        private Huanjie huanjie;
        private Huanjiemx huanjiemx;
        /// <summary>
        /// The item id as it was when the dialog opened, used to find the mapping stored under the
        /// previous id.
        /// </summary>
        private int oldid;
        /// <summary>
        /// Category list in check-box order. Index i of clbPwclass always refers to pwclasslist[i].
        /// </summary>
        private List<PwClass> pwclasslist;

        /// <summary>
        /// The same object the dialog edited, whether passed in or created. The caller reads it
        /// after OK.
        /// </summary>
        public Huanjiemx Huanjiemx
        {
            get { return huanjiemx; }
        }

        public HuanjiemxFrm(Huanjie huanjie, Huanjiemx huanjiemx)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = huanjiemx == null ? "添加环节明细" : "修改环节明细";
            this.huanjie = huanjie;
            if (huanjiemx == null)
            {
                huanjiemx = new Huanjiemx();
                // The new id is one more than the highest id among the parent's items. Example:
                // ids 1, 2 and 5 give 6 and the name "明细6". With no items and a new object whose
                // id starts at 0, the result is 1.
                foreach (Huanjiemx mx in HuanjiemxTab.GetHuanjieMx(HuanjiemxTab.GetDBTable(), huanjie.aid))
                    huanjiemx.id = Math.Max(huanjiemx.id, mx.id);
                huanjiemx.id++;
                huanjiemx.mingcheng = "明细" + huanjiemx.id.ToString();
                huanjiemx.score = 100;
                huanjiemx.weight = 1;
                huanjiemx.maxscore = 100;
                huanjiemx.pwclassidsMap = new Dictionary<int, int>();
            }
            this.huanjiemx = huanjiemx;
            this.oldid = huanjiemx.id;
            numId.Value = huanjiemx.id;
            txtMingcheng.Text = huanjiemx.mingcheng;
            txtAbstracts.Text = huanjiemx.abstracts;
            numScore.Value = (decimal)huanjiemx.score;
            numWeight.Value = (decimal)huanjiemx.weight;
            cbxCounttype.SelectedIndex = (int)huanjiemx.counttype;
            numRemove.Value = huanjiemx.removeMaxMinScoreCount;
            numMinscore.Value = (decimal)huanjiemx.minscore;
            numMaxscore.Value = (decimal)huanjiemx.maxscore;
            pwclasslist = PwClass.GetPwClassList();
            foreach (PwClass pc in pwclasslist)
            {
                // A null map leaves every box unchecked. Each box is checked only if its classid
                // is a key in the item's map.
                clbPwclass.Items.Add(pc.classname, huanjiemx.pwclassidsMap != null && huanjiemx.pwclassidsMap.ContainsKey(pc.classid));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtMingcheng.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入明细名称");
                return;
            }
            // Compared as decimals before any float conversion, so equal values pass.
            if (numMinscore.Value > numMaxscore.Value)
            {
                MessageBox.Show("最低分不能大于最高分");
                return;
            }
            huanjiemx.hjaid = huanjie.aid;
            huanjiemx.HJID = huanjie.id;
            huanjiemx.id = (int)numId.Value;
            huanjiemx.mingcheng = txtMingcheng.Text.Trim();
            huanjiemx.abstracts = txtAbstracts.Text;
            huanjiemx.score = (float)numScore.Value;
            huanjiemx.weight = (float)numWeight.Value;
            huanjiemx.counttype = (ScoreCountType)cbxCounttype.SelectedIndex;
            huanjiemx.removeMaxMinScoreCount = (int)numRemove.Value;
            huanjiemx.minscore = (float)numMinscore.Value;
            huanjiemx.maxscore = (float)numMaxscore.Value;
            // If Save fails, the category mapping is left unchanged and the dialog stays open.
            if (HuanjiemxTab.Save(huanjiemx) == 0)
            {
                MessageBox.Show("保存环节明细失败");
                return;
            }
            // A fresh map replaces the old one, so unchecked categories drop out. Both key and
            // value are the classid, and the map stays empty when nothing is checked.
            huanjiemx.pwclassidsMap = new Dictionary<int, int>();
            foreach (int i in clbPwclass.CheckedIndices)
                huanjiemx.pwclassidsMap.Add(pwclasslist[i].classid, pwclasslist[i].classid);
            // The string form is kept on the item alongside the map.
            huanjiemx.pwclassids = HjmxMapPwclass.ConvertTostr(huanjiemx.pwclassidsMap);
            // The map is keyed by the item id, so a changed id leaves nothing under the old one.
            if (oldid != huanjiemx.id)
                HjmxMapPwclass.DeletePwclassids(huanjie.id, oldid);
            // Stored under the parent's id, not its aid, together with the item's current id.
            HjmxMapPwclass.AddPwclassids(huanjie.id, huanjiemx.id, huanjiemx.pwclassidsMap);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

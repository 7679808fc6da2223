/*
 * Fills the dialog from a Huanjie record and, on OK, copies the controls back and saves it. A
 * missing record is replaced by a fresh one before any control is filled, so the rest of the class
 * always has an object to work on. Only a record that still had aid 0 when OK was pressed also
 * gets a default detail item.
 */
using System;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 添加或修改一个环节，确定时经 HuanjieTab.Save 存库（同时更新管理窗口绑定的表）。
    /// 新环节同时得到一个明细，因为每个环节至少要有一个环节明细。
    /// </summary>
    public partial class HuanjieFrm : Form
    {
        /// <summary>
        /// Never null after the constructor, because a null argument is replaced by a fresh record
        /// before this field is set.
        /// </summary>
        private Huanjie huanjie;

        public HuanjieFrm(Huanjie huanjie)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = huanjie == null ? "添加环节" : "修改环节";
            if (huanjie == null)
            {
                huanjie = new Huanjie();
                // Example: if the largest stored id is 7, the new record gets id 8 and the name
                // "环节8". The user can still change numId before saving.
                huanjie.id = HuanjieTab.GetHuanjieMaxId() + 1;
                huanjie.mingcheng = "环节" + huanjie.id.ToString();
                huanjie.weight = 1;
            }
            this.huanjie = huanjie;
            numId.Value = huanjie.id;
            txtMingcheng.Text = huanjie.mingcheng;
            txtAbstracts.Text = huanjie.abstracts;
            // Setting a NumericUpDown Value outside its Minimum..Maximum throws, so the stored
            // values must fit the designer ranges of these controls.
            numWeight.Value = (decimal)huanjie.weight;
            // The enum's numeric value is used directly as the combo index, so the ScoreCountType
            // order must match the item order.
            cbxCounttype.SelectedIndex = (int)huanjie.counttype;
            numRemove.Value = huanjie.removeMaxMinScoreCount;
            numDaojishi.Value = huanjie.Daojishi;
            numPwidstart.Value = huanjie.pwidstart;
            numPwidend.Value = huanjie.pwidend;
            // Any yjtype other than 1 is shown as index 0. Saving writes the index back, so such a
            // value becomes 0.
            cbxYjtype.SelectedIndex = huanjie.yjtype == 1 ? 1 : 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtMingcheng.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入环节名称");
                return;
            }
            // Read before Save. A record with aid 0 is the only case that gets the default detail
            // item below.
            bool isnew = huanjie.aid == 0;
            huanjie.id = (int)numId.Value;
            huanjie.mingcheng = txtMingcheng.Text.Trim();
            huanjie.abstracts = txtAbstracts.Text;
            huanjie.weight = (float)numWeight.Value;
            huanjie.counttype = (ScoreCountType)cbxCounttype.SelectedIndex;
            huanjie.removeMaxMinScoreCount = (int)numRemove.Value;
            huanjie.Daojishi = (int)numDaojishi.Value;
            huanjie.pwidstart = (int)numPwidstart.Value;
            huanjie.pwidend = (int)numPwidend.Value;
            huanjie.yjtype = cbxYjtype.SelectedIndex;
            string msg;
            // On failure Save returns 0 and its reason arrives in msg. The dialog stays open so
            // the user can correct the input and press OK again.
            if (HuanjieTab.Save(huanjie, out msg) == 0)
            {
                MessageBox.Show("保存环节失败 " + msg);
                return;
            }
            if (isnew)
            {
                Huanjiemx mx = new Huanjiemx();
                // Uses the aid the record holds after Save, linking the item to the saved row.
                mx.hjaid = huanjie.aid;
                mx.id = 1;
                mx.mingcheng = "明细1";
                mx.score = 100;
                mx.weight = 1;
                mx.maxscore = 100;
                HuanjiemxTab.Save(mx);
            }
            // An OK result tells the caller that the record was saved.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

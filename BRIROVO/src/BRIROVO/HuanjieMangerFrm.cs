/*
 * Edits Huanjie records in the left grid and the Huanjiemx details of the selected one in the
 * right grid. Load binds the Huanjie table and selects its first row. Every selection change
 * stores the record in selHuanje and rebinds the detail grid to that aid's details, which the
 * detail buttons rely on. Add and modify open HuanjieFrm or HuanjiemxFrm modally, and detail
 * results go into the bound detail DataTable. Deletes ask for confirmation, then remove
 * HjmxMapPwclass entries and detail rows; a Huanjie delete also clears form1's cached rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BRIROVO
{
    public partial class HuanjieMangerFrm : Form
    {
        private DataGridView dbGrid;
        private Huanjie selHuanje;
        private Form1 form1;
        /// <summary>
        /// False during the initial binding, so the rows it adds don't change the selection. It is
        /// set at the end of Load, after which each added row becomes selected.
        /// </summary>
        private bool bNotLoadAdd;
        public HuanjieMangerFrm(Form1 form1)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Icon = Form1.From1Icon;
            this.form1 = form1;
            this.Text = "环节管理";
            this.dbGrid.RowsAdded += dbGrid_DataGridViewRowsAdded;
        }
       
        public void HuanjieMangerFrm_Load(object sender, EventArgs e)
        {
            dbGrid.DataSource = HuanjieTab.GetDBTable(true);
            if (((DataTable)dbGrid.DataSource).Rows.Count > 0)
            {
                dbGrid.Rows[0].Selected = true;
                // Called directly so selHuanje and the details are filled for the first row.
                dbGrid_SelectionChanged(this, null);
            }
            bNotLoadAdd = true;
          

        }

        private void dbGrid_SelectionChanged(object sender, EventArgs e)
        {
            selHuanje = GetSelHuanjie();
            if (selHuanje != null)
            {
                FilldbGridMx(selHuanje.aid);
            }
        }

        private Huanjie GetSelHuanjie()
        {
            // Returns null when the table is empty or nothing is selected. Otherwise column 0 is
            // the hidden aid, and the Huanjie is looked up by that aid in the bound DataTable.
            if (((DataTable)dbGrid.DataSource).Rows.Count > 0 && dbGrid.SelectedRows.Count > 0)
            {

                int aid;
                if (int.TryParse(dbGrid.SelectedRows[0].Cells[0].Value.ToString(), out aid))
                {
                    Huanjie huan = new Huanjie();
                    if (HuanjieTab.GetHuanjie(((DataTable)dbGrid.DataSource), aid, ref huan))
                        return huan;
                }
            }
            return null;
        }
        private void btnAddHuanjie_Click(object sender, EventArgs e)
        {
            HuanjieFrm h = new HuanjieFrm(null);
            if (h.ShowDialog(this) == DialogResult.OK)
            {
                // Reruns the selection handler so selHuanje and the details match the row selected
                // after the dialog closes; dbGrid itself is not rebound.
                dbGrid_SelectionChanged(this, null);

            }

        }

        private void btnModifyHuanjie_Click(object sender, EventArgs e)
        {
            selHuanje = GetSelHuanjie();
            if (selHuanje == null)
            {
                MessageBox.Show("请先选择修改的环节");
                return;
            }
            HuanjieFrm h = new HuanjieFrm(selHuanje);
            h.ShowDialog(this);
        }

        private void btnDelHuanjie_Click(object sender, EventArgs e)
        {
            selHuanje = GetSelHuanjie();
            if (selHuanje == null)
            {
                MessageBox.Show("请先选择删除环节");
                return;
            }

            // Both keys are copied before the prompt: aid is the key of the Huanjie and its detail
            // rows, and id pairs with each detail id in HjmxMapPwclass.
            int aid = selHuanje.aid;
            int selhjid = selHuanje.id;
            if (MessageBox.Show("警告：删除环节将删除与环节相关的所有数据！\r\n确定要删除该环节吗？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            // The cascade runs only if this delete succeeds. Map entries are removed while the
            // detail table still holds the detail ids, and only then are its rows cleared.
            if (HuanjieTab.Delete(aid))
            {
                DataTable dmx = (DataTable)dbGridmx.DataSource;
                foreach (DataRow d in dmx.Rows)
                {
                    int hjmxid = (int)d[2];
                    //级联删除
                    HjmxMapPwclass.DeletePwclassids(selhjid, hjmxid);
                }
                dmx.Rows.Clear();

                //级联删除
                HuanjiemxTab.DeleteByHuanjie(aid);
                //删除原始缓存及排行
                this.form1.DfTablemx.Delete2("hjaid", aid);
            }
            else
                MessageBox.Show("删除环节失败");
        }

        private void btnAddHuanjiemx_Click(object sender, EventArgs e)
        {
            if (selHuanje == null)
            {
                MessageBox.Show("请先选择环节");
                return;
            }
            HuanjiemxFrm h = new HuanjiemxFrm(this.selHuanje, null);
            if (h.ShowDialog(this) == DialogResult.OK)
            {
                HuanjiemxTab.Add(((DataTable)dbGridmx.DataSource), h.Huanjiemx, h.Huanjiemx.aid);
            }
        }

        private void btnModifyHuanjemx_Click(object sender, EventArgs e)
        {
            if (dbGridmx.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请选择需要修改的环节明细");
                return;
            }
            Huanjiemx hxmx = new Huanjiemx();
            int hxmxaid = (int)(dbGridmx.SelectedRows[0].Cells[0].Value);
            if (!HuanjiemxTab.GetHuanjiemx(((DataTable)dbGridmx.DataSource), hxmxaid, ref hxmx))
            {
                MessageBox.Show("加载选择的环节明细失败");
                return;
            }
            // The mapping is loaded by Huanjie id and detail id and also flattened to a string, so
            // the dialog gets both forms.
            hxmx.pwclassidsMap =BRIROVO.HjmxMapPwclass.load(selHuanje.id, hxmx.id);
            hxmx.pwclassids=BRIROVO.HjmxMapPwclass. ConvertTostr(hxmx.pwclassidsMap );

            HuanjiemxFrm h = new HuanjiemxFrm(this.selHuanje, hxmx);
            if (h.ShowDialog(this) == DialogResult.OK)
            {
                HuanjiemxTab.Update((DataTable)dbGridmx.DataSource, h.Huanjiemx);
            }

        }

        private void btnDelHuanjiemx_Click(object sender, EventArgs e)
        {
            if (dbGridmx.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请选择需要修改的环节明细");
                return;
            }
            DataTable dt = (DataTable)dbGridmx.DataSource;
            // Each Huanjie keeps at least one detail: with Rows.Count == 1 the delete is refused
            // before any prompt.
            if (dt.Rows.Count <= 1)
            {
                MessageBox.Show("提示：无法删除环节明细！，每个环节必须有一个环节明细", "提示", MessageBoxButtons.OK);
                return;
            }

            int hjmxaid = (int)(dbGridmx.SelectedRows[0].Cells[0].Value);
            // Column 2 is mxid, which pairs with the Huanjie id as the mapping key; column 0 is
            // the row key aid.
            int hjmxid = (int)(dbGridmx.SelectedRows[0].Cells[2].Value);
            int hjid = selHuanje.id;
            if (MessageBox.Show("警告：删除环节明细将删除与环节明细相关的所有数据！\r\n确定要删除该环节明细吗？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            if (HuanjiemxTab.Delete(hjmxaid))
            {
                HjmxMapPwclass.DeletePwclassids(hjid, hjmxid);
                HuanjiemxTab.Delete((DataTable)dbGridmx.DataSource, hjmxaid);
            }
            else
                MessageBox.Show("删除环节失败");
        }

        void FilldbGridMx(int hjaid)
        {
            dbGridmx.DataSource = HuanjiemxTab.GetDBTable(hjaid, true);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void dbGrid_DataGridViewRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {   //后加载时,否则出一次循环
            // e.RowIndex is the first added row, so adding a batch of rows selects only the first
            // of them.
            if (bNotLoadAdd) dbGrid.Rows[e.RowIndex].Selected = true;
        }
      

    }
}

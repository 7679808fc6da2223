/*
 * Manages judge classes in a grid bound to a fresh PwClass table, which is reloaded after every
 * save or delete. The text box is both the edit field for the selected class and the source for
 * new ones.
 */
using System;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 评委类别管理：添加、改名、删除。删除一个类别时，属于它的评委改为无类别，环节明细也不再引用它。
    /// </summary>
    public partial class PwClassMagrFrm : Form
    {
        public PwClassMagrFrm()
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = "评委类别";
        }

        private void PwClassMagrFrm_Load(object sender, EventArgs e)
        {
            dbGrid.DataSource = PwClass.GetDBTable();
        }

        private int SelClassid()
        {
            // 0 means no selection, and Modify and Delete treat it as nothing to do.
            if (dbGrid.SelectedRows.Count == 0)
                return 0;
            return Convert.ToInt32(dbGrid.SelectedRows[0].Cells[0].Value);
        }

        private void dbGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (dbGrid.SelectedRows.Count > 0)
                txtClassname.Text = dbGrid.SelectedRows[0].Cells[1].Value.ToString();
        }

        private void Save(int classid)
        {
            // Blank or whitespace names are refused before any database call.
            if (txtClassname.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入类别名称");
                return;
            }
            PwClass pc = new PwClass();
            pc.classid = classid;
            pc.classname = txtClassname.Text.Trim();
            if (PwClass.Save(pc) == 0)
                MessageBox.Show("保存到数据库失败!");
            dbGrid.DataSource = PwClass.GetDBTable();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Adding passes class id 0, while Modify only ever passes a selected nonzero id.
            Save(0);
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            int classid = SelClassid();
            if (classid != 0)
                Save(classid);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int classid = SelClassid();
            if (classid == 0)
                return;
            if (MessageBox.Show("确定要删除该评委类别吗？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            // Judge-to-class and step-detail links are removed only after the class row itself is
            // deleted. If Delete fails, the links stay and the grid is just reloaded.
            if (PwClass.Delete(classid))
            {
                PwMapClass.DeleteByPwClassid(classid);
                HjmxMapPwclass.DeletePwcclassids(classid);
            }
            dbGrid.DataSource = PwClass.GetDBTable();
        }
    }
}

/*
 * Lets the operator browse, add, edit and delete object records in a grid bound to the DataTable
 * from DuixiangTab, with an image preview. Selecting a row copies its record into the edit fields.
 * Add and modify both go through SaveDuixiang, which checks the id, copies any newly chosen image
 * into place, saves, and then raises OnDBChangeHandler with "duixiang". The field picturefile
 * carries a chosen image path from the picture button to the next save.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 对象管理：添加、修改、删除对象。选择的图片复制到 Sysconfig.DuixiangPicturDir，只记文件名；
    /// 删除对象同时删除它的图片和得分。每次改动后触发 OnDBChangeHandler。
    /// </summary>
    public partial class DuixiangMangerFrm : Form
    {
        public event DBChangeHandler OnDBChangeHandler;
        Form1 form1;
        /// <summary>
        /// Full path of an image that was picked but not yet copied, or null when there is none.
        /// SaveDuixiang clears it only after a successful save, and a change of row selection
        /// discards it.
        /// </summary>
        private string picturefile;

        public DuixiangMangerFrm(Form1 form1)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = "对象管理";
            this.form1 = form1;
        }

        private void DuixiangMangerFrm_Load(object sender, EventArgs e)
        {
            dbGrid.DataSource = DuixiangTab.GetDBTable(true);
            // Suggests the next id after the largest one; for example, a maximum of 7 puts 8 in
            // the box.
            numId.Value = DuixiangTab.GetDuixiangMaxId() + 1;
        }

        private DataTable Table
        {
            get { return (DataTable)dbGrid.DataSource; }
        }

        /// <summary>
        /// Returns 0 when no row is selected, and callers treat 0 as "nothing selected". The first
        /// cell must hold a boxed int, or the cast throws.
        /// </summary>
        private int SelAid()
        {
            if (dbGrid.SelectedRows.Count == 0)
                return 0;
            return (int)dbGrid.SelectedRows[0].Cells[0].Value;
        }

        private void dbGrid_SelectionChanged(object sender, EventArgs e)
        {
            Duixiang dx = new Duixiang();
            if (!DuixiangTab.GetDuixiang(Table, SelAid(), ref dx))
                return;
            numId.Value = dx.id;
            txtMingcheng.Text = dx.mingcheng;
            numBasescore.Value = (decimal)dx.basescore;
            txtAbstracts.Text = dx.abstracts;
            txtPicture.Text = dx.picture;
            // Drops any image picked while the previous row was shown, so it is not copied onto
            // this record on save.
            picturefile = null;
            ShowPicture(dx.picture.Length > 0 ? dx.GetPicturefile() : null);
        }

        private void ShowPicture(string file)
        {
            Image old = pictureBox1.Image;
            // The file's bytes are loaded into a MemoryStream, so the image does not keep the file
            // open and a later File.Copy can overwrite it. A null or missing file clears the
            // preview.
            pictureBox1.Image = (file != null && File.Exists(file)) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(file))) : null;
            // The old image is disposed only after the box holds the new one.
            if (old != null)
                old.Dispose();
        }

        private void btnPicture_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片|*.jpg;*.bmp;*.png";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                picturefile = dialog.FileName;
                txtPicture.Text = Path.GetFileName(picturefile);
                ShowPicture(picturefile);
            }
        }

        /// <summary>
        /// Writes the edit fields into dx and saves it. False, after a message, when the id is taken by
        /// another contestant or the save fails.
        /// </summary>
        private bool SaveDuixiang(Duixiang dx)
        {
            Duixiang same = new Duixiang();
            // Rejects an id that belongs to a record with a different aid. Finding the record
            // itself is allowed, so a modify can keep its own id.
            if (DuixiangTab.GetDuixiangForid(Table, (int)numId.Value, ref same) && same.aid != dx.aid)
            {
                MessageBox.Show("对象编号已存在!");
                return false;
            }
            dx.id = (int)numId.Value;
            dx.mingcheng = txtMingcheng.Text.Trim();
            dx.basescore = (float)numBasescore.Value;
            dx.abstracts = txtAbstracts.Text;
            dx.picture = txtPicture.Text;
            try
            {
                // The copy runs before the database save with overwrite on, so a failed copy
                // leaves the record unsaved.
                if (picturefile != null)
                    File.Copy(picturefile, dx.GetPicturefile(), true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("复制图片失败\r\n" + ex.Message);
                return false;
            }
            if (DuixiangTab.Save(dx) == 0)
            {
                MessageBox.Show("保存对象失败!");
                return false;
            }
            picturefile = null;
            if (OnDBChangeHandler != null)
                OnDBChangeHandler("duixiang");
            return true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Duixiang dx = new Duixiang();
            // After a successful add, the id box moves on by one; for example, saving id 5 leaves
            // 6.
            if (SaveDuixiang(dx))
                numId.Value = dx.id + 1;
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            Duixiang dx = new Duixiang();
            if (!DuixiangTab.GetDuixiang(Table, SelAid(), ref dx))
            {
                MessageBox.Show("请先选择对象");
                return;
            }
            SaveDuixiang(dx);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int aid = SelAid();
            if (aid == 0)
                return;
            if (MessageBox.Show("警告：删除对象将删除与对象相关的所有数据！\r\n确定要删除该对象吗？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            ShowPicture(null);
            if (DuixiangTab.Delete(aid))
            {
                // Score rows linked through dxaid are deleted only when the record delete has
                // succeeded.
                form1.DfTablemx.Delete2("dxaid", aid);
                if (OnDBChangeHandler != null)
                    OnDBChangeHandler("duixiang");
            }
            else
                MessageBox.Show("删除对象失败");
        }
    }
}

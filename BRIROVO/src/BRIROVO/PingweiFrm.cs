/*
 * Edits one judge in a dialog. The constructor fills the controls from the given judge, or from a
 * new one numbered after the highest stored id. Load binds the class list. OK checks both numbers
 * for clashes, copies any chosen picture, saves the judge and rewrites its class mapping before
 * closing with OK.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 添加或修改一个评委，确定时经 PingweiTab.Save 存库（同时更新管理窗口绑定的表）并更新评委类别映射。
    /// 选择的图片复制到评委图片目录，只记文件名。
    /// </summary>
    public partial class PingweiFrm : Form
    {
        private Pingwei pingwei;
        /// <summary>
        /// The id the judge had when the dialog opened, so OK can drop the class mapping kept under
        /// the old id if the id is edited.
        /// </summary>
        private int oldid;
        /// <summary>
        /// Full path picked in the picture dialog. It stays null until the user picks a file, and
        /// only then does OK copy a file.
        /// </summary>
        private string picturefile;

        public PingweiFrm(Pingwei pingwei)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = pingwei == null ? "添加评委" : "修改评委";
            if (pingwei == null)
            {
                pingwei = new Pingwei();
                // The new judge id is the highest stored id plus one. For example, stored ids 3
                // and 7 give id 8, hardware id 8 and name 评委8.
                foreach (DataRow dr in PingweiTab.GetDBTable().Rows)
                    pingwei.id = Math.Max(pingwei.id, (int)dr["id"]);
                pingwei.id++;
                pingwei.tid = pingwei.id;
                pingwei.mingcheng = "评委" + pingwei.id.ToString();
                pingwei.picture = "";
            }
            this.pingwei = pingwei;
            this.oldid = pingwei.id;
            numId.Value = pingwei.id;
            numTid.Value = pingwei.tid;
            txtMingcheng.Text = pingwei.mingcheng;
            txtAbstracts.Text = pingwei.abstracts;
            numWeight.Value = (decimal)pingwei.weight;
            txtPicture.Text = pingwei.picture;
        }

        private void PingweiFrm_Load(object sender, EventArgs e)
        {
            DataTable classes = PwClass.GetDBTable();
            // A 无 row with classid 0 is put first, so a judge with pwclassid 0 still finds a
            // matching entry.
            classes.Rows.InsertAt(classes.NewRow(), 0);
            classes.Rows[0]["classid"] = 0;
            classes.Rows[0]["classname"] = "无";
            cbxPwclass.DisplayMember = "classname";
            cbxPwclass.ValueMember = "classid";
            cbxPwclass.DataSource = classes;
            cbxPwclass.SelectedValue = pingwei.pwclassid;
        }

        private void btnPicture_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片|*.jpg;*.bmp;*.png";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                picturefile = dialog.FileName;
                txtPicture.Text = Path.GetFileName(picturefile);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 编号和硬件编号不能与其他评委的重复（评委表按这两个号建映射）
            foreach (DataRow dr in PingweiTab.GetDBTable().Rows)
            {
                // Rows with this judge's own aid are skipped, so an unchanged id or hardware id
                // does not count as a clash with itself.
                if ((int)dr["aid"] != pingwei.aid && ((int)dr["id"] == numId.Value || (int)dr["tid"] == numTid.Value))
                {
                    MessageBox.Show((int)dr["id"] == numId.Value ? "评委编号有重复!" : "评委硬件编号有重复!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            pingwei.id = (int)numId.Value;
            pingwei.tid = (int)numTid.Value;
            pingwei.mingcheng = txtMingcheng.Text.Trim();
            pingwei.abstracts = txtAbstracts.Text;
            pingwei.weight = (float)numWeight.Value;
            pingwei.pwclassid = cbxPwclass.SelectedValue == null ? 0 : Convert.ToInt32(cbxPwclass.SelectedValue);
            if (picturefile != null)
            {
                pingwei.picture = Path.GetFileName(picturefile);
                try
                {
                    // The picture is copied before saving. A failed copy returns without saving
                    // and leaves the dialog open.
                    File.Copy(picturefile, pingwei.GetPicturefile(), true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("复制图片失败\r\n" + ex.Message);
                    return;
                }
            }
            if (PingweiTab.Save(pingwei) == 0)
            {
                MessageBox.Show("保存评委失败");
                return;
            }
            // The mapping under the old id is removed only when the id changed. The mapping for
            // the current id and class is then added.
            if (oldid != pingwei.id)
                PwMapClass.Delete(oldid);
            PwMapClass.AddPwMapClass(pingwei.id, pingwei.pwclassid);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

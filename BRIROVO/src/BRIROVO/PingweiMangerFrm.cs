/*
 * Lists judges from PingweiTab in a read-only grid, and offers add, modify, delete and judge-class
 * dialogs. The hidden first column aid is the key for modify and delete. Delete also removes
 * related rows from form1.DfTablemx by pwaid and from PwMapClass by the id column. Add and modify
 * open PingweiFrm modally without reloading the grid, while closing the class dialog reloads it.
 * CheckExcel checks an Excel sheet for duplicate judge and hardware numbers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Common;

namespace BRIROVO
{
    public partial class PingweiMangerFrm : Form
    {
        /// <summary>
        /// Kept so btnDel_Click can reach form1.DfTablemx.
        /// </summary>
        Form1 form1;

        public PingweiMangerFrm(Form1 form1)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;

            this.form1 = form1;
            this.Text = "评委管理";
        }

        private void PingweiMangerFrm_Load(object sender, EventArgs e)
        {
            // The first load passes false, while the reload after the class dialog passes true.
            dbGrid.DataSource = PingweiTab.GetDBTable(false);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            PingweiFrm frm = new PingweiFrm(null);
            frm.ShowDialog(this);
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            if (this.dbGrid.SelectedRows.Count == 0)
            {
                return;
            }
            // Cells[0] is the hidden aid column; the cast throws if the value is not a boxed int.
            int aid = (int)this.dbGrid.SelectedRows[0].Cells[0].Value;

            DataTable dataTable = (DataTable)dbGrid.DataSource;
            // The record is built from the grid's current DataTable rather than queried again.
            Pingwei pingwei = PingweiTab.GetPingwei(dataTable, aid);
            if (pingwei == null)
            {
                MessageBox.Show("获取对象失败");
                return;
            }

            PingweiFrm frm = new PingweiFrm(pingwei);
            frm.ShowDialog(this);

       }

        private void btnDel_Click(object sender, EventArgs e)
        {
            DataTable dataTable = (DataTable)dbGrid.DataSource;
            if (dataTable.Rows.Count <= 0)
            {
                return;
            }

            if (this.dbGrid.SelectedRows.Count == 0)
            {
                return;
            }

            if (MessageBox.Show("警告：删除评委将删除与评委相关的所有数据！\r\n确定要删除该评委吗？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }


            int aid = (int)this.dbGrid.SelectedRows[0].Cells[0].Value;
            // Cells[1] is the 编号 (id) column, not the 硬件编号 (tid) column, and its value is what
            // PwMapClass.Delete receives.
            int deviceid = (int)this.dbGrid.SelectedRows[0].Cells[1].Value;
            
            // Related rows are removed only when the judge row itself was deleted; the grid is not
            // reloaded here.
            if (PingweiTab.Delete(aid))
            {
                form1.DfTablemx.Delete2("pwaid", aid);

                PwMapClass.Delete(deviceid);
            }
        }

        /// <summary>
        /// Opens the workbook through the Jet OLE DB provider as Excel 8.0. For each key column it
        /// groups Sheet1 by that column and takes the largest group count; anything above 1 means a
        /// duplicate. Example: judge numbers 1,2,2 give counts 1 and 2, so the max is 2 and the
        /// sheet is rejected. Exceptions show a message and return false, and the connection is
        /// closed in every case.
        /// </summary>
        private bool CheckExcel(string excelfile)
        {
            OleDbConnection con = null;
            try
            {
                string stringExcel = "Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source = " + excelfile+ ";Extended Properties=Excel 8.0";

                con = new OleDbConnection(stringExcel);
                con.Open();

                string strExcel = "select max(ids) from (select 评委编号,count(评委编号) as ids from [Sheet1$] group by 评委编号)";
                OleDbDataAdapter oleda = new OleDbDataAdapter(strExcel, con);
                DataSet dsExcel = new DataSet();
                oleda.Fill(dsExcel, "[Sheet1$]");
                DataTable dtPathList = dsExcel.Tables[0];
                int ncount = 0;
                // On an empty sheet MAX returns no value, TryParse leaves 0, and the check passes.
                int.TryParse(dtPathList.Rows[0][0].ToString(), out ncount);
                if (ncount > 1)
                {
                    MessageBox.Show("excel 评委表中评委编号有重复!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                strExcel = "select max(ids) from (select 硬件编号,count(硬件编号) as ids from [Sheet1$] group by 硬件编号)";
                oleda = new OleDbDataAdapter(strExcel, con);
                dsExcel = new DataSet();
                oleda.Fill(dsExcel, "[Sheet1$]");
                dtPathList = dsExcel.Tables[0];
                int.TryParse(dtPathList.Rows[0][0].ToString(), out ncount);
                if (ncount > 1)
                {
                    MessageBox.Show("excel 评委表中终端编号有重复!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (System.SystemException ex)
            {

                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK);
                return false;
            }
            finally
            {
                if (con != null)
                {
                    con.Close();
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            BRIROVO.PwClassMagrFrm frm = new PwClassMagrFrm();
            frm.ShowDialog(this);

            // Reloads after the class dialog closes, presumably so the class name column reflects
            // its changes.
            dbGrid.DataSource = PingweiTab.GetDBTable(true);
        }

    }

}

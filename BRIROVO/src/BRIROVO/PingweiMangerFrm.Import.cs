/*
 * Imports judges from an Excel sheet. The click handler picks an .xls file, and ImportExcel reads
 * Sheet1 into a DataSet through the Jet OLE DB provider. Each row is then matched by 评委编号 against
 * the judge table, merged, saved and given a class mapping.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace BRIROVO
{
    public partial class PingweiMangerFrm
    {
        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel|*.xls";
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            int count = ImportExcel(dialog.FileName);
            // A count of 0 is still reported, while -1 from a rejected sheet shows nothing here.
            if (count >= 0)
            {
                MessageBox.Show("导入评委" + count.ToString() + "个");
            }
        }

        /// <summary>
        /// Reads Sheet1 of an .xls whose header row has 评委编号 and 硬件编号, and optionally 名称, 权重 and
        /// 简介 (the grid's headers). A judge whose 评委编号 exists is updated, any other is added.
        /// Returns the number saved, or -1 when CheckExcel rejects the sheet.
        /// </summary>
        private int ImportExcel(string excelfile)
        {
            if (!CheckExcel(excelfile))
            {
                return -1;
            }
            DataSet ds = new DataSet();
            OleDbConnection con = new OleDbConnection("Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source = " + excelfile + ";Extended Properties=Excel 8.0");
            try
            {
                con.Open();
                new OleDbDataAdapter("select * from [Sheet1$]", con).Fill(ds);
            }
            finally
            {
                // Closing in finally releases the file even when Open or Fill throws, and the
                // exception still propagates.
                con.Close();
            }
            DataTable sheet = ds.Tables[0];
            DataTable dt = PingweiTab.GetDBTable();
            int count = 0;
            foreach (DataRow row in sheet.Rows)
            {
                int id;
                if (!int.TryParse(row["评委编号"].ToString(), out id))
                {
                    // Rows with an empty or non-numeric 评委编号 are skipped and not counted.
                    continue;
                }
                DataRow[] old = dt.Select("id =" + id.ToString());
                // Exactly one match loads that judge for update. No match, or more than one,
                // builds a new Pingwei.
                Pingwei pw = old.Length == 1 ? PingweiTab.GetPingwei(dt, (int)old[0]["aid"]) : new Pingwei();
                pw.id = id;
                // An unparsable 硬件编号 sets tid to 0, including for an existing judge.
                int.TryParse(row["硬件编号"].ToString(), out pw.tid);
                // Without a 名称 column, the stored name is kept, or 评委 plus the id is used when
                // mingcheng is null. For example, id 5 gives 评委5.
                pw.mingcheng = sheet.Columns.Contains("名称") ? row["名称"].ToString() : (pw.mingcheng ?? "评委" + id.ToString());
                float weight;
                if (sheet.Columns.Contains("权重") && float.TryParse(row["权重"].ToString(), out weight))
                {
                    pw.weight = weight;
                }
                if (sheet.Columns.Contains("简介"))
                {
                    pw.abstracts = row["简介"].ToString();
                }
                if (PingweiTab.Save(pw) != 0)
                {
                    PwMapClass.AddPwMapClass(pw.id, pw.pwclassid);
                    count++;
                }
            }
            return count;
        }
    }
}

/*
 * Writes cell values into the first worksheet of an .xls or .xlsx workbook through NPOI. Open
 * either loads an existing file, closing its stream right away, or creates an empty workbook with
 * a sheet named "Sheet1". The workbook then lives only in memory until Close(true) writes it back
 * to the same path. The Write overloads take 1-based positions and create missing rows and cells.
 */
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Windows.Forms;
using System.IO;
namespace Tools.NPOI.NPExcel
{
    public class NPOIExcelWriter : Tools.ExpExcel.IExcelWriter
    {
        #region IExcelExp 成员

        //Excel文件名(此类关闭时保存到该文件)
        private string m_excelfile;

        //NPIO组件
        private HSSFWorkbook m_HSSFWorkbook;
        private XSSFWorkbook m_XSSFWorkbook;
        private IWorkbook m_IWorkBook;
        private ISheet m_ISheet;

        /// <summary>
        /// 新建Excel文件，打开"第一"个工作表！
        /// </summary>
        /// <param name="sfile"></param>
        /// <returns></returns>
        public bool Open(string sfile)
        {
            m_excelfile = sfile;

            // An existing file is edited on its first sheet; otherwise a new workbook is built and
            // nothing reaches disk until Close.
            if (File.Exists(m_excelfile))
            {
                FileStream fs = null;
                try
                {
                    // ".xlsx" is tested first, since ".xls" also matches inside ".xlsx".
                    if (m_excelfile.IndexOf(".xlsx") > 0)    //2007版本
                    {
                        fs = new FileStream(m_excelfile, FileMode.Open, FileAccess.ReadWrite);

                        m_XSSFWorkbook = new XSSFWorkbook(fs);
                        m_IWorkBook = m_XSSFWorkbook;
                        m_ISheet = m_IWorkBook.GetSheetAt(0);

                        return true;
                    }
                    else if (m_excelfile.IndexOf(".xls") > 0)  //2003版本 
                    {
                        fs = new FileStream(m_excelfile, FileMode.Open, FileAccess.ReadWrite);

                        m_HSSFWorkbook = new HSSFWorkbook(fs);
                        m_IWorkBook = m_HSSFWorkbook;
                        m_ISheet = m_IWorkBook.GetSheetAt(0);

                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    // Runs on every path, including both successful returns, so the file is not
                    // held open between Open and Close.
                    if (fs != null)
                    {
                        fs.Close();
                        fs = null;
                    }
                }
            }
            else
            {
                if (m_excelfile.IndexOf(".xlsx") > 0)    //2007版本
                {
                    try
                    {
                        m_XSSFWorkbook = new XSSFWorkbook();
                        m_IWorkBook = m_XSSFWorkbook;

                    }
                    catch (Exception)
                    {
                        // A failure to construct the workbook is reported to the user as a missing
                        // library.
                        MessageBox.Show("导出失败！DLL丢失!");
                        return false;
                    }

                }
                else if (m_excelfile.IndexOf(".xls") > 0)  //2003版本 
                {
                    try
                    {
                        m_HSSFWorkbook = new HSSFWorkbook();
                        m_IWorkBook = m_HSSFWorkbook;

                    }
                    catch (Exception)
                    {
                        MessageBox.Show("导出失败！DLL丢失!");
                        return false;
                    }

                }
                else
                    return false;


                try
                {
                    // A new workbook has no sheets, so one is created here; the existing-file
                    // branch uses sheet 0 instead.
                    m_ISheet = m_IWorkBook.CreateSheet("Sheet1");

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 关闭Excel文件
        /// </summary>
        /// <param name="bsave">true:关闭前保存</param>
        /// <returns>失败返回FALSE!</returns>
        public bool Close(bool bsave)
        {
            bool res = true;
            string strError = string.Empty;
            // Nothing is written unless bsave is set and Open produced both a workbook and a
            // sheet.
            if (bsave && m_ISheet != null && m_IWorkBook != null)
            {
                // Create truncates an existing file, so no old bytes remain after shorter new
                // content; OpenOrCreate is used when the file is absent.
                FileStream fs = null;
                try
                {
                    //文件存在则覆盖(截断旧内容)
                    if (File.Exists(m_excelfile))
                        fs = new FileStream(m_excelfile, FileMode.Create, FileAccess.Write);
                    else
                        fs = new FileStream(m_excelfile, FileMode.OpenOrCreate, FileAccess.Write);

                    m_IWorkBook.Write(fs);
                    fs.Close();
                }
                catch (Exception expt)
                {
                    res = false;
                    strError = expt.Message;
                    if (fs != null)
                        fs.Close();

                }
            }

            // The workbooks are closed whether or not saving succeeded.
            if (m_HSSFWorkbook != null)
            {
                m_HSSFWorkbook.Close();
                m_HSSFWorkbook = null;
            }
            if (m_XSSFWorkbook != null)
            {
                m_XSSFWorkbook.Close();
                m_XSSFWorkbook = null;
            }

            // On a failed save the user is told, and then the file at that path is deleted,
            // whether Open created the workbook or loaded it from that file; errors while deleting
            // are ignored.
            if (bsave && !res)
            {
                MessageBox.Show("Excel保存失败!\r\n" + strError, "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                try
                {

                    if (File.Exists(m_excelfile))
                        File.Delete(m_excelfile);

                }
                catch (Exception)
                {
                }
            }

            m_excelfile = string.Empty;

            // False only when a requested save failed; without bsave the result is always true.
            return res;
        }

        /// <summary>
        /// 向EXCEL中写入数据
        /// </summary>
        /// <param name="row">行【从1开始】</param>
        /// <param name="col">列【从1开始】</param>
        /// <param name="text">写入的内容</param>
        /// <returns></returns>
        public bool Write(int row, int col, string text)
        {
            // Row and column must be at least 1, and a writer with no open sheet rejects every
            // write.
            if (m_ISheet == null || row <= 0 || col <= 0)
                return false;

            try
            {

                // Write(1, 1, "x") targets row 0, cell 0, which is A1.
                row--; //转换成从0开始
                col--;

                IRow nrow = m_ISheet.GetRow(row);
                if (nrow == null) //不存在，创建该行
                {
                    nrow = m_ISheet.CreateRow(row);
                }

                ICell ncell = nrow.GetCell(col);
                if (ncell == null) //该单元格不存在
                    ncell = nrow.CreateCell(col);

                // Replaces any previous value and stores the text as a string cell, even when it
                // looks like a number.
                ncell.SetCellValue(text);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 向EXCEL中写入数据
        /// </summary>
        /// <param name="row">行【从1开始】</param>
        /// <param name="col">列【从1开始】</param>
        /// <param name="obj">写入的对象,支持类型为System.Int,Sysytem.Float,Sysytem.Double,Sysytem.String</param>
        /// <returns></returns>
        public bool Write(int row, int col, object obj)
        {
            if (m_ISheet == null || row <= 0 || col <= 0)
                return false;

            try
            {
                row--; //转换成从0开始
                col--;

                IRow nrow = m_ISheet.GetRow(row);
                if (nrow == null)//不存在，创建该行
                    nrow = m_ISheet.CreateRow(row);



                ICell ncell = nrow.GetCell(col);
                if (ncell == null) //该单元格不存在
                    ncell = nrow.CreateCell(col);

                // This is an exact type test: only Int32 and Single become numeric cells, and any
                // other type, including double and long, is stored as its ToString text. A null
                // obj throws here and yields false.
                if (obj.GetType() == typeof(System.Int32))
                    ncell.SetCellValue(((int)obj));
                else if (obj.GetType() == typeof(System.Single))
                    ncell.SetCellValue(((float)obj));
                else
                    ncell.SetCellValue(obj.ToString());


                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }

        #endregion
    }
}

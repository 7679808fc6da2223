/*
 * Reads cell text from one worksheet of an .xls or .xlsx file through NPOI. Open picks the
 * workbook type from the file name, keeps the read stream open, selects the sheet by a 1-based
 * index and records row and column counts taken from the first row. Both GetValue overloads refuse
 * to read while those counts are zero. Close releases the stream and workbooks and is also called
 * at the start of Open, so one reader can be reused for another file.
 */
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Windows.Forms;
using System.IO;
using NPOI.SS.Util;

namespace Tools.NPOI.NPExcel
{
    public class NPOIExcelReader : Tools.ImpExcel.IExcelReader
    {

        #region IExcelRead 成员
        //Excel文件名(此类关闭时保存到该文件)
        private string m_excelfile;

        /// <summary>
        /// Counts set by Open: rows are LastRowNum+1 and columns are the first row's LastCellNum;
        /// both stay 0 when the first row is absent.
        /// </summary>
        private int m_rowsint;
        private int m_columnsint;

        /// <summary>
        /// Held open from Open until Close.
        /// </summary>
        private FileStream m_ExcelFileStream;
        //NPIO组件
        private HSSFWorkbook m_HSSFWorkbook;
        private XSSFWorkbook m_XSSFWorkbook;
        private IWorkbook m_IWorkBook;
        private ISheet m_ISheet;



        public int RowsCount()
        {
            return m_rowsint;
        }

        public int ColsCount()
        {
            return m_columnsint;
        }
        public bool Open(string sfile, int sheetIdx)
        {

            // The sheet index is 1-based; 0 and negatives are rejected before anything is opened.
            if (sheetIdx <= 0)
            {
                return false;
            }

            #region 打开文件到 m_Excel
            Close();
            if (!File.Exists(sfile))
            {
                return false;
            }
            m_excelfile = sfile;

            // ".xlsx" is tested first because ".xls" also matches inside it: "a.xlsx" takes the
            // XSSF branch and "a.xls" the HSSF one. The match is case-sensitive, may occur
            // anywhere in the path and must start after position 0.
            if (m_excelfile.IndexOf(".xlsx") > 0)    //2007版本
            {
                try
                {
                    m_ExcelFileStream = new FileStream(m_excelfile, FileMode.Open, FileAccess.Read);

                    m_XSSFWorkbook = new XSSFWorkbook(m_ExcelFileStream);
                    m_IWorkBook = m_XSSFWorkbook;
                    // A sheet index past the last sheet throws inside the try and is reported as
                    // false.
                    m_ISheet = m_IWorkBook.GetSheetAt(sheetIdx - 1);

                }
                catch (Exception)
                {
                    return false;
                }

            }
            else if (m_excelfile.IndexOf(".xls") > 0)  //2003版本 
            {

                try
                {

                    m_ExcelFileStream = new FileStream(m_excelfile, FileMode.Open, FileAccess.Read);

                    m_HSSFWorkbook = new HSSFWorkbook(m_ExcelFileStream);
                    m_IWorkBook = m_HSSFWorkbook;
                    m_ISheet = m_IWorkBook.GetSheetAt(sheetIdx - 1);
                }
                catch (System.Exception)
                {
                    return false;
                }

            }
            else
                return false;

            #endregion

            #region 获取行 列
            try
            {
                m_rowsint = 0;
                m_columnsint = 0;

                //这里假设各行列长度都是一样的!
                IRow row = m_ISheet.GetRow(0);
                if (row != null)
                {
                    // LastCellNum is one past the last cell index, so a first row with cells A..D
                    // gives 4; LastRowNum is 0-based, so rows 0..9 give 10. Columns that reach
                    // further right only in later rows are not counted.
                    m_columnsint = row.LastCellNum;
                    m_rowsint = m_ISheet.LastRowNum + 1;
                }

                // A sheet without a first row still opens successfully, with both counts 0.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            #endregion
        }

        /// <summary>
        /// Each resource is nulled after closing, so repeated calls close nothing twice.
        /// </summary>
        public void Close()
        {

            if (m_ExcelFileStream != null)
            {
                m_ExcelFileStream.Close();
                m_ExcelFileStream.Dispose();
                m_ExcelFileStream = null;
            }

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

            m_excelfile = string.Empty;
        }

        /// <summary>
        /// 获取对应范围的数据; 
        /// 返回值为2 维数组object[row, column],这里的 rowcount、columncount就是cell1、cell2范围的行数列数.
        /// 不合法情况返回null.
        /// </summary>
        /// <param name="cell1">左上角的位置 范围0-255</param>
        /// <param name="cell2">右下角的位置</param>
        /// <returns></returns>
        public object[,] GetValue(string cell1, string cell2)
        {
            if (m_ISheet == null || m_rowsint == 0 || m_columnsint == 0)
                return null;

            try
            {
                // Only one column letter is read: "B2" gives column 2, row 2, while "AA10" fails
                // int.Parse on "A10" and ends in the catch.
                int col1 = System.Convert.ToInt32(cell1[0]) - System.Convert.ToInt32('A') + 1;
                int row1 = int.Parse(cell1.Substring(1));
                int col2 = System.Convert.ToInt32(cell2[0]) - System.Convert.ToInt32('A') + 1;
                int row2 = int.Parse(cell2.Substring(1));

                //这里这么做是为了与Excel的操作一致便于理解---从[1，1]开始//因为有表头

                #region
                object[,] valueArray = new object[row2 - row1 + 1 + 1, col2 - col1 + 1 + 1];

                //提取要导出的区域的数据
                for (int i = row1; i <= row2; i++)
                {
                    // The array has one spare row and column so results are indexed from 1:
                    // "B2".."D5" gives object[5,4], C3 lands at [2,2], and index 0 stays null.
                    IRow irow = m_ISheet.GetRow(i - 1);
                    for (int j = col1; j <= col2; j++)
                    {
                        // Rows and cells are not null-checked, so an empty row or cell inside the
                        // range throws, shows a message box and makes the whole call return null.
                        ICell cell = irow.GetCell(j - 1);
                        // Stores the cell's ToString text, not the typed value from GetCellValue.
                        valueArray[i - row1 + 1, j - col1 + 1] = cell.ToString();
                    }
                }

                return valueArray;

                #endregion
            }
            catch (Exception expt)
            {
                System.Windows.Forms.MessageBox.Show(expt.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }

        }

        public bool GetValue(int row, int colum, out string strvalue)
        {
            strvalue = string.Empty;
            if (m_ISheet == null || m_rowsint == 0 || m_columnsint == 0)
                return false;

            //判断是否越界了------------1开始
            if (row < 1 || row > m_rowsint || colum < 1 || colum > m_columnsint)
                return false;

            try
            {
                // Indices are 1-based and limited by the counts from Open; a row or cell absent
                // from the file is reported as success with an empty string.
                IRow nrow = m_ISheet.GetRow(row - 1);//从0开始
                if (nrow == null)
                    return true;

                ICell ncell = nrow.GetCell(colum - 1);//从0开始
                if (ncell == null)
                    return true;

                strvalue = ncell.ToString();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts a cell to a typed value: booleans as bool, plain numbers as double,
        /// date-formatted numbers as "yyyy-MM-dd" text, strings trimmed, and formulas by their
        /// cached result type. Blank, error and null cells give an empty string.
        /// </summary>
        private static object GetCellValue(ICell item)
        {
            if (item == null)
            {
                return string.Empty;
            }

            switch (item.CellType)
            {

                case CellType.Blank:            //空数据类型
                    break;
                case CellType.Boolean:           //bool型
                    return item.BooleanCellValue;

                case CellType.Numeric:           //数字类型
                    if (global::NPOI.SS.UserModel.DateUtil.IsCellDateFormatted(item))  //时间格式
                    {
                        DateTime d = item.DateCellValue;
                        return d.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        return item.NumericCellValue;
                    }

                case CellType.String:            //string 类型

                    string str = item.StringCellValue;
                    return str.ToString().Trim();

                case CellType.Formula:           //带公式类型
                    switch (item.CachedFormulaResultType)
                    {
                        case CellType.Blank:
                            break;
                        case CellType.Boolean:
                            return item.BooleanCellValue;

                        case CellType.Numeric:

                            if (global::NPOI.SS.UserModel.DateUtil.IsCellDateFormatted(item))  //时间格式
                            {
                                DateTime d = item.DateCellValue;
                                return d.ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                return item.NumericCellValue;
                            }

                        case CellType.String:
                            // Cached formula strings are returned untrimmed, unlike plain string
                            // cells.
                            string strValue = item.StringCellValue;
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                return strValue.ToString();
                            }
                            else
                            {
                                return string.Empty;
                            }

                        case CellType.Error:
                        case CellType.Formula:
                            break;
                    }
                    break;

                case CellType.Error:
                    break;
            }

            return string.Empty;
        }

        #endregion


    }
}

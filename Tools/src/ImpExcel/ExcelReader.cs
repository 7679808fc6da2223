/*
 * Reads cell data from one worksheet of an Excel workbook through Office automation. Open starts
 * an Excel instance, opens the file, selects the sheet and caches the used-range row and column
 * counts. The GetValue overloads read from that sheet, and Close shuts the workbook and the
 * instance down. Open has to succeed before reading, since both readers return null or false while
 * no worksheet is held, and Close should follow so the Excel process can end.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
namespace Tools.ImpExcel
{
    public  class ExcelReader:IExcelReader
    {
        /// <summary>
        /// Passed for optional COM parameters that are left at their defaults.
        /// </summary>
        private object missing = System.Reflection.Missing.Value;
        string m_excelfile;
        private Microsoft.Office.Interop.Excel.Application m_excel;
        private Workbook m_workbook;
        private Worksheet m_worksheet;

        /// <summary>
        /// Zero until Open succeeds; they are not reset by Close.
        /// </summary>
        int m_rowsint, m_columnsint;


        /// <summary>
        /// worksheet is 1-based; the counts are those of the sheet's used range. Any failure returns false.
        /// </summary>
        public bool Open(string sfile, int worksheet)
        {
            try
            {
                m_excelfile = sfile;
                m_excel = new Microsoft.Office.Interop.Excel.Application();
                m_workbook = m_excel.Workbooks.Open(sfile);
                m_worksheet = (Worksheet)m_workbook.Worksheets[worksheet];
                // The used range may start below row 1 or right of column A, so these are the
                // range's counts, not the last row or column index.
                m_rowsint = m_worksheet.UsedRange.Rows.Count;
                m_columnsint = m_worksheet.UsedRange.Columns.Count;
                return true;
            }
            catch (Exception)
            {
                // An Excel instance created before the failure stays in m_excel, so Close is still
                // needed to quit it.
                return false;
            }
        }
        public int RowsCount()
        {
            return m_rowsint;
        }
        public int ColsCount()
        {
            return m_columnsint;
        }
        public void Close()
        {
            if (m_excel != null)
            {
                if (m_workbook != null)
                {
                    // Closes without saving changes, then releases the COM reference so the
                    // wrapper no longer holds the workbook.
                    m_workbook.Close(false, missing, missing);
                    Marshal.ReleaseComObject(m_workbook);
                    m_workbook = null;
                    m_excel.Application.Workbooks.Close();
                }
                
                // The window handle is read before Quit, while the instance can still report it,
                // and is passed to DetchClosefile afterwards.
                int hWnd = m_excel.Hwnd;
                m_excel.Quit();
                OfficeHelper.DetchClosefile(new IntPtr(hWnd));
                Marshal.ReleaseComObject(m_excel);
                m_excel = null;
                // Forces a collection so remaining COM wrappers are finalized and the Excel
                // process can end.
                GC.Collect();
            }
        }
        public object[,] GetValue(string cell1, string cell2)
        {
            if (m_worksheet == null) return null;
            try
            {
                // cell1 and cell2 are A1-style corners, so "A1" to "C2" gives a 2×3 array, 1-based
                // with the first value at [1,1]; for a single cell Value2 is not an array and the
                // cast yields null.
                Range range = m_worksheet.Cells.get_Range(cell1, cell2);
                object[,] value = range.Value2 as object[,];
                return value;
            }
            catch (Exception ex)
            {
                // Errors are shown in a dialog rather than thrown, and the caller gets null.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        public bool GetValue(int row, int colum, out string strvalue)
        {
            if (m_worksheet != null)
            {
                try
                {
                    Range range = m_worksheet.Cells[row, colum];
                    // Text is the cell's displayed, formatted string rather than its raw value;
                    // row and column are 1-based.
                    strvalue = range.Text;
                    return true;
                }
                catch{}
            }
            strvalue = string.Empty;
            return false;
        }
    }
}

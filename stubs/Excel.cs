// Stand-in for Microsoft Excel's COM interop (Microsoft.Office.Interop.Excel), which has no Linux host:
// only the members the program calls, kept in an NPOI workbook, so a book saved through it is a real
// .xls file and a book opened through it gives its cells. Rows and columns are 1-based as in Excel.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    public enum XlSaveAction { xlSaveChanges = 1, xlDoNotSaveChanges = 2 }

    public class _Application
    {
        internal readonly Workbooks books;
        public _Application() { books = new Workbooks(); }
        public Application Application { get { return (Application)this; } }
        public Workbooks Workbooks { get { return books; } }
        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        /// <summary>No window stands behind this application.</summary>
        public int Hwnd { get { return 0; } }
        /// <summary>The cells of the first sheet of the active (last added or opened) workbook.</summary>
        public Range Cells { get { return books.Active.Worksheets[1].Cells; } }
        public void Quit() { books.Close(); }
    }

    public class Application : _Application
    {
    }

    public class Workbooks
    {
        private readonly List<Workbook> m_books = new List<Workbook>();
        internal Workbook Active { get { return m_books[m_books.Count - 1]; } }

        /// <summary>A new workbook with one sheet, saved as .xls.</summary>
        public Workbook Add(object Template = null)
        {
            IWorkbook book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
            m_books.Add(new Workbook(book, null));
            return Active;
        }

        public Workbook Open(string Filename)
        {
            using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                m_books.Add(new Workbook(WorkbookFactory.Create(fs), Filename));
            }
            return Active;
        }

        public void Close()
        {
            m_books.Clear();
        }
    }

    public class Workbook
    {
        internal readonly IWorkbook book;
        private string m_file;
        public Workbook(IWorkbook book, string file) { this.book = book; m_file = file; Saved = file != null; }
        public Sheets Worksheets { get { return new Sheets(book); } }
        public bool Saved { get; set; }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            m_file = (string)Filename;
            using (FileStream fs = new FileStream(m_file, FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
            Saved = true;
        }

        /// <summary>Saves first when SaveChanges is true or xlSaveChanges and there is something unsaved.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            bool save = SaveChanges is bool ? (bool)SaveChanges : SaveChanges is XlSaveAction && (XlSaveAction)SaveChanges == XlSaveAction.xlSaveChanges;
            string file = Filename as string ?? m_file;
            if (save && !Saved && file != null)
            {
                SaveAs(file);
            }
            book.Close();
        }
    }

    public class Sheets
    {
        private readonly IWorkbook m_book;
        internal Sheets(IWorkbook book) { m_book = book; }
        /// <summary>1-based.</summary>
        public Worksheet this[int Index] { get { return new Worksheet(m_book.GetSheetAt(Index - 1)); } }
    }

    public class Worksheet
    {
        private readonly ISheet m_sheet;
        internal Worksheet(ISheet sheet) { m_sheet = sheet; }
        public Range Cells
        {
            get { var v = m_sheet.Workbook is HSSFWorkbook ? NPOI.SS.SpreadsheetVersion.EXCEL97 : NPOI.SS.SpreadsheetVersion.EXCEL2007; return new Range(m_sheet, 1, 1, v.MaxRows, v.MaxColumns); }
        }

        /// <summary>From the first to the last used row and column; A1 on an empty sheet.</summary>
        public Range UsedRange
        {
            get
            {
                int c1 = int.MaxValue, c2 = 0;
                for (int r = m_sheet.FirstRowNum; r <= m_sheet.LastRowNum; r++)
                {
                    IRow row = m_sheet.GetRow(r);
                    if (row == null || row.LastCellNum <= 0) continue;
                    c1 = Math.Min(c1, row.FirstCellNum + 1);
                    c2 = Math.Max(c2, row.LastCellNum);
                }
                if (c2 == 0) return new Range(m_sheet, 1, 1, 1, 1);
                return new Range(m_sheet, m_sheet.FirstRowNum + 1, c1, m_sheet.LastRowNum + 1, c2);
            }
        }
    }

    public class Range
    {
        private readonly ISheet m_sheet;
        private readonly int r1, c1, r2, c2;
        internal Range(ISheet sheet, int row1, int col1, int row2, int col2)
        {
            m_sheet = sheet; r1 = row1; c1 = col1; r2 = row2; c2 = col2;
        }

        public int Count { get { return (r2 - r1 + 1) * (c2 - c1 + 1); } }
        public Range Rows { get { return new Range(m_sheet, r1, c1, r2, c1); } }
        public Range Columns { get { return new Range(m_sheet, r1, c1, r1, c2); } }

        /// <summary>
        /// The cell at row, column counted from this range's top left. Setting it stores the value as
        /// Excel does: text that reads as a number becomes a number.
        /// </summary>
        public dynamic this[int RowIndex, int ColumnIndex]
        {
            get { int r = r1 + RowIndex - 1, c = c1 + ColumnIndex - 1; return new Range(m_sheet, r, c, r, c); }
            set
            {
                IRow row = m_sheet.GetRow(r1 + RowIndex - 2) ?? m_sheet.CreateRow(r1 + RowIndex - 2);
                ICell cell = row.GetCell(c1 + ColumnIndex - 2) ?? row.CreateCell(c1 + ColumnIndex - 2);
                double d;
                if (value == null) cell.SetCellType(CellType.Blank);
                else if (value is bool) cell.SetCellValue((bool)value);
                else if (double.TryParse(Convert.ToString(value), out d)) cell.SetCellValue(d);
                else cell.SetCellValue(Convert.ToString(value));
            }
        }

        /// <summary>Cell1 and Cell2 are A1-style corners.</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            CellReference a = new CellReference(Cell1.ToString()), b = new CellReference(Cell2.ToString());
            return new Range(m_sheet, Math.Min(a.Row, b.Row) + 1, Math.Min(a.Col, b.Col) + 1, Math.Max(a.Row, b.Row) + 1, Math.Max(a.Col, b.Col) + 1);
        }

        private ICell Cell(int r, int c)
        {
            IRow row = m_sheet.GetRow(r - 1);
            return row == null ? null : row.GetCell(c - 1);
        }

        private static object ValueOf(ICell cell)
        {
            if (cell == null) return null;
            CellType t = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (t)
            {
                case CellType.Numeric: return cell.NumericCellValue;
                case CellType.String: return cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                default: return null;
            }
        }

        /// <summary>One cell gives its value; more give a 1-based object[rows, columns].</summary>
        public object Value2
        {
            get
            {
                if (Count == 1) return ValueOf(Cell(r1, c1));
                object[,] v = (object[,])Array.CreateInstance(typeof(object), new[] { r2 - r1 + 1, c2 - c1 + 1 }, new[] { 1, 1 });
                for (int r = r1; r <= r2; r++)
                    for (int c = c1; c <= c2; c++)
                        v[r - r1 + 1, c - c1 + 1] = ValueOf(Cell(r, c));
                return v;
            }
        }

        /// <summary>The displayed text of the top-left cell.</summary>
        public string Text
        {
            get { ICell cell = Cell(r1, c1); return cell == null ? string.Empty : new DataFormatter().FormatCellValue(cell); }
        }
    }
}

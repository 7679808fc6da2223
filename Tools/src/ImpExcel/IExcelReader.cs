/*
 * Defines an Excel input contract: open a worksheet, read single cells or ranges, count rows and
 * columns, then close.
 */
namespace Tools.ImpExcel
{
    public interface IExcelReader
    {
        bool Open(string sfile,int worksheet);
        void Close();
        object[,] GetValue(string cell1, string cell2);
        bool GetValue(int row, int colum, out string strvalue);
        int RowsCount();
        int ColsCount();
    }

}

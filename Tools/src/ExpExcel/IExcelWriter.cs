/*
 * Defines an Excel output contract: open a file, write cells by row and column as text or objects,
 * then close, choosing whether to save.
 */
namespace Tools.ExpExcel
{
    public delegate void ExportExcelResultHandle(bool bSuccess,string errinfo);
    public delegate bool ExportHeadTextHandle(IExcelWriter excelwrite, ref int excelRowIdx, int excelColumnidx);

    public interface IExcelWriter
    {
		bool Open(string sfile);
		bool Close(bool bsave);
        bool Write(int row, int col, string text);
        bool Write(int row, int col, object obj);

    }
	
}

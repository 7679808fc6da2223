/*
 * Declares FTP progress callbacks: one reports each downloaded file's result with total and
 * current counts, the other reports transfer stage and byte sizes.
 */
namespace Tools.FTP
{
    public delegate void FTPDownloadfilelistProgress(FTPClientSocketPASV ftp, DownFtpfileinfo downfileinfo, bool down_result, int totalfilecount, int curfilecount);
    public enum FTPTransfileProgressStatus
    {
        begin,
        tranfering,
        end,
    }
    public delegate void FTPTransfileProgress(FTPTransfileProgressStatus pstatus, long filesize, long curSize);
}

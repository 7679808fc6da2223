namespace Tools.FTP
{
    /// <summary>
    /// Named only by the FTPDownloadfilelistProgress delegate; the tree holds no FTP client.
    /// </summary>
    public class FTPClientSocketPASV
    {
    }

    public class DownFtpfileinfo
    {
    }
}

namespace MediaUp
{
    /// <summary>
    /// 一个待上传的媒体文件，状态、进度、信息改变时通知界面
    /// </summary>
    public class MediaInfo
    {
        public string m_fenlei;
        public string m_id;
        public string m_name;
        public string m_localmediafilename;
        public string m_url;
        public bool CancelUp;

        private IMediaInfoUI m_ui;

        public UpMediaStatus UpStatus { get; private set; }
        public float Upprogress { get; private set; }
        public string Upmsg { get; private set; } = string.Empty;

        public void Set_IMediaInfoUI(IMediaInfoUI ui)
        {
            m_ui = ui;
        }

        public void SetupStatus(UpMediaStatus status)
        {
            UpStatus = status;
            if (m_ui != null) m_ui.Upstatuschange();
        }

        public void Setupmsg(string msg)
        {
            Upmsg = msg;
            if (m_ui != null) m_ui.Upmsgchange();
        }

        public void SetupUprogress(float progress)
        {
            Upprogress = progress;
            if (m_ui != null) m_ui.UpProgresschange();
        }
    }
}

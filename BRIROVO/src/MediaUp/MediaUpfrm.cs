using System.Collections.Generic;
using System.Windows.Forms;
using MyControls.ReDrawControl;

namespace MediaUp
{
    /// <summary>
    /// 媒体上传窗口：每个文件一行(进度、信息、开始按钮)，上传到 Url
    /// </summary>
    public class MediaUpfrm : Form
    {
        private EXListView m_listView = new EXListView();
        private HttpUpTimuMediaThreadManger m_manger;

        public string Url { get; set; }

        public MediaUpfrm(string title, List<MediaInfo> medias)
        {
            Text = title;
            Width = 860;
            Height = 420;
            Button btnAll = new Button() { Text = "全部上传", Dock = DockStyle.Bottom };
            btnAll.Click += (s, e) =>
            {
                foreach (MediaListViewItem item in m_listView.Items)
                    item.TryOptbtn_start();
            };
            m_listView.Dock = DockStyle.Fill;
            foreach (string col in new[] { "分类", "编号", "名称", "文件", "进度", "信息", "操作" })
                m_listView.Columns.Add(col, col == "进度" || col == "信息" ? 160 : 90);
            Controls.Add(m_listView);
            Controls.Add(btnAll);
            foreach (MediaInfo media in medias)
            {
                MediaListViewItem item = new MediaListViewItem(m_listView, media, media.m_fenlei);
                item.OptButtonClick = OptButtonClick;
            }
            m_manger = new HttpUpTimuMediaThreadManger(3);
        }

        // 等待或上传中则取消，否则开始上传
        private void OptButtonClick(MediaListViewItem item)
        {
            MediaInfo media = item.MediaInfo;
            if (media.UpStatus == UpMediaStatus.Wait || media.UpStatus == UpMediaStatus.Uping)
            {
                media.CancelUp = true;
                return;
            }
            media.m_url = Url;
            m_manger.PushMedia(media);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_manger.Abort();
            base.OnFormClosed(e);
        }
    }
}

/*
 * Shows one MediaInfo as a row of an EXListView, with text cells, an embedded progress bar, a
 * message cell and an action button. The constructor registers the row with its MediaInfo through
 * Set_IMediaInfoUI and adds the row to the list. The three change methods do not touch the
 * controls directly: each posts the current value to the list's SyncContext, and the matching Sync
 * method applies it there. Button clicks go to the OptButtonClick delegate, which must be set
 * before the button is used.
 */
using System;
using MyControls.ReDrawControl;
using System.Windows.Forms;

namespace MediaUp
{
    public class MediaListViewItem : EXListViewItem, IMediaInfoUI
    {
        public MediaListViewItemOptButtonClick OptButtonClick;

        private EXListView m_EXListView_;
        private MediaInfo m_MediaInfo;
        private MyProgressBar m_progressbar;
        private Button m_Optbtn;
        private EXListViewSubItem m_itemUpmsg;

        public Button Optbtn
        {
            get { return m_Optbtn; }
        }

        public MediaInfo MediaInfo
        {
            get { return m_MediaInfo; }
        }

        public MediaListViewItem(EXListView listview, MediaInfo media, string text)
            : base(text)
        {
            m_EXListView_ = listview;
            m_MediaInfo = media;
            m_MediaInfo.Set_IMediaInfoUI(this);

            // The first cell, which the base constructor set from text, is overwritten with
            // m_fenlei.
            this.SubItems[0].Text = media.m_fenlei;

            EXListViewSubItem itemid = new EXListViewSubItem();
            itemid.Text = media.m_id;
            this.SubItems.Add(itemid);

            EXListViewSubItem itemname = new EXListViewSubItem();
            itemname.Text = media.m_name;
            this.SubItems.Add(itemname);

            EXListViewSubItem itemmediafilename = new EXListViewSubItem();
            itemmediafilename.Text = System.IO.Path.GetFileName(media.m_localmediafilename);
            this.SubItems.Add(itemmediafilename);

            EXControlListViewSubItem itemprogress = new EXControlListViewSubItem();
            m_progressbar = new MyProgressBar();
            m_progressbar.Visible = true;
            m_progressbar.Minimum = 0;
            // Upprogress values are applied to the bar directly, on a scale from 0 to 100.
            m_progressbar.Maximum = 100;
            m_progressbar.Step = 1;
            m_EXListView_.AddControlToSubItem(m_progressbar, itemprogress);
            this.SubItems.Add(itemprogress);

            m_itemUpmsg = new EXListViewSubItem();
            m_itemUpmsg.Text = string.Empty;
            this.SubItems.Add(m_itemUpmsg);

            EXControlListViewSubItem itemopt = new EXControlListViewSubItem();
            m_Optbtn = new Button();
            m_Optbtn.Visible = true;
            // This starting text is also what TryOptbtn_start checks to decide whether the row can
            // be started.
            m_Optbtn.Text = "开始";
            m_Optbtn.Click += new EventHandler(Optbtn_Click);
            m_EXListView_.AddControlToSubItem(m_Optbtn, itemopt);
            this.SubItems.Add(itemopt);

            m_EXListView_.Items.Add(this);
        }

        public void Upstatuschange()
        {
            // The status is read now, when the update is posted; the control change itself runs
            // later through the list's SyncContext.
            m_EXListView_.SyncContext.Post(SyncUpstatuschange, m_MediaInfo.UpStatus);
        }

        public void UpProgresschange()
        {
            m_EXListView_.SyncContext.Post(SyncUpProgresschange, m_MediaInfo.Upprogress);
        }

        public void Upmsgchange()
        {
            m_EXListView_.SyncContext.Post(SyncUpmsg, m_MediaInfo.Upmsg);
        }

        private void SyncUpstatuschange(object upMediaStatus)
        {
            UpMediaStatus status = (UpMediaStatus)upMediaStatus;
            if (status == UpMediaStatus.Nothing)
            {
                Optbtn.Text = "开始";
            }
            else if (status == UpMediaStatus.Wait)
            {
                Optbtn.Text = "等待";
                // Entering Wait resets the bar to 0 for a new run.
                m_progressbar.Value = 0f;
            }
            else if (status == UpMediaStatus.Uping)
            {
                Optbtn.Text = "正在上传";
            }
            else if (status == UpMediaStatus.Over)
            {
                Optbtn.Text = "上传结束";
            }
        }

        private void SyncUpProgresschange(object upprogress)
        {
            m_progressbar.Value = (float)upprogress;
        }

        private void SyncUpmsg(object upmsg)
        {
            m_itemUpmsg.Text = (string)upmsg;
            // Only the exact text 成功 is shown in black; any other message is shown in red.
            if (string.Compare(m_itemUpmsg.Text, "成功") == 0)
            {
                m_itemUpmsg.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                m_itemUpmsg.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Starts the row as if its button were clicked, but only while the button still shows its
        /// starting text, so rows that are waiting, uploading or finished are skipped.
        /// </summary>
        public void TryOptbtn_start()
        {
            if (m_Optbtn.Text == "开始")
            {
                this.Optbtn_Click(m_Optbtn, null);
            }
        }

        private void Optbtn_Click(object sender, EventArgs e)
        {
            // Passes the row itself, so the handler can reach its MediaInfo and its controls.
            OptButtonClick(this);
        }
    }
}

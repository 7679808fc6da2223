/*
 * Puts score captions on top-most ScoreFrm windows. ScoreFrmImpl wraps a first ScoreFrm and an
 * optional second one, forwarding config loads, text, visibility and position saving to whichever
 * exist. ScoreFrmImpls keeps one ScoreFrmImpl per score kind. Depending on the "showstype"
 * setting, it either reuses a single window for every kind or stacks one window per kind beneath
 * the previous one. Its showWndList records the windows on screen in stacking order; the first
 * entry's saved position anchors the stack and is written back when everything is hidden.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Common;
using System.Xml.XPath;

using BRIROVO.NetData;
using BRIROVO.moban;
using BRIROVO;
using Tools;

namespace BRIROVO
{
    class ScoreFrmImpl : MScreenFrmImpl
    {
        /// <summary>
        /// Set by both constructors; scoreFrm1 is used only when non-null, so each forwarding
        /// method checks it.
        /// </summary>
        ScoreFrm scoreFrm0;

        ScoreFrm scoreFrm1;

        /// <summary>
        /// Records the score kind and id, then creates the window hidden and top-most, anchored at
        /// the first screen's top-left. It registers the window as frm0 on the base class before
        /// loading its config.
        /// </summary>
        public ScoreFrmImpl(Form1 parentfrm, ScoreFrmImpls.sKey skey, int mxaid)
            : base(parentfrm)
        {
            this.SKEY = skey;
            this.mxaid = mxaid;
            scoreFrm0 = new ScoreFrm(parentfrm, "ShowScore0");
            scoreFrm0.Visible = false;
            scoreFrm0.TopMost = true;
            scoreFrm0.BaseX = Screen.AllScreens[0].Bounds.Left;
            scoreFrm0.BaseY = Screen.AllScreens[0].Bounds.Top;
            frm0 = scoreFrm0;
            LoadConfig();
        }
        /// <summary>
        /// Same setup without recording SKEY or mxaid, which keep their defaults: the first enum
        /// value and 0.
        /// </summary>
        public ScoreFrmImpl(Form1 parentfrm):base(parentfrm)
        {
             scoreFrm0 = new ScoreFrm(parentfrm, "ShowScore0");
             scoreFrm0.Visible = false;
             scoreFrm0.TopMost = true;
             scoreFrm0.BaseX = Screen.AllScreens[0].Bounds.Left;
             scoreFrm0.BaseY = Screen.AllScreens[0].Bounds.Top;
             frm0 = scoreFrm0;
             LoadConfig();

        }
        public ScoreFrmImpls.sKey SKEY;
        public int  mxaid;
        public void LoadConfig()
        {

            scoreFrm0.LoadConfig();
            if (scoreFrm1 != null)
            {
            
                scoreFrm1.LoadConfig();
            }

        }

        public void LoadConfig_PosSize()
        {
            scoreFrm0.LoadConfig_PosSize();
            if (scoreFrm1 != null)
            {
                scoreFrm1.LoadConfig_PosSize();
            }
        }
        public void SaveConfig_PosSize()
        {
            scoreFrm0.SaveConfig_PosSize();
            if (scoreFrm1 != null)
            {
                scoreFrm1.SaveConfig_PosSize();
            }
        }

        public ScoreFrm ScoreFrm0
        {
            get { return scoreFrm0; }
        }

        public ScoreFrm ScoreFrm1
        {
            get { return scoreFrm1; }
        }
        public void SetText(string titleText, string scoreText)
        {
            if (scoreFrm0 != null)
            {
                scoreFrm0.SetText(titleText, scoreText);
            }
            if (scoreFrm1 != null)
            {
                scoreFrm1.SetText(titleText, scoreText);
            }
        }
        public void SetValuse(string scoreText)
        {
            if (scoreFrm0 != null)
            {
                scoreFrm0.SetValuse(scoreText);
            }
            if (scoreFrm1 != null)
            {
                scoreFrm1.SetValuse(scoreText);
            }
        }
        /// <summary>
        /// Exceptions from showing or hiding are caught and shown with their stack trace rather
        /// than passed to the caller.
        /// </summary>
        public override void Show(bool bShow)
        {
            try
            {
  
                if (bShow)
                {
                    if (scoreFrm0 != null)
                    {

                        scoreFrm0.Show();
                    }
                    if (scoreFrm1 != null)
                    {
                        scoreFrm1.Show();
                    }
                }
                else
                {
              
                    if (scoreFrm0 != null)
                    {
                        scoreFrm0.Hide();
                    }
                    if (scoreFrm1 != null)
                    {
                        scoreFrm1.Hide();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
        }
 
        private void SavePos()
        {

        }
        private void LoadPos()
        {
        }

    }

    class ScoreFrmImpls
    {
        /// <summary>
        /// Each name is also the key read from the ShowScore0 section for that kind's caption.
        /// </summary>
        public enum sKey
        {
            maxscorename,
            minscorename,
            avgscorenmae,
            totalscorename,
            lastscorename,

        };
        ScoreFrmImpl maxscorename_wnd;
        ScoreFrmImpl minscorename_wnd;
        ScoreFrmImpl avgscorenmae_wnd;
        ScoreFrmImpl totalscorename_wnd;
        ScoreFrmImpl lastscorename_wnd;
            
        Form1 form1;

        /// <summary>
        /// Windows currently on screen, in stacking order; MLayout places each new entry relative
        /// to the last one, and HidAll saves the first.
        /// </summary>
        List<ScoreFrmImpl> showWndList = new List<ScoreFrmImpl>();
        public ScoreFrmImpls(Form1 form1)
        {
            this.form1 = form1;
            maxscorename_wnd = new ScoreFrmImpl(form1);
            minscorename_wnd = new ScoreFrmImpl(form1);
            avgscorenmae_wnd = new ScoreFrmImpl(form1);
            totalscorename_wnd = new ScoreFrmImpl(form1);
            lastscorename_wnd = new ScoreFrmImpl(form1);
           
        }

        public void LoadConfig()
        {
        }

        /// <summary>
        /// The first window on screen takes its saved position and size. Each later one copies the
        /// previous window's width and height and sits 10 px below it; for example, a previous
        /// window at (100, 50) with height 80 puts the new one at (100, 140). Second forms are
        /// stacked the same way only when both windows have one.
        /// </summary>
        void MLayout(ScoreFrmImpl wnd)
        {
            if (showWndList.Count <= 0)
            {
                wnd.LoadConfig_PosSize();
            }
            else
            {
                ScoreFrmImpl last = showWndList[showWndList.Count-1];
                wnd.ScoreFrm0.Location = new Point(last.ScoreFrm0.Location.X, last.ScoreFrm0.Location.Y + last.ScoreFrm0.Height + 10);
                wnd.ScoreFrm0.Size = new Size(last.ScoreFrm0.Size.Width, last.ScoreFrm0.Height);
                if (wnd.ScoreFrm1 != null && last.ScoreFrm1 != null)
                {
                    wnd.ScoreFrm1.Location = new Point(last.ScoreFrm1.Location.X, last.ScoreFrm1.Location.Y + last.ScoreFrm1.Height + 10);
                    wnd.ScoreFrm1.Size = new Size(last.ScoreFrm1.Size.Width, last.ScoreFrm1.Height);
                }
                

            }

        }

        /// <summary>
        /// Works on a copy because MLayout(wnd) reads the last entry of showWndList. Clearing the
        /// list and re-adding each window right after placing it stacks every window under its
        /// already re-placed predecessor, in the original order.
        /// </summary>
        void MLayout()
        {
            List<ScoreFrmImpl> ls = new List<ScoreFrmImpl>( showWndList);
            showWndList.Clear();
            for (int i = 0; i < ls.Count;i++ )
            {
                MLayout(ls[i]);
                showWndList.Add(ls[i]);
            }

            ls.Clear();
        }
 
        public void Upataeface()
        {
            for (int i = 0; i < showWndList.Count; i++)
            {
                showWndList[i].Invalidate();
            }
        }
        /// <summary>
        /// Reloads every window's config, then re-lays out the shown windows and repaints them.
        /// </summary>
        public void UpdateLoadConfig()
        {
            if (maxscorename_wnd != null)
            {
                maxscorename_wnd.LoadConfig();
            }
            if (minscorename_wnd != null)
            {
                minscorename_wnd.LoadConfig();
            }
            if (avgscorenmae_wnd != null)
            {
                avgscorenmae_wnd.LoadConfig();
            }
            if (totalscorename_wnd != null)
            {
                totalscorename_wnd.LoadConfig();
                
            }
            if (lastscorename_wnd != null)
            {
                lastscorename_wnd.LoadConfig();
            }

            MLayout();

            Upataeface();
        }
        
        public void Show(sKey key,  string scoreText)
        {
            // Any nonzero "showstype" in ShowScore0 selects stacked mode; the default 0 selects
            // single mode.
            int isStackShow = 0;
            if (Program.sysIni.iniFiles.ReadInteger("ShowScore0", "showstype", 0) != 0)
            {
                isStackShow = 1;
            }
            // The caption comes from the kind's key in the same section, with a built-in default
            // when the key is absent.
            string titleText = "";
            ScoreFrmImpl swnd = null;
            switch (key)
            { 
                case sKey.maxscorename:

                    titleText = Program.sysIni.iniFiles.ReadString("ShowScore0", "maxscorename", "最高分");
                    swnd = maxscorename_wnd;
                break;
                case sKey.minscorename:

                    titleText = Program.sysIni.iniFiles.ReadString("ShowScore0", "minscorename", "最低分");
                    swnd = minscorename_wnd;

                break;
                case sKey.avgscorenmae:
                    titleText = Program.sysIni.iniFiles.ReadString("ShowScore0", "avgscorenmae", "平均分");
                    swnd = avgscorenmae_wnd;

                break;
                case sKey.totalscorename:

                    titleText = Program.sysIni.iniFiles.ReadString("ShowScore0", "totalscorename", "总分");
                    swnd = totalscorename_wnd;
                break;
                case sKey.lastscorename:
                    titleText = Program.sysIni.iniFiles.ReadString("ShowScore0", "lastscorename", "最后得分");
                    swnd = lastscorename_wnd;
                break;
                    
            }
            // In single mode one window serves every kind. If exactly one is on screen, it just
            // gets the new text. Otherwise everything is hidden, and maxscorename_wnd is restored
            // to its saved place and becomes the only entry, whatever the key.
            if (isStackShow == 0)
            {
                if (this.showWndList.Count ==1)
                {
                    this.showWndList[0].SetText(titleText, scoreText);
                }
                else
                {
                    HidAll();
                    maxscorename_wnd.LoadConfig_PosSize();
                    maxscorename_wnd.SetText(titleText, scoreText);
                    maxscorename_wnd.Show(true);
                    showWndList.Add(maxscorename_wnd);
               }
            }
            else
            {
                // In stacked mode the kind's own window always gets the new text, but it is placed
                // and added to the list only when not already visible, so repeated scores of one
                // kind update in place.
                swnd.SetText(titleText, scoreText);
                if (!swnd.IsShow())
                {
                    MLayout(swnd);
                    showWndList.Add(swnd);
                    swnd.Show(true);
                }
            }
        }
        /// <summary>
        /// Writes to all five windows, whether shown or not.
        /// </summary>
        public void SetAllValuse(string txt)
        {
            maxscorename_wnd.SetValuse(txt);
            minscorename_wnd.SetValuse(txt);
            avgscorenmae_wnd.SetValuse(txt);
            totalscorename_wnd.SetValuse(txt);
            lastscorename_wnd.SetValuse(txt);
        }
        public void HidAll()
        {
            // Only the first window's position is saved, because later ones are derived from it by
            // MLayout; an empty list saves nothing.
            if (showWndList.Count > 0)
            {
                for (int i = 0; i < showWndList.Count; i++)
                {
                    showWndList[i].Show(false);
                }
                showWndList[0].SaveConfig_PosSize();
                showWndList.Clear();
            }
            
        }

        /// <summary>
        /// Closes all five windows whether shown or not; showWndList is left as it is.
        /// </summary>
        public void Close()
        {
            maxscorename_wnd.Close();
            minscorename_wnd.Close();
            avgscorenmae_wnd.Close();
            totalscorename_wnd.Close();
            lastscorename_wnd.Close();
        }

    }
}

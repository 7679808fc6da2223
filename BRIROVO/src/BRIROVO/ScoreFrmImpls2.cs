/*
 * Manages the score windows owned by a Form1, kept in showWndList in display order. Show reads
 * showstype from the ShowScore0 ini section. In mode 0 a single window is reused for every score;
 * otherwise there is one window per key and detail id, and each new one is laid out after the
 * last. HidAll saves the first window's position, then closes and forgets every window.
 * UpdateLoadConfig reloads each window's config, re-lays them out and repaints them.
 */
using System;
using System.Collections.Generic;
using Tools;
using Tools.Serialize;

namespace BRIROVO
{
    class ScoreFrmImpls2
    {
        Form1 form1;
        public ScoreFrmImpls2(Form1 form1)
        {
            this.form1 = form1;
        }
        List<ScoreFrmImpl> showWndList = new List<ScoreFrmImpl>();
        /// <summary>
        /// Linear search that returns the first window whose key and detail id both match, or null
        /// if none does.
        /// </summary>
        ScoreFrmImpl Find(ScoreFrmImpls.sKey SKEY, int mxaid)
        {
            for (int i = 0; i < showWndList.Count; i++)
            {
                if (showWndList[i].SKEY == SKEY && showWndList[i].mxaid == mxaid)
                {
                    return showWndList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Places wnd relative to the last window currently in showWndList, so it must run before
        /// wnd is added. With an empty list the window takes its saved position and size. Otherwise
        /// it copies the last window's size and sits 10 pixels below it, or 10 pixels to its right
        /// when isVforward is false. For example, a last window at (100, 50) with height 80 puts
        /// the new one at (100, 140).
        /// </summary>
        void MLayout(ScoreFrmImpl wnd, bool isVforward)
        {
            if (showWndList.Count<=0)
            {
                wnd.LoadConfig_PosSize();
                return;
            }

            if(isVforward)
            {
                ScoreFrmImpl last = showWndList[showWndList.Count - 1];
                wnd.ScoreFrm0.Location = new System.Drawing.Point(last.ScoreFrm0.Location.X, last.ScoreFrm0.Location.Y + last.ScoreFrm0.Height + 10);
                wnd.ScoreFrm0.Size = new System.Drawing.Size(last.ScoreFrm0.Size.Width, last.ScoreFrm0.Height);

                // The second frame is moved only when both windows have one.
                if(wnd.ScoreFrm1!=null&&last.ScoreFrm1!=null)
                {
                    wnd.ScoreFrm1.Location = new System.Drawing.Point(last.ScoreFrm1.Location.X, last.ScoreFrm1.Location.Y + last.ScoreFrm1.Height + 10);
                    wnd.ScoreFrm1.Size = new System.Drawing.Size(last.ScoreFrm1.Size.Width, last.ScoreFrm1.Height);
                }
            }
            else
            {
                ScoreFrmImpl last = showWndList[showWndList.Count - 1];
                wnd.ScoreFrm0.Location = new System.Drawing.Point(last.ScoreFrm0.Location.X + last.ScoreFrm0.Width + 10, last.ScoreFrm0.Location.Y);
                wnd.ScoreFrm0.Size = new System.Drawing.Size(last.ScoreFrm0.Size.Width, last.ScoreFrm0.Height);

                if (wnd.ScoreFrm1 != null && last.ScoreFrm1 != null)
                {
                    wnd.ScoreFrm1.Location = new System.Drawing.Point(last.ScoreFrm1.Location.X + last.ScoreFrm1.Width + 10, last.ScoreFrm1.Location.Y);
                    wnd.ScoreFrm1.Size = new System.Drawing.Size(last.ScoreFrm1.Size.Width, last.ScoreFrm1.Height);
                }
            }
        }

        void MLayout()
        {
            bool isVforward = true;
            // Any nonzero showForward value selects horizontal placement.
            if (Program.sysIni.iniFiles.ReadInteger("ShowScore0", "showForward", 0) != 0)
            {
                isVforward = false;
            }
            // The list is copied and emptied so each window is laid out only against those already
            // re-added. The first window therefore takes its saved position, and each later one
            // follows its predecessor.
            List<ScoreFrmImpl> list = new List<ScoreFrmImpl>(showWndList);
            showWndList.Clear();
            for (int i =0;i<list.Count;i++)
            {
                MLayout(list[i], isVforward);
                showWndList.Add(list[i]);
            }
            list.Clear();
        }
        public void Upataeface()
        {
            for(int i= 0;i<showWndList.Count;i++)
            {
                showWndList[i].Invalidate();
            }
        }
        public void UpdateLoadConfig()
        {
            foreach(var x in showWndList)
            {
                x.LoadConfig();
            }
            MLayout();
            Upataeface();
        }

        /// <summary>
        /// 获取要显示的标题
        /// </summary>
        public string GetTitleText(ScoreFrmImpls.sKey key, string mxname)
        {
            string txt,txt2;
            switch(key)
            {
                case ScoreFrmImpls.sKey.maxscorename:
                    txt = Program.sysIni.iniFiles.ReadString("ShowScore0", "maxscorename", "最高分");
                    break;
                case ScoreFrmImpls.sKey.minscorename:
                    txt = Program.sysIni.iniFiles.ReadString("ShowScore0", "minscorename", "最低分");
                    break;
                case ScoreFrmImpls.sKey.avgscorenmae:
                    txt = Program.sysIni.iniFiles.ReadString("ShowScore0", "avgscorenmae", "平均分");
                    break;
                case ScoreFrmImpls.sKey.totalscorename:
                    txt = Program.sysIni.iniFiles.ReadString("ShowScore0", "totalscorename", "总分");
                    break;
                case ScoreFrmImpls.sKey.lastscorename:
                    txt = Program.sysIni.iniFiles.ReadString("ShowScore0", "lastscorename", "最后得分");
                    break;
                default:
                    txt = string.Empty;
                    break;
            }
            // The configured label follows mxname with no separator. For an unmatched key the
            // title is mxname alone.
            txt2 = mxname + txt;
            return txt2;
        }
        public void Show( ScoreFrmImpls.sKey key, int mxaid, string strTitle, string scoreText)
        {
            int showstype = 0;
            // Any nonzero showstype value switches from one reused window to one window per key
            // and detail id.
            if (Program.sysIni.iniFiles.ReadInteger("ShowScore0", "showstype", 0) != 0)
            {
                showstype = 1;
            }
            bool isVforward = true;
            if (Program.sysIni.iniFiles.ReadInteger("ShowScore0", "showForward", 0) != 0)
            {
                isVforward = false;
            }
            if (showstype == 0)
            {
                if (showWndList.Count>=1)
                {
                    // The first window is taken out of the list before HidAll, so it survives
                    // while every other window is closed. It then becomes the only entry.
                    ScoreFrmImpl wnd0 = showWndList[0];
                    showWndList.Remove(wnd0);
                    wnd0.SKEY = key;
                    wnd0.mxaid = mxaid;
                    wnd0.SetText(strTitle, scoreText);
                    wnd0.Show(true);
                    HidAll();
                    showWndList.Add(wnd0);
                    return;
                }

                // When no window exists yet, one is created at its saved position and size.
                ScoreFrmImpl wnd = new ScoreFrmImpl(form1, key, mxaid);
                wnd.LoadConfig_PosSize();
                wnd.SetText(strTitle, scoreText);
                wnd.Show(true);
                showWndList.Add(wnd);
                return;
            }
            ScoreFrmImpl curWnd = Find(key,mxaid);
            if (curWnd != null)
            {
                curWnd.SetText(strTitle, scoreText);
                return;
            }


            curWnd = new ScoreFrmImpl(form1, key, mxaid);
            curWnd.SetText(strTitle, scoreText);
            // Layout runs before Add because MLayout measures against the current last entry.
            MLayout(curWnd, isVforward);
            showWndList.Add(curWnd);
            curWnd.Show(true);
        }

        public void SetAllValuse(string txt)
        {
            foreach(var x in showWndList)
            {
                x.SetValuse(txt);
            }
        }

        public void HidAll()
        {
            if(showWndList.Count>0)
            {
                // Only the first window's position and size are saved before all windows are
                // closed and the list is cleared.
                showWndList[0].SaveConfig_PosSize();
                for(int i = 0;i<showWndList.Count;i++)
                {
                  showWndList[i].Close();
                }
                showWndList.Clear();
            }
        }
        public void Close()
        {
            HidAll();
        }
    }
}

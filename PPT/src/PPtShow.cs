/*
 * Drives one PowerPoint instance over COM interop. It opens a presentation file, starts a windowed
 * or speaker slide show, and moves between slides and animation clicks. When no slide show is
 * running, it falls back to selecting slides in the edit window. Every method shares the
 * application object created with the class, while m_pptPresentation and m_openfile record the
 * presentation this class opened; navigation needs OpenPresentation or Open first, since PPtNext,
 * PPtPrev and PPtGoto check IsOpened. QuitPPtApp ends the instance once, guarded by a flag that
 * each open resets, and most errors are shown in message boxes or swallowed.
 */
using System;
using System.Linq;
using PPT.WinApis;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.PowerPoint;

namespace PPT
{
    public class PPtShow
    {
        IntPtr m_hControlWnd;
        bool m_QuitPPtApping = false;  //是否正在退出PPT，防止多次调用关闭的标记

        /// <summary>
        /// Path given to the last successful open. It is compared verbatim to skip reopening, and
        /// ClosePresentation empties it so IsOpened turns false.
        /// </summary>
        string m_openfile = string.Empty;

        /// <summary>
        /// The Application object is created when PPtShow is constructed, so constructing this
        /// class already needs PowerPoint to be available.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application m_pptApplication = new Microsoft.Office.Interop.PowerPoint.Application();
        private Microsoft.Office.Interop.PowerPoint.Presentation m_pptPresentation;
        /// <summary>
        /// Slide show window returned by the most recent Run in Open or PlayPPt, which
        /// MovePPtShowWnd repositions; nothing here clears it when a show or presentation ends.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.SlideShowWindow m_ppShowTypeSpeakerWnd;

		public void QuitPPtApp()
		{
			// The flag is set before any COM call and only Open or OpenPresentation clear it. A
			// second call, such as one from the close handler after an explicit quit, therefore
			// does nothing.
			if (m_QuitPPtApping)
				return;

			m_QuitPPtApping = true;

			if (m_pptApplication != null)
			{
				try
				{
					// The window handle is read before Quit while the application still answers;
					// any exception from either call is swallowed.
					Tools.OfficeHelper.KillSpecialExcel(new IntPtr(m_pptApplication.HWND));

					m_pptApplication.Quit();     

				}
				catch (Exception )
				{

				}
			}

			System.GC.Collect();//垃圾回收机制
		}

		/// <summary>
        /// 打开一个幻灯片文件
        /// </summary>
        private bool Open(string pptfilename)
        {
            if (m_pptApplication == null)
                return false;

            //如果两次打开同一文件则不处理
            if (pptfilename == m_openfile)
                return true;

            // Reset so that QuitPPtApp can run again for the newly opened file.
            m_QuitPPtApping = false;

            // The old presentation is kept aside and closed only after the new one has opened, so
            // a failed open leaves it open and still current.
            Microsoft.Office.Interop.PowerPoint.Presentation lastPresentation = m_pptPresentation;

            try
            {
                // Opened read-only, not as untitled and without a document window; the file is
                // seen only through the windowed show started below.
                m_pptPresentation = m_pptApplication.Presentations.Open(pptfilename, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                return false;
            }

            // Unlike OpenPresentation, this starts a windowed show (ppShowTypeWindow) straight
            // after opening.
            SlideShowSettings showsettings = m_pptPresentation.SlideShowSettings;
            showsettings.ShowType = PowerPoint.PpSlideShowType.ppShowTypeWindow;
            m_ppShowTypeSpeakerWnd = showsettings.Run();//开始窗口幻灯片放映
            m_openfile = pptfilename;

            if (lastPresentation != null)
            {
                // At this point m_pptPresentation already holds the new presentation, so a close
                // handler comparing against it does not treat the old one as current.
                lastPresentation.Close();
            }

            return true;
        }

        public bool OpenPresentation(string pptfilename)
        {
            if (m_pptApplication == null)
                return false;

            // The comparison is exact and case-sensitive: opening "c:\a.pptx" after "C:\a.pptx"
            // opens the file again instead of returning early.
            if (pptfilename == m_openfile)
                return true;

            m_QuitPPtApping = false;

            Microsoft.Office.Interop.PowerPoint.Presentation lastPresentation = m_pptPresentation;

            try
            {
                // Same arguments as Open except the last, so the presentation gets a document
                // window that the edit-view branches of navigation select slides in.
                m_pptPresentation = m_pptApplication.Presentations.Open(pptfilename, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
            }
            catch (Exception ex)
            {
                // On failure the field is cleared, so IsOpened returns false until another open
                // succeeds.
                m_pptPresentation = null;
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            m_openfile = pptfilename;

            if (lastPresentation != null)
            {
                lastPresentation.Close();
                lastPresentation = null;
            }

            return true;
        }

        /// <summary>
        /// 播放幻灯片
        /// </summary>
        public bool PlayPPt()
        {
           // Uses whatever presentation PowerPoint reports as active, which need not be
           // m_pptPresentation, and refuses one that is null or has an empty FullName.
           Microsoft.Office.Interop.PowerPoint.Presentation  m_ppt = m_pptApplication.ActivePresentation;

                if(m_ppt == null || string.IsNullOrEmpty(m_ppt.FullName))
		        {
			        return false;
		        }

            SlideShowSettings showsettings = m_ppt.SlideShowSettings;
            // ppShowTypeSpeaker runs the full-screen presenter show, and the returned window
            // replaces the one stored by Open.
            showsettings.ShowType = PowerPoint.PpSlideShowType.ppShowTypeSpeaker;
            m_ppShowTypeSpeakerWnd = showsettings.Run();//开始全屏幻灯片放映

            return true;
        }

        /// <summary>
        /// 只关闭幻灯片
        /// </summary>
        public void ClosePresentation()
        {
            // m_openfile is cleared before the try. Even if Close throws, IsOpened then reports
            // false and a later open of the same path is not skipped.
            m_openfile = string.Empty;
            try
            {
                if (m_pptPresentation != null)
                {
                    m_openfile = string.Empty;
                    m_pptPresentation.Close();
                    m_pptPresentation = null;
                }
            }
            catch
            {
            }
        }

        public void MovePPtShowWnd(int x, int y)
        {
            if (m_ppShowTypeSpeakerWnd != null)
            {
                // SWP_NOSIZE keeps the window's current size, so the 0, 0 width and height are
                // ignored and only x and y take effect.
                WinApi.SetWindowPos(new IntPtr(m_ppShowTypeSpeakerWnd.HWND), IntPtr.Zero, x, y, 0, 0,
                    (uint)SetWindowPosFlags.SWP_NOSIZE);
            }
        }

        /// <summary>
        /// 是否打开了有效的幻灯片文档
        /// </summary>
        /// <returns>是否打开</returns>
        public bool IsOpened()
        {
            // Both the presentation reference and the path must be set; ClosePresentation clearing
            // m_openfile alone makes this false.
            return (m_pptPresentation != null) && (!string.IsNullOrEmpty(m_openfile));
        }

        /// <summary>
		/// 是否正在播放幻灯片
		/// </summary>
		/// <returns></returns>
		public bool IsPlaying()
		{
			try
			{
				// Counts slide show windows of the whole application, so a show of any
				// presentation in this instance counts as playing; any COM exception reads as not
				// playing.
				if (m_pptApplication != null && 
                    m_pptApplication.SlideShowWindows.Count>0)
				{
					return true;
				}
				else 
					return false;
			}
			catch (Exception )
			{
				return false;
			}
		}

		public string GetOpenfile()
		{
			// Returns the active presentation's full path, which can differ from m_openfile when
			// another presentation is active.
			Microsoft.Office.Interop.PowerPoint.Presentation m_ppt = m_pptApplication.ActivePresentation;

                if(m_ppt == null || string.IsNullOrEmpty(m_ppt.FullName))
		        {
			        return string.Empty;
		        }
            string strFullname = m_ppt.FullName;
			return strFullname;
		}

		#region 控制幻灯片播放

		/// <summary>
        /// 获得当前幻灯片的Index号
        /// </summary>
        /// <returns>幻灯片号</returns>
        public int GetCurrentSlideIdx()
        {
            // Zero means no slide, because real indexes start at 1. GetCurrentSlide may show its
            // retry dialog before this returns.
            if (m_pptPresentation == null)
                return 0;

            Microsoft.Office.Interop.PowerPoint.Slide currentSlide = GetCurrentSlide();
            if (currentSlide != null)
                return currentSlide.SlideIndex;

            return 0;
        }

        /// <summary>
        /// 获得幻灯片数
        /// </summary>
        /// <returns>总页数</returns>
        public int GetSlidesCount()
        {
            if (m_pptPresentation == null)
                return 0;

            int slidesCount = m_pptPresentation.Slides.Count;

            return slidesCount;
        }

        /// <summary>
        /// 获得当前幻灯片对象
        /// </summary>
        /// <returns>幻灯片对象</returns>
        private Microsoft.Office.Interop.PowerPoint.Slide GetCurrentSlide()
        {
            // Repeats until a slide is obtained or the user declines the retry dialog; answering
            // No falls through to break, and the method returns null.
            while (true)
            {
                try
                {
                    if (m_pptApplication.SlideShowWindows.Count > 0)
                    {
                        // SlideShowWindows is 1-based, so [1] is the first running show, and its
                        // View.Slide is the slide on screen.
                        Microsoft.Office.Interop.PowerPoint.Slide ss = m_pptApplication.SlideShowWindows[1].View.Slide;
                        return ss;
                    }
                    else
                    {
                        // Without a show, the slide number comes from the selection in
                        // PowerPoint's active document window and is looked up in
                        // m_pptPresentation.
                        Microsoft.Office.Interop.PowerPoint.Slide s = m_pptPresentation.Slides[m_pptApplication.ActiveWindow.Selection.SlideRange.SlideNumber];
                        return s;
                    }
                }
                catch (Exception ex)
                {
                    var re = MessageBox.Show(ex.Message + "是否重试!", "PPT调用异常", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (re == System.Windows.Forms.DialogResult.Yes)
                    {
                        continue;
                    }
                }
                break;
            }

            return null;
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <returns>是否切换成功</returns>
        public bool PPtNext()
        {
            if (!IsOpened()) return false;

            Microsoft.Office.Interop.PowerPoint.Slide currentSlide = GetCurrentSlide();
            if (currentSlide == null) return false;

            int slideIndex = currentSlide.SlideIndex;
            // With 10 slides and slide 10 current, this stops with a message. In a show it also
            // refuses to play animations still pending on the last slide.
            if (slideIndex == GetSlidesCount())
            {
                System.Windows.Forms.MessageBox.Show("已经是最后一页了", "下一页", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }

            try
            {
                if (m_pptApplication.SlideShowWindows.Count > 0)
                {
                    // View.Next plays the slide's next animation click if any remain, otherwise it
                    // moves to the next slide, so one call may leave the slide unchanged.
                    m_pptApplication.SlideShowWindows[1].View.Next();
                   
                    m_pptApplication.ActivePresentation.SlideShowWindow.View.GetClickCount();

                    slideIndex += 1;
                }
                else
                {
                     // In edit view the following slide is selected; the last-slide check above
                     // keeps slideIndex + 1 within Slides.
                     m_pptPresentation.Slides[slideIndex + 1].Select();//跳转到指定的页
                    slideIndex += 1;
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "下一页", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                return false;
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <returns>是否切换成功</returns>
        public bool PPtPrev()
        {
            if (!IsOpened()) return false;

            Microsoft.Office.Interop.PowerPoint.Slide currentSlide = GetCurrentSlide();
            if (currentSlide == null) return false;

            int slideIndex = currentSlide.SlideIndex;
            // Slide indexes start at 1, so nothing moves from the first slide.
            if (slideIndex == 1)
            {
                System.Windows.Forms.MessageBox.Show("已经是第一页了", "上一页", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }

            try
            {
                if (m_pptApplication.SlideShowWindows.Count > 0)
                {
                    // Like Next, Previous steps back one animation click before leaving the slide.
                    m_pptApplication.SlideShowWindows[1].View.Previous();

                    slideIndex -= 1;
                }
                else
                {
                     m_pptPresentation.Slides[slideIndex - 1].Select();
                    slideIndex -= 1;
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "上一页", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

                return false;
            }
        }

        /// <summary>
        /// 跳转到某页
        /// </summary>
        /// <param name="slideIndex">页码（注意，从1开始）</param>
        /// <returns>是否切换成功</returns>
        public bool PPtGoto(int slideIndex)
        {
            if (!IsOpened()) return false;

            // Accepts 1 up to the slide count: with 5 slides, 0 and 6 are refused with a message.
            if(slideIndex > GetSlidesCount() || slideIndex < 1)
            {
                System.Windows.Forms.MessageBox.Show("页码超出幻灯片范围", "PPT跳转", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            // Being on the requested slide already counts as success without touching the show, so
            // its animations are not restarted.
            if (GetCurrentSlideIdx() == slideIndex) return true;

            try
            {
                if (m_pptApplication.SlideShowWindows.Count > 0)
                {
                    // ResetSlide msoTrue makes the target slide start from its first animation
                    // state.
                    m_pptApplication.SlideShowWindows[1].View.GotoSlide(slideIndex, Microsoft.Office.Core.MsoTriState.msoTrue);
                }
                else
                {
                    m_pptPresentation.Slides[slideIndex].Select();//跳转到第几页
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "PPT跳转", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

                return false;
            }
        }

        /// <summary>
		/// 获得当前幻灯片动画数量
		/// </summary>
		/// <returns>总数</returns>
		public int GetCurrentSlideAnimateCount()
		{
			try
			{
                // In a show this counts clicks via GetClickCount. In edit view it counts effects
                // in the slide's main sequence, which can be larger, because effects started with
                // or after the previous one need no click.
                if (m_pptApplication.SlideShowWindows.Count > 0)
                {
                    int ccount = m_pptApplication.SlideShowWindows[1].View.GetClickCount();  //获取动画数量
                    return ccount;
                }
                else
                {
                    Microsoft.Office.Interop.PowerPoint.Slide slide = GetCurrentSlide();
				    if (slide == null)
					    return 0;

				    Microsoft.Office.Interop.PowerPoint.Sequence barAnimatePoint = slide.TimeLine.MainSequence;

				    return barAnimatePoint.Count;//获取动画数量
                }

			}
			catch (Exception )
			{

			}
			// Any exception, including one from GetCurrentSlide, reads as zero.
			return 0;
		}

        public int  GetSlideShowWindowsViewClickIndex()
		{
			try
			{
                // Returns 0 both when no show runs and when the show sits at the start of a slide
                // before any click, so callers cannot tell these apart.
                if (m_pptApplication.SlideShowWindows.Count > 0)
                {
                     int viewIndex = m_pptApplication.SlideShowWindows[1].View.GetClickIndex();

                    return viewIndex;
                }
                return 0;
			}
			catch (Exception )
			{

			}
			return 0;
		}

        public void GotoSlideShowWindowsViewClickIndex(int Index)
        {
            try
            {
                if (m_pptApplication.SlideShowWindows.Count > 0)
                {
                    int viewIndex = m_pptApplication.SlideShowWindows[1].View.GetClickCount();  //获取动画数量

                    // Click positions 0 to GetClickCount are accepted: with 3 clicks, 0 through 3
                    // are valid and 4 is ignored without a message.
                    if (Index <= viewIndex && Index >= 0)
                    {
                        // GotoClick moves within the slide currently shown and does not change
                        // slides.
                        m_pptApplication.SlideShowWindows[1].View.GotoClick(Index);

                        //把窗口放到最上方
                       Tools.WinApis.WinApi.SetForegroundWindow(new IntPtr(m_pptApplication.SlideShowWindows[1].HWND));

                    }
                }

            }
            catch (Exception )
            {

            }
        }

		/// <summary>
		/// PPT关闭事件响应
		/// </summary>
		/// <param name="Pres">被关闭的文档</param>
		private void EApplication_PresentationCloseEventHandler(Presentation Pres)
		{
			// Matching on the window handle limits this to presentations of this application.
			// Closing the current presentation shuts the whole application down.
			if(m_pptApplication != null && Pres.Application.HWND == m_pptApplication.HWND && object.ReferenceEquals(Pres, m_pptPresentation))
			{
				// QuitPPtApp's flag makes repeated close events for the current presentation quit
				// the application only once.
				QuitPPtApp();
			}
		}

        public void EApplication_SlideShowNextSlideEventHandler(SlideShowWindow Wn)
        {
            //下一页事件OnSlideShowNextSlideEventHandler

        }

        public void EApplication_SlideShowOnNextEventHandler(SlideShowWindow Wn)
        {
            
           
        }

        public void EApplication_SlideShowEndEventHandler(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
           
        }

        /// <summary>
        /// Overload taking two ints; like the other event handlers here, its body is empty.
        /// </summary>
        public void EApplication_SlideShowEndEventHandler(int wParam, int lParam)
        { 
        }

        #endregion
    }
}

/*
 * Owns one or two TouYingFrm windows and keeps them showing the same template file. The second
 * window is created only when more than the single screen is wanted and exactly two monitors are
 * present. LoadTplfile loads the file into every window it has before recording the path, and
 * RefreshTempeltPanel redraws each window's panel.
 */
using System.Windows.Forms;
namespace BRIROVO
{
    public  class TouYingFrmImpl : MScreenFrmImpl 
    {
        private TouYingFrm touyingFram0;
        private TouYingFrm touyingFram1;
        private string currTempFile;

        public string CurrTempFile
        {
            get { return currTempFile; }
        }

        public TouYingFrmImpl(Form1 parentfrm, bool bOnlyScreen)
            : base(parentfrm)
        {
            // Screen-only mode always gives one window; otherwise a second window exists only with
            // exactly two screens, so three or more monitors also give one.
            if (bOnlyScreen == true)
            {
                touyingFram0 = new TouYingFrm(this);
                
            }
            else
            {
                touyingFram0 = new TouYingFrm(this);
                if (Screen.AllScreens.Length == 2)
                {
                    touyingFram1 = new TouYingFrm(this);
                }
            }
           
            // touyingFram1 may be null here.
            OnInitScreenFram(touyingFram0,touyingFram1, bOnlyScreen);
        }

        public bool LoadTplfile(string stplfile)
        {
            // A missing file returns false and leaves CurrTempFile unchanged.
            if (!System.IO.File.Exists(stplfile))
            {
                return false;
            }
           
            if (touyingFram0 != null)
            {
                touyingFram0.LoadTplfile(stplfile);
            }
            if (touyingFram1 != null)
            {
                touyingFram1.LoadTplfile(stplfile);
            }
            // The path is recorded only after every existing window has loaded it.
            currTempFile = stplfile;
            return true;
        }

        public void RefreshTempeltPanel()
        {
            // touyingFram0 is always created by the constructor, so only the second window needs a
            // null check.
            touyingFram0.tempeltPanel.UpdatePanel();
            if (touyingFram1 != null)
            {
                touyingFram1.tempeltPanel.UpdatePanel();
            }

        }
    }
}

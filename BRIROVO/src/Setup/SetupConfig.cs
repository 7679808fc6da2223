/*
 * Defines settings objects that are saved as UTF-8 XML under the application folder and rebuilt
 * with defaults when the file is missing or reading it yields null. Config supplies the load, save
 * and image-loading helpers plus a Version string that Save can renew with a new GUID. Sysconfig
 * gathers the title, page and image sub-settings and binds them to one fixed file. The two image
 * classes store only file names and load the pictures lazily from the application's image folder,
 * keeping one cached Image per name that is disposed and reloaded after the name changes or after
 * their release method runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;


namespace Setup
{
    [Serializable]
    public abstract class Config
    {
        /// <summary>
        /// Backs Version; it stays empty until a save with a new version or a loaded file sets it.
        /// </summary>
        private string guid = string.Empty;

        //用于初始化
        protected Config()
        {
        }

        /// <summary>
        /// Each subclass fills its own defaults here; Load calls it only on freshly built
        /// instances, never on deserialized ones.
        /// </summary>
        public abstract void SetDefault();

        private void NewVersion()
        {
            // Called only from Save, so the new Version goes out in the same write.
            guid = Guid.NewGuid().ToString();
        }


        public string Version
        {
            get
            {
                return guid;
            }
            set {
                guid = value;
            }
        }
        
        /// <summary>
        /// Joins the path the same way Load does, so it tells whether Load would read a file or
        /// fall back to defaults.
        /// </summary>
        public static bool IsExist(string cfgpath, string cfgfilename)
        {
            // Parts are joined with backslashes exactly as given, with no normalisation of
            // separators in cfgpath.
            string path = Application.StartupPath + "\\" + cfgpath + "\\" + cfgfilename;
            return System.IO.File.Exists(path);
        }

        /// <summary>
        /// The new() constraint lets Load build a default instance, so the caller always receives a
        /// non-null object.
        /// </summary>
        static public T Load<T>(string cfgpath, string cfgfilename) where T : Config, new()
        {
            string path = Application.StartupPath + "\\" + cfgpath + "\\" + cfgfilename;

            if (System.IO.File.Exists(path))
            {
                Tools.Serialize.XmlSerialize xmlser = new Tools.Serialize.XmlSerialize();

                T cfg = xmlser.DeserializeXMLFile<T>("UTF-8", path);

                // A null deserialization result is replaced by a default-filled instance rather
                // than handed back.
                if (cfg == null)
                {//失败则返回默认
                    T retcfg = new T();
                    retcfg.SetDefault();
                    return retcfg;
                }
                return cfg;

            }
            else
            {
                T cfg = new T();
                cfg.SetDefault();
                return cfg;
            }

        }

        /// <summary>
        /// Returns the serializer's result; no default filling or existence check happens here.
        /// </summary>
        static public bool Save<T>(T cfg, bool bnewversion, string cfgpath, string cfgfilename)
            where T : Config
        {
            // With bnewversion true the object passed in is changed too, not just the file.
            if (bnewversion)
            {
                cfg.NewVersion();
            }
            string path = Application.StartupPath + "\\" + cfgpath + "\\" + cfgfilename;
           
            Tools.Serialize.XmlSerialize xmlser = new Tools.Serialize.XmlSerialize();
             
            bool ret =  xmlser.SerializeXMLFile<T>(cfg,"UTF-8",path);
            return ret;

        }

        /// <summary>
        /// Returns null when the file is missing; path and filename are joined with a single
        /// backslash.
        /// </summary>
        public static Image LoadImagefile(string path, string filename)
        {
            string path1 = path + "\\" + filename;
            if (System.IO.File.Exists(path1))
            {
                // Image.FromFile keeps the file open for the image's lifetime; drawing it into a
                // new bitmap and disposing the source releases the file while the caller keeps a
                // copy.
                Image srcimage = Image.FromFile(path1);

                // The copy has the source's size and is always 32 bits per pixel with alpha,
                // whatever the source format.
                Image dstimage = new Bitmap(srcimage.Width, srcimage.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                if (dstimage != null)
                {
                    System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(dstimage);
                    g.DrawImage(srcimage,
                        new System.Drawing.Rectangle(0, 0, srcimage.Width, srcimage.Height),
                        new System.Drawing.Rectangle(0, 0, srcimage.Width, srcimage.Height),
                        GraphicsUnit.Pixel);
                    g.Dispose();
                    //释放原始图像
                    srcimage.Dispose();
                    return dstimage;
                }
                else
                {
                    return srcimage;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Top-level settings kept in Sysconfig.xml; each sub-setting is a Config of its own but is
    /// stored inside this one file.
    /// </summary>
    public class Sysconfig :Config
    {
        public Titlesetup Danweinamecfg;//单位名称
        public Titlesetup Bisaizhuticfg;//比赛主题

        public DafengMode Dfmode;//打分方式


        public PageBackImages PageBackImagescfg;

        public ButtonBackImages ButtonBackImagescfg;

        public LoginPageSetup LoginPagecfg;//登录页面

        public MainPageSetup MainPagecfg;//首页

        public DanxiangPfPageSetup DanxiangdfPagecfg;//单向

        public DuoxiangPfPageSetup DuoxiangdfPagecfg;//多项

        /// <summary>
        /// Replaces every sub-setting with a new instance; the two image holders take their
        /// defaults from field initializers, so they need no SetDefault call.
        /// </summary>
        public override void SetDefault()
        {
            //公司标题
            Danweinamecfg = new Titlesetup();
            Danweinamecfg.SetDefault();

            //比赛主题
            Bisaizhuticfg = new Titlesetup();
            Bisaizhuticfg.Titletext = "“喜迎二十大”主题演示比赛";
            Bisaizhuticfg.TitleFont = new Tools.Serialize.TextFont("宋体", 36, FontStyle.Bold);
            Bisaizhuticfg.TitleColor = new Tools.Serialize.ColorF(Color.DarkRed);
            // Top offset 134, further from the display top than the unit title's default of 72.
            Bisaizhuticfg.Topoffset = 134;

            PageBackImagescfg = new PageBackImages();
            ButtonBackImagescfg = new ButtonBackImages();

            LoginPagecfg = new LoginPageSetup();
            LoginPagecfg.SetDefault();

            MainPagecfg = new MainPageSetup();
            MainPagecfg.SetDefault();

            DanxiangdfPagecfg = new DanxiangPfPageSetup();
            DanxiangdfPagecfg.SetDefault();

            DuoxiangdfPagecfg = new DuoxiangPfPageSetup();
            DuoxiangdfPagecfg.SetDefault();
        }//实现设置参数的默认值


        public static Sysconfig LoadSyscfg()
        {
            // The file is read from the race\NetAppData folder under the startup path; the
            // backslashes in cfgpath are joined in as given.
            return Config.Load<Sysconfig>("\\race\\NetAppData\\", "Sysconfig.xml");
        }

        public static void SaveSyscfg(Sysconfig syscfg,bool bNewVersion)
        {
            // The bool returned by Save is dropped here, so this method reports nothing about the
            // write.
            Config.Save<Sysconfig>(syscfg, bNewVersion, "\\race\\NetAppData\\", "Sysconfig.xml");
        }

    }

    /// <summary>
    /// One title line: text, font, colour and top margin; its own SetDefault gives the unit-name
    /// defaults.
    /// </summary>
    public class Titlesetup: Config
    {
        
        public string Titletext;//标题文本

        public Tools.Serialize.TextFont TitleFont; //标题文本的font

        public Tools.Serialize.ColorF TitleColor; //标题文本的color

        /// <summary>
        /// 相对于显示区域顶部的边距
        /// </summary>
        public int Topoffset;

        public override void SetDefault()
        {
            Titletext = "样例单位名称";
            TitleFont = new Tools.Serialize.TextFont("宋体", 36, FontStyle.Bold);
            TitleColor = new Tools.Serialize.ColorF(Color.DarkRed);
            Topoffset = 72;
        }
    }

    /// <summary>
    /// Stores four background image file names and hands out the images on demand.
    /// </summary>
    public class PageBackImages : Config {

        /// <summary>
        /// File names are relative to the Appbackimage folder; each has a reload flag that starts
        /// true, so the first read of the image loads it.
        /// </summary>
        string m_LoginSyncPageImagefile = "LoginSyncPageImage.jpg";
        bool m_LoginSyncPageImagefile_reload = true;
        public string LoginSyncPageImagefile
        {
            set
            {
                // Raising the flag means the next image read disposes the old Image and loads the
                // new file.
                m_LoginSyncPageImagefile_reload = true;
                m_LoginSyncPageImagefile = value;
            }
            get {
                return m_LoginSyncPageImagefile;
            }
        }

        string m_PwdxPageImagefile = "PwdxPageImage.jpg";
        bool m_PwdxPageImagefile_reload = true;
        public string PwdxPageImagefile
        {
            set
            {
                m_PwdxPageImagefile_reload = true;
                m_PwdxPageImagefile = value;
            }
            get
            {
                return m_PwdxPageImagefile;
            }
        }

        string m_PfPageImagefile = "PfPageImage.jpg";
        bool m_PfPageImagefile_reload = true;
        public string PfPageImagefile
        {
            set
            {
                m_PfPageImagefile_reload = true;
                m_PfPageImagefile = value;
            }
            get
            {
                return m_PfPageImagefile;
            }
        }

        string m_OtherPageImagefile = "OtherPageImage.jpg";
        bool m_OtherPageImagefile_reload = true;
        public string OtherPageImagefile
        {
            set
            {
                m_OtherPageImagefile_reload = true;
                m_OtherPageImagefile = value;
            }
            get
            {
                return m_OtherPageImagefile;
            }
        }



        /// <summary>
        /// Cached images belong to this object, which disposes them on reload or in Dispose, so
        /// callers must not dispose them or keep them past either.
        /// </summary>
        Image m_LoginSyncPageImage;

        Image m_PwdxPageImage;

        Image m_PfPageImage;

        Image m_OtherPageImage;
        public override void SetDefault()
        {

        }
        /// <summary>
        /// Releases the cached images and raises their reload flags so a later read loads them
        /// afresh; the class does not implement IDisposable, so using blocks never call this.
        /// </summary>
        public void Dispose()
        {
            if (m_LoginSyncPageImage != null)
            {
                m_LoginSyncPageImage.Dispose();
                m_LoginSyncPageImage = null;
                m_LoginSyncPageImagefile_reload = true;
            }
            if (m_PwdxPageImage != null)
            {
                m_PwdxPageImage.Dispose();
                m_PwdxPageImage = null;
                m_PwdxPageImagefile_reload = true;
            }
            if (m_PfPageImage != null)
            {
                m_PfPageImage.Dispose();
                m_PfPageImage = null;
                m_PfPageImagefile_reload = true;
            }
            if (m_OtherPageImage != null)
            {
                m_OtherPageImage.Dispose();
                m_OtherPageImage = null;
                m_OtherPageImagefile_reload = true;
            }
        }


        /// <summary>
        /// XmlIgnore keeps the Image out of the XML; only the file name property is stored.
        /// </summary>
        [XmlIgnore]
        public Image LoginSyncPageImage
        {
            get
            {
                if (m_LoginSyncPageImagefile_reload)
                {
                    // The flag is cleared before loading, so a missing file gives null and is not
                    // retried until the name is set again or Dispose runs.
                    m_LoginSyncPageImagefile_reload = false;
                    if (m_LoginSyncPageImage != null)
                    {
                        m_LoginSyncPageImage.Dispose();
                        m_LoginSyncPageImage = null;
                    }
                    // Loaded from the race\Appbackimage folder under the startup path.
                    m_LoginSyncPageImage = Config.LoadImagefile(Application.StartupPath + "\\race\\Appbackimage", LoginSyncPageImagefile);
                }
                return m_LoginSyncPageImage;
            }
        }

        [XmlIgnore]
        public Image PwdxPageImage
        {
            get
            {
                if (m_PwdxPageImagefile_reload)
                {
                    m_PwdxPageImagefile_reload = false;
                    if (m_PwdxPageImage != null)
                    {
                        m_PwdxPageImage.Dispose();
                        m_PwdxPageImage = null;
                    }
                    m_PwdxPageImage = Config.LoadImagefile(Application.StartupPath + "\\race\\Appbackimage", PwdxPageImagefile);
                }
                return m_PwdxPageImage;
            }
        }

        [XmlIgnore]
        public Image PfPageImage
        {
            get
            {
                if (m_PfPageImagefile_reload)
                {
                    m_PfPageImagefile_reload = false;
                    if (m_PfPageImage != null)
                    {
                        m_PfPageImage.Dispose();
                        m_PfPageImage = null;
                    }
                    m_PfPageImage = Config.LoadImagefile(Application.StartupPath + "\\race\\Appbackimage", PfPageImagefile);
                }
                return m_PfPageImage;
            }
        }

        [XmlIgnore]
        public Image OtherPageImage
        {
            get
            {
                if (m_OtherPageImagefile_reload)
                {
                    m_OtherPageImagefile_reload = false;
                    if (m_OtherPageImage != null)
                    {
                        m_OtherPageImage.Dispose();
                        m_OtherPageImage = null;
                    }
                    m_OtherPageImage = Config.LoadImagefile(Application.StartupPath + "\\race\\Appbackimage", OtherPageImagefile);
                }
                return m_OtherPageImage;
            }
        }


    }


    /// <summary>
    /// Same lazy-load scheme as PageBackImages for five button images, with DisposeImage as the
    /// release method.
    /// </summary>
    public class ButtonBackImages : Config
    {
        string m_GongnengButtonImagefile = "GongnengButtonImage.png";
        bool m_GongnengButtonImagefile_reload = true;
        public string GongnengButtonImagefile
        {
            set
            {
                m_GongnengButtonImagefile_reload = true;
                m_GongnengButtonImagefile = value;
            }
            get
            {
                return m_GongnengButtonImagefile;
            }
        }

        string m_DaohangButtonImagefile = "DaohangButtonImage.png";
        bool m_DaohangButtonImagefile_reload = true;
        public string DaohangButtonImagefile
        {
            set
            {
                m_DaohangButtonImagefile_reload = true;
                m_DaohangButtonImagefile = value;
            }
            get
            {
                return m_DaohangButtonImagefile;
            }
        }

        string m_FarwdleftImagefile = "farwdleft.png";
        bool m_FarwdleftImagefile_reload = true;
        public string FarwdleftImagefile
        {
            set
            {
                m_FarwdleftImagefile_reload = true;
                m_FarwdleftImagefile = value;
            }
            get
            {
                return m_FarwdleftImagefile;
            }
        }

        string m_FarwdrightImagefile = "farwdright.png";
        bool m_FarwdrightImagefile_reload = true;
        public string FarwdrightImagefile
        {
            set
            {
                m_FarwdrightImagefile_reload = true;
                m_FarwdrightImagefile = value;
            }
            get
            {
                return m_FarwdrightImagefile;
            }
        }


        string m_EnterPfButtonImagefile = "EnterPfButtonImage.png";
        bool m_EnterPfButtonImagefile_reload = true;
        public string EnterPfButtonImagefile
        {
            set
            {
                m_EnterPfButtonImagefile_reload = true;
                m_EnterPfButtonImagefile = value;
            }
            get
            {
                return m_EnterPfButtonImagefile;
            }
        }


        Image m_GongnengButtonImage;

        Image m_DaohangButtonImage;

        Image m_FarwdleftImage;

        Image m_FarwdrightImage;

        Image m_EnterPfButtonImage;



        public override void SetDefault()
        {
            
        }

        /// <summary>
        /// Only images that were loaded get their flags raised here; flags of images never read are
        /// still true.
        /// </summary>
        public void DisposeImage() {
            if (m_GongnengButtonImage != null)
            {
                m_GongnengButtonImage.Dispose();
                m_GongnengButtonImage = null;
                m_GongnengButtonImagefile_reload = true;
            }
            if (m_DaohangButtonImage != null)
            {
                m_DaohangButtonImage.Dispose();
                m_DaohangButtonImage = null;
                m_DaohangButtonImagefile_reload = true;
            }

            if (m_FarwdleftImage != null)
            {
                m_FarwdleftImage.Dispose();
                m_FarwdleftImage = null;
                m_FarwdleftImagefile_reload = true;
            }
            if (m_FarwdrightImage != null)
            {
                m_FarwdrightImage.Dispose();
                m_FarwdrightImage = null;
                m_FarwdrightImagefile_reload = true;
            }
            if (m_EnterPfButtonImage != null) {
                m_EnterPfButtonImage.Dispose();
                m_EnterPfButtonImage = null;
                m_EnterPfButtonImagefile_reload = true;
            }

        }

        [XmlIgnore]
        public Image GongnengButtonImage {

            get
            {
                if (m_GongnengButtonImagefile_reload) {
                    // Cleared first, as in PageBackImages, so a failed load is not retried on
                    // every read.
                    m_GongnengButtonImagefile_reload = false;
                    if (m_GongnengButtonImage != null)
                    {
                        m_GongnengButtonImage.Dispose();
                        m_GongnengButtonImage = null;
                    }
                    m_GongnengButtonImage = Config.LoadImagefile(Application.StartupPath + "\\race\\Appbackimage", GongnengButtonImagefile);
                }
                return m_GongnengButtonImage;
            }
        }

        [XmlIgnore]
        public Image DaohangButtonImage
        {
            get
            {
                if (m_DaohangButtonImagefile_reload)
                {
                    m_DaohangButtonImagefile_reload = false;
                    if (m_DaohangButtonImage != null)
                    {
                        m_DaohangButtonImage.Dispose();
                        m_DaohangButtonImage = null;
                    }
                    m_DaohangButtonImage = Config.LoadImagefile(Application.StartupPath + "\\race\\Appbackimage", DaohangButtonImagefile);
                }
                return m_DaohangButtonImage;
            }
        }


        [XmlIgnore]
        public Image FarwdleftImage
        {
            get
            {
                if (m_FarwdleftImagefile_reload)
                {
                    m_FarwdleftImagefile_reload = false;
                    if (m_FarwdleftImage != null)
                    {
                        m_FarwdleftImage.Dispose();
                        m_FarwdleftImage = null;
                    }
                    m_FarwdleftImage = Config.LoadImagefile(Application.StartupPath + "\\race\\Appbackimage", FarwdleftImagefile);
                }
                return m_FarwdleftImage;
            }
        }

        [XmlIgnore]
        public Image FarwdrightImage
        {
            get
            {
                if (m_FarwdrightImagefile_reload)
                {
                    m_FarwdrightImagefile_reload = false;
                    if (m_FarwdrightImage != null)
                    {
                        m_FarwdrightImage.Dispose();
                        m_FarwdrightImage = null;
                    }
                    m_FarwdrightImage = Config.LoadImagefile(Application.StartupPath + "\\race\\Appbackimage", FarwdrightImagefile);
                }
                return m_FarwdrightImage;
            }
        }

        [XmlIgnore]
        public Image EnterPfButtonImage
        {
            get
            {
                if (m_EnterPfButtonImagefile_reload)
                {
                    m_EnterPfButtonImagefile_reload = false;
                    if (m_EnterPfButtonImage != null)
                    {
                        m_EnterPfButtonImage.Dispose();
                        m_EnterPfButtonImage = null;
                    }
                    m_EnterPfButtonImage = Config.LoadImagefile(Application.StartupPath + "\\race\\Appbackimage", EnterPfButtonImagefile);
                }
                return m_EnterPfButtonImage;
            }
        }

    }

    //登录页面配置
    public class LoginPageSetup : Config
    {
        /// <summary>
        /// Stays false by default because SetDefault sets nothing.
        /// </summary>
        public bool HideCreateUserLoginbutton;//隐藏“建立用户登录”按钮

        public override void SetDefault()
        {
            
        }

    }

    /// <summary>
    /// Three visibility switches, all false by default because SetDefault sets none of them.
    /// </summary>
    public class MainPageSetup : Config {

        public bool HideDxbutton;//隐藏对象按钮

        public bool HidePfmxbutton;//隐藏评分模型按钮

        public bool HideLogoutbutton;//隐藏登出按钮
        public override void SetDefault()
        {

        }

    }

    /// <summary>
    /// Settings for the single-item scoring page: what to hide, the style of the large text line
    /// and the keyboard placement.
    /// </summary>
    public class DanxiangPfPageSetup : Config
    {

        public bool HideDxname;//隐藏对象姓名
        public bool HideHjname;//隐藏环节名称
        public bool HidePageupdownButton;//隐藏页面切换的按钮
        public Tools.Serialize.TextFont FCtextfont;//标题文本的font
        public Tools.Serialize.ColorF FCtextcolor; //标题文本的color
        public Tools.Serialize.ColorF FCtextbackcolor; //标题文本的背景色颜色
        public int FCtopoffset;//标题文本的高度

        public KeyBoardSetup Keyboardcf;//键盘的设置
        public int KeyboardTopOffset;//键盘的顶部位置

        public override void SetDefault()
        {
            HideDxname = false;
            HideHjname = false;
            HidePageupdownButton = false;

            // Default large text is 90-point bold, red on white, with a top offset of 170.
            FCtextfont = new Tools.Serialize.TextFont("宋体", 90, FontStyle.Bold);
            FCtextcolor = new Tools.Serialize.ColorF(Color.Red);
            FCtextbackcolor = new Tools.Serialize.ColorF(Color.White);
            FCtopoffset = 170;


            // The keyboard settings take defaults from their own SetDefault, and the keyboard's
            // top offset defaults to 364.
            Keyboardcf = new KeyBoardSetup();
            Keyboardcf.SetDefault();
            KeyboardTopOffset = 364;
        }

    }

}

/*
 * Reads and writes program settings in sys\Sys.inf under the startup folder through one IniFiles
 * instance, exposing each key as a typed getter and saver with a default for when the key is
 * absent. Most accessors go to the file on every call. The two decimal-format strings and the four
 * PWPFSHOW display values are cached after their first read. Template file settings are stored
 * relative to sys\tpl when possible and turned back into full paths on read, and the score helpers
 * build custom numeric formats from the configured decimal count and can mask a score with stars.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Driver;
using Templet;

namespace BRIROVO
{
    internal class SysIni
    {
        private string countScoreDotCountFormat = null;
        /// <summary>
        /// 记录单个小数点的格式化字符串
        /// </summary>
        public string pingWeiScoreDotCountFormat = null;
        /// <summary>
        /// True until one of the four PWPFSHOW getters has loaded all four cached values below from
        /// the file.
        /// </summary>
        private bool m_bPWPFSHOWLoading = true;
        private bool m_hidesocre = false;
        private Color m_hidesocrebkclr = Color.Red;
        private Color m_pwpfwuxiaofenbkclr = Color.Yellow;
        private bool m_RevPwpfWuxiaofen = false;
        /// <summary>
        /// Created by the constructor; every accessor reads and writes through it.
        /// </summary>
        public IniFiles iniFiles;//IniFiles
        public SysIni()
        {
            string strfile = System.Windows.Forms.Application.StartupPath;
            strfile += "\\sys\\Sys.inf";
            // The constructor throws ApplicationException naming the full path when Sys.inf is
            // missing, so a SysIni object exists only if the file does.
            if (File.Exists(strfile))
            {
                this.iniFiles = new IniFiles(strfile);
                return;
            }
            throw new System.ApplicationException("配置文件不存在\r\n" + strfile);
        }
        public Driver.Devtype GetDevtype()
        {//获取设备类型
            // The stored integer is cast straight to Devtype, with 0 when the key is absent.
            int i = this.iniFiles.ReadInteger("DEVTYPE", "type", 0);
            return (Devtype)i;
        }
        public void SaveDevtype(Driver.Devtype type)
        {
            this.iniFiles.WriteInteger("DEVTYPE", "type", (int)type);
        }
        public int GetMaxTid(Driver.Devtype type)
        {//获取最大的TID
            // Each device type has its own section named by the enum member's text, so TID range
            // and delay are kept per device; the defaults are 400 here, 1 for mintid and 50 for
            // qtimespan.
            int tid = this.iniFiles.ReadInteger(type.ToString(), "maxtid", 400);
            return tid;
        }
        public void SaveMaxTid(Driver.Devtype type, int maxtid)
        {
            this.iniFiles.WriteInteger(type.ToString(), "maxtid", maxtid);
        }

        public int GetMinTid(Driver.Devtype type)
        {//获取最小的TID
            int tid = this.iniFiles.ReadInteger(type.ToString(), "mintid", 1);
            return tid;
        }
        public void SaveMinTid(Driver.Devtype type, int mintid)
        {
            this.iniFiles.WriteInteger(type.ToString(), "mintid", mintid);
        }
        /// <summary>
        /// 查询时 每个TID延时多少毫秒
        /// </summary>
        public int GetQtimeSpan(Driver.Devtype type)
        {//获取TID延时参数
            int qtimespan = this.iniFiles.ReadInteger(type.ToString(), "qtimespan", 50);
            return qtimespan;
        }
        public void SaveQtimeSpan(Driver.Devtype type, int qtimespan)
        {
            this.iniFiles.WriteInteger(type.ToString(), "qtimespan", qtimespan);
        }
        public void SaveNetDataServerIP(bool rev, string ip)
        {
            // The enable flag and the server address are saved together in the NetData section.
            this.iniFiles.WriteBool("NetData", "enable", rev);
            this.iniFiles.WriteString("NetData", "url", ip);
        }

        public string GetNetDataServerIP()
        {//查询要客户端上传比赛的服务器
            string iip = this.iniFiles.ReadString("NetData", "url", "");
            return iip;
        }

        public bool IsRevNetData()
        {//是否允许上传时时成绩
            return this.iniFiles.ReadBool("NetData", "enable", false);
        }
        public string GetRevNetDataUrl()
        {//上传网址
            return string.Format("http://{0}", GetNetDataServerIP());
        }
        void SaveRevNetDataPoolTime(bool enable, int pooltime)
        {
            // The private pool settings share the NetData section; pooltime defaults to 10.
            this.iniFiles.WriteBool("NetData", "poolenable", enable);
            this.iniFiles.WriteInteger("NetData", "pooltime", pooltime);
        }
        bool IsRevNetDataPool()
        {
            return this.iniFiles.ReadBool("NetData", "poolenable", false);
        }
        int GetRevNetDataPoolTime()
        {
            return this.iniFiles.ReadInteger("NetData", "pooltime", 10);
        }




        public string GetUpProjUrl()
        {
            // The same server address with the fixed path /api/index.php appended.
            string iip = string.Format("http://{0}/api/index.php", GetNetDataServerIP());
            return iip;
        }
        public string GetUpProjpjbianhao()
        {
            string pjbianhao = iniFiles.ReadString("upproj", "pjbianhao", "");
            return pjbianhao;
        }

        public string GetUpProjpjname()
        {
            string pjname = iniFiles.ReadString("upproj", "pjname", "");
            return pjname;
        }

        public string GetUpProjpjzhubiaoti()
        {
            string pjzhubiaoti = iniFiles.ReadString("upproj", "pjzhubiaoti", "");
            return pjzhubiaoti;
        }

        public int GetComPort()
        {//获取通讯口
            // The XCT60 section holds the port number (default 0) and rate (default 57600); the
            // QW200 device uses its own XCTQW200 section with a default rate of 115200.
            int com = iniFiles.ReadInteger("XCT60", "com", 0);
            return com;
        }

        public int GetCommBandRate()
        {
            int com = iniFiles.ReadInteger("XCT60", "rate", 57600);
            return com;
        }
        public void SaveComms(int nComPort)
        {
            iniFiles.WriteInteger("XCT60", "com", nComPort);
        }

        public int GetComPortQW200()
        {//获取通讯口
            int com = iniFiles.ReadInteger("XCTQW200", "com", 0);
            return com;
        }

        public int GetCommBandRateQW200()
        {
            int com = iniFiles.ReadInteger("XCTQW200", "rate", 115200);
            return com;
        }
        public void SaveCommsQW200(int nComPort)
        {
            iniFiles.WriteInteger("XCTQW200", "com", nComPort);
        }
        public bool GetComPortMaddUsed()
        {
            bool com = iniFiles.ReadBool("XCT60", "maddused", false);
            return com;
        }
        public Driver.Devtype GetComPortMadd()
        {
            int com = iniFiles.ReadInteger("XCT60", "madd", 0);
            // Only the stored number 1 gives HWVS8; any other value, including the default 0,
            // gives XCT26.
            if (com == 1)
                return Driver.Devtype.HWVS8;
            else
                return Driver.Devtype.XCT26;
        }
        public NVotesys.DxCategory GetComPortMaddDoType()
        {
            int com = iniFiles.ReadInteger("XCT60", "madddotype", (int)NVotesys.DxCategory.dfeng);
            // Only dfeng and the two voting categories Form1 routes (biaojue, yian) are accepted.
            // Any other stored number falls back to dfeng.
            if (com == (int)NVotesys.DxCategory.dfeng
                || com == (int)NVotesys.DxCategory.biaojue
                || com == (int)NVotesys.DxCategory.yian)
            {
                return (NVotesys.DxCategory)com;
            }
            return NVotesys.DxCategory.dfeng;
        }

        public string GetVoteRightValue()
        {
            // Defaults to "A" when the key is absent.
            string com = iniFiles.ReadString("XCT60", "voteright", "A");
            return com;
        }
        public void SaveVoteRightValue(string value)
        {
            iniFiles.WriteString("XCT60", "voteright", value);
        }
        public void SaveVoteTofcType(int type)
        {
            iniFiles.WriteInteger("XCT60", "votetofc", type);
        }
        public int GetVoteTofcType()
        {
            return iniFiles.ReadInteger("XCT60", "votetofc", (int)0);
        }
        public bool GetVoteEnableChange()
        {
            bool com = iniFiles.ReadBool("XCT60", "votechange", false);
            return com;
        }

        public void SaveVoteTotalCount(int count)
        {
            this.iniFiles.WriteInteger("XCT60", "VoteTotalCount", count);
        }
        public int GetVoteTotalCount()
        {
            int com = this.iniFiles.ReadInteger("XCT60", "VoteTotalCount", 100);
            // A stored count of zero or below is replaced with 100, the same value a missing key
            // yields.
            return (com <= 0) ? 100 : com;
        }
        public void SaveVoteEnableChange(bool changed)
        {
            iniFiles.WriteBool("XCT60", "votechange", changed);
        }
        public void SaveComPortMaddUsed(bool bused)
        {
            iniFiles.WriteBool("XCT60", "maddused", bused);
        }
        public void SaveComPortMadd(Driver.Devtype type)
        {
            iniFiles.WriteInteger("XCT60", "madd", (int)type);
        }
        public void SaveComPortMaddDoType(NVotesys.DxCategory type)
        {
            iniFiles.WriteInteger("XCT60", "madddotype", (int)type);
        }

        public string GetRaceTplfile(int huanjieidx)
        {
            // Each Huanjie index has its own section, e.g. index 2 reads RACETPL2, with race1.tpl
            // as the default. A value whose ':' sits at index 1, like a drive-letter path, is
            // returned as is; anything else is taken as a file name under sys\tpl in the startup
            // folder.
            string key = "RACETPL" + huanjieidx.ToString();
            string tplfile = this.iniFiles.ReadString(key, "tpl", "race1.tpl");

            if (tplfile.IndexOf(':') == 1)//完整路径
                return tplfile;
            string path = Application.StartupPath;
            path += "\\sys\\tpl\\";
            path += tplfile;
            return path;
        }

        public void WriteRaceTplfile(int huanjieidx, string strtplfilename)
        {//保存比赛成绩单模板文件全路径
            // A file whose directory text equals the startup folder plus \sys\tpl is stored as its
            // bare name, which GetRaceTplfile resolves back to that folder. The comparison is
            // exact text, so any other spelling of the folder stores the full path.
            string pathdir = Path.GetDirectoryName(strtplfilename);
            string defpath = Application.StartupPath;
            defpath += "\\sys\\tpl";
            bool rel = (pathdir == defpath);
            if (rel)
            {//仅保存文件名
                strtplfilename = Path.GetFileName(strtplfilename);
            }
            string key = "RACETPL" + huanjieidx.ToString();
            this.iniFiles.WriteString(key, "tpl", strtplfilename);
        }

        //与WriteMxTplfile相似
        public string GetMxTplfile()
        {
            // Same resolution rule as the race template, with the fixed MXTMP section and its own
            // default file name.
            string tplfile = this.iniFiles.ReadString("MXTMP", "tpl", "明细模板.tpl");

            if (tplfile.IndexOf(':') == 1)//完整路径
                return tplfile;
            string path = Application.StartupPath;
            path += "\\sys\\tpl\\";
            path += tplfile;
            return path;
        }
        public void WriteMxTplfile(string strtplfilename)
        {
            string pathdir = Path.GetDirectoryName(strtplfilename);
            string defpath = Application.StartupPath;
            defpath += "\\sys\\tpl";
            bool rel = (pathdir == defpath);
            if (rel)
            {//仅保存文件名
                strtplfilename = Path.GetFileName(strtplfilename);
            }
            this.iniFiles.WriteString("MXTMP", "tpl", strtplfilename);
        }

        public string GetHjScoreTpfile()
        {
            // Same resolution rule, with the HJSCORETMP section.
            string tplfile = this.iniFiles.ReadString("HJSCORETMP", "tpl", "环节分数.tpl");

            if (tplfile.IndexOf(':') == 1)//完整路径
                return tplfile;
            string path = Application.StartupPath;
            path += "\\sys\\tpl\\";
            path += tplfile;
            return path;
        }
        public void WriteHjScoreTpfile(string strtplfilename)
        {
            string pathdir = Path.GetDirectoryName(strtplfilename);
            string defpath = Application.StartupPath;
            defpath += "\\sys\\tpl";
            bool rel = (pathdir == defpath);
            if (rel)
            {//仅保存文件名
                strtplfilename = Path.GetFileName(strtplfilename);
            }
            this.iniFiles.WriteString("HJSCORETMP", "tpl", strtplfilename);
        }

        public string GetTplfile(string Section, string Ident, string Default)
        {
            // General form of the template path rule for any section and key, with a
            // caller-supplied default.
            string tplfile = this.iniFiles.ReadString(Section, Ident, Default);

            if (tplfile.IndexOf(':') == 1)//完整路径
                return tplfile;
            string path = Application.StartupPath;
            path += "\\sys\\tpl\\";
            path += tplfile;
            return path;
        }
        public void WriteTplfile(string Section, string Ident, string strtplfilename)
        {
            // Same relative-storage rule as WriteRaceTplfile, for any section and key.
            string pathdir = Path.GetDirectoryName(strtplfilename);
            string defpath = Application.StartupPath;
            defpath += "\\sys\\tpl";
            bool rel = (pathdir == defpath);
            if (rel)
            {//仅保存文件名
                strtplfilename = Path.GetFileName(strtplfilename);
            }
            this.iniFiles.WriteString(Section, Ident, strtplfilename);
        }
        /// <summary>
        /// 计算行分数显示格式化字符串
        /// </summary>
        public string CountScoreDotCountFormat
        {
            get
            {
                // Built once and cached; nothing in this class clears the private cache, so a
                // later change to CountScoreDotCount shows only in a new SysIni. A count of 2
                // gives "0.00" and 0 gives "0". As a custom format it shows at least one integer
                // digit and rounds to that many places, e.g. 0.456 prints "0.46".
                if (string.IsNullOrEmpty(this.countScoreDotCountFormat))
                {
                    int dot = this.CountScoreDotCount;
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(10);
                    sb.Append('0');
                    if (dot > 0)
                    {
                        sb.Append('.');
                        for (int i = 0; i < dot; i++)
                        {
                            sb.Append('0');
                        }
                    }
                    this.countScoreDotCountFormat = sb.ToString();
                }
                return this.countScoreDotCountFormat;
            }
        }
        /// <summary>
        /// 要显示几个小数点
        /// </summary>
        public int CountScoreDotCount
        {
            get
            {
                // Read from the file on every access, default 2; the setter does not reset the
                // cached format string.
                int ret = this.iniFiles.ReadInteger("CountScoreDotCount", "dot", 2);
                return ret;
            }
            set
            {
                this.iniFiles.WriteInteger("CountScoreDotCount", "dot", value);
            }
        }
        /// <summary>
        /// 评委评分的小数点设置
        /// </summary>
        public string PingWeiScoreDotCountFormat
        {
            get
            {
                // Rebuilt whenever the public cache field is null or empty, so a caller can force
                // a rebuild by clearing it after changing PingWeiScoreDotCount.
                if (string.IsNullOrEmpty(this.pingWeiScoreDotCountFormat))
                {
                    int dot = this.PingWeiScoreDotCount;
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(10);
                    sb.Append('0');
                    if (dot > 0)
                    {
                        sb.Append('.');
                        for (int i = 0; i < dot; i++)
                        {
                            sb.Append('0');
                        }
                    }
                    this.pingWeiScoreDotCountFormat = sb.ToString();
                }
                return this.pingWeiScoreDotCountFormat;
            }
        }
        /// <summary>
        /// 要显示几个小数点
        /// </summary>
        public int PingWeiScoreDotCount
        {
            get
            {
                int ret = this.iniFiles.ReadInteger("PingWeiScoreDotCount", "dot", 2);
                return ret;
            }
            set
            {
                this.iniFiles.WriteInteger("PingWeiScoreDotCount", "dot", value);
            }
        }

        /// <summary>
        /// 是否排除对项总分为0的项目参与排名计算
        /// </summary>
        public bool Getphb_exclude_0_DuixiangZongfen()
        {
            // Defaults to false when the key is absent.
            bool phb_exclude_0_DuixiangZongfen = this.iniFiles.ReadBool("PHB", "exclude_0_DuixiangZongfen", false);

            return phb_exclude_0_DuixiangZongfen;
        }


        public PHBSortKey GetPhbSortkey()
        {
            // The stored integer is cast to PHBSortKey, 0 when the key is absent.
            int i = this.iniFiles.ReadInteger("PHB", "sortkey", 0);
            return (PHBSortKey)i;
        }
        public void SavePhbSortkey(PHBSortKey key)
        {
            this.iniFiles.WriteInteger("PHB", "sortkey", (int)key);
        }

        public bool IsDyHjf_zhuzi_enable
        {
            get
            {
                // Each of the three flags has its own section with the key enable, defaulting to
                // false.
                return this.iniFiles.ReadBool("IsDyHjf_zhuzi", "enable", false);
            }
            set
            {
                this.iniFiles.WriteBool("IsDyHjf_zhuzi", "enable", value);
            }
        }
        public bool IsDyMxf_zhuzi_enable
        {
            get
            {
                return this.iniFiles.ReadBool("IsDyMxf_zhuzi", "enable", false);
            }
            set
            {
                this.iniFiles.WriteBool("IsDyMxf_zhuzi", "enable", value);
            }
        }
        public bool IsDyZuihouf_zhuzi_enable
        {
            get
            {
                return this.iniFiles.ReadBool("IsDyZuihouf_zhuzi", "enable", false);
            }
            set
            {
                this.iniFiles.WriteBool("IsDyZuihouf_zhuzi", "enable", value);
            }
        }

        public float DySetup
        {
            get
            {
                // Defaults to 1.0 when the key is absent.
                float test = this.iniFiles.ReadFloat("zhdy", "DySetup", 1.0f);
                return test;
            }
            set
            {
                this.iniFiles.WriteFloat("zhdy", "DySetup", value);
            }
        }

        public bool PwpfHidesocre
        {
            get
            {
                // The first get of any of the four display properties loads all four from the
                // PWPFSHOW section and clears the loading flag; later gets return the cached
                // values.
                if (this.m_bPWPFSHOWLoading)
                {
                    this.m_hidesocre = this.iniFiles.ReadBool("PWPFSHOW", "hidesocre", false);
                    this.m_hidesocrebkclr = this.iniFiles.ReadARGB("PWPFSHOW", "hidesocrebkclr", Color.Red);
                    this.m_pwpfwuxiaofenbkclr = this.iniFiles.ReadARGB("PWPFSHOW", "pwpfwuxiaofenbkclr", Color.Yellow);
                    this.m_RevPwpfWuxiaofen = this.iniFiles.ReadBool("PWPFSHOW", "RevPwpfWuxiaofen", false);
                    this.m_bPWPFSHOWLoading = false;
                }
                return this.m_hidesocre;
            }
            set
            {
                // Setters update the cache and write the file at once. A set before any get leaves
                // the loading flag on, so the first get still reads all four keys from the file.
                this.m_hidesocre = value;
                this.iniFiles.WriteBool("PWPFSHOW", "hidesocre", this.m_hidesocre);
            }
        }
        public Color PwpfHidesocrebkclr
        {
            get
            {
                // Same shared load as PwpfHidesocre, so whichever property is read first fills the
                // others.
                if (this.m_bPWPFSHOWLoading)
                {
                    this.m_hidesocre = this.iniFiles.ReadBool("PWPFSHOW", "hidesocre", false);
                    this.m_hidesocrebkclr = this.iniFiles.ReadARGB("PWPFSHOW", "hidesocrebkclr", Color.Red);
                    this.m_pwpfwuxiaofenbkclr = this.iniFiles.ReadARGB("PWPFSHOW", "pwpfwuxiaofenbkclr", Color.Yellow);
                    this.m_RevPwpfWuxiaofen = this.iniFiles.ReadBool("PWPFSHOW", "RevPwpfWuxiaofen", false);
                    this.m_bPWPFSHOWLoading = false;
                }
                return this.m_hidesocrebkclr;
            }
            set
            {
                this.m_hidesocrebkclr = value;
                this.iniFiles.WriteARGB("PWPFSHOW", "hidesocrebkclr", this.m_hidesocrebkclr);
            }
        }
        public string FormatPwpfcHide(double fc)
        {
            // Masks a score with stars, keeping its formatted length and decimal point position.
            // With 2 decimals, 9.5 formats as "9.50" (4 chars), giving 4-1-2 = 1 leading star,
            // then ".", then 2 stars: "★.★★"; 12.25 gives "★★.★★". With 0 decimals, 12 gives "★★".
            string text = fc.ToString(this.PingWeiScoreDotCountFormat);
            if (this.PingWeiScoreDotCount > 0)
            {
                System.Text.StringBuilder s = new System.Text.StringBuilder(64);
                s.Append('★', text.Length - 1 - this.PingWeiScoreDotCount);
                s.Append('.');
                s.Append('★', this.PingWeiScoreDotCount);
                return s.ToString();
            }
            else
            {
                System.Text.StringBuilder s = new System.Text.StringBuilder(64);
                s.Append('★', text.Length);
                return s.ToString();
            }
        }
        public string FormatPwpfcShow(double fc)
        {
            // Uses the same format as the masked form, so shown and hidden scores have equal
            // length.
            string text = fc.ToString(this.PingWeiScoreDotCountFormat);
            return text;
        }
        public Color Pwpfwuxiaofenbkclr
        {
            get
            {
                // Same shared load as the other three display properties.
                if (this.m_bPWPFSHOWLoading)
                {
                    this.m_hidesocre = this.iniFiles.ReadBool("PWPFSHOW", "hidesocre", false);
                    this.m_hidesocrebkclr = this.iniFiles.ReadARGB("PWPFSHOW", "hidesocrebkclr", Color.Red);
                    this.m_pwpfwuxiaofenbkclr = this.iniFiles.ReadARGB("PWPFSHOW", "pwpfwuxiaofenbkclr", Color.Yellow);
                    this.m_RevPwpfWuxiaofen = this.iniFiles.ReadBool("PWPFSHOW", "RevPwpfWuxiaofen", false);
                    this.m_bPWPFSHOWLoading = false;
                }
                return this.m_pwpfwuxiaofenbkclr;
            }
            set
            {
                this.m_pwpfwuxiaofenbkclr = value;
                this.iniFiles.WriteARGB("PWPFSHOW", "pwpfwuxiaofenbkclr", this.m_pwpfwuxiaofenbkclr);
            }
        }
        public bool IsRevPwpfWuxiaofen
        {
            get
            {
                if (this.m_bPWPFSHOWLoading)
                {
                    this.m_hidesocre = this.iniFiles.ReadBool("PWPFSHOW", "hidesocre", false);
                    this.m_hidesocrebkclr = this.iniFiles.ReadARGB("PWPFSHOW", "hidesocrebkclr", Color.Red);
                    this.m_pwpfwuxiaofenbkclr = this.iniFiles.ReadARGB("PWPFSHOW", "pwpfwuxiaofenbkclr", Color.Yellow);
                    this.m_RevPwpfWuxiaofen = this.iniFiles.ReadBool("PWPFSHOW", "RevPwpfWuxiaofen", false);
                    this.m_bPWPFSHOWLoading = false;
                }
                return this.m_RevPwpfWuxiaofen;
            }
            set
            {
                this.m_RevPwpfWuxiaofen = value;
                this.iniFiles.WriteBool("PWPFSHOW", "RevPwpfWuxiaofen", this.m_RevPwpfWuxiaofen);
            }
        }

        public static int DyUpdateTime = 150;

    }
}

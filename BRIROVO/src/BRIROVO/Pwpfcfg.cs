using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Templet;

namespace BRIROVO
{
    /// <summary>
    /// The captions of the main window's four judge-score display lists (real-time 1/2, step 1/2),
    /// kept in sys\Sys.inf, section [PWPFLIST], keys pshow1..pshow4, comma-separated.
    /// </summary>
    public class Pwpfcfg
    {
        public List<string> pshow1;
        public List<string> pshow2;
        public List<string> pshow3;
        public List<string> pshow4;

        static IniFiles Ini()
        {
            return new IniFiles(Application.StartupPath + "\\sys\\Sys.inf");
        }

        public static Pwpfcfg Load()
        {
            IniFiles ini = Ini();
            Pwpfcfg cfg = new Pwpfcfg();
            cfg.pshow1 = Read(ini, "pshow1");
            cfg.pshow2 = Read(ini, "pshow2");
            cfg.pshow3 = Read(ini, "pshow3");
            cfg.pshow4 = Read(ini, "pshow4");
            return cfg;
        }

        static List<string> Read(IniFiles ini, string key)
        {
            return new List<string>(ini.ReadString("PWPFLIST", key, "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Stores the text of each list's buttons (its Controls), in order.
        /// </summary>
        public static void Save(ListBox pshow1, ListBox pshow2, ListBox pshow3, ListBox pshow4)
        {
            IniFiles ini = Ini();
            ListBox[] boxes = { pshow1, pshow2, pshow3, pshow4 };
            for (int i = 0; i < 4; i++)
            {
                List<string> texts = new List<string>();
                foreach (Control c in boxes[i].Controls)
                    texts.Add(c.Text);
                ini.WriteString("PWPFLIST", "pshow" + (i + 1), string.Join(",", texts));
            }
        }
    }

    /// <summary>
    /// Tag of a button in a judge-score display list: which list (showidx) and which row.
    /// </summary>
    public class PwpfListBoxBtnTage
    {
        public int showidx;
        public int listindex;

        public PwpfListBoxBtnTage(int showidx, int listindex)
        {
            this.showidx = showidx;
            this.listindex = listindex;
        }
    }
}

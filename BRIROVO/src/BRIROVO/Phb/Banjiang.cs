using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BRIROVO.Phb.Banjiang
{
    /// <summary>
    /// One award: its name and the ranks it covers, bjBeginPhbmc to bjEndPhbmc inclusive.
    /// </summary>
    [Serializable]
    public class BanjiangItem
    {
        public string bjName { get; set; }
        public int bjBeginPhbmc;
        public int bjEndPhbmc;
    }

    /// <summary>
    /// The award list, kept in sys\banjiang.xml.
    /// </summary>
    [Serializable]
    public class BanjiangList
    {
        public BindingList<BanjiangItem> Bindlist = new BindingList<BanjiangItem>();

        /// <summary>
        /// An absent file gives an empty list.
        /// </summary>
        public static BanjiangList LoadFile()
        {
            string file = Application.StartupPath + "\\sys\\banjiang.xml";
            if (!File.Exists(file))
                return new BanjiangList();
            using (FileStream fs = File.OpenRead(file))
                return (BanjiangList)new XmlSerializer(typeof(BanjiangList)).Deserialize(fs);
        }
    }
}

/*
 * Gathers the current contestants, judges and rounds with their items from the database tables
 * into a tree that XmlSerializer can write, and lists the local picture files of contestants and
 * judges for upload. Loadfromdb fills all three lists. LoadDxMedia and LoadPwMedia walk
 * xuanshou_list and pingwei_list, so Loadfromdb must run before them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;

namespace BRIROVO.NetData.zjProj
{
    [Serializable]
    public class proj
    {
        [XmlElement("bianhao")]
        public string pjbianhao;
        [XmlElement("name")]
        public string pjname;
        [XmlElement("zhubiaoti")]
        public string pjzhubiaoti;
        /// <summary>
        /// Each list is written as an element named after the field, holding one child per entry
        /// named by ElementName.
        /// </summary>
        [XmlArrayItem(Type = typeof(xuanshou), ElementName = "xuanshou")]
        public List<xuanshou> xuanshou_list;
        [XmlArrayItem(Type = typeof(pingwei), ElementName = "pingwei")]
        public List<pingwei> pingwei_list;
        [XmlArrayItem(Type = typeof(huanjie), ElementName = "huanjie")]
        public List<huanjie> huanjie_list;

        /// <summary>
        /// Joins the loaders' messages with a line break after each. The three loaders shown all
        /// return an empty string, so the result is empty unless one throws, and an exception
        /// passes up to the caller.
        /// </summary>
        public string Loadfromdb(string pjbianhao,string pjname,string pjzhubiaoti)
        {
            this.pjbianhao = pjbianhao;
            this.pjname = pjname;
            this.pjzhubiaoti = pjzhubiaoti;
            string errmsg = string.Empty;
            string temp=loaddxdt();
            if(!string.IsNullOrEmpty(temp))
            {
                errmsg += temp+"\r\n";
            }
            temp=loadpwdt();
            if(!string.IsNullOrEmpty(temp))
            {
                errmsg += temp + "\r\n";
            }
            temp=loadhj();
            if(!string.IsNullOrEmpty(temp))
            {
                errmsg += temp + "\r\n";
            }
            return errmsg;
        }

        /// <summary>
        /// Every field is copied as text with ToString, so a DBNull picture becomes an empty
        /// string.
        /// </summary>
        public string loaddxdt()
        {
            xuanshou_list = new List<xuanshou>();
            DataTable dt = DuixiangTab.GetDBTableFormDB();
            foreach (DataRow dr in dt.Rows)
            {
               xuanshou dx = new xuanshou();
               dx.name = dr["mingcheng"].ToString();
               dx.bianhao = dr["id"].ToString();
               dx.pic = dr["picture"].ToString();
               xuanshou_list.Add(dx);
            }
            return string.Empty;
        }

        public string loadpwdt()
        {
            pingwei_list = new List<pingwei>();
            DataTable dt = PingweiTab.GetDBTable(false);
            foreach (DataRow dr in dt.Rows)
            {
                pingwei dx = new pingwei();
                dx.bianhao = dr["id"].ToString();
                dx.name = dr["mingcheng"].ToString();
                dx.pic = dr["picture"].ToString(); 
                dx.password = "123456";
                pingwei_list.Add(dx);
            }
            return string.Empty;
        }
        /// <summary>
        /// The aid column must hold an int, since the unboxing cast throws on any other type. Each
        /// round's items come from HuanjiemxTab by that aid, and their max and min scores stay as
        /// text.
        /// </summary>
        public string loadhj()
        {
            huanjie_list = new List<huanjie>();
            DataTable dt = HuanjieTab.GetDBTable(false);
            DataTable dtmx=HuanjiemxTab.GetDBTable(false);
            foreach (DataRow dr in dt.Rows)
            {
                huanjie dx = new huanjie();
                int idx = (int)dr["aid"];
                dx.name = dr["mingcheng"].ToString();
                dx.bianhao = dr["id"].ToString();
                dx.pingfenguize = dr["abstracts"].ToString();
                dx.mingxi_list = new List<mingxi>();
                DataTable mxdt = HuanjiemxTab.GetDBTable(idx,false);
                foreach (DataRow mxdr in mxdt.Rows)
                {
                    mingxi mx = new mingxi();
                    mx.name = mxdr["mingcheng"].ToString();
                    mx.zuida = mxdr["maxscore"].ToString();
                    mx.zuixiao = mxdr["minscore"].ToString();
                    dx.mingxi_list.Add(mx);
                }
                huanjie_list.Add(dx);
            }
            return string.Empty;
        }
        /// <summary>
        /// Only files that exist are appended to the caller's list. A contestant with an empty pic
        /// name points at the folder itself, and File.Exists returns false for a folder, so that
        /// contestant is skipped.
        /// </summary>
        public void LoadDxMedia(List<MediaUp.MediaInfo> reslist)
        {
            string picpath = Application.StartupPath + @"\race\duixiang\picture\";
            foreach (xuanshou xs in xuanshou_list)
            {
                string filename = picpath + xs.pic;
                if (File.Exists(filename))
                {
                    MediaUp.MediaInfo med = new MediaUp.MediaInfo();
                    med.m_fenlei = "对象";
                    med.m_id = xs.bianhao;
                    med.m_name = xs.name;
                    med.m_localmediafilename = filename;
                    reslist.Add(med);
                }
            }
        }

        /// <summary>
        /// Same as LoadDxMedia, but over the judges' picture folder and with category 评委.
        /// </summary>
        public void LoadPwMedia(List<MediaUp.MediaInfo> reslist)
        {
            string picpath = Application.StartupPath + @"\race\pingwei\picture\";
            foreach (pingwei pw in pingwei_list)
            {
                string filename = picpath + pw.pic;
                if (File.Exists(filename))
                {
                    MediaUp.MediaInfo med = new MediaUp.MediaInfo();
                    med.m_fenlei = "评委";
                    med.m_id = pw.bianhao;
                    med.m_name = pw.name;
                    med.m_localmediafilename = filename;
                    reslist.Add(med);
                }
            }
        }
    }
    
}

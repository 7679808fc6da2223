/*
 * Holds one row of table huanjie together with its list of Huanjiemx details, with XmlSerializer
 * attributes on the public fields for XML round-trips. Values come either from LoadFromDB, which
 * reads the row by aid through a data reader, or from Fill, which copies a DataRow. That row's
 * columns follow the same eleven-column order that HuanjieTab uses. Details are found by name or
 * by position in mxlist. The MxList setter copies this row's id into each detail's HJID at
 * assignment time, so a later change of id does not reach details already assigned. idx is set
 * only by the constructors and is kept out of XML.
 */
namespace BRIROVO
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Xml.Serialization;
    using Common;

    [Serializable]
    public class Huanjie
    {
        /// <summary>
        /// Position given to the Huanjie(int) constructor, or -1 when the object is built by the
        /// parameterless one.
        /// </summary>
        [XmlIgnore]
        private int idx;
        [XmlElement("aid")]
        public int aid;
        [XmlElement("id")]
        public int id;
        [XmlElement("mingcheng")]
        public string mingcheng;
        [XmlElement("abstracts")]
        public string abstracts;
        [XmlElement("weight")]
        public float weight;
        [XmlElement("counttype")]
        public ScoreCountType counttype;
        [XmlElement("removeMaxMinScoreCount")]
        public int removeMaxMinScoreCount;
        /// <summary>
        /// May be negative. DaojishiSeconds reports its absolute value, while Daojishi and
        /// DaojishiForward return it as stored.
        /// </summary>
        [XmlElement("daojishiseconds")]
        public int daojishiseconds;
        [XmlElement("pwidstart")]
        public int pwidstart;
        [XmlElement("pwidend")]
        public int pwidend;
        [XmlElement("yjtype")]
        public int yjtype;
        [XmlArray("mxlist", IsNullable=true)]
        [XmlArrayItem(ElementName="mx", Type=typeof(Huanjiemx))]
        public List<Huanjiemx> mxlist;

        /// <summary>
        /// Parameterless constructor, as XmlSerializer requires. mxlist stays null here, so the
        /// lookups below throw NullReferenceException until a list is assigned.
        /// </summary>
        public Huanjie()
        {
            this.counttype = ScoreCountType.sum;
            this.idx = -1;
        }

        public Huanjie(int idx)
        {
            this.counttype = ScoreCountType.sum;
            this.idx = idx;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive string equality that returns the first detail
        /// with that name, or null.
        /// </summary>
        public Huanjiemx IndexOfMx(string mingcheng)
        {
            for (int i = 0; i < this.mxlist.Count; i++)
            {
                if (this.mxlist[i].mingcheng == mingcheng)
                {
                    return this.mxlist[i];
                }
            }
            return null;
        }

        public int GetMxIdx(string mingcheng)
        {
            for (int i = 0; i < this.mxlist.Count; i++)
            {
                if (this.mxlist[i].mingcheng == mingcheng)
                {
                    return i;
                }
            }
            return -1;
        }

        public Huanjiemx IndexOfMx(int mxidx)
        {
            // Out-of-range positions, whether negative or at Count and beyond, give null instead
            // of throwing.
            if ((mxidx >= 0) && (mxidx < this.mxlist.Count))
            {
                return this.mxlist[mxidx];
            }
            return null;
        }

        public bool LoadFromDB(int aid, out string msg)
        {
            msg = "";
            // The reader indices 0 to 10 below depend on this column order, which Fill and
            // HuanjieTab also use.
            string cmdText = "select aid,id,mingcheng,abstracts,weight,counttype,daojishiseconds,removeMaxMinScoreCount,pwidstart,pwidend, yjtype from huanjie where aid=" + aid.ToString();
            DbHelper helper = new DbHelper(Sysconfig.Currentdbfull);
            OleDbDataReader reader = null;
            try
            {
                reader = helper.GetReader(cmdText);
                // Only the first matching row is read. No row gives false, with a message naming
                // the aid.
                if (!reader.Read())
                {
                    msg = "加载该环节不存在" + aid.ToString();
                    return false;
                }
                // These typed getters throw on a NULL cell or on a column of another type, for
                // example GetFloat on a double column. The catch turns that into false with a
                // message.
                this.aid = reader.GetInt32(0);
                this.id = reader.GetInt32(1);
                this.mingcheng = reader.GetString(2);
                this.abstracts = reader.GetString(3);
                this.weight = reader.GetFloat(4);
                this.counttype = (ScoreCountType) reader.GetInt32(5);
                this.daojishiseconds = reader.GetInt32(6);
                this.removeMaxMinScoreCount = reader.GetInt32(7);
                this.pwidstart = reader.GetInt32(8);
                this.pwidend = reader.GetInt32(9);
                this.yjtype = reader.GetInt32(10);
            }
            catch
            {
                msg = "加载环节异常" + aid.ToString();
                return false;
            }
            finally
            {
                // Runs on success, on the early false return and after an exception, so the reader
                // is closed in each case.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return true;
        }

        public void Fill(DataRow dr)
        {
            // aid and id are cast directly, so a NULL or non-int cell throws here. The later
            // fields go through TryParse and become 0 when their text does not parse.
            this.aid = (int) dr[0];
            this.id = (int) dr[1];
            this.mingcheng = dr[2].ToString();
            this.abstracts = dr[3].ToString();
            float.TryParse(dr[4].ToString(), out this.weight);
            int num = 0;
            int.TryParse(dr[5].ToString(), out num);
            // The cast does not check that num is a defined ScoreCountType value.
            this.counttype = (ScoreCountType) num;
            int.TryParse(dr[6].ToString(), out this.daojishiseconds);
            int.TryParse(dr[7].ToString(), out this.removeMaxMinScoreCount);
            int.TryParse(dr[8].ToString(), out this.pwidstart);
            int.TryParse(dr[9].ToString(), out this.pwidend);
            int.TryParse(dr[10].ToString(), out this.yjtype);
        }

        [XmlIgnore]
        public int Aid
        {
            get
            {
                return this.aid;
            }
        }

        [XmlIgnore]
        public int DaojishiForward
        {
            get
            {
                return this.daojishiseconds;
            }
        }

        [XmlIgnore]
        public int DaojishiSeconds
        {
            get
            {
                // Example: a stored value of -30 gives 30, and 45 gives 45.
                if (this.daojishiseconds < 0)
                {
                    return (this.daojishiseconds * -1);
                }
                return this.daojishiseconds;
            }
        }

        [XmlIgnore]
        public int Daojishi
        {
            get
            {
                return this.daojishiseconds;
            }
            set
            {
                this.daojishiseconds = value;
            }
        }

        public int Idx
        {
            get
            {
                return this.idx;
            }
        }

        [XmlIgnore]
        public string Mingcheng
        {
            get
            {
                return this.mingcheng;
            }
        }

        [XmlIgnore]
        public List<Huanjiemx> MxList
        {
            get
            {
                return this.mxlist;
            }
            set
            {
                this.mxlist = value;
                // Assigning null stores it and then throws at this loop.
                foreach (Huanjiemx mx in this.mxlist)
                {
                    mx.HJID = this.id;
                }
            }
        }
    }
}

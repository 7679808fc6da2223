/*
 * Connects display template items to contest data so that setting a value here updates what the
 * template shows. ValuesObj.AttchtlpItem stores one item and offers each of its children to the
 * subclass's SwitchTml, which keeps the children it recognises by nameid. The Update, Set and Show
 * methods later write text, numbers, colours or visibility into those kept items. The score-detail
 * classes keep six detail slots plus a total, and save each slot's colour when it is captured so
 * it can be put back later. The chart-bar classes treat the attached item itself as a
 * TempeltItemZF and ignore its children. AttchtlpItem must run before any setter, since most
 * setters read tlpitem or the captured fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Templet;
using System.Drawing;
using Tools;
using RallaVel;
using DriverQWvs;


namespace BRIROVO
{
    /// <summary>
    /// Base for every value object here: holds one attached template item and lets subclasses pick
    /// out its children.
    /// </summary>
    public abstract class ValuesObj
    {
        /// <summary>
        /// Stays null until AttchtlpItem runs, so setters that use it without a check throw if
        /// called first.
        /// </summary>
        protected TempeltItem tlpitem = null;
        public TempeltItem TempeltItem { get { return tlpitem; } }

        /// <summary>
        /// Keeps the item, then gives each child to SwitchTml in list order. The bool SwitchTml
        /// returns is not checked, so unmatched children are skipped. Fields captured on an earlier
        /// call are not cleared, so attaching a second item keeps old captures unless its children
        /// replace them.
        /// </summary>
        public virtual void AttchtlpItem(TempeltItem tlpitem)
        {
            this.tlpitem = tlpitem;

            var childlist = tlpitem.GetChildItems;
            for (int i = 0; i < childlist.Count; i++)
            {
                this.SwitchTml(childlist[i]);
            }
        }
        /// <summary>
        /// Subclass hook: return true when the child was kept or accepted, false when its nameid is
        /// not one this class handles.
        /// </summary>
        protected abstract bool SwitchTml(TempeltItem tpl);
    }

    // 主持屏值对象类（不关联任何数据对象）
    public class ZuiHouDefenValuesObj : ValuesObj
    {
        /// <summary>
        /// Keeps no children, because values are written straight to the attached item.
        /// </summary>
        protected override bool SwitchTml(TempeltItem tpl)
        {
            return true;
        }

        /// <summary>
        /// Writes to the attached item itself, so it throws NullReferenceException if AttchtlpItem
        /// has not run.
        /// </summary>
        public void SetValues(string val)
        {
            tlpitem.SetValue(val);
        }
    }

    // 主持屏值对象类（不关联任何数据对象）
    public class OlyValue : ZuiHouDefenValuesObj
    {
    }

    public class DuixiangValuesObj : ValuesObj
    {
        /// <summary>
        /// Holds the aid of the last object passed to UpdateValues; 0 until then.
        /// </summary>
        private int duixiangaid = 0;
        private TempeltItem picture = null;
        private TempeltItem name = null;
        private TempeltItem number = null;
        private TempeltItem abstracts = null;

        public int Duixiangaid { get { return duixiangaid; } }
        /// <summary>
        /// Matches the whole nameid exactly. If two children share a nameid, the later one replaces
        /// the earlier in the field.
        /// </summary>
        protected override bool SwitchTml(TempeltItem tpl)
        {
            if (tpl.nameid == "对象图片")
            {
                picture = tpl; return true;
            }

            if (tpl.nameid == "对象名称")
            {
                name = tpl; return true;
            }

            if (tpl.nameid == "对象编号")
            {
                number = tpl; return true;
            }

            if (tpl.nameid == "对象简介")
            {
                abstracts = tpl; return true;
            }
            return false;
        }



        /// <summary>
        /// Records the aid even when the template has none of the four children. Each field that
        /// was not captured is skipped, so a template without a picture child simply shows no
        /// picture. Passing null throws at the aid read.
        /// </summary>
        public void UpdateValues(Duixiang duixiang)
        {
            duixiangaid = duixiang.aid;
            if (picture != null) { picture.SetValue(duixiang.GetPicturefile()); }
            if (name != null) { name.SetValue(duixiang.mingcheng); }
            if (number != null) { number.SetValue(duixiang.id); }
            if (abstracts != null) { abstracts.SetValue(duixiang.abstracts); }
        }
    }

    public class PingweiValuesObj : ValuesObj
    {
        private int pingweiaid = 0;
        private TempeltItem picture = null;
        private TempeltItem name = null;
        private TempeltItem number = null;
        private TempeltItem abstracts = null;

        public int Pingweiaid { get { return pingweiaid; } }
        /// <summary>
        /// Same capture rule as the object variant, using the judge-prefixed nameids.
        /// </summary>
        protected override bool SwitchTml(TempeltItem tpl)
        {
            if (tpl.nameid == "评委图片")
            {
                picture = tpl; return true;
            }

            if (tpl.nameid == "评委名称")
            {
                name = tpl; return true;
            }

            if (tpl.nameid == "评委编号")
            {
                number = tpl; return true;
            }

            if (tpl.nameid == "评委简介")
            {
                abstracts = tpl; return true;
            }
            return false;
        }

        /// <summary>
        /// Records the judge's aid first, then fills whichever of the four display children were
        /// captured.
        /// </summary>
        public void UpdateValues(Pingwei pingwei)
        {
            pingweiaid = pingwei.aid;
            if (picture != null) { picture.SetValue(pingwei.GetPicturefile()); }
            if (name != null) { name.SetValue(pingwei.mingcheng); }
            if (number != null) { number.SetValue(pingwei.id); }
            if (abstracts != null) { abstracts.SetValue(pingwei.abstracts); }
        }
    }

    /// <summary>
    /// Shows one judge's detail scores for a round: up to six detail values and their name labels,
    /// a total with its name, and the colours saved at capture so highlights can be undone.
    /// </summary>
    public class PingweipingfenValuesObj : ValuesObj
    {
        protected Huanjie huanjie = null;
        protected Pingwei pingwei = null;
        protected TempeltItem mxzf_name = null;
        protected TempeltItem mxzf_valuse = null;
        /// <summary>
        /// Six slots, index 0 to 5, for detail name labels; a slot stays null when the template has
        /// no matching child.
        /// </summary>
        protected List<TempeltItem> pingfenmxTempList_name = null;
        /// <summary>
        /// Six slots for detail score values. The digit in the nameid minus one gives the index, so
        /// "明细分3" goes to slot 2.
        /// </summary>
        protected List<TempeltItem> pingfenmxTempList = null;
        /// <summary>
        /// For each slot, the fColor read from the value item when it was captured; Black for slots
        /// never filled.
        /// </summary>
        protected List<Color> pingfenmxTempOldBkColorList = null;
        /// <summary>
        /// The total item's fColor saved at capture, or Black if there is no total item.
        /// </summary>
        protected Color mxzf_valuseOldBkColor = Color.Black;

        /// <summary>
        /// Returns 0 until SetHuanjie (or UpdateValues_name in the subclass) has stored a round.
        /// </summary>
        public int Huanjieaid
        {
            get
            {
                if (huanjie == null) return 0;
                return huanjie.aid;
            }
        }
        public int Pingweiaid
        {
            get
            {
                if (pingwei == null) return 0;
                return pingwei.aid;
            }
        }

        public Huanjie Huanjie { get { return huanjie; } }
        public Pingwei Pingwei { get { return pingwei; } }

        /// <summary>
        /// Fills both lists with six nulls first because SwitchTml assigns by index. Assigning into
        /// an empty List would throw ArgumentOutOfRangeException.
        /// </summary>
        public PingweipingfenValuesObj(Pingwei pingwei)
        {
            this.pingwei = pingwei;

            pingfenmxTempList = new List<TempeltItem>();
            for (int i = 0; i < 6; ++i)
            {
                pingfenmxTempList.Add(null);
            }

            pingfenmxTempList_name = new List<TempeltItem>();
            pingfenmxTempOldBkColorList = new List<Color>();
            for (int i = 0; i < 6; ++i)
            {
                pingfenmxTempList_name.Add(null);
                pingfenmxTempOldBkColorList.Add(Color.Black);
            }
        }

        /// <summary>
        /// Each value item also goes through Zhui, which may take its built-in label as the
        /// matching name slot. A separate "…名称" child met later in the child order replaces that
        /// label, and one met earlier is replaced by it.
        /// </summary>
        protected override bool SwitchTml(TempeltItem tpl)
        {
            if (tpl.nameid == "明细总分")
            {
                mxzf_valuse = tpl;
                mxzf_valuseOldBkColor = mxzf_valuse.fColor;

                // Passes -1 so that Zhui sends any built-in label to the total name rather than to
                // a detail slot.
                Zhui(tpl, -1);

                return true;
            }

            if (tpl.nameid == "明细分1")
            {
                pingfenmxTempList[0] = tpl;
                pingfenmxTempOldBkColorList[0] = tpl.fColor;

                Zhui(tpl, 0);

                return true;
            }

            if (tpl.nameid == "明细分2")
            {
                pingfenmxTempList[1] = tpl;
                pingfenmxTempOldBkColorList[1] = tpl.fColor;

                Zhui(tpl, 1);

                return true;
            }

            if (tpl.nameid == "明细分3")
            {
                pingfenmxTempList[2] = tpl;
                pingfenmxTempOldBkColorList[2] = tpl.fColor;

                Zhui(tpl, 2);

                return true;
            }

            if (tpl.nameid == "明细分4")
            {
                pingfenmxTempList[3] = tpl;
                pingfenmxTempOldBkColorList[3] = tpl.fColor;

                Zhui(tpl, 3);

                return true;
            }

            if (tpl.nameid == "明细分5")
            {
                pingfenmxTempList[4] = tpl;
                pingfenmxTempOldBkColorList[4] = tpl.fColor;

                Zhui(tpl, 4);

                return true;
            }

            if (tpl.nameid == "明细分6")
            {
                pingfenmxTempList[5] = tpl;
                pingfenmxTempOldBkColorList[5] = tpl.fColor;

                Zhui(tpl, 5);

                return true;
            }

            // A standalone total-name child. This and the detail-name cases below only fill name
            // slots and save no colour.
            if (tpl.nameid == "明细总分名称")
            {
                mxzf_name = tpl;
                return true;
            }

            if (tpl.nameid == "明细分1名称")
            {
                pingfenmxTempList_name[0] = tpl;
                return true;
            }


            if (tpl.nameid == "明细分2名称")
            {
                pingfenmxTempList_name[1] = tpl;
                return true;
            }

            if (tpl.nameid == "明细分3名称")
            {
                pingfenmxTempList_name[2] = tpl;
                return true;
            }

            if (tpl.nameid == "明细分4名称")
            {
                pingfenmxTempList_name[3] = tpl;
                return true;
            }

            if (tpl.nameid == "明细分5名称")
            {
                pingfenmxTempList_name[4] = tpl;
                return true;
            }

            if (tpl.nameid == "明细分6名称")
            {
                pingfenmxTempList_name[5] = tpl;
                return true;
            }

            return false;
        }
        // 关联对象
        private void Zhui(TempeltItem tpl, int idx)
        {
            if (tpl.type == TempeltItemType.tlpI_ZF)
            {
                TempeltItemZF tpzf = (TempeltItemZF)tpl;
                if (tpzf.NameLabel != null)
                {
                    if (idx >= 0 && idx < pingfenmxTempList_name.Count)
                    {
                        pingfenmxTempList_name[idx] = (TempeltItem)tpzf.NameLabel;
                    }
                    else
                    {
                        mxzf_name = tpzf.NameLabel;
                    }
                }
            }
        }

        // 设置环节
        public virtual void SetHuanjie(Huanjie huanjie)
        {
            this.huanjie = huanjie;
            var mxList = huanjie.MxList;

            for (int i = 0; i < mxList.Count && i < pingfenmxTempList_name.Count; i++)
            {
                if (pingfenmxTempList_name[i] != null)
                {
                    pingfenmxTempList_name[i].SetValue(mxList[i].mingcheng);
                }
            }

            if (mxzf_name != null)
            {
                mxzf_name.SetValue(huanjie.mingcheng);
            }
        }

        /// <summary>
        /// Copies current text slot by slot, then the total. This object must have a captured item
        /// wherever src has one; otherwise SetValue on a null slot throws NullReferenceException.
        /// Colours and names are not copied.
        /// </summary>
        public void CopyValuse(PingweipingfenValuesObj src)
        {
            for (int i = 0; i < src.pingfenmxTempList.Count; ++i)
            {
                if (src.pingfenmxTempList[i] != null)
                {
                    this.pingfenmxTempList[i].SetValue(src.pingfenmxTempList[i].GetValue());
                }
            }
            // Checks only src's total, so a missing total here with one present in src throws.
            if (src.ZongFenTmpValuse != null)
            {
                ZongFenTmpValuse.SetValue(src.ZongFenTmpValuse.GetValue());
            }
        }

        /// <summary>
        /// mxidx must be 0 to 5; any other value throws from the list indexer, while an empty slot
        /// is silently skipped.
        /// </summary>
        public void UpdateValues_socre(int mxidx, string score)
        {
            TempeltItem tpl = pingfenmxTempList[mxidx];
            if (tpl != null)
            {
                tpl.SetValue(score);
            }
        }

        // 设置明细的颜色
        public void UpdateValues_socre(int mxidx, string score, Color fcolor)
        {
            TempeltItem tpl = pingfenmxTempList[mxidx];
            if (tpl != null)
            {
                tpl.fColor = fcolor;
                tpl.SetValue(score);
            }
        }

        /// <summary>
        /// Writes the score to the total item when one was captured and does nothing otherwise.
        /// </summary>
        public void UpdateValues_zsocre(string score, Color fcolor)
        {
            if (mxzf_valuse != null)
            {
                mxzf_valuse.SetValue(score);
            }
        }

        /// <summary>
        /// Builds the zero text once through Program.sysIni.FormatPwpfcHide(0), so what appears
        /// depends on that formatter. It puts back each slot's saved fColor, then writes the text;
        /// the total is reset the same way.
        /// </summary>
        public void ZeroValues_score()
        {
            string val = Program.sysIni.FormatPwpfcHide(0);
            for (int i = 0; i < pingfenmxTempList.Count; ++i)
            {
                if (pingfenmxTempList[i] != null)
                {
                    pingfenmxTempList[i].fColor = get_mxfc_tpl_fcolor(i);
                    pingfenmxTempList[i].SetValue(val);
                }
            }
            if (mxzf_valuse != null)
            {
                mxzf_valuse.fColor = get_mxzf_tpl_fcolor();
                mxzf_valuse.SetValue(val);
            }
        }

        public List<TempeltItem> PingfenmxTempList { get { return pingfenmxTempList; } }

        public TempeltItem ZongFenTmpValuse { get { return mxzf_valuse; } }

        /// <summary>
        /// A negative imx colours every captured detail slot, 0 to 5 colours one slot, and 6 or
        /// more does nothing. The total is never touched here.
        /// </summary>
        public void SetMxFenBkcolor(Color newColor, int imx = -1)
        {
            if (imx < 0)
            {
                foreach (TempeltItem tpl in pingfenmxTempList)
                {
                    if (tpl != null)
                    {
                        tpl.bkColor = newColor;
                    }
                }
            }
            else if (imx >= 0 && imx < 6)
            {
                if (pingfenmxTempList[imx] != null)
                {
                    pingfenmxTempList[imx].bkColor = newColor;
                }
            }
        }

        /// <summary>
        /// Writes the saved colours into bkColor. A negative imx covers all detail slots and the
        /// total, while a single index restores only that detail slot.
        /// </summary>
        public void RestoreMxFenBkcolor(int imx = -1)
        {
            if (imx < 0)
            {
                for (int i = 0; i < pingfenmxTempList.Count; ++i)
                {
                    if (pingfenmxTempList[i] != null)
                    {
                        pingfenmxTempList[i].bkColor = pingfenmxTempOldBkColorList[i];

                    }
                }
                if (mxzf_valuse != null)
                {
                    mxzf_valuse.bkColor = mxzf_valuseOldBkColor;

                }
            }
            else if (imx >= 0 && imx < 6)
            {
                if (pingfenmxTempList[imx] != null)
                {
                    pingfenmxTempList[imx].bkColor = pingfenmxTempOldBkColorList[imx];
                }
            }
        }

        /// <summary>
        /// Changes only the total's background; SetMxFenBkcolor handles the detail slots.
        /// </summary>
        public void SetZongFenBkColor(Color newColor)
        {
            if (mxzf_valuse != null)
            {
                mxzf_valuse.bkColor = newColor;
            }
        }

        /// <summary>
        /// Puts back the colour saved for the total at capture.
        /// </summary>
        public void RestoreZongFenBkColor()
        {
            if (mxzf_valuse != null)
            {
                mxzf_valuse.bkColor = mxzf_valuseOldBkColor;
            }
        }


        /// <summary>
        /// Clears the text of every captured detail and the total, leaving colours as they are,
        /// unlike ZeroValues_score.
        /// </summary>
        public void ZeroValues_score_empty()
        {
            for (int i = 0; i < pingfenmxTempList.Count; ++i)
            {
                if (pingfenmxTempList[i] != null)
                {
                    pingfenmxTempList[i].SetValue(string.Empty);
                }
            }
            if (mxzf_valuse != null)
            {
                mxzf_valuse.SetValue(string.Empty);
            }
        }

        /// <summary>
        /// Returns the colour saved from the total item's fColor at capture.
        /// </summary>
        public Color get_mxzf_tpl_fcolor()
        {
            return mxzf_valuseOldBkColor;
        }

        /// <summary>
        /// mxidx must be 0 to 5, as the colour list always holds six entries.
        /// </summary>
        public Color get_mxfc_tpl_fcolor(int mxidx)
        {
            return pingfenmxTempOldBkColorList[mxidx];
        }
    }


    // 最后定名次
    public class HjZuiHouDengfenValuesObj : PingweipingfenValuesObj
    {
        /// <summary>
        /// Optional child that shows the round name; stays null when the template lacks "环节名称".
        /// </summary>
        private TempeltItem hjNameTmp = null;

        public HjZuiHouDengfenValuesObj(Pingwei pingwei) : base(pingwei)
        {
        }
        /// <summary>
        /// Checks the round-name child first, then falls back to the base matching for detail and
        /// total items.
        /// </summary>
        protected override bool SwitchTml(TempeltItem tpl)
        {
            if (tpl.nameid == "环节名称")
            {
                hjNameTmp = tpl; return true;
            }

            return base.SwitchTml(tpl);
        }

        /// <summary>
        /// Fills the round-name item, then lets the base store the round and fill the detail and
        /// total names.
        /// </summary>
        public override void SetHuanjie(Huanjie huanjie)
        {
            if (this.hjNameTmp != null)
            {
                this.hjNameTmp.SetValue(huanjie.mingcheng);
            }
            base.SetHuanjie(huanjie);
        }

        /// <summary>
        /// Stores the round and fills the round name and detail names like SetHuanjie, but leaves
        /// the total name untouched.
        /// </summary>
        public void UpdateValues_name(Huanjie huanjie)
        {
            this.huanjie = huanjie;

            if (this.hjNameTmp != null)
            {
                this.hjNameTmp.SetValue(huanjie.mingcheng);
            }
            var mxList = huanjie.MxList;

            for (int i = 0; i < mxList.Count && i < pingfenmxTempList_name.Count; i++)
            {
                if (pingfenmxTempList_name[i] != null)
                {
                    pingfenmxTempList_name[i].SetValue(mxList[i].mingcheng);
                }
            }
        }
        private void CopyValuse(PingweipingfenValuesObj src)
        {
        }

        /// <summary>
        /// Copies detail and total values through the base method; the round-name item is not
        /// copied.
        /// </summary>
        public void CopyValuse(HjZuiHouDengfenValuesObj src)
        {
            base.CopyValuse(src);
        }

        /// <summary>
        /// Shows or hides the total and all detail slots together, names included.
        /// </summary>
        public void Showfen(bool bshow)
        {
            ShowMxzf(bshow);
            ShowAllMxf(bshow);
        }

        public void ShowMxzf(bool bshow)
        {
            if (mxzf_name != null)
            {
                mxzf_name.Visible = bshow;
            }
            if (mxzf_valuse != null)
            {
                mxzf_valuse.Visible = bshow;
            }
        }

        /// <summary>
        /// An mxidx of -1 toggles every slot, 0 to Count-1 toggles one name and one value, and any
        /// other index is ignored. Both name and value lists are toggled.
        /// </summary>
        public void ShowMxf(bool bshow, int mxidx)
        {
            if (pingfenmxTempList_name != null)
            {
                if (mxidx == -1)
                {
                    foreach (var tpl in pingfenmxTempList_name)
                    {
                        if (tpl != null)
                        {
                            tpl.Visible = bshow;
                        }
                    }
                }
                else if (mxidx >= 0 && mxidx < pingfenmxTempList_name.Count
                    && pingfenmxTempList_name[mxidx] != null)
                {
                    pingfenmxTempList_name[mxidx].Visible = bshow;
                }
            }
            if (pingfenmxTempList != null)
            {
                if (mxidx == -1)
                {
                    foreach (var tpl in pingfenmxTempList)
                    {
                        if (tpl != null)
                        {
                            tpl.Visible = bshow;
                        }
                    }
                }
                else if (mxidx >= 0 && mxidx < pingfenmxTempList.Count
                    && pingfenmxTempList[mxidx] != null)
                {
                    pingfenmxTempList[mxidx].Visible = bshow;
                }
            }
        }

        /// <summary>
        /// Toggles every captured name and value slot; same effect as ShowMxf with -1 but without
        /// the index checks.
        /// </summary>
        public void ShowAllMxf(bool bShow)
        {
            if (pingfenmxTempList_name != null)
            {
                foreach (var tpl in pingfenmxTempList_name)
                {
                    if (tpl != null)
                    {
                        tpl.Visible = bShow;
                    }
                }
            }
            if (pingfenmxTempList != null)
            {
                foreach (var tpl in pingfenmxTempList)
                {
                    if (tpl != null)
                    {
                        tpl.Visible = bShow;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ties one attached item to a round index and a detail index so callers can find the right
    /// ranking cell.
    /// </summary>
    public class MingciValueObj : ValuesObj
    {
        private string tilte;
        private string value;
        private int hjidx;
        private int mxidx;

        public MingciValueObj(int hjidx, int mxidx)
        {
            this.hjidx = hjidx;
            this.mxidx = mxidx;
        }

        public int HJidx { get { return hjidx; } }
        public int Mxidx { get { return mxidx; } }

        /// <summary>
        /// Only stores the title; nothing here shows it.
        /// </summary>
        public void SetTitle(string title)
        {
            tilte = title;
        }

        /// <summary>
        /// Keeps a string copy and passes the int itself to the item's SetValue. Throws if no item
        /// is attached.
        /// </summary>
        public void Setvalue(int value)
        {
            this.value = value.ToString();
            tlpitem.SetValue(value);
        }

        /// <summary>
        /// Keeps no children; the attached item is written directly.
        /// </summary>
        protected override bool SwitchTml(TempeltItem tpl)
        {
            return true;
        }
    }

    /// <summary>
    /// One chart bar for an object in a round. The attached item must be a TempeltItemZF, or the
    /// casts below throw InvalidCastException.
    /// </summary>
    public class DxfenZhuValueObj : ValuesObj
    {
        private int m_dxid;
        public int Dxid { get { return m_dxid; } }

        private int m_hjid;
        public int Hjid { get { return m_hjid; } }

        public DxfenZhuValueObj(int dxid, int hjid)
        {
            m_dxid = dxid;
            m_hjid = hjid;
        }
        #region = 对外接口 ========================
        /// <summary>
        /// Returns null when nothing is attached, since casting a null reference gives null.
        /// </summary>
        public TempeltItemZF TempeltItemZF
        {
            get
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                return zf;
            }
        }

        /// <summary>
        /// Writes the name into the bar's built-in label; does nothing if the bar has no label or
        /// nothing is attached.
        /// </summary>
        public void SetDxName(string dxname)
        {
            if (tlpitem != null)
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                if (zf.NameLabel != null)
                {
                    zf.NameLabel.SetValue(dxname);
                }
            }
        }

        /// <summary>
        /// Writes the score as a string to the bar.
        /// </summary>
        public void SetScore(string val)
        {
            if (tlpitem != null)
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                zf.SetValue(val);
            }
        }

        #endregion =============================

        // 关联对象,这里如果要关联
        protected override bool SwitchTml(TempeltItem tpl)
        {
            return true;  // 柱状图,不关联图元对象
        }


    }

    /// <summary>
    /// One chart bar for a vote count; like DxfenZhuValueObj but with no object or round ids.
    /// </summary>
    public class VoteZhuValueObj : ValuesObj
    {
        #region = 对外接口 ========================
        public TempeltItemZF TempeltItemZF
        {
            get
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                return zf;
            }
        }

        public void SetDxName(string dxname)
        {
            if (tlpitem != null)
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                if (zf.NameLabel != null)
                {
                    zf.NameLabel.SetValue(dxname);
                }
            }
        }

        /// <summary>
        /// Passes the float straight to the bar's SetValue.
        /// </summary>
        public void SetVoteCount(float vt)
        {
            if (tlpitem != null)
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                zf.SetValue(vt);
            }
        }

        #endregion =============================

        // 关联对象,这里如果要关联
        protected override bool SwitchTml(TempeltItem tpl)
        {
            return true;  // 柱状图,不关联图元对象
        }
    }

    /// <summary>
    /// One chart bar for a round, exposed through public fields so callers can set its index and
    /// range values directly.
    /// </summary>
    public class HjZhuziValueObj : ValuesObj
    {
        public int hjidx;
        public bool m_DataVisavle;
        public double m_beginValue_dy = 0;
        public double m_endValue_dy = 0;
        public double m_stepvalue_dy = 0;

        #region = 对外接口 ========================
        public TempeltItemZF TempeltItemZF
        {
            get
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                return zf;
            }
        }

        public void SetZhuziName(string name)
        {
            if (tlpitem != null)
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                if (zf.NameLabel != null)
                {
                    zf.NameLabel.SetValue(name);
                }
            }
        }

        /// <summary>
        /// Stores the format string on the bar item; nothing is redrawn here.
        /// </summary>
        public void SetNumberLabelFormat(string format)
        {
            if (tlpitem != null)
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                zf.m_numberLabelFormat = format;
            }
        }

        public void SetZhuziValue(double value)
        {
            if (tlpitem != null)
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                zf.SetValue(value);
            }
        }

        /// <summary>
        /// Returns the bar's current value, or 0 when no item is attached.
        /// </summary>
        public double GetZhuziValue()
        {
            if (tlpitem != null)
            {
                TempeltItemZF zf = (TempeltItemZF)tlpitem;
                return zf.GetZhuziValue();
            }
            return 0; // 默认返回0
        }
        #endregion =============================

        // 关联对象,这里如果要关联
        protected override bool SwitchTml(TempeltItem tpl)
        {
            return true;  // 柱状图,不关联图元对象
        }

    }

    /// <summary>
    /// Adds a detail index to the round bar so one bar can stand for one detail of a round.
    /// </summary>
    public class MXZhuziValueObj : HjZhuziValueObj
    {
        public int mxidx;
    }

    // 最后定名次
    public class ZuiHouDefenValuesZhuziObj : HjZhuziValueObj
    {
        /// <summary>
        /// A private hjidx separate from the inherited public one; code outside this class that
        /// writes hjidx sets the base field, not this one.
        /// </summary>
        private int hjidx;

        /// <summary>
        /// Accepts every child without keeping it, like the base chart bar.
        /// </summary>
        protected override bool SwitchTml(TempeltItem tpl)
        {
            return true;
        }
    }
}

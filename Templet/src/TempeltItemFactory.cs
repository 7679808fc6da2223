/*
 * Turns stored item type names into TempeltItemType values and builds the matching TempeltItem
 * subclass for a panel. It then defines three of those items: a plain text item, a bar that scales
 * a value range to a pixel height, and a composite trend item. The composite owns a name label, a
 * bar, a number label and a percent label. It clamps each value to the bar's range, passes it to
 * the bar, rewrites the label texts and restacks its children bottom-up inside its client
 * rectangle. After an XML load or a clone, the children are found again by their nameid strings,
 * so those names must match the ones CreateNew assigns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Templet
{
    public class TempeltItemFactory
    {
        /// <summary>
        /// Matches the name exactly and case-sensitively; note that the bar's name is spelled
        /// tempZhzi. An unknown or null name returns false with type set to tmpTxt, so callers must
        /// check the result rather than the out value.
        /// </summary>
        public static bool TempeltItemTypePaser(string str,out TempeltItemType type)
        {
            if (str == "tmpTxt")
            { 
                type = TempeltItemType.tmpTxt; 
                return true; 
            }
            if (str == "tmpTrend")
            {
                type = TempeltItemType.tmpTrend;
                return true;
            }
            if (str == "tempZhzi")
            {
                type = TempeltItemType.tempZhzi; 
                return true; 
            }
            if (str == "tmpPicture")
            { 
                type = TempeltItemType.tmpPicture; 
                return true; 
            }
            if (str == "tmpPeiwei")
            { 
                type = TempeltItemType.tmpPeiwei; 
                return true; 
            }
            if (str == "tmpDuixiang")
            { 
                type = TempeltItemType.tmpDuixiang; 
                return true; 
            }
            if (str == "tmpPeiweiscore")
            { 
                type = TempeltItemType.tmpPeiweiscore; 
                return true; 
            }
            if (str == "tmpPhbtitle")
            { 
                type = TempeltItemType.tmpPhbtitle; 
                return true; 
            }
            if (str == "tmpPhbjilu")
            { 
                type = TempeltItemType.tmpPhbjilu; 
                return true; 
            }
            if (str == "tmpPhbColum")
            { 
                type = TempeltItemType.tmpPhbColum; 
                return true; 
            }
            if (str == "tmpPHB")
            { 
                type = TempeltItemType.tmpPHB; 
                return true; 
            }

            type = TempeltItemType.tmpTxt;
            return false;
        }
        /// <summary>
        /// Builds one item per type; tmpPhbtitle and tmpPhbjilu share PhbItemTmpItem. Any type
        /// without a branch returns null, so callers must handle a null result.
        /// </summary>
        public static TempeltItem Create(TempeltPanel tpanel, TempeltItemType type)
        {
            if (type == TempeltItemType.tmpTxt)
            {
                TempeltItemtxt temp = new TempeltItemtxt(tpanel);
                return temp;
            }
            if (type == TempeltItemType.tempZhzi)
            {
                Zhzi temp = new Zhzi(tpanel);
                return temp;
            }
            if (type == TempeltItemType.tmpTrend)
            {
                TempeltItemZF temp = new TempeltItemZF(tpanel);
                return temp;
            }
            if (type == TempeltItemType.tmpPicture)
            {
                PictureTmp temp = new PictureTmp(tpanel);
                return temp;
            }
            if (type == TempeltItemType.tmpPeiwei)
            {
                PingweiTmp temp = new PingweiTmp(tpanel);
                return temp;
            }
            if (type == TempeltItemType.tmpDuixiang)
            {
                DuixiangTmp temp = new DuixiangTmp(tpanel);
                return temp;
            }
            if (type == TempeltItemType.tmpPeiweiscore)
            {
                PingweiPingfenTmp temp = new PingweiPingfenTmp(tpanel);
                return temp;
            }
            if (type == TempeltItemType.tmpPhbtitle)
            {
                PhbItemTmpItem temp = new PhbItemTmpItem(tpanel);
                return temp;
            }
            if (type == TempeltItemType.tmpPhbjilu)
            {
                PhbItemTmpItem temp = new PhbItemTmpItem(tpanel);
                // Overwrites the type the constructor set, so this instance is treated and saved
                // as tmpPhbjilu rather than as a title.
                temp.type = TempeltItemType.tmpPhbjilu;
                return temp;
            }
            if (type == TempeltItemType.tmpPhbColum)
            {
                PhbColumTmpItem temp = new PhbColumTmpItem(tpanel);
                return temp;
            }
            if (type == TempeltItemType.tmpPHB)
            {
                PHBTmp temp = new PHBTmp(tpanel);
                return temp;
            }
            return null;
        }
    }
    public class TempeltItemtxt : TempeltItem
    {
        public TempeltItemtxt(TempeltPanel tpanel):base(tpanel)
        {
            type = TempeltItemType.tmpTxt;
        }

        /// <summary>
        /// Builds the font from fontname, fontSize and the OR of the bold, italic and underline
        /// style flags. It then draws strtxt in fColor, wrapped and aligned inside rect by the
        /// item's alignment and format flags.
        /// </summary>
        protected override void Draw(Graphics g, Rectangle rect)
        {
            FontFamily font = new FontFamily(fontname);
            Font newfont = new Font(font, fontSize,fBold | fItalic| fUnderline );
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = Alignment;
            drawFormat.LineAlignment = LineAlignment;
            drawFormat.FormatFlags = FormatFlags;
           
            SolidBrush drawBrush = new SolidBrush(fColor);
            g.DrawString(strtxt, newfont, drawBrush, rect, drawFormat);
        }
        protected override void CopyAttr(ref TempeltItem dest)
        {
            base.CopyAttr(ref dest);
        }
    }
    /// <summary>
    /// 柱子类控件
    /// </summary>
    public class Zhzi : TempeltItem
    {
        double maxRang;                 //最大值
        double minRang;                 //最小值
        double maxHeight;               //最大可视柱子高度
        /// <summary>
        /// Pixels per unit of value, equal to maxHeight / (maxRang - minRang), and kept in step by
        /// Cay whenever one of the three setters runs.
        /// </summary>
        double cay;                     //放大比率
        double val;                     //当前值
        public Zhzi(TempeltPanel tpanel):base(tpanel)
        {
            type = TempeltItemType.tempZhzi;
            maxRang = 100;
            minRang = 0;
            maxHeight = 100;
            // With the defaults this is 100 / (100 - 0) = 1 pixel per unit.
            cay = maxHeight / (maxRang - minRang);
            val = 0;
        }
        
        /// <summary>
        /// Changing MaxHeight only recomputes cay; the bar's height changes at the next SetValue.
        /// </summary>
        public double MaxHeight
        {
            get
            {
                return maxHeight;
            }
            set
            {
                maxHeight = value;
                Cay();
            }
        }
        public double MaxRang 
        {
            get
            {
                return maxRang;
            }
            set
            {
                // Equal bounds are allowed, and they make cay 0.
                if (value < minRang)
                {
                    throw new ApplicationException("设置柱状图模板是最大值小于最小值"+minRang.ToString());
                }
                maxRang = value;
                Cay();
            }
        }
        public double MinRang 
        {
            get
            {
                return minRang;
            }
            set
            {
                // Rejects a minimum above the current maximum. Set MinRang before raising MaxRang,
                // or the other way round, so that neither check trips part-way.
                if (value > maxRang)
                {
                    throw new ApplicationException("设置柱状图模板是最小值小于最大值"+MaxRang.ToString());
                }
                minRang = value;
                Cay();
            }
        }
        /// <summary>
        /// 获取当前值
        /// </summary>
        public double Value
        {
            get
            {
                return val;
            }
        }
        /// <summary>
        /// Height is cay times the value above MinRang, truncated. A zero result becomes 1 so the bar never
        /// vanishes: with cay 1, a value of 0.5 gives 0, then 1.
        /// </summary>
        public override void SetValue(double nVal)
        {
            val = nVal;
            // TempeltItemZF.SetValue clamps the value to the range first, so through it the height
            // stays between 1 and about MaxHeight.
            height = (int)(cay * (val - minRang));
            if (height == 0)
            {
                height = 1;
            }
        }
        /// <summary>
        /// 获取当前值百分比
        /// </summary>
        /// <returns></returns>
        public double GetPercentInt()
        {
            // Returns the unrounded share of the range, as a double: with range 0..200 and value
            // 50 it gives 25. A zero-width range returns 0 instead of dividing by zero.
            if (MaxRang == MinRang)
            {
                return 0;
            }
            double d = ((val - minRang) * 100) / (maxRang - minRang);
            return d;
        }

        /// <summary>
        /// Recomputes the scale from the current bounds. A zero-width range sets cay to 0, so every
        /// later SetValue yields the 1-pixel minimum height.
        /// </summary>
        protected void Cay()
        {
            if (MaxRang == MinRang)
            {
                cay = 0;
                return;
            }
            cay = ((float)MaxHeight) / (float)(MaxRang - MinRang);
        }
        /// <summary>
        /// Stores the range, the height and the derived scale as current-culture strings, on top of
        /// the base attributes.
        /// </summary>
        protected override void WriteAttribute(XmlNode objNode)
        {
            base.WriteAttribute(objNode);
            XmlElement xmlEmt;
            xmlEmt = (XmlElement)objNode;
            xmlEmt.SetAttribute("maxRang", maxRang.ToString());
            xmlEmt.SetAttribute("minRang", minRang.ToString());
            xmlEmt.SetAttribute("maxHeight", maxHeight.ToString());
            xmlEmt.SetAttribute("cay", cay.ToString());
        }
        protected override void ReadAttribute(XmlNode objNode)
        {
            base.ReadAttribute(objNode);
            XmlElement xmlEmt;
            xmlEmt = (XmlElement)objNode;
            // A missing or unparsable attribute leaves the field at 0 through TryParse. cay is
            // read back as stored rather than recomputed.
            double.TryParse(xmlEmt.GetAttribute("maxRang"), out maxRang);
            double.TryParse(xmlEmt.GetAttribute("minRang"), out minRang);
            double.TryParse(xmlEmt.GetAttribute("maxHeight"), out maxHeight);
            double.TryParse(xmlEmt.GetAttribute("cay"), out cay);
            // A loaded bar reports its maximum as the value until SetValue runs; height is not
            // recalculated here.
            val =maxRang;
            
        }

        /// <summary>
        /// Copies the fields directly, bypassing the setters, so there is no range check and no cay
        /// recompute. dest must be a Zhzi or the cast throws.
        /// </summary>
        protected override void CopyAttr(ref TempeltItem dest)
        {
            base.CopyAttr(ref dest);
            Zhzi zhzi = (Zhzi)dest;
            zhzi.maxRang = maxRang;
             zhzi.minRang = minRang;
             zhzi.maxHeight = maxHeight ;
             zhzi.cay = cay ;
             zhzi.val=val;
        }
    }
    /// <summary>
    /// 综合类控件
    /// </summary>
    public class TempeltItemZF : TempeltItem
    {
        /// <summary>
        /// Pixel margin taken off the width of the percent label and the name label in CreateNew,
        /// and off every label in the width setter.
        /// </summary>
        const int sliper = 2;
        /// <summary>
        /// Format for the number label's text: a value of 42 shows as "42.00".
        /// </summary>
        public string m_numberLabelFormat = "0.00";

        /// <summary>
        /// These two flags are set by SetValueUpdateLabel and decide whether SetValue rewrites the
        /// number and percent texts.
        /// </summary>
        private bool m_valueUpdateNumber = true;
        private bool m_valueUpdatePercent = true;

        /// <summary>
        /// 创建新的ID
        /// </summary>
        private static int newcreateid = 0; 
        /// <summary>
        /// Every read increments a static counter shared by all instances, which gives default
        /// names such as Trend1 and Trend2.
        /// </summary>
        private int NewCreateId
        {
            get
            {
                newcreateid++;
                return newcreateid;
            }
        }

        /// <summary>
        /// Typed references to children that also sit in ChildItems; the properties and lookups
        /// below keep the two in step.
        /// </summary>
        TempeltItemtxt numberLabel; //数目标签显示当前值
        TempeltItemtxt percentLabel;    //百分比
        Zhzi zhzi;              //柱状图
        TempeltItemtxt nameLabel;   //标签名字

        /// <summary>
        /// Only 0 has a layout routine, so other values leave the children where they are.
        /// </summary>
        private int layouttype;
        /// <summary>
        /// Sets up the frame, colours and font only; the child items exist only after CreateNew.
        /// </summary>
        public TempeltItemZF(TempeltPanel tpanel) : base(tpanel)
        {
            type = TempeltItemType.tmpTrend;
            left = 0;
            top = 0;
            width = 200;
            height = 70;
            bfullbkColor = false;
            bkColor = Color.Gray;
            fColor = Color.White;
            strtxt = "Trend" + NewCreateId.ToString();
            fontname = "黑体";
            fontSize = 32;
            Alignment = StringAlignment.Near;
            LineAlignment = StringAlignment.Near;
        }
        public TempeltItemZF(TempeltPanel tpanel, int nWidth , int nHeight) : base(tpanel)
        {
            type = TempeltItemType.tmpTrend;
            left = 0;
            top = 0;
            width = nWidth;
            height = nHeight;
            bfullbkColor = false;
            bkColor = Color.Gray;
            fColor = Color.White;
            strtxt = "Trend" + NewCreateId.ToString();
            fontname = "黑体";
            fontSize = 32;
            Alignment = StringAlignment.Near;
            LineAlignment = StringAlignment.Near;
        }
        /// <summary>
        /// Order matters here. SupLayout fills clientRect first, which the widths read. Each
        /// label's height comes from the panel measuring its text. The bar is created before
        /// CountZhuziMaxHeightPix, which dereferences all four children.
        /// </summary>
        public void CreateNew()
        {
            // Drops any previous children so repeated calls don't accumulate them.
            ChildItems.Clear();
            SupLayout();
            numberLabel = new TempeltItemtxt(TPanel);
            numberLabel.nameid = "数目";
            numberLabel.bsys = bsys;
            numberLabel.EnableMoving = false;
            numberLabel.fColor = Color.White;
            numberLabel.strtxt = "100";
            numberLabel.LineAlignment = StringAlignment.Center;
            SizeF tsize = TPanel.MeasureString(numberLabel);
            numberLabel.width = clientRect.Width;
            numberLabel.height =(int) tsize.Height;
            
            percentLabel = new TempeltItemtxt(TPanel);
            percentLabel.nameid = "百分比";
            percentLabel.bsys = bsys;
            percentLabel.EnableMoving = false;
            percentLabel.fColor = Color.White;
            percentLabel.strtxt = "100%";
            percentLabel.LineAlignment = StringAlignment.Center;
            tsize = TPanel.MeasureString(percentLabel);
            percentLabel.width = Math.Max(0,  clientRect.Width -sliper);
            percentLabel.height = (int)tsize.Height;

            nameLabel = new TempeltItemtxt(TPanel);
            nameLabel.nameid = "柱状图标题";
            nameLabel.bsys = bsys;
            nameLabel.EnableMoving = false;
            nameLabel.LineAlignment = StringAlignment.Center;
            nameLabel.fColor = Color.White;
            nameLabel.strtxt = strtxt;
            nameLabel.fontSize = 15;
            nameLabel.EnableMoving = false;
            tsize = TPanel.MeasureString(nameLabel);
            nameLabel.width = Math.Max(0, clientRect.Width -sliper);
            // Fixed at 20 pixels; the measured size is not used for the name label.
            nameLabel.height = 20;

            zhzi = new Zhzi(TPanel);
            zhzi.nameid = "柱条";
            zhzi.bsys = bsys;
            zhzi.EnableMoving = false;
            zhzi.fColor = Color.CornflowerBlue;
            // Derives the bar's pixel budget from the label heights just set, before the range is
            // applied, so the range setters compute cay from it.
            CountZhuziMaxHeightPix();
            zhzi.MinRang = 0;
            zhzi.MaxRang = 100;
            // For example, with MaxHeight 40 on 0..100, cay is 0.4, so 1.0 gives height 0, which
            // becomes the 1-pixel minimum.
            zhzi.SetValue(1.0);
            zhzi.width = clientRect.Width - 10;

            // Hiding the percent label removes it from layout and painting, since both skip
            // invisible children.
            percentLabel.Visible = false;
            
            AddChiled(numberLabel);
            AddChiled(percentLabel);
            AddChiled(nameLabel);
            AddChiled(zhzi);
        }
        /// <summary>
        /// Example: client height 68, name label 20, number label 15 and percent label hidden give
        /// t = 20 + 2 + 2 + 15 = 39, so MaxHeight is 29. It returns 0 without changes if either the
        /// name or percent label is null; numberLabel and zhzi must also exist, because they are
        /// used without a check.
        /// </summary>
        protected int CountZhuziMaxHeightPix()
        {
            if(nameLabel == null || percentLabel == null)
            {
                return 0;
            }
            int t = 0;
            if(nameLabel.Visible )
            {
                t+=nameLabel.height;
            }
            // A 2-pixel gap is always counted, even when the name label is hidden.
            t += 2;
            if (percentLabel.Visible)
            {
                t += 2;
                t+= percentLabel.height;
            }
            if (numberLabel.Visible)
            {
                t += 2;
                t+=numberLabel.height;
            }
            // Clamped to 0, so an item too short for its labels gets a zero scale rather than a
            // negative one.
            zhzi.MaxHeight = Math.Max(0,clientRect.Height - t);
            return (int)zhzi.MaxHeight;
        }

        /// <summary>
        /// During an XML load, rebinds the typed fields by nameid. Labels get Near alignment and no
        /// format flags, replacing the Center set by CreateNew. A child with any other nameid stays
        /// only in ChildItems.
        /// </summary>
        protected override TempeltItem  CreateChiled(XMLClass.XMLFile xmlfile, XmlNode xmlNode)
        {
            TempeltItem item = base.CreateChiled(xmlfile, xmlNode);
            if (item != null)
            {
                if (item.nameid == "数目")
                {
                    numberLabel = (TempeltItemtxt)item;
                    numberLabel.LineAlignment = StringAlignment.Near;
                    numberLabel.FormatFlags = 0;
                }
                else if (item.nameid == "百分比")
                {
                    percentLabel = (TempeltItemtxt)item;
                    percentLabel.LineAlignment = StringAlignment.Near;
                    percentLabel.FormatFlags = 0;
                }
                else if (item.nameid == "柱条")
                {
                    zhzi = (Zhzi)item;
                }
                else if (item.nameid == "柱状图标题")
                {
                    nameLabel = (TempeltItemtxt)item;
                    nameLabel.LineAlignment = StringAlignment.Near;
                    nameLabel.FormatFlags = 0;
                }
            }
            return item;
        }


        /// <summary>
        /// Writes wndRect directly instead of going through the base setter. It resizes the three
        /// labels to the new width minus sliper, at least 1. The bar's width and clientRect stay as
        /// they are until the next SupLayout.
        /// </summary>
        public override int width { 
            get 
            {
                return wndRect.Width;
            }
            set
            {
                wndRect.Width = value;
                if (numberLabel != null)
                {
                    numberLabel.width = Math.Max(1, value-sliper);
                }    
                if (PercentLabel != null)
                {
                    PercentLabel.width = Math.Max(1, value - sliper);
                }
                if (nameLabel != null)
                {
                    nameLabel.width = Math.Max(1,value-sliper);
                }
            }
        }
        /// <summary>
        /// After the base resize, the bar's pixel budget is recomputed and the current value is
        /// reapplied. That way the bar rescales: if MaxHeight doubles, the bar's height roughly
        /// doubles.
        /// </summary>
        public override int height
        {
            get
            {
                return base.height;
            }
            set
            {
                base.height = value;
                CountZhuziMaxHeightPix();
                if (zhzi!=null)
                {
                    SetValue(zhzi.Value);
                }
            }
        }
        /// <summary>
        /// 总数目
        /// </summary>
        public TempeltItemtxt NumberLabel
        {
            get
            {
                return numberLabel;
            }
            // Swaps the child in ChildItems so the field and the list agree. A replacement needs
            // the matching nameid, or a later load or clone will not bind it.
            set
            {
                if (numberLabel != null)
                {
                    ChildItems.Remove(numberLabel);
                }
                numberLabel = value;
                ChildItems.Add(numberLabel);
            }
        }
        /// <summary>
        /// 百分比
        /// </summary>
        public TempeltItemtxt PercentLabel
        {
            get
            {
                return percentLabel;
            }
            set
            {
                if (percentLabel != null)
                {
                    ChildItems.Remove(percentLabel);
                }
                percentLabel = value;
                ChildItems.Add(percentLabel);
            }
        }
        /// <summary>
        /// 柱子
        /// </summary>
        public Zhzi Zhuzi { get { return zhzi; } set { if (zhzi != null) { ChildItems.Remove(zhzi); } zhzi = value; ChildItems.Add(zhzi); } }

        /// <summary>
        /// 设置更新数目和百分比
        /// </summary>
        /// <param name="number"></param>
        /// <param name="percent"></param>
        public void SetValueUpdateLabel(bool number, bool percent)
        {
            m_valueUpdateNumber = number;
            m_valueUpdatePercent = percent;
        }
        /// <summary>
        /// zhzi must exist. Example: on range 0..100, 130 is clamped to 100, the number label shows
        /// "100.00" and the percent label "100%".
        /// </summary>
        public override void SetValue(double value)
        {

            if (value > zhzi.MaxRang)
            {
                value = zhzi.MaxRang;
            }
            else if (value < zhzi.MinRang)
            {
                value = zhzi.MinRang;
            }
            zhzi.SetValue(value);
            if (m_valueUpdateNumber)
            {

                if (numberLabel != null)
                {
                    numberLabel.SetValue(value.ToString(m_numberLabelFormat));
                }
            }
            if (m_valueUpdatePercent)
            {
                if (percentLabel != null)
                {
                    // The percent is not formatted: value 1 on range 0..3 shows as
                    // "33.3333333333333%".
                    percentLabel.SetValue(zhzi.GetPercentInt().ToString() + "%");
                }
            }
            // The bar's height has changed, so the labels stacked above it must move.
            SupLayoutChiled();
        }
        public override void SetValue(int value)
        {
            // An int goes through float into the double overload.
            SetValue((float)value);
        }
        /// <summary>
        /// When parsing fails, a message box is shown and d keeps TryParse's 0. That 0 is then set,
        /// after clamping to the range.
        /// </summary>
        public override void SetValue(string value)
        {
            float d;
            if (!float.TryParse(value, out d))
            {
                MessageBox.Show("柱状图分数设置错误");
            }
            SetValue((double)d);
        }
        /// <summary>
        /// Returns the bar's value in default ToString form, or "0" when there is no bar.
        /// </summary>
        public override string GetValue()
        {
            if (zhzi != null)
            {
                return Zhuzi.Value.ToString();
            }
            return "0";
        }
        public double GetZhuziValue()
        {
            if (zhzi != null)
            {
                return Zhuzi.Value;
            }
            return 0;
        }
        public TempeltItemtxt NameLabel
        {
            get 
            {
                return nameLabel;
            }
            set
            {
                if (nameLabel != null)
                {
                    ChildItems.Remove(nameLabel);
                }
                nameLabel = value;
                ChildItems.Add(nameLabel);
            }
        }
        /// <summary>
        /// The client area is the frame inset by 1 pixel on each side: a wndRect of 0,0,200,70
        /// gives 1,1,198,68.
        /// </summary>
        public override void SupLayout()
        {
                clientRect = wndRect;
                clientRect.Inflate(-1, -1);
            SupLayoutChiled();
        }
        protected override void SupLayoutChiled()
        {
            if (layouttype == 0)//标准模式(标签、柱子、数目、百分比)
            {
                SupLayoutChiled0();
            }
        }
        /// <summary>
        /// Stacks the children from the bottom up: name label, bar, number label, then percent
        /// label. Each is centred horizontally with a 1-pixel gap between them. Null or hidden
        /// children are skipped and take no space. Example: with bottom 69 and a 20-pixel name
        /// label, its top is 49 and the bar's bottom edge is 48.
        /// </summary>
        protected void SupLayoutChiled0()
        {
            int bottem = clientRect.Bottom;
            if (nameLabel != null&& nameLabel.Visible )
            {
                // Centring: client left 1, width 198 and a label width of 196 give left 2.
                nameLabel.left = clientRect.Left + (clientRect.Width - nameLabel.width) / 2;
                nameLabel.top = bottem - nameLabel.height;
                nameLabel.SupLayout();
                bottem = nameLabel.top;
                bottem -= 1;
            }

            if (zhzi != null&& zhzi.Visible )
            {
                zhzi.left = clientRect.Left + (clientRect.Width - zhzi.width) / 2;
                zhzi.top = bottem - zhzi.height;
                zhzi.SupLayout();
                bottem = zhzi.top;
                bottem -= 1;
            }
            if (numberLabel != null && numberLabel.Visible)
            {
                numberLabel.left = clientRect.Left + (clientRect.Width - numberLabel.width)/2;
                numberLabel.top = bottem-numberLabel.height;
                numberLabel.SupLayout();
                bottem  = numberLabel.top;
                bottem -= 1;
            }

            if (percentLabel != null && percentLabel.Visible)
            {
                percentLabel.left = clientRect.Left + (clientRect.Width - percentLabel.width) / 2;
                percentLabel.top = bottem - percentLabel.height;
                percentLabel.SupLayout();
                bottem  = percentLabel.top;
                bottem -= 1;
            }
        }
        protected override void Draw(Graphics g,Rectangle rect)
        {
            base.Draw(g, rect);
        }
        /// <summary>
        /// Paints only the four known children, in this fixed order, each clipped to parentRect;
        /// the name label is painted last, so it is drawn over any overlap.
        /// </summary>
        protected override void DrawChiled(Graphics g, Rectangle parentRect)
        {
            if (numberLabel != null && numberLabel.Visible)
            {
                numberLabel.PaintClip(g, parentRect);
            }
            if (percentLabel != null && percentLabel.Visible)
            {
                percentLabel.PaintClip(g, parentRect);
            }
            if (zhzi != null && zhzi.Visible)
            {
                zhzi.PaintClip(g, parentRect);
            }
            if (nameLabel != null && nameLabel.Visible)
            {
                nameLabel.PaintClip(g, parentRect);
            }
        }
        protected override void WriteAttribute(XmlNode objNode)
        {
            base.WriteAttribute(objNode);
            XmlElement xmlEmt;
            xmlEmt = (XmlElement)objNode;
            xmlEmt.SetAttribute("layouttype", layouttype.ToString());
        }
        protected override void ReadAttribute(XmlNode objNode)
        {
            base.ReadAttribute(objNode);
            XmlElement xmlEmt;
            xmlEmt = (XmlElement)objNode;
            // A missing or non-numeric attribute leaves layouttype 0, the standard layout.
            int.TryParse(xmlEmt.GetAttribute("layouttype"), out layouttype);
        }

        /// <summary>
        /// Only layouttype is added on top of the base copy; dest must be a TempeltItemZF.
        /// </summary>
        protected override void CopyAttr(ref TempeltItem dest)
        {
            base.CopyAttr(ref dest);
            TempeltItemZF temp = (TempeltItemZF)dest;
            temp.layouttype = layouttype;
        }

        /// <summary>
        /// After the base call has filled dest's ChildItems, this rebinds dest's typed fields by
        /// nameid. They then point at dest's own children rather than at whatever references they
        /// held before.
        /// </summary>
        protected override void ConleChiled(ref TempeltItem dest)
        {
            base.ConleChiled(ref dest);
            TempeltItemZF temp = (TempeltItemZF)dest;
            for (int i = 0; i < temp.ChildItems.Count; i++)
            {
                TempeltItem item=temp.ChildItems[i];
                if (item != null)
                {
                    if (item.nameid == "数目")
                    {
                        temp.numberLabel = (TempeltItemtxt)item;
                    }
                    else if (item.nameid == "百分比")
                    {
                        temp.percentLabel = (TempeltItemtxt)item;
                    }
                    else if (item.nameid == "柱条")
                    {
                        temp.zhzi = (Zhzi)item;
                    }
                    else if (item.nameid == "柱状图标题")
                    {
                        temp.nameLabel = (TempeltItemtxt)item;
                    }
                }
            }
        }

    }
}

/*
 * Base type for a tree of template items drawn on a TempeltPanel. Each item has an outer rectangle
 * (wndRect), a client rectangle, a list of children, text and font settings, and a background
 * colour or image. Painting goes from Paint or PaintClip through DrawBk, Draw and DrawChiled, and
 * each child is painted clipped to its parent's rectangle; a frame is added when the panel's Selid
 * equals the item's id or bdrawFrm is set. WriteXml saves the tree as nested "tpl" elements, and
 * ReadXml rebuilds it through TempeltItemFactory using each element's "type" attribute before
 * laying it out. Conle makes a deep copy through the same factory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using XMLClass;
using System.Xml;
using System.Drawing.Drawing2D;
using System.IO;

namespace Templet
{
    /// <summary>
    /// WINDOWS 模板基类
    /// </summary>
    public class TempeltItem
    {
        /// <summary>
        /// 名字
        /// </summary>
        public string nameid = string.Empty;
        /// <summary>
        /// 值 用于记录
        /// </summary>
        public object ValuesObj;
        /// <summary>
        /// 获取自动加ID
        /// </summary>
        /// <returns></returns>
        public static int GetAutoIncreaseId()
        {
            // The counter is static and shared by every item, and it is incremented before being
            // returned, so the first id is 1. Ids are neither written to nor read from XML, so a
            // reloaded tree gets new ones.
            autoIncreaseid++;
            return autoIncreaseid;
        }
        public static int SortByNameidAsc(TempeltItem obj1, TempeltItem obj2)
        {
            // string.Compare is culture-sensitive; its result is clamped to -1, 0 or 1, so this
            // can be passed to List.Sort as a Comparison.
            int r = string.Compare(obj1.nameid, obj2.nameid);
            if (r > 0)
                r = 1;
            else if (r < 0)
                r = -1;
            return r;
        }
        private static int autoIncreaseid = 0;
        /// <summary>
        /// 唯一ID
        /// </summary>
        protected int id;
        /// <summary>
        /// 模板类型
        /// </summary>
        public TempeltItemType type;
        /// <summary>
        /// 是否为系统模板
        /// </summary>
        public bool bsys = false;
        /// <summary>
        /// 模板是否可见
        /// </summary>
        protected bool visible = true;
        /// <summary>
        /// 是否能移动
        /// </summary>
        public bool EnableMoving = true;
        /// <summary>
        /// 窗口矩形
        /// </summary>
        protected Rectangle wndRect = new Rectangle();
        /// <summary>
        /// 客户区矩形
        /// </summary>
        protected Rectangle clientRect = new Rectangle();
        /// <summary>
        /// 1表示显示 边框; 2表示显示 箭头
        /// </summary>
        public int tmpFrmStyle = 0;
        //边框颜色
        public Color frmColor = SystemColors.ButtonFace;
        /// <summary>
        /// 是否显示边框模板的边框
        /// </summary>
        public bool bdrawFrm = false;
        /// <summary>
        /// A hidden item is not painted, and HitTest skips both it and its children.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
            }
        }
        /// <summary>
        /// left, top, width and height edit wndRect only; clientRect keeps its old value until
        /// SupLayout runs.
        /// </summary>
        public int left
        {
            get { return wndRect.X; }
            set { wndRect.X = value; }
        }
        public int top
        {
            get { return wndRect.Y; }
            set { wndRect.Y = value; }
        }
        public virtual int width
        {
            get { return wndRect.Width; }
            set { wndRect.Width = value; }
        }
        public virtual int height
        {
            get { return wndRect.Height; }
            set { wndRect.Height = value; }
        }
        /// <summary>
        /// 偏移
        /// </summary>
        /// <param name="cx"></param>
        /// <param name="cy"></param>
        public void Offset(int cx, int cy)
        {
            // Moves both rectangles and, recursively, every child by the same amount;
            // Offset(10,-5) moves an item at (20,30) to (30,25), and its children with it.
            wndRect.Offset(cx, cy);
            clientRect.Offset(cx, cy);
            for (int i = 0; i < ChildItems.Count; i++)
            {
                ChildItems[i].Offset(cx, cy);
            }
        }
        /// <summary>
        /// 模板背景色
        /// </summary>
        public Color bkColor = Color.White;
        /// <summary>
        /// 是否全体绘制背景
        /// </summary>
        public bool bfullbkColor = false;
        /// <summary>
        /// 背景图
        /// </summary>
        private string bkImageFile = "";
        /// <summary>
        /// 背景图文件
        /// </summary>
        public string BkImageFile
        {
            // A value with ':' as its second character, such as a drive path, is returned as is.
            // Any other non-empty name is resolved under StartupPath\sys\syspicture. The resolving
            // here matters because ReadAttribute and CopyAttr write the field directly, so a bare
            // name read from XML is resolved only when read back through this property.
            get
            {
                if (string.IsNullOrEmpty(bkImageFile))
                {
                    return bkImageFile;
                }
                if (bkImageFile.IndexOf(':') == 1)
                {
                    return bkImageFile;
                }
                string bkfile = Path.Combine(Application.StartupPath, "sys", "syspicture", bkImageFile);
                return bkfile;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    bkImageFile = "";
                }
                else if (value.IndexOf(':') == 1)
                    bkImageFile = value;
                else
                {
                    // Example: "a.png" is stored as StartupPath\sys\syspicture\a.png, while
                    // "D:\img\a.png" is kept unchanged.
                    bkImageFile = Path.Combine(Application.StartupPath, "sys", "syspicture", value);
                }
                // Setting the file through this setter is the only path that drops the cached
                // texture brush and makes the next DrawBk load the image again.
                bCheckDrawBkImage = true;
                if (bkBrush != null)
                {
                    bkBrush.Dispose();
                    bkBrush = null;
                }
            }
        }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color fColor = Color.Black;
        /// <summary>
        /// 显示文本
        /// </summary>
        public string strtxt = "文本模板";
        /// <summary>
        /// 字体名
        /// </summary>
        public string fontname = "黑体";
        /// <summary>
        /// 字体大小
        /// </summary>
        public float fontSize = 32;
        /// <summary>
        /// 字体是否粗体
        /// </summary>
        public System.Drawing.FontStyle fBold = System.Drawing.FontStyle.Regular;
        /// <summary>
        /// 字体是否斜体
        /// </summary>
        public System.Drawing.FontStyle fItalic = System.Drawing.FontStyle.Regular;
        /// <summary>
        /// 字体是否下划线
        /// </summary>
        public System.Drawing.FontStyle fUnderline = System.Drawing.FontStyle.Regular;
        /// <summary>
        /// 对齐方式
        /// </summary>
        public System.Drawing.StringAlignment Alignment = System.Drawing.StringAlignment.Center;
        /// <summary>
        /// 对齐方式
        /// </summary>
        public System.Drawing.StringAlignment LineAlignment = System.Drawing.StringAlignment.Center;
        /// <summary>
        /// 文本格式标志
        /// </summary>
        public System.Drawing.StringFormatFlags FormatFlags = System.Drawing.StringFormatFlags.NoWrap;

        /// <summary>
        /// 标识选择的边框颜色
        /// </summary>
        protected Color selFrmColor = Color.Red;
        /// <summary>
        /// 子窗口
        /// </summary>
        protected List<TempeltItem> ChildItems = new List<TempeltItem>();
        /// <summary>
        /// 对象在父对象中的 索引 位置
        /// </summary>
        private int childidx = -1;
        /// <summary>
        /// 所属模板面板
        /// </summary>
        protected TempeltPanel TPanel;
        /// <summary>
        /// 父窗口
        /// </summary>
        protected TempeltItem parent;
        /// <summary>
        /// 背景图画刷
        /// </summary>
        private TextureBrush bkBrush = null;
        /// <summary>
        /// 是否需要重新绘制背景图
        /// </summary>
        private bool bCheckDrawBkImage = true;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tpanel"></param>
        public TempeltItem(TempeltPanel tpanel)
        {
            TPanel = tpanel;
            // Each new item, including one made by the factory during ReadXml or Conle, takes the
            // next id from the shared counter.
            id = TempeltItem.GetAutoIncreaseId();
        }
        /// <summary>
        /// 是否是当前选择
        /// </summary>
        /// <returns></returns>
        public bool IsSelect()
        {
            // An item without a panel is never reported as selected.
            if (TPanel == null)
                return false;
            return TPanel.Selid == id;
        }
        /// <summary>
        /// 获取ID
        /// </summary>
        /// <returns></returns>
        public int ID
        {
            get { return id; }
        }
        /// <summary>
        /// 获取父窗口
        /// </summary>
        /// <returns></returns>
        public TempeltItem Parent
        {
            get { return parent; }
        }
        /// <summary>
        /// 获取子对象中的位置
        /// </summary>
        public int Childdidx
        {
            get { return childidx; }
        }
       /// <summary>
        /// 增加一个子窗口
        /// </summary>
        /// <param name="chiled"></param>
        /// <returns></returns>
        public virtual bool AddChiled(TempeltItem chiled)
        {
            // A child that already belongs to some item is refused, as is one whose nameid matches
            // an existing child's. An empty nameid never matches, because FindChiled returns null
            // for it, so unnamed children are always accepted. childidx is set to the position the
            // child takes in the list.
            if (chiled.parent != null)
                return false;
            if (this.FindChiled(chiled.nameid) != null)
            {//存在相同的子，不能增加
                return false;
            }
            chiled.parent = this;
            chiled.childidx = this.ChildItems.Count;
            this.ChildItems.Add(chiled);
            return true;
        }
        /// <summary>
        /// 删除一个子窗口
        /// </summary>
        /// <param name="id"></param>
        public void RemoveChiled(int id)
        {
            // Only the first child with this id is removed. Children after it have childidx
            // reduced by one, so childidx keeps matching the list index; for example, removing
            // index 1 of four turns indexes 2 and 3 into 1 and 2.
            int idx = -1;
            for (int i = 0; i < ChildItems.Count; i++)
            {
                if (ChildItems[i].id == id)
                {
                    idx = i;
                    break;
                }
            }
            if (idx >= 0)
            {
                //修改子对象中的索引位置
                for (int n = idx + 1; n < ChildItems.Count; n++)
                {
                    this.ChildItems[n].childidx--;
                }
                ChildItems.RemoveAt(idx);
            }
        }
        /// <summary>
        /// 删除一个子窗口
        /// </summary>
        /// <param name="namieid"></param>
        public void RemoveChiled(string namieid)
        {
            // Same as removal by id, but matching on nameid; only the first match is removed.
            int idx = -1;
            for (int i = 0; i < ChildItems.Count; i++)
            {
                if (ChildItems[i].nameid == namieid)
                {
                    idx = i;
                    break;
                }
            }
            if (idx >= 0)
            {
                //修改子对象中的索引位置
                for (int n = idx + 1; n < ChildItems.Count; n++)
                {
                    ChildItems[n].childidx--;
                }
                ChildItems.RemoveAt(idx);
            }
        }
        /// <summary>
        /// 获取子对象集合
        /// </summary>
        public List<TempeltItem> GetChildItems
        {
            // This returns the live list, so adding to or removing from it directly bypasses the
            // parent and childidx bookkeeping done by AddChiled and RemoveChiled.
            get { return this.ChildItems; }
        }
        /// <summary>
        /// 查找子
        /// </summary>
        /// <param name="nameid"></param>
        /// <returns></returns>
        public TempeltItem FindChiled(string nameid)
        {
            // A null or empty name returns null without searching, which is why unnamed children
            // never count as duplicates in AddChiled.
            if (string.IsNullOrEmpty(nameid))
                return null;
            for (int i = 0; i < ChildItems.Count; i++)
            {
                if(ChildItems[i].nameid==nameid)
                    return ChildItems[i];
            }
            return null;
        }
        /// <summary>
        /// 获取窗口矩形
        /// </summary>
        /// <returns></returns>
        public Rectangle  WndRect
        {
            get
            {
                return wndRect;
            }
        }
        /// <summary>
        /// 获取客户区矩形
        /// </summary>
        /// <returns></returns>
        public Rectangle ClientRect
        {
            get { return clientRect; }
        }
        /// <summary>
        /// 布局
        /// </summary>
        public virtual void SupLayout()
        {
            // In the base class the client area is the whole window rectangle. Children are laid
            // out after this item, so an override that narrows clientRect first also affects them.
            clientRect = wndRect;

            SupLayoutChiled();
        }
        /// <summary>
        /// 布局
        /// </summary>
        protected virtual void SupLayoutChiled()
        {
            for (int iz = 0; iz < ChildItems.Count; iz++)
            {
                ChildItems[iz].SupLayout();
            }
        }
        /// <summary>
        /// 更新父窗口 的布局
        /// </summary>
        public virtual void Layout()
        {
            ///如果不能移动， 则更新父窗口
            if (!this.EnableMoving && this.Parent != null)
            {
                // A fixed item does not lay itself out; it asks its parent, whose SupLayoutChiled
                // reaches this item again. If the parent is fixed too, the request keeps climbing.
                Parent.Layout();
                return;
            }
            SupLayout();
        }


        /// <summary>
        /// 判断鼠标位置
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public virtual TempeltItem HitTest(Point point)
        {
            TempeltItem hitItem = null;
            // Children are tested from last to first, the reverse of their paint order, so the one
            // drawn on top wins. A child lying outside its parent's wndRect can never be hit,
            // because the parent's test fails first. When no child is hit, the item itself is
            // returned.
            if (this.wndRect.Contains(point) && Visible)
            {
                //判断子窗口
                for (int i = ChildItems.Count - 1; i >= 0; i--)
                {
                    hitItem = ChildItems[i].HitTest(point);
                    if (hitItem != null)
                        return hitItem;
                }
                return this;
            }
            return null;
        }
        /// <summary>
        /// 抹掉
        /// </summary>
        public void Earse()
        {
            // Copies the panel's saved bitmap into gmem over this item's rectangle; nothing is
            // drawn when the panel has no saved bitmap.
            if(this.TPanel.panelbmp!=null)
                 TPanel.gmem.DrawImage(this.TPanel.panelbmp, left, top, width, height);
        }
        #region 绘图相关函数
        /// <summary>
        /// 绘制到 内存绘图缓冲
        /// </summary>
        public virtual void Paint()
        {
            // The background is filled only when bfullbkColor is set. Content is drawn into
            // clientRect and children are clipped to this wndRect. The frame comes last so it
            // stays visible, and the selection colour takes precedence over the plain frame.
            if (Visible)
            {
                if (bfullbkColor)
                {
                    DrawBk(TPanel.gmem, wndRect);
                }
                Rectangle clt = clientRect;
                Draw(TPanel.gmem, clt);
                DrawChiled(TPanel.gmem,wndRect);
                if (TPanel.Selid == this.id)
                {
                    DrawSelFrm(TPanel.gmem, wndRect, selFrmColor);

                }
                else if (bdrawFrm)
                {
                    DrawSelFrm(TPanel.gmem, wndRect, frmColor);
                }
            }
        }
        /// <summary>
        /// 绘制到 指定的的绘图缓冲 内存绘图缓冲
        /// </summary>
        public virtual void PaintClip(Graphics g, Rectangle cliprect)
        {
            if (Visible)
            {
                // The current clip is saved as a rectangle and put back afterwards. SetClip
                // replaces the clip instead of intersecting it, so each level clips only to the
                // rectangle its parent passes in.
                RectangleF oldr = g.ClipBounds;
                g.SetClip(cliprect);
                if (bfullbkColor)
                {
                    DrawBk(g, wndRect);
                }
                Rectangle clt = clientRect;
                Draw(g, clt);
                DrawChiled(g,wndRect);
                if (TPanel.Selid == this.id)
                {
                    DrawSelFrm(g, wndRect, selFrmColor);
                }
                else if (bdrawFrm)
                {
                    DrawSelFrm(g, wndRect, frmColor);
                }
                g.SetClip(oldr);
            }
        }

        /// <summary>
        /// Passed as the abort callback that GetThumbnailImage requires.
        /// </summary>
        private static bool IsTrue()
        {
            return true;
        }
        /// <summary>
        /// 绘制模板背景
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        protected virtual void DrawBk(Graphics g, Rectangle rect)
        {
            //绘图背景图
            if (bCheckDrawBkImage)
            {
                // The image is loaded only while the flag is set, and it is scaled to the
                // rectangle's size at that moment. The flag is cleared even when the file is
                // missing, so neither a missing file nor a later size change is checked again
                // until BkImageFile is set.
                if (File.Exists(BkImageFile))
                {
                    Image img = Image.FromFile(BkImageFile);
                    Image img2 = img.GetThumbnailImage(rect.Width, rect.Height, new Image.GetThumbnailImageAbort(IsTrue), IntPtr.Zero);
                    // The loaded image and the thumbnail are disposed as soon as they have been
                    // used.
                    img.Dispose();
                    bkBrush = new TextureBrush(img2);
                    img2.Dispose();
                }
                bCheckDrawBkImage = false;
            }
            if (bkBrush != null)
            {

                g.FillRectangle(bkBrush, rect);
            }
            else
                g.FillRectangle(new SolidBrush(bkColor), rect);
        }
        /// <summary>
        /// 绘制模板内容
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        protected virtual void Draw(Graphics g, Rectangle rect)
        {

        }
        /// <summary>
        /// 绘制自身的子窗口集合
        /// </summary>
        /// <param name="g"></param>
        /// <param name="parentRect"></param>
        protected virtual void DrawChiled(Graphics g, Rectangle parentRect)
        {
            //绘制子窗口
            foreach (TempeltItem te in ChildItems)
            {
              // Children are painted in list order, each clipped to this item's wndRect, so later
              // children cover earlier ones.
              te.PaintClip(g, parentRect);
            }
        }
        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="g"></param>
        protected virtual void DrawSelFrm(Graphics g, Rectangle rect, System.Drawing.Color clr)
        {
            // The frame is drawn with a one-pixel pen in the given colour along the rectangle's
            // outline.
            Pen fpen = new Pen(clr);
            fpen.Width = 1;
            g.DrawRectangle(fpen, rect.X, rect.Y, rect.Width, rect.Height);
        }
        #endregion
        #region XML生成相关的函数
        /// <summary>
        /// 生成XML
        /// </summary>
        /// <param name="xmlfile"></param>
        /// <param name="objParentNode"></param>
        public virtual void WriteXml(XMLClass.XMLFile xmlfile, System.Xml.XmlNode objParentNode)
        {
            System.Xml.XmlNode objNode;
            // A "tpl" node is inserted under the parent node and receives this item's attributes.
            // Children are then written into it recursively, in list order, which gives the
            // nesting that ReadXml reads back.
            objNode = xmlfile.InsertNode(objParentNode, "tpl");
            this.WriteAttribute(objNode);
            for (int i = 0; i < this.ChildItems.Count; i++)
            {
                TempeltItem chitem = this.ChildItems[i];
                chitem.WriteXml(xmlfile, objNode);
            }
        }
        /// <summary>
        /// 创建一个子对象
        /// </summary>
        /// <param name="xmlfile"></param>
        /// <param name="xmlNode"></param>
        protected virtual TempeltItem CreateChiled(XMLFile xmlfile, System.Xml.XmlNode xmlNode)
        {
            XmlElement xel = (XmlElement)xmlNode;
            TempeltItemType tpe;
            // An unrecognised "type" value returns null, and ReadXml then skips that element. A
            // recognised one is created by the factory and reads its own attributes and children.
            if (TempeltItemFactory.TempeltItemTypePaser(xel.GetAttribute("type"), out tpe))
            {
                TempeltItem item = TempeltItemFactory.Create(TPanel, tpe);
                item.ReadXml(xmlfile, xmlNode);
                return item;
            }
            return null;
        }
        #endregion
        #region 取得值或赋值
        /// <summary>
        /// The value is kept as the display text; numbers are converted with ToString, so the
        /// current culture sets their format.
        /// </summary>
        public virtual string GetValue()
        {
            return strtxt;
        }
        public virtual void SetValue(string sval)
        {
            strtxt = sval;
        }
        public virtual void SetValue(Int32 nVal)
        {
            strtxt = nVal.ToString();
        }
        public virtual void SetValue(double nVal)
        {
            strtxt = nVal.ToString();
        }

        #endregion
        #region 从 XML 读取
        /// <summary>
        /// 根据XML 文件 进行初始化
        /// </summary>
        /// <param name="xmlfile"></param>
        /// <param name="objNode"></param>
        public virtual void ReadXml(XMLClass.XMLFile xmlfile, System.Xml.XmlNode objNode)
        {
            // Attributes are read before the children are added. SelectNodes("tpl") on the node
            // returns only direct child elements; deeper levels are read by each child's own
            // ReadXml. A child rejected by AddChiled, for example a duplicate nameid, is silently
            // dropped. Layout runs once all children are present.
            ReadAttribute(objNode);
            System.Xml.XmlNodeList xnl = objNode.SelectNodes("tpl");
            for (int i = 0; i < xnl.Count; i++)
            {
                System.Xml.XmlNode child = xnl.Item(i);
                TempeltItem chiled = CreateChiled(xmlfile, child);
                if (chiled != null)
                    AddChiled(chiled);
            }
            Layout();
        }
        /// <summary>
        /// 将属性写入到 XML 节点中
        /// </summary>
        /// <param name="objNode"></param>
        protected virtual void WriteAttribute(System.Xml.XmlNode objNode)
        {
            // Colours are stored as ARGB integers, enums as their integer values and booleans as
            // "True" or "False". These are the forms ReadAttribute parses back.
            System.Xml.XmlElement xel = (XmlElement)objNode;
            xel.SetAttribute("nameid", this.nameid);
            xel.SetAttribute("type", TempeltItemTypeName.Of(this.type));
            xel.SetAttribute("bsys", this.bsys.ToString());
            
            xel.SetAttribute("visible", this.visible.ToString());
            xel.SetAttribute("EnableMoving", this.EnableMoving.ToString());
            xel.SetAttribute("left", this.left.ToString());
            xel.SetAttribute("top", this.top.ToString());
            xel.SetAttribute("width", this.width.ToString());
            xel.SetAttribute("height", this.height.ToString());
            xel.SetAttribute("bfullbkColor", this.bfullbkColor.ToString());
            xel.SetAttribute("bkColor", this.bkColor.ToArgb().ToString());
            // The stored field is written, which after a set through BkImageFile is already the
            // full resolved path.
            xel.SetAttribute("bkImageFile", this.bkImageFile);
            xel.SetAttribute("fColor", this.fColor.ToArgb().ToString());
            xel.SetAttribute("strtxt", this.strtxt);
            xel.SetAttribute("fontname", this.fontname);
            xel.SetAttribute("fontSize", this.fontSize.ToString());
            xel.SetAttribute("fBold", ((int)this.fBold).ToString());
            xel.SetAttribute("fItalic", ((int)this.fItalic).ToString());
            xel.SetAttribute("fUnderline", ((int)this.fUnderline).ToString());

            xel.SetAttribute("Alignment", ((int)this.Alignment).ToString());
            xel.SetAttribute("LineAlignment", ((int)this.LineAlignment).ToString());
            xel.SetAttribute("selFrmColor",this.selFrmColor.ToArgb().ToString());
            xel.SetAttribute("tmpFrmStyle", this.tmpFrmStyle.ToString());
            xel.SetAttribute("frmColor", this.frmColor.ToArgb().ToString());
            xel.SetAttribute("bdrawFrm", this.bdrawFrm.ToString());
        }
        /// <summary>
        /// 由 xml 节点中读出属性
        /// </summary>
        /// <param name="objNode"></param>
        protected virtual void ReadAttribute(System.Xml.XmlNode objNode)
        {
            // Each TryParse that fails leaves 0 or false. A missing "visible" therefore hides the
            // item, a missing width gives 0, and a missing colour becomes FromArgb(0), which is
            // fully transparent. The shared variable a is overwritten by each call, so no value
            // carries over from the previous attribute.
            XmlElement xel = (XmlElement)objNode;
            try
            {
                this.nameid = xel.GetAttribute("nameid");
                // The type read from XML replaces the type the factory set when it created this
                // item.
                TempeltItemFactory.TempeltItemTypePaser(xel.GetAttribute("type"), out this.type);
                bool.TryParse(xel.GetAttribute("bsys"), out this.bsys);
                int a=0;
                bool.TryParse(xel.GetAttribute("visible"), out this.visible);
                bool.TryParse(xel.GetAttribute("EnableMoving"), out this.EnableMoving);
                int.TryParse(xel.GetAttribute("left"), out a);
                left = a;
                int.TryParse(xel.GetAttribute("top"), out a);
                top = a;
                int.TryParse(xel.GetAttribute("width"), out a);
                width = a;
                int.TryParse(xel.GetAttribute("height"), out a);
                height = a;
                bool.TryParse(xel.GetAttribute("bfullbkColor"), out this.bfullbkColor);
                int.TryParse(xel.GetAttribute("bkColor"), out a);
                this.bkColor = System.Drawing.Color.FromArgb(a);
                this.bkImageFile = xel.GetAttribute("bkImageFile");
                int.TryParse(xel.GetAttribute("fColor"), out a);
                this.fColor = System.Drawing.Color.FromArgb(a);
                this.strtxt = xel.GetAttribute("strtxt");
                this.fontname = xel.GetAttribute("fontname");
                // The font size is parsed with the current culture, the same culture ToString used
                // when writing it.
                float.TryParse(xel.GetAttribute("fontSize"), out this.fontSize);
                int.TryParse(xel.GetAttribute("fBold"), out a);
                this.fBold = (System.Drawing.FontStyle)a;
                int.TryParse(xel.GetAttribute("fItalic"), out a);
                this.fItalic = (System.Drawing.FontStyle)a;
                int.TryParse(xel.GetAttribute("fUnderline"), out a);
                this.fUnderline = (System.Drawing.FontStyle)a;
                int.TryParse(xel.GetAttribute("Alignment"), out a);
                this.Alignment = (System.Drawing.StringAlignment)a;
                int.TryParse(xel.GetAttribute("LineAlignment"),out a);
                this.LineAlignment = (System.Drawing.StringAlignment)a;
                int.TryParse(xel.GetAttribute("selFrmColor"), out a);
                this.selFrmColor = System.Drawing.Color.FromArgb(a);
                int.TryParse(xel.GetAttribute("tmpFrmStyle"), out this.tmpFrmStyle);
                int.TryParse(xel.GetAttribute("frmColor"), out a);
                this.frmColor= System.Drawing.Color.FromArgb(a);
                bool.TryParse(xel.GetAttribute("bdrawFrm"), out this.bdrawFrm);
            }
            catch
            {
                // An exception inside the block shows this message and keeps every field assigned
                // before the failure.
                MessageBox.Show("xml read attribute error");
            }
        }
        #endregion
        
        #region 复制
        /// <summary>
        /// 复制属性
        /// </summary>
        /// <param name="dest"></param>
        protected virtual void CopyAttr(ref TempeltItem dest)
        {
            // Both items must already be of the same type, or ApplicationException is thrown. dest
            // keeps its own id, parent and children; ConleChiled copies the children.
            if (dest.type != this.type)
            {
                throw new System.ApplicationException("复制模板类型不同，不能复制");
            }
            dest.nameid=this.nameid;
            dest.bsys=this.bsys;
            dest.visible = this.visible;
            dest.EnableMoving = this.EnableMoving;
            dest.left = this.left;
            dest.top = this.top;
            dest.width = this.width;
            dest.height = this.height;

            // clientRect is copied field by field because the lines above set only wndRect through
            // left, top, width and height.
            dest.clientRect.X =this.clientRect.X;
            dest.clientRect.Y =this.clientRect.Y;
            dest.clientRect.Width =this.clientRect.Width;
            dest.clientRect.Height = this.clientRect.Height;

            dest.tmpFrmStyle = this.tmpFrmStyle;
            dest.frmColor = this.frmColor;
            dest.bdrawFrm = this.bdrawFrm;

            dest.bfullbkColor = this.bfullbkColor;
            dest.bkColor = this.bkColor;
            dest.bkImageFile = this.bkImageFile;
            dest.fColor = this.fColor;
            dest.strtxt = this.strtxt;
            dest.fontname = this.fontname;
            dest.fontSize = this.fontSize;
            dest.fBold = this.fBold;
            dest.fItalic = this.fItalic;
            dest.fUnderline = this.fUnderline;

            dest.Alignment = this.Alignment;
            dest.LineAlignment = this.LineAlignment;
            dest.selFrmColor = this.selFrmColor;
        }
        /// <summary>
        /// 复间子对象
        /// </summary>
        /// <param name="dest"></param>
        protected virtual void ConleChiled(ref TempeltItem dest)
        {
            // Each child is deep-copied through its own Conle and attached to dest with AddChiled.
            // AddChiled sets the copy's parent and childidx, and it drops the copy if dest already
            // holds a child with the same nameid.
            for (int i = 0; i < this.ChildItems.Count; i++)
            {
                TempeltItem ti = ChildItems[i].Conle();
                ChildItems[i].CopyAttr(ref ti);
                dest.AddChiled(ti);
            }
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public virtual TempeltItem Conle()
        {
            // The factory creates a fresh item of the same type with a new id. Attributes are
            // copied first and children after, recursively, so the result shares no child objects
            // with this item.
            TempeltItem des = TempeltItemFactory.Create(TPanel, this.type);
            this.CopyAttr(ref des);
            this.ConleChiled(ref des);
            return des;
        }
        #endregion

    }
}

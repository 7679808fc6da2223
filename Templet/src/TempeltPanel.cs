/*
 * Hosts a fixed-size drawing panel inside a scrollable control and keeps the list of template
 * items drawn on it. Painting is double-buffered: CreateMem builds a background bitmap and a
 * memory bitmap, each paint copies the background and then every item into the memory bitmap
 * through gmem, and the result is drawn to the screen. Mouse clicks hit-test items from the last
 * in the list to the first, update the selection and raise the selection callbacks. SaveAs and
 * LoasAs store the panel attributes and one "tpl" node per item under a "panel" root.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using XMLClass;
using System.IO;

namespace Templet
{
    public class TempeltPanel : UserControl
    {
        private IContainer components;
        private MyPanel panel;
        private FlashTempletItemHelper flashItemHelper;

        public FlashTempletItemHelper FlashItemHelper
        {
            get { return flashItemHelper; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel = new Templet.MyPanel();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.Black;
            this.panel.Location = new System.Drawing.Point(32, 86);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1024, 768);
            this.panel.TabIndex = 0;
            this.panel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
            this.panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_MouseDown);
            // 
            // TempeltPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panel);
            this.Name = "TempeltPanel";
            this.Size = new System.Drawing.Size(1008, 752);
            this.ResumeLayout(false);
        }
        #region screen 
        private Color TempletBackGroundColor = Color.Black;
        private string backGroundImageFile = string.Empty;
        public string TempletBackGroundImageFilePath = string.Empty;
        private Image TempletBackGroundImage = null;

        /// <summary>
        /// List order is draw order: later items are painted over earlier ones and are hit-tested
        /// first.
        /// </summary>
        private List<TempeltItem> TempeltItems = new List<TempeltItem>();
        private bool bSelectItemEnable = true;
        /// <summary>
        /// ID of the selected item, or -1 when nothing is selected.
        /// </summary>
        private int selid = -1;
        /// <summary>
        /// Highest ID among items added with bsel true; ClearAllTempeltItem resets it to -1.
        /// </summary>
        private int maxid = -1;
        /// <summary>
        /// Off-screen buffer that each paint fills and then copies to the panel.
        /// </summary>
        private Bitmap membmp = null;
        public Graphics gmem = null;
        /// <summary>
        /// Background layer copied into membmp before the items: either the background image scaled
        /// to the panel size or a bitmap filled with the background color.
        /// </summary>
        public Bitmap panelbmp = null;
        private string curentTmpfile = "";
        private TempeltItem selectTmpObj = null;

        /// <summary>
        /// Raised with the newly selected item, or with null when the selection is cleared.
        /// </summary>
        public SelectTempeltItemChange OnSelectTempeltItemChange;
        public MouseRBottonDown OnMouseRbottonDown;

        public TempeltPanel()
        {
            InitializeComponent();
            flashItemHelper = new FlashTempletItemHelper(components);
        }
        /// <summary>
        /// Relies on membmp already existing. CreateMem builds it from OnSizeChanged and SetPanelSize.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            // Every paint redraws all items into the buffer; for a partial invalidation such as
            // UpdateTemp's, only the invalid region of the copy reaches the screen.
            TempeltsMemPaint();
            e.Graphics.DrawImage(membmp, 0, 0);
        }
        public void SetPanelSize(Size size)
        {
            panel.Size = size;
            // Rebuilds the buffers at the new size; the panel's position is recomputed only in
            // OnSizeChanged.
            CreateMem();
        }

        public Size PanelSize
        {
            get
            {
                return panel.Size;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Centers the panel when the control is larger and otherwise pins it at 0,0 so
            // AutoScroll can reach all of it; e.g. a 1008-wide control and an 800-wide panel give
            // X = (1008 - 800) / 2 = 104.
            Point point = new Point(0, 0);
            int n;
            n = this.Size.Width - panel.Size.Width;
            if (n > 0)
            {
                point.X = n / 2;
            }
            n = this.Size.Height - panel.Height;
            if (n > 0)
            {
                point.Y = n / 2;
            }
            panel.Location = point;
            // The panel size does not change here, so this builds the buffers only the first time,
            // while membmp is still null.
            CreateMem();
            base.OnSizeChanged(e);
        }
        /// <summary>
        /// Converts a screen point into panel coordinates.
        /// </summary>
        public Point PointTotplClient(Point point)
        {
            return panel.PointToClient(point);
        }

        public bool SelectItemEnable
        {
            get { return bSelectItemEnable; }
            set { bSelectItemEnable = value; }
        }
        /// 鼠标事件
        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.SelectItemEnable)
            {
                return;
            }
            TempeltItem item = HitTest(e.Location);
            // Clicking the already selected item does not repaint, but clicking empty space always
            // clears the selection and repaints.
            if (item != null)
            {
                if (this.selid != item.ID)
                {
                    this.selid = item.ID;
                    panel.Refresh();
                }
            }
            else
            {
                this.selid = -1;
                panel.Refresh();
            }

            // Stored and reported on every click, even when the item did not change.
            this.selectTmpObj = item;
            if (OnSelectTempeltItemChange != null)
            {
                OnSelectTempeltItemChange(item);
            }
            // The right-button callback runs after the selection update and receives null for a
            // click on empty space.
            if (e.Button == MouseButtons.Right && this.OnMouseRbottonDown != null)
            {
                OnMouseRbottonDown(item, e);
            }
        }
        /// 点中的Item
        private TempeltItem HitTest(Point point)
        {
            TempeltItem hitTmp = null;
            // Walks backwards so the topmost, last-drawn item wins when items overlap.
            for (int i = TempeltItems.Count - 1; i >= 0; i--)
            {
                hitTmp = TempeltItems[i].HitTest(point);
                if (hitTmp != null)
                {
                    return hitTmp;
                }
            }
            return null;
        }
        public TempeltItem SelectTmpObj
        {
            get { return this.selectTmpObj; }
        }

        public int Selid
        {
            get
            {
                return selid;
            }
            set
            {
                // Changes only the highlighted ID; selectTmpObj keeps its value.
                selid = value;
                panel.Refresh();
            }
        }
        public int Maxid
        {
            get
            {
                return maxid;
            }
        }
        /// 准备内存画图
        private void CreateMem()
        {
            // Buffers are rebuilt only when absent or when the panel size changed, so repeated
            // calls at one size keep the existing bitmaps.
            if (membmp == null || membmp.Size != panel.Size)
            {
                membmp = new Bitmap(panel.Size.Width, panel.Size.Height);
                if (TempletBackGroundImage != null)
                {
                    // A scaled copy is made, so TempletBackGroundImage keeps its own size for
                    // later rebuilds at other panel sizes.
                    panelbmp = new Bitmap(TempletBackGroundImage, panel.Size.Width, panel.Size.Height);
                }
                else
                {
                    panelbmp = new Bitmap(panel.Size.Width, panel.Size.Height);
                    Graphics gbitmap = Graphics.FromImage(panelbmp);
                    gbitmap.FillRectangle(new SolidBrush(TempletBackGroundColor), 0, 0, panel.Size.Width, panel.Size.Height);
                }
                // gmem is rebound to the new buffer; both item drawing and MeasureString use it.
                gmem = Graphics.FromImage(membmp);
            }
        }
        public string BackGroundImageFile
        {
            get
            {
                return this.backGroundImageFile;
            }
        }
        public bool SetTempletBackGroundImage(string imagefilepath)
        {
            // The requested path is kept even when the file is missing, while
            // TempletBackGroundImageFilePath, which WritePannelAttr saves, is cleared, so the two
            // can differ.
            backGroundImageFile = imagefilepath;
            // An empty or missing path falls back to the color background and still counts as
            // success.
            if (string.IsNullOrEmpty(imagefilepath) || !File.Exists(imagefilepath))
            {
                imagefilepath = null;
                TempletBackGroundImage = null;
                panel.BackgroundImage = null;
                this.TempletBackGroundImageFilePath = string.Empty;
                SetTempletBackGroundColor(TempletBackGroundColor);
                return true;
            }
            Image bkimage = Image.FromFile(imagefilepath);
            if (bkimage == null)
            {
                return false;
            }
            TempletBackGroundImage = bkimage;
            // Only the background layer is rebuilt here; membmp picks it up on the next paint.
            panelbmp = new Bitmap(TempletBackGroundImage, panel.Size.Width, panel.Size.Height);
            this.TempletBackGroundImageFilePath = imagefilepath;
            panel.BackgroundImage = panelbmp;
            return true;
        }
        public bool SetTempletBackGroundColor(Color clr)
        {
            TempletBackGroundColor = clr;
            // With a background image the color is only stored; with no image and no panelbmp yet,
            // CreateMem later fills with the stored color.
            if (TempletBackGroundImage == null)
            {
                if (panelbmp != null)
                {
                    Graphics gbitmap = Graphics.FromImage(panelbmp);
                    gbitmap.FillRectangle(new SolidBrush(TempletBackGroundColor), 0, 0, panel.Size.Width, panel.Size.Height);
                    this.panel.BackColor = clr;
                    this.panel.BackgroundImage = null;
                }
            }
            else
            {
                panel.BackgroundImage = TempletBackGroundImage;
            }
            return true;
        }

        public SizeF MeasureString(TempeltItem item)
        {
            if (gmem != null)
            {
                // Measures the item's text in its own font, wrapped at the panel width and
                // counting trailing spaces.
                StringFormat strformat = new StringFormat();
                strformat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
                FontFamily family = new FontFamily(item.fontname);
                Font font = new Font(family, item.fontSize);
                return gmem.MeasureString(item.strtxt, font, panel.Width , strformat);
            }
            else
            {
                // Before the buffers exist, the whole panel size is returned as the measure.
                Size psize = this.panel.Size;
                return new SizeF(psize.Width, psize.Height);
            }
        }
        /// 内存绘画
        private void TempeltsMemPaint()
        {
            // Returns before CreateMem has run, leaving nothing painted.
            if (gmem == null)
            {
                return;
            }
            // Background first so the items cover it.
            if (panelbmp != null)
            {
                gmem.DrawImage(panelbmp, 0, 0);
            }
            foreach (TempeltItem tmp in TempeltItems)
            {
                tmp.Paint();
            }
        }
        /// 获取bmp
        public Bitmap GetMemPaintbmp(bool bpaint)
        {
            // With bpaint false the bitmap holds whatever the last paint left; the live buffer is
            // returned, not a copy, and it is null before CreateMem.
            if (bpaint)
            {
                TempeltsMemPaint();
            }
            return membmp;
        }

        /// 查找一个Item
        public TempeltItem FindTempeltItem(string nameid)
        {
            // Null or empty names never match, so items without a nameid are not found here and
            // pass AddTempeltItem's duplicate check.
            if (string.IsNullOrEmpty(nameid))
            {
                return null;
            }
            for (int i = 0; i < TempeltItems.Count; i++)
            {
                if (TempeltItems[i].nameid == nameid)
                {
                    return TempeltItems[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 查找一一组item
        /// </summary>
        public List<TempeltItem> FindLikeTempeltItems(string nameid, Type objtype)
        {
            if (string.IsNullOrEmpty(nameid))
            {
                // An empty search name gives null rather than an empty list.
                return null;
            }
            List<TempeltItem> lItemList = new List<TempeltItem>();
            foreach (TempeltItem tmp in TempeltItems)
            {
                // The runtime type must equal objtype exactly, so subclasses are skipped; the name
                // matches as a substring, e.g. "title" matches "title1" and "subtitle".
                if (tmp.GetType() == objtype)
                {
                    if (tmp.nameid.IndexOf(nameid) >= 0)
                    {
                        lItemList.Add(tmp);
                    }
                }
            }
            return lItemList;
        }
        /// 添加一个Item
        public bool AddTempeltItem(TempeltItem tempeltItem, bool bsel)
        {
            // An item whose nameid is already present is rejected with false.
            if (FindTempeltItem(tempeltItem.nameid) != null)
            {
                return false;
            }
            TempeltItems.Add(tempeltItem);
            if (bsel)
            {
                // Selecting here sets selid and raises the callback but leaves selectTmpObj
                // unchanged; LoasAs passes false, so loaded items leave selid and maxid untouched.
                this.selid = tempeltItem.ID;
                if (tempeltItem.ID > maxid)
                {
                    maxid = tempeltItem.ID;
                }
                if (OnSelectTempeltItemChange != null)
                {
                    OnSelectTempeltItemChange(tempeltItem);
                }
            }
            return true;
        }
        /// 模板清空
        public void ClearAllTempeltItem()
        {
            curentTmpfile = "";
            curentTmpType = 0;
            // The null callback is raised before the list is emptied, and the panel is not
            // repainted here.
            this.selectTmpObj = null;
            if (OnSelectTempeltItemChange != null)
            {
                OnSelectTempeltItemChange(null);
            }
            this.selid = -1;
            this.maxid = -1;
            TempeltItems.Clear();
        }

        /// 选中一个模板
        public void SelectTempeltItem(string nameid)
        {
            TempeltItem tItem = FindTempeltItem(nameid);
            if (tItem != null)
            {
                this.selid = tItem.ID;
                this.selectTmpObj = tItem;
                if (OnSelectTempeltItemChange != null)
                {
                    OnSelectTempeltItemChange(tItem);
                }
                UpdatePanel();
            }
            else
            {
                // An unknown or empty name clears the selection instead.
                CancelSelectTempeltItem();
            }
        }

        /// 取消选中
        public void CancelSelectTempeltItem()
        {
            selid = -1;
            this.selectTmpObj = null;
            if (OnSelectTempeltItemChange != null)
            {
                OnSelectTempeltItemChange(null);
            }
            UpdatePanel();
        }
        /// <summary>
        /// 从集合中移除Item
        /// </summary>
        public void RemoveTempeltItem(int id)
        {
            // Only the first item with this ID is removed.
            if (selectTmpObj != null
                && selectTmpObj.ID == id)
            {
                this.selectTmpObj = null;
            }
            for (int i = 0; i < TempeltItems.Count; i++)
            {
                if (TempeltItems[i].ID == id)
                {
                    // The null selection callback is raised only when the item reports itself
                    // selected; selid keeps its value.
                    if (TempeltItems[i].IsSelect())
                    {
                        if (OnSelectTempeltItemChange != null)
                        {
                            OnSelectTempeltItemChange(null);
                        }
                    }
                    TempeltItems.RemoveAt(i);
                    return;
                }
            }
        }

        public List<TempeltItem> GetTempeltItems()
        {
            // The live list is returned, so changes made through it affect drawing, hit testing
            // and saving.
            return TempeltItems;
        }

        // 刷新显示
        public void UpdatePanel()
        {
            panel.Refresh();
        }
        public void UpdateTemp(TempeltItem tmp)
        {
            // Invalidates only the item's rectangle, excluding child controls; the repaint happens
            // later, not in this call.
            panel.Invalidate(tmp.WndRect, false);
        }

        /// 写办模板属性
        public bool WritePannelAttr(XmlNode panelNode)
        {
            XmlElement panelelmt = (XmlElement)panelNode;
            panelelmt.SetAttribute("categ", categ);
            panelelmt.SetAttribute("comments", comments);
            panelelmt.SetAttribute("cx", this.PanelSize.Width.ToString());
            panelelmt.SetAttribute("cy", this.PanelSize.Height.ToString());
            // Stored as a signed ARGB integer, e.g. opaque black gives -16777216.
            panelelmt.SetAttribute("TempletBackGroundColor", TempletBackGroundColor.ToArgb().ToString());
            panelelmt.SetAttribute("TempletBackGroundImageFilePath", this.TempletBackGroundImageFilePath);
            return true;
        }

        /// 读模板属性
        public bool ReadPannelAttr(XmlNode panelNode)
        {
            XmlElement panelelmt = (XmlElement)panelNode;
            categ = panelelmt.GetAttribute("categ");
            comments = panelelmt.GetAttribute("comments");
            int cx = 1024;
            int cy = 768;
            // The size is applied only when both cx and cy parse; otherwise the current size
            // stays.
            if (int.TryParse(panelelmt.GetAttribute("cx"), out cx)
                && int.TryParse(panelelmt.GetAttribute("cy"), out cy))
            {
                SetPanelSize(new Size(cx, cy));
            }
            int clrint;
            if (int.TryParse(panelelmt.GetAttribute("TempletBackGroundColor"), out clrint))
            {
                SetTempletBackGroundColor(Color.FromArgb(clrint));
            }
            // Read after the color, so a missing image falls back to the color just loaded.
            string bkimgpath = panelelmt.GetAttribute("TempletBackGroundImageFilePath");
            SetTempletBackGroundImage(bkimgpath);
            return true;
        }

        /// 模板简介
        public static bool GetSummary(string pathfilename,
            out string categtory, out string comments)
        {
            categtory = "";
            comments = "";
            if (File.Exists(pathfilename))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external resources such as DTDs are not fetched while
                    // loading.
                    doc.XmlResolver = null;
                    doc.Load(pathfilename);
                    // A file without a "panel" root makes the next line throw, and the catch turns
                    // that into false.
                    XmlElement panelelmt = (XmlElement)doc.SelectSingleNode("panel");
                    categtory = panelelmt.GetAttribute("categ");
                    comments = panelelmt.GetAttribute("comments");
                    doc = null;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }
        private string categ = null;
        public string Category
        {
            get { return categ; }
            set { categ = value; }
        } 
        private string comments = null;
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        public bool SaveAs(string strfile)
        {
            XMLClass.XMLFile xmlfile = new XMLClass.XMLFile(strfile, true, "panel", "utf-8");
            bool bret = false;
            try
            {
                XmlNode panelNode = xmlfile.GetNode("panel");
                if (panelNode == null)
                {
                    return false;
                }
                WritePannelAttr(panelNode);
                // Items are written in list order, so a reload restores the same draw order.
                for (int i = 0; i < TempeltItems.Count; i++)
                {
                    TempeltItem item = TempeltItems[i];
                    item.WriteXml(xmlfile, panelNode);
                }
                bret = true;
                xmlfile.Save();
            }
            catch
            {
                bret = false;
            }
            finally
            {
                xmlfile.Close();
            }
            return bret;
        }

        private int curentTmpType = 0;
        public string CurrentTmpfile
        {
            get { return curentTmpfile; }
        }
        public int CurrentTmpType
        {
            get { return curentTmpType; }
            set{ curentTmpType = value;}
        }
        public bool LoasAs(string strfile)
        {
            if (!File.Exists(strfile))
            {
                return false;
            }
            // Recorded before parsing, so it is set even if the load fails.
            curentTmpfile = strfile;
            XMLClass.XMLFile xmlfile = new XMLClass.XMLFile(strfile, false, "panel", "utf-8");
            bool bret = false;
            // Any exception returns false, but items added before it stay in the list.
            try
            {
                XmlNode panelNode = xmlfile.GetNode("panel");
                if (panelNode == null)
                {
                    return false;
                }
                // Existing items are not cleared first; nodes with an unknown type, a type the
                // factory returns null for, or a nameid already present are skipped.
                XmlNodeList nodeList = panelNode.SelectNodes("tpl");
                for (int i = 0; i < nodeList.Count; i++)
                {
                    XmlNode itemnode = nodeList.Item(i);
                    XmlElement itemele = (XmlElement)itemnode;
                    TempeltItemType tty;
                    if (TempeltItemFactory.TempeltItemTypePaser(itemele.GetAttribute("type"), out tty))
                    {
                        TempeltItem titem = TempeltItemFactory.Create(this, tty);
                        if (titem != null)
                        {
                            titem.ReadXml(xmlfile, itemnode);
                            this.AddTempeltItem(titem, false);
                        }
                    }
                }
                ReadPannelAttr(panelNode);
                bret = true;
            }
            catch
            {
                bret = false;
            }
            finally
            {
                xmlfile.Close();
            }
            return bret;
        }

        #endregion
    }
}

/*
 * Runs a template designer window whose TempeltPanel fills the form and reports selection changes
 * and right-clicks back through two callbacks set in the constructor. The right-click callback
 * records where the mouse was and, depending on the clicked item's type, shows either the general
 * context menu or the table menu. The menu handlers then work on selectTempeltItemObj: they
 * create, clone, nest or delete TempeltItem objects at the recorded point, converted with
 * PointTotplClient, and call tempeltPanel.UpdatePanel to redraw. File menu handlers clear, load
 * and save the panel as .tpl files and track the path in CurrentTmpfile. Attribute handlers close
 * any open attribute window before showing one for the current selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Templet;

using Templet;

namespace BRIROVO
{
    public partial class SysTempeltFrm2 : Form, IMessageFilter
    {
        /// <summary>
        /// Holds a clone taken by mCopy_Click rather than the selected item itself, so later edits
        /// to the original do not change what gets pasted; ShowRightMenu offers Paste only while
        /// this is non-null.
        /// </summary>
        private TempeltItem copyobj = null;

        /// <summary>
        /// Path of the template last opened from disk; an empty string means no file yet, which
        /// makes mSave_Click ask for a file name.
        /// </summary>
        private string CurrentTmpfile = "";

        /// <summary>
        /// Owning main form, whose SysTempeltFrm2 reference is cleared when this window closes.
        /// </summary>
        Form1 form1 = null;
        /// <summary>
        /// Item currently selected in the panel, updated by tempeltPanel_OnSelectTempeltItemChange;
        /// null means nothing is selected, which the menu handlers treat as "act on the template
        /// itself" or as a reason to do nothing.
        /// </summary>
        public TempeltItem selectTempeltItemObj = null;

        /// <summary>
        /// Screen coordinates of the last right-click, later converted with PointTotplClient to
        /// place new items; it also doubles as the location for attribute windows and is
        /// overwritten with the open attribute window's location when the selection changes.
        /// </summary>
        Point rMouseBtnPos = new Point();
        /// <summary>
        /// Panel-relative coordinates of the last right-click, taken straight from the mouse event;
        /// only the add-row handler uses this instead of the converted screen point.
        /// </summary>
        private Point rMouseBtnPosClient = new Point(0, 0);
        /// <summary>
        /// The attribute window last opened by mAttr_Click or toolStripMenuItem11_Click, cleared
        /// again by CloseAttrFrm.
        /// </summary>
        public Form AttrFrm = null;

        /// <summary>
        /// Native window handle tested by IsShowAttrFrm; zero means no attribute window is
        /// considered open, and CloseAttrFrm resets it to zero after posting its close message.
        /// </summary>
        public IntPtr HattrFrm = IntPtr.Zero;

        /// <summary>
        /// InitializeComponent must run first because every later line reads controls it creates.
        /// </summary>
        public SysTempeltFrm2(Form1 form1)
        {
            InitializeComponent();

            // The designer gives the seven chart items under the score-detail submenu no Click
            // handlers, so they are attached here; each passes its index 0 to 6 on to
            // AddPingfenMxThrend.
            MHuanjie0Thrend.Click += new EventHandler(MHuanjieThrend0_Click);
            MHuanjie1Thrend.Click += new EventHandler(MHuanjieThrend1_Click);
            MHuanjie2Thrend.Click += new EventHandler(MHuanjieThrend2_Click);
            MHuanjie3Thrend.Click += new EventHandler(MHuanjieThrend3_Click);
            MHuanjie4Thrend.Click += new EventHandler(MHuanjieThrend4_Click);
            MHuanjie5Thrend.Click += new EventHandler(MHuanjieThrend5_Click);
            MHuanjie6Thrend.Click += new EventHandler(MHuanjieThrend6_Click);

            this.Icon = Form1.From1Icon;

            this.Text = "模板设计";

            this.form1 = form1;

            // These two panel callbacks drive the whole form: one keeps selectTempeltItemObj in
            // step with the panel, the other records the click position and opens the right
            // context menu.
            this.tempeltPanel.OnSelectTempeltItemChange = tempeltPanel_OnSelectTempeltItemChange;
            this.tempeltPanel.OnMouseRbottonDown = templtPannel_OnMouseRbottonDown;
        }

        private void SysTempeltFrm2_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Drops Form1's reference to this window while it closes.
        /// </summary>
        private void SysTempeltFrm2_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.form1.SysTempeltFrm2 = null;
        }

        /// <summary>
        /// Returning false lets every message continue to its normal target; nothing is filtered
        /// here.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            return false;
        }


        /// <summary>
        /// Moves a movable selected item 5 pixels up, then re-lays it out and redraws the panel;
        /// the left, right and down handlers below follow the same pattern with offsets (-5,0),
        /// (5,0) and (0,5), and items whose EnableMoving is false stay where they are.
        /// </summary>
        private void btnup_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && this.selectTempeltItemObj.EnableMoving)
            {
                this.selectTempeltItemObj.Offset(0, -5);

                selectTempeltItemObj.Layout();

                tempeltPanel.UpdatePanel();

            }
        }

        private void btnleft_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && this.selectTempeltItemObj.EnableMoving)
            {
                this.selectTempeltItemObj.Offset(-5, 0);

                selectTempeltItemObj.Layout();

                tempeltPanel.UpdatePanel();

            }
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && this.selectTempeltItemObj.EnableMoving)
            {
                this.selectTempeltItemObj.Offset(5, 0);

                selectTempeltItemObj.Layout();

                tempeltPanel.UpdatePanel();
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && this.selectTempeltItemObj.EnableMoving)
            {
                this.selectTempeltItemObj.Offset(0, 5);

                selectTempeltItemObj.Layout();

                tempeltPanel.UpdatePanel();
            }
        }


        /// <summary>
        /// Starts an empty template: clears the path so the next save asks for a file name, removes
        /// all items and resets the background to black with no image.
        /// </summary>
        private void mNewCreate_Click(object sender, EventArgs e)
        {
            try
            {
                this.CurrentTmpfile = "";

                this.tempeltPanel.ClearAllTempeltItem();

                this.tempeltPanel.SetTempletBackGroundColor(Color.Black);
                this.tempeltPanel.SetTempletBackGroundImage("");

                this.tempeltPanel.UpdatePanel();
            }
            catch (Common.YstMsgException em)
            {
                MessageBox.Show(em.Message);
            }
        }


        /// <summary>
        /// Lets the user pick a .tpl file from the sys\tpl folder under the application directory
        /// and loads it into the panel.
        /// </summary>
        private void mOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();

            openfile.Filter = " (*.tpl)|*.tpl|" + "|";

            openfile.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\sys\\tpl";

            if (openfile.ShowDialog() != DialogResult.OK) return;


            // The panel is cleared and its background reset before loading, so a file that fails
            // to load leaves an empty black template, not the previous one.
            this.tempeltPanel.ClearAllTempeltItem();
            this.tempeltPanel.SetTempletBackGroundColor(Color.Black);
            this.tempeltPanel.SetTempletBackGroundImage("");

            // CurrentTmpfile is updated only after a successful load, so a failed open keeps the
            // old path.
            if (tempeltPanel.LoasAs(openfile.FileName))
            {
                this.CurrentTmpfile = openfile.FileName;

                tempeltPanel.UpdatePanel();
            }
            else
            {
                MessageBox.Show("加载失败");
            }

        }



        /// <summary>
        /// Saves the panel to CurrentTmpfile when it is known; otherwise asks for a file name
        /// through a save dialog.
        /// </summary>
        private void mSave_Click(object sender, EventArgs e)
        {
            // The dialog is shown when no path is set or when the panel's own CurrentTmpfile no
            // longer matches the form's, so a save never silently writes to a path the panel does
            // not report as current.
            if (this.CurrentTmpfile == "" || tempeltPanel.CurrentTmpfile !=CurrentTmpfile)
            {
                SaveFileDialog saveDlg = new SaveFileDialog();

                saveDlg.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\sys\\tpl";

                saveDlg.Filter = " (*.tpl)|*.tpl" + "|";

                if (saveDlg.ShowDialog() != DialogResult.OK) return;

                    if (tempeltPanel.SaveAs(saveDlg.FileName))
                    {
                        MessageBox.Show("保存成功");
                    }
     
            }
            else
            {
                // Overwrites the file last opened; a success message appears only when SaveAs
                // returns true.
                if (this.tempeltPanel.SaveAs(this.CurrentTmpfile))
                {
                    MessageBox.Show("保存成功");
                }
            }
        }

        /// <summary>
        /// Records the new selection; when an attribute window is open and an item is selected, the
        /// window is reopened for that item at the old window's position.
        /// </summary>
        private void tempeltPanel_OnSelectTempeltItemChange(TempeltItem obj)
        {
            selectTempeltItemObj = obj;

            if (selectTempeltItemObj != null)
            {
                if (IsShowAttrFrm())
                {
                    // Copying the open window's location into rMouseBtnPos makes mAttr_Click,
                    // which positions its window at rMouseBtnPos, reopen the new window exactly
                    // where the old one was.
                    rMouseBtnPos = this.AttrFrm.Location;
                    mAttr_Click(this, null);
                }

            }
        }

        /// <summary>
        /// Records both the screen and the panel-relative click point and then picks a context menu
        /// from the clicked item's type: null and ordinary items get ctxRMenu, table parts get
        /// contextMenuPHB.
        /// </summary>
        void templtPannel_OnMouseRbottonDown(TempeltItem obj, MouseEventArgs e)
        {
            // Control.MousePosition is in screen coordinates, unlike e.X and e.Y, which are
            // relative to the panel.
            rMouseBtnPos = Control.MousePosition;

            rMouseBtnPosClient.X = e.X;
            rMouseBtnPosClient.Y = e.Y;

            // A click on empty space shows ctxRMenu with only Add, Attributes and, when something
            // was copied, Paste.
            if (obj == null)
            {
                ShowRightMenu(obj);

                this.ctxRMenu.Show(Control.MousePosition);
                
                return;
            }

            // Whole table: every contextMenuPHB entry, separators included, is hidden first, then
            // only add column, add row, delete table, attributes and copy are shown, so the menu
            // never keeps entries left visible by an earlier right-click.
            if (obj.type == TempeltItemType.PHB)
            {
                for (int i = 0; i < contextMenuPHB.Items.Count; i++)
                {
                    contextMenuPHB.Items[i].Visible = false;
                }

                contextMenuPHB.Items["addColum"].Visible = true;
                contextMenuPHB.Items["addRow"].Visible = true;
                contextMenuPHB.Items["deleteTable"].Visible = true;
                contextMenuPHB.Items["tableAttr"].Visible = true;

                contextMenuPHB.Items["phbmcopy"].Visible = true;

                contextMenuPHB.Show(Control.MousePosition);

                return;
            }

            // Table title: only add column and attributes; deleting a row is not offered because
            // the title row cannot be deleted.
            if (obj.type == TempeltItemType.PHBTitle)
            {
                for (int i = 0; i < contextMenuPHB.Items.Count; i++)
                {
                    contextMenuPHB.Items[i].Visible = false;
                }

                contextMenuPHB.Items["addColum"].Visible = true;
                contextMenuPHB.Items["tableAttr"].Visible = true;

                contextMenuPHB.Show(Control.MousePosition);

                return;
            }

            // Table row: add column, delete row and attributes.
            if (obj.type == TempeltItemType.PHBRow)
            {
                for (int i = 0; i < contextMenuPHB.Items.Count; i++)
                {
                    contextMenuPHB.Items[i].Visible = false;
                }

                contextMenuPHB.Items["addColum"].Visible = true;
                contextMenuPHB.Items["deleteRow"].Visible = true;
                contextMenuPHB.Items["tableAttr"].Visible = true;


                contextMenuPHB.Show(Control.MousePosition);

                return;
            }

            // Single cell: delete column and delete row, both worked out from the cell's parent
            // row, plus attributes.
            if (obj.type == TempeltItemType.PHBItem)
            {
                for (int i = 0; i < contextMenuPHB.Items.Count; i++)
                {
                    contextMenuPHB.Items[i].Visible = false;
                }

                contextMenuPHB.Items["deleteColum"].Visible = true;
                contextMenuPHB.Items["deleteRow"].Visible = true;
                contextMenuPHB.Items["tableAttr"].Visible = true;

                contextMenuPHB.Show(Control.MousePosition);

                return;
            }

            // Any other item type falls through to the general context menu.
            ShowRightMenu(obj);

            this.ctxRMenu.Show(Control.MousePosition);

         
        }

        /// <summary>
        /// Sets which ctxRMenu entries are visible for obj by first hiding all of them and then
        /// showing the ones that apply.
        /// </summary>
        private void ShowRightMenu(TempeltItem obj)
        {
            // Entries are found by their Name strings from the designer; renaming one there makes
            // the string indexer return null and the Visible assignment throw.
            for (int i = 0; i < ctxRMenu.Items.Count; i++)
            {
                ctxRMenu.Items[i].Visible = false;
            }

            if (obj == null)
            {
                ctxRMenu.Items["mAdd"].Visible = true;

                // Paste is offered only when copyobj holds something, so mPaste_Click is never
                // reached from this menu with nothing copied.
                if (copyobj != null) ctxRMenu.Items["mPaste"].Visible = true;

                ctxRMenu.Items["mAttr"].Visible = true;

            }
            else
            {
                ctxRMenu.Items["mCopy"].Visible = true;
                ctxRMenu.Items["mDel"].Visible = true;
                ctxRMenu.Items["mSetNameId"].Visible = true;
                ctxRMenu.Items["mAttr"].Visible = true;

                // Only score items get the score-detail submenu, because its handlers cast the
                // selection to PingweiPingfenTmp.
                if (obj.type == TempeltItemType.PingweiPingfen) ctxRMenu.Items["mPingweiPingfenMx"].Visible = true;
                ctxRMenu.Items["mAddPictur"].Visible = true;

                ctxRMenu.Items["mInsertText"].Visible = true;
            }


        }

        /// <summary>
        /// Stores a clone of the selection; the table menu's copy entry is wired to this handler as
        /// well.
        /// </summary>
        private void mCopy_Click(object sender, EventArgs e)
        {
            if (selectTempeltItemObj == null) return;

            copyobj = selectTempeltItemObj.Conle();

        }

        /// <summary>
        /// Places a new copy of copyobj with its top-left corner at the right-click point.
        /// </summary>
        private void mPaste_Click(object sender, EventArgs e)
        {
            if (copyobj != null)
            {
                // Cloning again on every paste gives each paste its own object, so pasting twice
                // does not add the same instance twice.
                TempeltItem m = copyobj.Conle();

                // A fresh GUID keeps the pasted item's nameid distinct from the original and from
                // earlier pastes.
                m.nameid = Guid.NewGuid().ToString();

                Point p = tempeltPanel.PointTotplClient(rMouseBtnPos);

                // Offset is relative, so the difference from the item's current corner is
                // computed: an item at (100,50) pasted at template point (300,200) is shifted by
                // (200,150).
                int xoffset = p.X - m.left;

                int yoffset = p.Y - m.top;

                m.Offset(xoffset, yoffset);

                this.tempeltPanel.AddTempeltItem(m, true);

                tempeltPanel.UpdatePanel();

            }
        }

        /// <summary>
        /// True only when HattrFrm is non-zero and WinApi.IsWindow reports it as a live window, so
        /// a handle whose window has already closed counts as not shown.
        /// </summary>
        private bool IsShowAttrFrm()
        {
            if (HattrFrm != IntPtr.Zero && WinApi.IsWindow(HattrFrm))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Asks the attribute window to close and forgets it at once.
        /// </summary>
        private void CloseAttrFrm()
        {
            const int WM_CLOSE = 0x0010;

            // PostMessage only queues WM_CLOSE (0x0010) and returns without waiting, so the old
            // window may still be on screen briefly while the fields are already cleared.
            WinApi.PostMessage(HattrFrm, WM_CLOSE, 0, 0);

            HattrFrm = IntPtr.Zero;

            this.AttrFrm = null;
        }

        /// <summary>
        /// Opens the cbxTempItemType dialog modally for the selected item, with the panel passed
        /// in; nothing happens without a selection.
        /// </summary>
        private void mSetNameId_Click(object sender, EventArgs e)
        {
            if (selectTempeltItemObj == null) return;

            cbxTempItemType dlg = new cbxTempItemType(this.tempeltPanel, selectTempeltItemObj);

            dlg.TopMost = true;

            dlg.ShowDialog();
        }

        /// <summary>
        /// Shows an attribute window owned by this form, at rMouseBtnPos and TopMost, whose class
        /// depends on the selection: template attributes when nothing is selected, TextLabeltAttr
        /// for text, AttrPictureFrm for pictures, AttrTrendFrm for charts, and AttrPingWeiFrm for
        /// PingweiName, Duixiang, PingweiPingfen and Thread items.
        /// </summary>
        private void mAttr_Click(object sender, EventArgs e)
        {
            try
            {
                // Any open attribute window is closed first so a new one never stacks on top of a
                // stale one.
                if (this.IsShowAttrFrm())
                {
                    this.CloseAttrFrm();
                }

                // With nothing selected the window edits the template itself and the type checks
                // below are skipped.
                if (selectTempeltItemObj == null)
                {
                    TemplePanelAttr attrfrm = new TemplePanelAttr(this);

                    attrfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrfrm;

                    attrfrm.TopMost = true;

                    attrfrm.Show(this);
                    return;
                }

                // Types not listed in this chain, such as the table parts, open no window here;
                // the table menu uses toolStripMenuItem11_Click for those.
                if (selectTempeltItemObj.type == TempeltItemType.txt)
                {
                    TextLabeltAttr textattrdlg = new TextLabeltAttr(this);

                    textattrdlg.Location = rMouseBtnPos;

                    this.AttrFrm = textattrdlg;

                    textattrdlg.TopMost = true;

                    textattrdlg.Show(this);
                }
                else if (selectTempeltItemObj.type == TempeltItemType.PingweiName)
                {
                    AttrPingWeiFrm attrPWfrm = new AttrPingWeiFrm(this);

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.TopMost = true;

                    attrPWfrm.Show(this);
                }
                else if (selectTempeltItemObj.type == TempeltItemType.Duixiang)
                {
                    AttrPingWeiFrm attrPWfrm = new AttrPingWeiFrm(this);

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.TopMost = true;

                    attrPWfrm.Show(this);
                }
                else if (selectTempeltItemObj.type == TempeltItemType.picture)
                {
                    AttrPictureFrm attrPWfrm = new AttrPictureFrm(this);

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.TopMost = true;

                    attrPWfrm.Show(this);
                }
                else if (selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
                {
                    AttrPingWeiFrm attrPWfrm = new AttrPingWeiFrm(this);

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.TopMost = true;


                    attrPWfrm.Show(this);
                }
                else if (selectTempeltItemObj.type == TempeltItemType.zf)
                {
                    AttrTrendFrm trendattrfrm = new AttrTrendFrm(this);

                    trendattrfrm.Text = "柱状图属性";

                    trendattrfrm.Location = rMouseBtnPos;

                    this.AttrFrm = trendattrfrm;

                    trendattrfrm.TopMost = true;

                    trendattrfrm.Show(this);
                }
                else if (selectTempeltItemObj.type == TempeltItemType.Thread)
                {
                    AttrPingWeiFrm attrPWfrm = new AttrPingWeiFrm(this);

                    attrPWfrm.Text = "柱状图柱子属性";

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.TopMost = true;

                    attrPWfrm.Show(this);
                }
            }
            catch (Exception em)
            {
                MessageBox.Show(em.Message);
            }

        }

        private void SwitchAttr()
        {
        }

        /// <summary>
        /// Deletes the selected item from whatever holds it and redraws.
        /// </summary>
        private void mDel_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null)
            {
                // Nested items are removed through their parent's child list and top-level items
                // through the panel, both by ID.
                TempeltItem Panret = selectTempeltItemObj.Parent;

                if (Panret != null)
                {
                    Panret.RemoveChiled(selectTempeltItemObj.ID);
                }
                else
                {
                    this.tempeltPanel.RemoveTempeltItem(selectTempeltItemObj.ID);
                }

                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// Creates a new item of the kind chosen in the Add submenu at the right-click point.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.toolStripComboBox1.SelectedIndex == -1) return;

            string ss = (string)this.toolStripComboBox1.Items[toolStripComboBox1.SelectedIndex];

            // Resetting the selection to -1 fires this handler again, which returns at the -1
            // check above, and lets the same entry be picked again next time.
            this.toolStripComboBox1.SelectedIndex = -1;

            this.ctxRMenu.Hide();


            // Text is the starting type; the chain maps each entry text to a type, with both score
            // entries giving PingweiPingfen and the final-score entry giving a plain text item,
            // and any text not listed leaves without creating anything.
            TempeltItemType tempteltype = TempeltItemType.txt;

            if (ss == "文本") tempteltype = TempeltItemType.txt;
            else if (ss == "柱状图") tempteltype = TempeltItemType.zf;
            else if (ss == "评委") tempteltype = TempeltItemType.PingweiName;
            else if (ss == "对象") tempteltype = TempeltItemType.Duixiang;
            else if (ss == "评委评分" || ss == "环节&明细分") tempteltype = TempeltItemType.PingweiPingfen;
            else if (ss == "最后得分") tempteltype = TempeltItemType.txt;
            else if (ss == "排行榜") tempteltype = TempeltItemType.PHB;
            else if (ss == "排行榜标题") tempteltype = TempeltItemType.PHBTitle;
            else if (ss == "排行榜记录") tempteltype = TempeltItemType.PHBRow;
            else return;

            // rMouseBtnPos is in screen coordinates, so it is turned into template coordinates
            // before being used as the new item's corner.
            Point defaultPos = tempeltPanel.PointTotplClient(rMouseBtnPos);

            CreateNewTplObj(tempteltype, defaultPos);
        }

        private void toolStripComboBox1_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void toolStripComboBox1_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Builds one new template item of tplType with default size and style, puts its top-left
        /// corner at defaultPos, adds it to the panel and redraws; each branch calls Layout before
        /// AddTempeltItem.
        /// </summary>
        private void CreateNewTplObj(TempeltItemType tplType, Point defaultPos)
        {
            if (tplType == TempeltItemType.txt)
            {
                TempeltItemtxt txt = new TempeltItemtxt(this.tempeltPanel);

                txt.nameid = Guid.NewGuid().ToString();
                txt.type = TempeltItemType.txt;
                txt.bsys = false;
                txt.left = defaultPos.X;
                txt.top = defaultPos.Y;
                // A new text item spans the panel width minus 2 pixels, e.g. 1022 for a 1024-wide
                // panel, and is 45 pixels high.
                txt.width = tempeltPanel.PanelSize.Width - 2;
                txt.height = 45;

                txt.bfullbkColor = false;
                txt.bkColor = Color.Gray;
                txt.fColor = Color.White;
                txt.strtxt = "文本";
                txt.fontname = "黑体";
                txt.fontSize = 32;
                txt.Alignment = StringAlignment.Near;
                txt.LineAlignment = StringAlignment.Near;

                txt.Layout();

                tempeltPanel.AddTempeltItem(txt, true);

                tempeltPanel.UpdatePanel();
            }
            else if (tplType == TempeltItemType.zf)
            {
                // Chart item built with the constructor arguments 150 and 300, then given a sample
                // value of 50 with its percent label shown.
                TempeltItemZF zhuzi = new TempeltItemZF(this.tempeltPanel, 150, 300);

                zhuzi.nameid = Guid.NewGuid().ToString();
                zhuzi.left = defaultPos.X;
                zhuzi.top = defaultPos.Y;
                zhuzi.strtxt = "柱状图";
                zhuzi.bsys = false;

                // CreateNew runs after position and text are set and before SetValue.
                zhuzi.CreateNew();

                zhuzi.SetValue(50);

                zhuzi.PercentLabel.Visible = true;

                zhuzi.Layout();

                tempeltPanel.AddTempeltItem(zhuzi, true);

                tempeltPanel.UpdatePanel();
            }
            else if (tplType == TempeltItemType.Duixiang)
            {
                DuixiangTmp duixiang = new DuixiangTmp(this.tempeltPanel);

                duixiang.nameid = Guid.NewGuid().ToString();

                duixiang.left = defaultPos.X;
                duixiang.top = defaultPos.Y;
                duixiang.width = 250;
                duixiang.height = 300;

                duixiang.bdrawFrm = true;

                duixiang.Layout();

                this.tempeltPanel.AddTempeltItem(duixiang, true);

                tempeltPanel.UpdatePanel();
            }
            else if (tplType == TempeltItemType.PingweiName)
            {
                PingweiTmp pingwei = new PingweiTmp(this.tempeltPanel);

                pingwei.nameid = Guid.NewGuid().ToString();

                pingwei.left = defaultPos.X;
                pingwei.top = defaultPos.Y;
                pingwei.width = 250;
                pingwei.height = 300;

                pingwei.bdrawFrm = true;

                pingwei.Layout();

                this.tempeltPanel.AddTempeltItem(pingwei, true);

                tempeltPanel.UpdatePanel();
            }
            else if (tplType == TempeltItemType.PingweiPingfen)
            {
                PingweiPingfenTmp pingwei = new PingweiPingfenTmp(this.tempeltPanel);

                pingwei.nameid = Guid.NewGuid().ToString();

                pingwei.left = defaultPos.X;
                pingwei.top = defaultPos.Y;
                pingwei.width = 250;
                pingwei.height = 300;

                pingwei.bdrawFrm = true;

                pingwei.Layout();

                this.tempeltPanel.AddTempeltItem(pingwei, true);

                tempeltPanel.UpdatePanel();
            }
            else if (tplType == TempeltItemType.PHB)
            {
                // The table is created at (1,1) and sized to the panel minus 2 pixels each way, so
                // it ignores defaultPos.
                PHBTmp phb = new PHBTmp(this.tempeltPanel, "排行榜", 1, 1, tempeltPanel.PanelSize.Width - 2, tempeltPanel.PanelSize.Height - 2, 5);

                phb.Layout();

                this.tempeltPanel.AddTempeltItem(phb, true);

                tempeltPanel.UpdatePanel();
            }
            else if (tplType == TempeltItemType.PHBTitle)
            {
                // Only one title may exist because rows are later found and cloned from it by this
                // fixed nameid.
                TempeltItem oo = tempeltPanel.FindTempeltItem("排行榜标题");

                if (oo != null)
                {
                    MessageBox.Show("排行榜标题已经存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    return;
                }

                PhbItemTmpItem phbTitle = new PhbItemTmpItem(this.tempeltPanel);

                phbTitle.nameid = "排行榜标题";

                phbTitle.left = defaultPos.X;
                phbTitle.top = defaultPos.Y;
                phbTitle.width = tempeltPanel.PanelSize.Width - 2;
                phbTitle.height = 45;

                phbTitle.bdrawFrm = true;

                phbTitle.Layout();

                this.tempeltPanel.AddTempeltItem(phbTitle, true);

                tempeltPanel.UpdatePanel();
            }
            else if (tplType == TempeltItemType.PHBRow)
            {
                // When a title exists, a new row is cloned from it, keeping its left edge, width
                // and height, so rows line up with the title's columns.
                TempeltItem title = tempeltPanel.FindTempeltItem("排行榜标题");

                if (title != null)
                {
                    // Only top is replaced from defaultPos and the type changed to PHBRow; the
                    // clone keeps everything else the title had.
                    TempeltItem phbRow = title.Conle();

                    phbRow.type = TempeltItemType.PHBRow;

                    // The fixed prefix plus a GUID gives every row a distinct nameid that still
                    // starts with the same text.
                    phbRow.nameid = "排行榜记录" + Guid.NewGuid().ToString();

                    phbRow.top = defaultPos.Y;

                    phbRow.Layout();

                    this.tempeltPanel.AddTempeltItem(phbRow, true);

                    tempeltPanel.UpdatePanel();

                }
                else
                {
                    PhbItemTmpItem phbRow = new PhbItemTmpItem(this.tempeltPanel);

                    phbRow.nameid = "排行榜记录" + Guid.NewGuid().ToString();

                    phbRow.left = defaultPos.X;
                    phbRow.top = defaultPos.Y;
                    phbRow.width = tempeltPanel.PanelSize.Width - 2;
                    phbRow.height = 45;

                    phbRow.bdrawFrm = true;

                    phbRow.Layout();

                    this.tempeltPanel.AddTempeltItem(phbRow, true);

                    tempeltPanel.UpdatePanel();

                }
            }
        }

        private void mPingweiPingfenMx_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds a small text label as a child of the selected item at the right-click point, sized
        /// to fit its sample text.
        /// </summary>
        private void mInsertText_Click(object sender, EventArgs e)
        {
            if (selectTempeltItemObj == null) return;

            Point inp = tempeltPanel.PointTotplClient(rMouseBtnPos);


            TempeltItemtxt txt = new TempeltItemtxt(this.tempeltPanel);

            txt.nameid = Guid.NewGuid().ToString();
            txt.strtxt = "XXX.XX";

            txt.left = inp.X;
            txt.top = inp.Y;

            txt.bdrawFrm = true;
            txt.bfullbkColor = false;
            txt.bkColor = Color.Gray;
            txt.fColor = Color.White;
            txt.fontSize = 16;
            txt.Alignment = StringAlignment.Near;
            txt.LineAlignment = StringAlignment.Near;

            // The panel measures the text with the font settings just assigned, so the measurement
            // has to come after those lines.
            SizeF sizef = tempeltPanel.MeasureString(txt);


            // Casting to int drops the fraction, so 1 is added to the width to keep the last
            // glyph: a width of 87.6 becomes 88; the height is only truncated.
            txt.width = (int)sizef.Width + 1;
            txt.height =(int) sizef.Height;


            txt.Layout();

            // The label becomes a child of the selection and is not added to the panel directly,
            // so it belongs to that item.
            this.selectTempeltItemObj.AddChiled(txt);


            tempeltPanel.UpdatePanel();
        }

        /// <summary>
        /// Picks a .jpg or .bmp file from sys\syspicture and adds it as a picture child of the
        /// selected item at the right-click point.
        /// </summary>
        private void mAddPictur_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj == null) return;

            OpenFileDialog openfile = new OpenFileDialog();

            openfile.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\sys\\syspicture";

            openfile.Filter = "图片|*.jpg;*.bmp|" + "|";

            openfile.RestoreDirectory = false;

            openfile.FilterIndex = 1;

            if (openfile.ShowDialog() != DialogResult.OK) return;

            selectTempeltItemObj.Layout();

            Point p = tempeltPanel.PointTotplClient(rMouseBtnPos);


            PictureTmp txt = new PictureTmp(this.tempeltPanel);

            txt.nameid = Guid.NewGuid().ToString();
           
            txt.ImageFile = openfile.FileName;

            txt.left = p.X;
            txt.top = p.Y;
            // Each side is capped at 48 pixels and never exceeds the parent's own size: a parent
            // 30 wide gives 30, one 200 wide gives 48.
            txt.width = selectTempeltItemObj.width>48? 48: selectTempeltItemObj.width;
            txt.height = selectTempeltItemObj.height > 48 ? 48 : selectTempeltItemObj.height;

            txt.Layout();

            // As with inserted text, the picture is owned by the selected item, not the panel.
            this.selectTempeltItemObj.AddChiled(txt);

            tempeltPanel.UpdatePanel();
        }

        /// <summary>
        /// Adds the detail total to a selected score item; MHuanjie1 to MHuanjie6 below do the same
        /// with indices 1 to 6, and all check the type first because AddPingfenMx needs a
        /// PingweiPingfenTmp.
        /// </summary>
        private void MHuanjieZongfen_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMx((PingweiPingfenTmp)selectTempeltItemObj, 0);  
            }
        }

        private void MHuanjie1_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMx((PingweiPingfenTmp)selectTempeltItemObj, 1);
            }
        }

        private void MHuanjie2_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMx((PingweiPingfenTmp)selectTempeltItemObj, 2);
            }
        }

        private void MHuanjie3_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMx((PingweiPingfenTmp)selectTempeltItemObj, 3);
            }
        }

        private void MHuanjie4_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMx((PingweiPingfenTmp)selectTempeltItemObj, 4);
            }
        }

        private void MHuanjie5_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMx((PingweiPingfenTmp)selectTempeltItemObj, 5);
            }
        }

        private void MHuanjie6_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMx((PingweiPingfenTmp)selectTempeltItemObj, 6);
            }
        }

        /// <summary>
        /// Adds a score field for detail huanjieidx to pf at the right-click point; pf is laid out
        /// first so its current layout is in place before AddScore.
        /// </summary>
        private void AddPingfenMx(PingweiPingfenTmp pf, int huanjieidx)
        {
            pf.Layout();

            Point p = tempeltPanel.PointTotplClient(rMouseBtnPos);

            // Index 0 gives the fixed total name for both arguments; any other index appends its
            // number, e.g. 3 gives the prefix followed by "3".
            if (huanjieidx == 0)//总分
            {
                pf.AddScore("明细总分", "明细总分", p);
            }
            else
                pf.AddScore("明细分" + huanjieidx.ToString(), "明细分" + huanjieidx.ToString(), p);

            tempeltPanel.UpdatePanel();
        }

        /// <summary>
        /// Adds the detail total chart to a selected score item; the handlers for indices 1 to 6
        /// below differ only in the index passed.
        /// </summary>
        private void MHuanjieThrend0_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMxThrend((PingweiPingfenTmp)selectTempeltItemObj, 0);
            }
        }

        private void MHuanjieThrend1_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMxThrend((PingweiPingfenTmp)selectTempeltItemObj, 1);
            }
        }

        private void MHuanjieThrend2_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMxThrend((PingweiPingfenTmp)selectTempeltItemObj, 2);
            }
        }

        private void MHuanjieThrend3_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMxThrend((PingweiPingfenTmp)selectTempeltItemObj, 3);
            }
        }

        private void MHuanjieThrend4_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMxThrend((PingweiPingfenTmp)selectTempeltItemObj, 4);
            }
        }

        private void MHuanjieThrend5_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMxThrend((PingweiPingfenTmp)selectTempeltItemObj, 5);
            }
        }

        private void MHuanjieThrend6_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
            {
                AddPingfenMxThrend((PingweiPingfenTmp)selectTempeltItemObj, 6);
            }
        }

        /// <summary>
        /// Same flow as AddPingfenMx but calls AddScoreThrend, whose first argument is the chart
        /// name and whose second names the score it shows.
        /// </summary>
        private void AddPingfenMxThrend(PingweiPingfenTmp pf, int mxidx)
        {
            pf.Layout();

            Point p = tempeltPanel.PointTotplClient(rMouseBtnPos);

            // For index 2 the first argument is the detail prefix plus "2" plus the chart suffix
            // and the second is the prefix plus "2"; index 0 uses the fixed total names.
            if (mxidx == 0)//总分
            {
                pf.AddScoreThrend( "明细总分柱状图","明细总分", p);
            }
            else
                pf.AddScoreThrend("明细分" + mxidx.ToString()+"柱状图", "明细分" + mxidx.ToString(), p);

            tempeltPanel.UpdatePanel();
        }

        /// <summary>
        /// Adds a column to a table after the AddColumFrm dialog returns OK, using its Nameid and
        /// ColumText and the right-click point.
        /// </summary>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && (selectTempeltItemObj.type == TempeltItemType.PHB || selectTempeltItemObj.type == TempeltItemType.PHBTitle || selectTempeltItemObj.type == TempeltItemType.PHBRow))
            {
                AddColumFrm dlg = new AddColumFrm();

                if (dlg.ShowDialog() != DialogResult.OK) return;

                PHBTmp phb;

                // A title or row passes its Parent on as the table, relying on table rows and
                // titles being direct children of a PHBTmp.
                if (selectTempeltItemObj.type != TempeltItemType.PHB)
                {
                    phb = (PHBTmp)selectTempeltItemObj.Parent;
                }
                else
                    phb = (PHBTmp)selectTempeltItemObj;

                // Converted the same way as other new items, unlike the add-row handler, which
                // uses the raw client point.
                Point p = tempeltPanel.PointTotplClient(rMouseBtnPos);

                phb.AddColum( dlg.Nameid, dlg.ColumText, p);

                phb.Layout();

                this.tempeltPanel.UpdatePanel();
            }
         
        }

        /// <summary>
        /// Deletes the column containing the selected cell, reached as cell → row → table.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PHBItem)
            {
                // The cell's parent is its row and the row's parent is the table; DeleteColum
                // receives the cell itself.
                PhbItemTmpItem item = (PhbItemTmpItem)selectTempeltItemObj.Parent;

                PHBTmp phb = (PHBTmp)item.Parent;

                phb.DeleteColum(selectTempeltItemObj);

                // The selection is cleared so later menu actions do not act on the deleted cell.
                selectTempeltItemObj = null;

                tempeltPanel.UpdatePanel();

            }
        }

        /// <summary>
        /// Adds a row with a new GUID id to the table that owns the selected table, title or row.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {


            if (this.selectTempeltItemObj != null && (selectTempeltItemObj.type == TempeltItemType.PHB || selectTempeltItemObj.type == TempeltItemType.PHBTitle || selectTempeltItemObj.type == TempeltItemType.PHBRow))
            {
                PHBTmp phb;

                if (selectTempeltItemObj.type != TempeltItemType.PHB)
                {
                    phb = (PHBTmp)selectTempeltItemObj.Parent;
                }
                else
                    phb = (PHBTmp)selectTempeltItemObj;

                // rMouseBtnPosClient comes straight from the mouse event and is not passed through
                // PointTotplClient; the second argument is null.
                phb.AddRow(Guid.NewGuid().ToString(),null,this.rMouseBtnPosClient);

                phb.Layout();

                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// Deletes the selected row, or the row containing the selected cell, and refuses for the
        /// title or a cell in the title.
        /// </summary>
        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj == null) return;

            // The title is checked first because the add-row path clones new rows from it.
            if (this.selectTempeltItemObj.type == TempeltItemType.PHBTitle)
            {
                MessageBox.Show("排行榜标题不能删除!");

                return;
            }

            if (this.selectTempeltItemObj.type == TempeltItemType.PHBRow)
            {
                PHBTmp phb = (PHBTmp)selectTempeltItemObj.Parent;

                phb.DeleteRow(selectTempeltItemObj);

                selectTempeltItemObj = null;

                tempeltPanel.UpdatePanel();
            }
            else if (this.selectTempeltItemObj.type == TempeltItemType.PHBItem)
            {
                // For a cell the row to delete is its parent, and the title check is repeated on
                // that row.
                PhbItemTmpItem item = (PhbItemTmpItem)selectTempeltItemObj.Parent;

                if (item.type == TempeltItemType.PHBTitle)
                {
                    MessageBox.Show("排行榜标题不能删除!");

                    return;
                }

                PHBTmp phb = (PHBTmp)item.Parent;

                phb.DeleteRow(item);

                // Clearing the selection keeps later actions away from the removed row.
                selectTempeltItemObj = null;

                tempeltPanel.UpdatePanel();
            }

         
        }

        /// <summary>
        /// Attribute handler for the table menu: closes any open attribute window, then opens one
        /// titled for the selected kind of item, or template attributes when nothing is selected.
        /// </summary>
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {

            try
            {
                if (this.IsShowAttrFrm())
                {
                    this.CloseAttrFrm();
                }

                if (selectTempeltItemObj == null)
                {
                    TemplePanelAttr attrfrm = new TemplePanelAttr(this);

                    attrfrm.Text = "模板属性";

                    attrfrm.Location = rMouseBtnPos;
                    this.AttrFrm = attrfrm;

                    // Unlike mAttr_Click, these windows are shown without an owner and without
                    // TopMost.
                    attrfrm.Show();
                    return;
                }


                if (selectTempeltItemObj.type == TempeltItemType.PingweiPingfen)
                {
                    AttrPingWeiFrm attrPWfrm = new AttrPingWeiFrm(this);

                    attrPWfrm.Text = "评委评分属性";

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.Show();
                }
                else if (selectTempeltItemObj.type == TempeltItemType.PHB)
                {
                    AttrPingWeiFrm attrPWfrm = new AttrPingWeiFrm(this);

                    attrPWfrm.Text = "PHB属性";

                    // Only the whole-table window allows its nameid to be edited.
                    attrPWfrm.NamiidEditEnable = true;

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.Show();
                }
                else if (selectTempeltItemObj.type == TempeltItemType.PHBTitle)
                {
                    AttrPingWeiFrm attrPWfrm = new AttrPingWeiFrm(this);

                    attrPWfrm.Text = "PHB列表头属性";

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.Show();
                }
                else if (selectTempeltItemObj.type == TempeltItemType.PHBRow)
                {
                    AttrPingWeiFrm attrPWfrm = new AttrPingWeiFrm(this);

                    attrPWfrm.Text = "PHB行属性";

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.Show();
                }
                else if (selectTempeltItemObj.type == TempeltItemType.PHBItem)
                {
                    // A cell uses the text attribute window, unlike the other table parts.
                    TextLabeltAttr attrPWfrm = new TextLabeltAttr(this);

                    attrPWfrm.Text = "PHB列属性";

                    attrPWfrm.Location = rMouseBtnPos;

                    this.AttrFrm = attrPWfrm;

                    attrPWfrm.Show();
                }
              
            }
            catch (Exception em)
            {
                MessageBox.Show(em.Message);
            }
        }

        /// <summary>
        /// Removes a whole table from the panel by ID; the selection must be the table itself, not
        /// one of its parts.
        /// </summary>
        private void deleteTable_Click(object sender, EventArgs e)
        {
            if (this.selectTempeltItemObj != null && selectTempeltItemObj.type == TempeltItemType.PHB)
            {

                this.tempeltPanel.RemoveTempeltItem(selectTempeltItemObj.ID);

                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// The arrow keys reuse the nudge handlers, moving the selection 5 pixels per press; null
        /// event arguments are fine because those handlers never read them, and other keys are
        /// ignored.
        /// </summary>
        private void tempeltPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                    btnleft_Click(this, null);
                    break;
                case Keys.Up:
                    btnup_Click(this, null);
                    break;
                case Keys.Right:
                    btnRight_Click(this, null);
                    break;
                case Keys.Down:
                    btnDown_Click(this, null);
                    break;

            }

        }


    }

}

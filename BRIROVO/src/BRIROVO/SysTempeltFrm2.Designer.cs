namespace BRIROVO
{
    partial class SysTempeltFrm2
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysTempeltFrm2));
            this.ctxRMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.mCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mDel = new System.Windows.Forms.ToolStripMenuItem();
            this.mInsertText = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddPictur = new System.Windows.Forms.ToolStripMenuItem();
            this.mPingweiPingfenMx = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjieZongfen = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie0Thrend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MHuanjie1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie4 = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie5 = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.MHuanjie1Thrend = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie2Thrend = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie3Thrend = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie4Thrend = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie5Thrend = new System.Windows.Forms.ToolStripMenuItem();
            this.MHuanjie6Thrend = new System.Windows.Forms.ToolStripMenuItem();
            this.mSetNameId = new System.Windows.Forms.ToolStripMenuItem();
            this.mAttr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mNewCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxRPingWei = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxRDuixiang = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox3 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem30 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuPHB = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addColum = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteColum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addRow = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tableAttr = new System.Windows.Forms.ToolStripMenuItem();
            this.tempeltPanel = new Templet.TempeltPanel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.phbmcopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxRMenu.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.ctxRPingWei.SuspendLayout();
            this.ctxRDuixiang.SuspendLayout();
            this.contextMenuPHB.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctxRMenu
            // 
            this.ctxRMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAdd,
            this.mCopy,
            this.mPaste,
            this.mDel,
            this.mInsertText,
            this.mAddPictur,
            this.mPingweiPingfenMx,
            this.mSetNameId,
            this.mAttr});
            this.ctxRMenu.Name = "ctxRMenu";
            this.ctxRMenu.Size = new System.Drawing.Size(149, 202);
            // 
            // mAdd
            // 
            this.mAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox1});
            this.mAdd.Name = "mAdd";
            this.mAdd.Size = new System.Drawing.Size(148, 22);
            this.mAdd.Text = "添加";
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.AutoSize = false;
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Items.AddRange(new object[] {
            "对象",
            "评委",
            "评委评分",
            "环节&明细分",
            "最后得分",
            "文本",
            "柱状图",
            "排行榜"});
            this.toolStripComboBox1.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(130, 25);
            this.toolStripComboBox1.DropDownClosed += new System.EventHandler(this.toolStripComboBox1_DropDownClosed);
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            this.toolStripComboBox1.Click += new System.EventHandler(this.toolStripComboBox1_Click);
            // 
            // mCopy
            // 
            this.mCopy.Name = "mCopy";
            this.mCopy.Size = new System.Drawing.Size(148, 22);
            this.mCopy.Text = "复制";
            this.mCopy.Click += new System.EventHandler(this.mCopy_Click);
            // 
            // mPaste
            // 
            this.mPaste.Name = "mPaste";
            this.mPaste.Size = new System.Drawing.Size(148, 22);
            this.mPaste.Text = "粘贴";
            this.mPaste.Click += new System.EventHandler(this.mPaste_Click);
            // 
            // mDel
            // 
            this.mDel.Name = "mDel";
            this.mDel.Size = new System.Drawing.Size(148, 22);
            this.mDel.Text = "删除";
            this.mDel.Click += new System.EventHandler(this.mDel_Click);
            // 
            // mInsertText
            // 
            this.mInsertText.Name = "mInsertText";
            this.mInsertText.Size = new System.Drawing.Size(148, 22);
            this.mInsertText.Text = "插入文字";
            this.mInsertText.Click += new System.EventHandler(this.mInsertText_Click);
            // 
            // mAddPictur
            // 
            this.mAddPictur.Name = "mAddPictur";
            this.mAddPictur.Size = new System.Drawing.Size(148, 22);
            this.mAddPictur.Text = "插入图片";
            this.mAddPictur.Click += new System.EventHandler(this.mAddPictur_Click);
            // 
            // mPingweiPingfenMx
            // 
            this.mPingweiPingfenMx.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MHuanjieZongfen,
            this.MHuanjie0Thrend,
            this.toolStripSeparator1,
            this.MHuanjie1,
            this.MHuanjie2,
            this.MHuanjie3,
            this.MHuanjie4,
            this.MHuanjie5,
            this.MHuanjie6,
            this.toolStripMenuItem5,
            this.MHuanjie1Thrend,
            this.MHuanjie2Thrend,
            this.MHuanjie3Thrend,
            this.MHuanjie4Thrend,
            this.MHuanjie5Thrend,
            this.MHuanjie6Thrend});
            this.mPingweiPingfenMx.Name = "mPingweiPingfenMx";
            this.mPingweiPingfenMx.Size = new System.Drawing.Size(148, 22);
            this.mPingweiPingfenMx.Text = "添加评分明细";
            this.mPingweiPingfenMx.Click += new System.EventHandler(this.mPingweiPingfenMx_Click);
            // 
            // MHuanjieZongfen
            // 
            this.MHuanjieZongfen.Name = "MHuanjieZongfen";
            this.MHuanjieZongfen.Size = new System.Drawing.Size(160, 22);
            this.MHuanjieZongfen.Text = "明细总分";
            this.MHuanjieZongfen.Click += new System.EventHandler(this.MHuanjieZongfen_Click);
            // 
            // MHuanjie0Thrend
            // 
            this.MHuanjie0Thrend.Name = "MHuanjie0Thrend";
            this.MHuanjie0Thrend.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie0Thrend.Text = "明细总分柱状图";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // MHuanjie1
            // 
            this.MHuanjie1.Name = "MHuanjie1";
            this.MHuanjie1.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie1.Text = "明细1";
            this.MHuanjie1.Click += new System.EventHandler(this.MHuanjie1_Click);
            // 
            // MHuanjie2
            // 
            this.MHuanjie2.Name = "MHuanjie2";
            this.MHuanjie2.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie2.Text = "明细2";
            this.MHuanjie2.Click += new System.EventHandler(this.MHuanjie2_Click);
            // 
            // MHuanjie3
            // 
            this.MHuanjie3.Name = "MHuanjie3";
            this.MHuanjie3.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie3.Text = "明细3";
            this.MHuanjie3.Click += new System.EventHandler(this.MHuanjie3_Click);
            // 
            // MHuanjie4
            // 
            this.MHuanjie4.Name = "MHuanjie4";
            this.MHuanjie4.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie4.Text = "明细4";
            this.MHuanjie4.Click += new System.EventHandler(this.MHuanjie4_Click);
            // 
            // MHuanjie5
            // 
            this.MHuanjie5.Name = "MHuanjie5";
            this.MHuanjie5.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie5.Text = "明细5";
            this.MHuanjie5.Click += new System.EventHandler(this.MHuanjie5_Click);
            // 
            // MHuanjie6
            // 
            this.MHuanjie6.Name = "MHuanjie6";
            this.MHuanjie6.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie6.Text = "明细6";
            this.MHuanjie6.Click += new System.EventHandler(this.MHuanjie6_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(157, 6);
            // 
            // MHuanjie1Thrend
            // 
            this.MHuanjie1Thrend.Name = "MHuanjie1Thrend";
            this.MHuanjie1Thrend.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie1Thrend.Text = "明细1柱状图";
            // 
            // MHuanjie2Thrend
            // 
            this.MHuanjie2Thrend.Name = "MHuanjie2Thrend";
            this.MHuanjie2Thrend.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie2Thrend.Text = "明细2柱状图";
            // 
            // MHuanjie3Thrend
            // 
            this.MHuanjie3Thrend.Name = "MHuanjie3Thrend";
            this.MHuanjie3Thrend.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie3Thrend.Text = "明细3柱状图";
            // 
            // MHuanjie4Thrend
            // 
            this.MHuanjie4Thrend.Name = "MHuanjie4Thrend";
            this.MHuanjie4Thrend.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie4Thrend.Text = "明细4柱状图";
            // 
            // MHuanjie5Thrend
            // 
            this.MHuanjie5Thrend.Name = "MHuanjie5Thrend";
            this.MHuanjie5Thrend.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie5Thrend.Text = "明细5柱状图";
            // 
            // MHuanjie6Thrend
            // 
            this.MHuanjie6Thrend.Name = "MHuanjie6Thrend";
            this.MHuanjie6Thrend.Size = new System.Drawing.Size(160, 22);
            this.MHuanjie6Thrend.Text = "明细6柱状图";
            // 
            // mSetNameId
            // 
            this.mSetNameId.Name = "mSetNameId";
            this.mSetNameId.Size = new System.Drawing.Size(148, 22);
            this.mSetNameId.Text = "设置元素名称";
            this.mSetNameId.Click += new System.EventHandler(this.mSetNameId_Click);
            // 
            // mAttr
            // 
            this.mAttr.Name = "mAttr";
            this.mAttr.Size = new System.Drawing.Size(148, 22);
            this.mAttr.Text = "属性";
            this.mAttr.Click += new System.EventHandler(this.mAttr_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1019, 25);
            this.menuStrip1.TabIndex = 24;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNewCreate,
            this.mOpen,
            this.mSave});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.文件ToolStripMenuItem.Text = "文件";
            // 
            // mNewCreate
            // 
            this.mNewCreate.Name = "mNewCreate";
            this.mNewCreate.Size = new System.Drawing.Size(100, 22);
            this.mNewCreate.Text = "新建";
            this.mNewCreate.Click += new System.EventHandler(this.mNewCreate_Click);
            // 
            // mOpen
            // 
            this.mOpen.Name = "mOpen";
            this.mOpen.Size = new System.Drawing.Size(100, 22);
            this.mOpen.Text = "打开";
            this.mOpen.Click += new System.EventHandler(this.mOpen_Click);
            // 
            // mSave
            // 
            this.mSave.Name = "mSave";
            this.mSave.Size = new System.Drawing.Size(100, 22);
            this.mSave.Text = "保存";
            this.mSave.Click += new System.EventHandler(this.mSave_Click);
            // 
            // ctxRPingWei
            // 
            this.ctxRPingWei.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem12,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem1,
            this.toolStripMenuItem4,
            this.toolStripMenuItem14,
            this.toolStripMenuItem15});
            this.ctxRPingWei.Name = "ctxRMenu";
            this.ctxRPingWei.Size = new System.Drawing.Size(149, 158);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem12.Text = "复制";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem2.Text = "删除";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem3.Text = "插入姓名";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem1.Text = "插入简介";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem4.Text = "插入图片";
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem14.Text = "设置元素名称";
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem15.Text = "属性";
            // 
            // ctxRDuixiang
            // 
            this.ctxRDuixiang.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem16,
            this.toolStripMenuItem17,
            this.toolStripMenuItem18,
            this.toolStripMenuItem19,
            this.toolStripMenuItem20,
            this.toolStripMenuItem27,
            this.toolStripMenuItem28,
            this.toolStripMenuItem29,
            this.toolStripMenuItem30});
            this.ctxRDuixiang.Name = "ctxRMenu";
            this.ctxRDuixiang.Size = new System.Drawing.Size(149, 202);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox3});
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem16.Text = "添加";
            // 
            // toolStripComboBox3
            // 
            this.toolStripComboBox3.AutoSize = false;
            this.toolStripComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox3.Items.AddRange(new object[] {
            "评委",
            "评委评分",
            "对象",
            "文本",
            "柱状图"});
            this.toolStripComboBox3.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripComboBox3.Name = "toolStripComboBox3";
            this.toolStripComboBox3.Size = new System.Drawing.Size(130, 25);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem17.Text = "删除";
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem18.Text = "插入文字";
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem19.Text = "插入图片";
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem21,
            this.toolStripMenuItem22,
            this.toolStripMenuItem23,
            this.toolStripMenuItem24,
            this.toolStripMenuItem25,
            this.toolStripMenuItem26});
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem20.Text = "添加评分明细";
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem21.Text = "环节1";
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem22.Text = "环节2";
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem23.Text = "环节3";
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem24.Text = "环节4";
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            this.toolStripMenuItem25.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem25.Text = "环节5";
            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            this.toolStripMenuItem26.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem26.Text = "环节6";
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            this.toolStripMenuItem27.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem27.Text = "复制";
            // 
            // toolStripMenuItem28
            // 
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            this.toolStripMenuItem28.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem28.Text = "粘贴";
            // 
            // toolStripMenuItem29
            // 
            this.toolStripMenuItem29.Name = "toolStripMenuItem29";
            this.toolStripMenuItem29.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem29.Text = "设置元素名称";
            // 
            // toolStripMenuItem30
            // 
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            this.toolStripMenuItem30.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem30.Text = "属性";
            // 
            // contextMenuPHB
            // 
            this.contextMenuPHB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addColum,
            this.deleteColum,
            this.toolStripSeparator2,
            this.addRow,
            this.deleteRow,
            this.toolStripSeparator3,
            this.deleteTable,
            this.tableAttr,
            this.toolStripSeparator4,
            this.phbmcopy});
            this.contextMenuPHB.Name = "ctxRMenu";
            this.contextMenuPHB.Size = new System.Drawing.Size(113, 176);
            // 
            // addColum
            // 
            this.addColum.Name = "addColum";
            this.addColum.Size = new System.Drawing.Size(152, 22);
            this.addColum.Text = "插入列";
            this.addColum.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // deleteColum
            // 
            this.deleteColum.Name = "deleteColum";
            this.deleteColum.Size = new System.Drawing.Size(152, 22);
            this.deleteColum.Text = "删除列";
            this.deleteColum.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // addRow
            // 
            this.addRow.Name = "addRow";
            this.addRow.Size = new System.Drawing.Size(152, 22);
            this.addRow.Text = "插入行";
            this.addRow.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // deleteRow
            // 
            this.deleteRow.Name = "deleteRow";
            this.deleteRow.Size = new System.Drawing.Size(152, 22);
            this.deleteRow.Text = "删除行";
            this.deleteRow.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // deleteTable
            // 
            this.deleteTable.Name = "deleteTable";
            this.deleteTable.Size = new System.Drawing.Size(152, 22);
            this.deleteTable.Text = "删除表";
            this.deleteTable.Click += new System.EventHandler(this.deleteTable_Click);
            // 
            // tableAttr
            // 
            this.tableAttr.Name = "tableAttr";
            this.tableAttr.Size = new System.Drawing.Size(152, 22);
            this.tableAttr.Text = "属性";
            this.tableAttr.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // tempeltPanel
            // 
            this.tempeltPanel.AutoScroll = true;
            this.tempeltPanel.Category = null;
            this.tempeltPanel.Comments = null;
            this.tempeltPanel.CurrentTmpType = 0;
            this.tempeltPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tempeltPanel.Location = new System.Drawing.Point(0, 0);
            this.tempeltPanel.Name = "tempeltPanel";
            this.tempeltPanel.SelectItemEnable = true;
            this.tempeltPanel.Selid = -1;
            this.tempeltPanel.Size = new System.Drawing.Size(1019, 572);
            this.tempeltPanel.TabIndex = 23;
            this.tempeltPanel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tempeltPanel_PreviewKeyDown);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
            // 
            // phbmcopy
            // 
            this.phbmcopy.Name = "phbmcopy";
            this.phbmcopy.Size = new System.Drawing.Size(112, 22);
            this.phbmcopy.Text = "复制";
            this.phbmcopy.Click += new System.EventHandler(this.mCopy_Click);
            // 
            // SysTempeltFrm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1019, 572);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tempeltPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "SysTempeltFrm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SysTempeltFrm2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SysTempeltFrm2_FormClosing);
            this.Load += new System.EventHandler(this.SysTempeltFrm2_Load);
            this.ctxRMenu.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ctxRPingWei.ResumeLayout(false);
            this.ctxRDuixiang.ResumeLayout(false);
            this.contextMenuPHB.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public Templet.TempeltPanel tempeltPanel;
        private System.Windows.Forms.ContextMenuStrip ctxRMenu;
        private System.Windows.Forms.ToolStripMenuItem mCopy;
        private System.Windows.Forms.ToolStripMenuItem mPaste;
        private System.Windows.Forms.ToolStripMenuItem mAttr;
        private System.Windows.Forms.ToolStripMenuItem mAdd;
        private System.Windows.Forms.ToolStripMenuItem mDel;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mNewCreate;
        private System.Windows.Forms.ToolStripMenuItem mSave;
        private System.Windows.Forms.ToolStripMenuItem mPingweiPingfenMx;
        private System.Windows.Forms.ToolStripMenuItem mOpen;
        private System.Windows.Forms.ToolStripMenuItem mAddPictur;
        private System.Windows.Forms.ToolStripMenuItem mSetNameId;
        private System.Windows.Forms.ToolStripMenuItem mInsertText;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie1;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie2;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie3;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie4;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie5;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie6;
        private System.Windows.Forms.ContextMenuStrip ctxRPingWei;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ContextMenuStrip ctxRDuixiang;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem25;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem26;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem28;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem29;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem30;
        private System.Windows.Forms.ContextMenuStrip contextMenuPHB;
        private System.Windows.Forms.ToolStripMenuItem addColum;
        private System.Windows.Forms.ToolStripMenuItem tableAttr;
        private System.Windows.Forms.ToolStripMenuItem MHuanjieZongfen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem addRow;
        private System.Windows.Forms.ToolStripMenuItem deleteColum;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem deleteRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem deleteTable;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie1Thrend;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie2Thrend;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie3Thrend;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie4Thrend;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie5Thrend;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie6Thrend;
        private System.Windows.Forms.ToolStripMenuItem MHuanjie0Thrend;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem phbmcopy;
    }
}

namespace BRIROVO
{
    partial class SetFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabBSXX = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxDevtype = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numCom = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxRate = new System.Windows.Forms.ComboBox();
            this.chkMaddused = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxMadd = new System.Windows.Forms.ComboBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.gridTpl = new System.Windows.Forms.DataGridView();
            this.chkStartshow = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxJstype = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numTxseconds = new System.Windows.Forms.NumericUpDown();
            this.chkAutoclose = new System.Windows.Forms.CheckBox();
            this.chkShowstype = new System.Windows.Forms.CheckBox();
            this.chkShowForward = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numFontSize = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMaxname = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtMinname = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAvgname = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTotalname = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLastname = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cbxSortkey = new System.Windows.Forms.ComboBox();
            this.chkExclude0 = new System.Windows.Forms.CheckBox();
            this.lstBanjiang = new System.Windows.Forms.ListBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtBjName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.numBjBegin = new System.Windows.Forms.NumericUpDown();
            this.numBjEnd = new System.Windows.Forms.NumericUpDown();
            this.btnBjAdd = new System.Windows.Forms.Button();
            this.btnBjDel = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.numRemovescore = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.cbxScoreCountType = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.numCountDot = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.numPwDot = new System.Windows.Forms.NumericUpDown();
            this.chkNetData = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtNetUrl = new System.Windows.Forms.TextBox();
            this.lblGuiZhe = new System.Windows.Forms.Label();
            this.txbGuiZhe = new System.Windows.Forms.TextBox();
            this.btnGuiZhe = new System.Windows.Forms.Button();
            this.lblXSJJ = new System.Windows.Forms.Label();
            this.txbXSJJ = new System.Windows.Forms.TextBox();
            this.btnXSJJ = new System.Windows.Forms.Button();
            this.lblPWJJ = new System.Windows.Forms.Label();
            this.txbPWJJ = new System.Windows.Forms.TextBox();
            this.btnPWJJ = new System.Windows.Forms.Button();
            this.lblZTbj = new System.Windows.Forms.Label();
            this.txbZTbj = new System.Windows.Forms.TextBox();
            this.btnZTbj = new System.Windows.Forms.Button();
            this.lblMeiTiGuangGao = new System.Windows.Forms.Label();
            this.txbMeiTiGuangGao = new System.Windows.Forms.TextBox();
            this.btnMeiTiGuangGao = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.colTplName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTplFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTpl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTxseconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBjBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBjEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemovescore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCountDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPwDot)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabPage1, this.tabPage2, this.tabPage3, this.tabPage4, this.tabPage5, this.tabPage6, this.tabPage7, this.tabBSXX });
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(470, 300);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label1, this.cbxDevtype, this.label2, this.numCom, this.label3, this.cbxRate, this.chkMaddused, this.label4, this.cbxMadd, this.lblTest});
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "硬件";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.Text = "设备类型";
            // 
            // cbxDevtype
            // 
            this.cbxDevtype.Location = new System.Drawing.Point(110, 15);
            this.cbxDevtype.Name = "cbxDevtype";
            this.cbxDevtype.Size = new System.Drawing.Size(120, 20);
            this.cbxDevtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDevtype.Items.AddRange(new object[] { "0 CPW", "1 RF218", "2 RF219", "3 QD08", "4 QW200" });
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 48);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.Text = "串口";
            // 
            // numCom
            // 
            this.numCom.Location = new System.Drawing.Point(110, 45);
            this.numCom.Name = "numCom";
            this.numCom.Size = new System.Drawing.Size(80, 21);
            this.numCom.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 78);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.Text = "波特率";
            // 
            // cbxRate
            // 
            this.cbxRate.Location = new System.Drawing.Point(110, 75);
            this.cbxRate.Name = "cbxRate";
            this.cbxRate.Size = new System.Drawing.Size(120, 20);
            this.cbxRate.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            // 
            // chkMaddused
            // 
            this.chkMaddused.Location = new System.Drawing.Point(15, 108);
            this.chkMaddused.Name = "chkMaddused";
            this.chkMaddused.AutoSize = true;
            this.chkMaddused.Text = "启用第二接收器";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(15, 138);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.Text = "第二接收器";
            // 
            // cbxMadd
            // 
            this.cbxMadd.Location = new System.Drawing.Point(110, 135);
            this.cbxMadd.Name = "cbxMadd";
            this.cbxMadd.Size = new System.Drawing.Size(120, 20);
            this.cbxMadd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMadd.Items.AddRange(new object[] { "RF218", "RF219" });
            // 
            // lblTest
            // 
            this.lblTest.Location = new System.Drawing.Point(15, 175);
            this.lblTest.Name = "lblTest";
            this.lblTest.AutoSize = true;
            this.lblTest.Text = "按键测试:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.gridTpl, this.chkStartshow});
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "显示模板";
            // 
            // gridTpl
            // 
            this.gridTpl.Location = new System.Drawing.Point(10, 10);
            this.gridTpl.Name = "gridTpl";
            this.gridTpl.Size = new System.Drawing.Size(440, 230);
            this.gridTpl.AllowUserToAddRows = false;
            this.gridTpl.AllowUserToDeleteRows = false;
            this.gridTpl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colTplName, this.colTplFile });
            this.gridTpl.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridTpl_CellDoubleClick);
            // 
            // chkStartshow
            // 
            this.chkStartshow.Location = new System.Drawing.Point(10, 250);
            this.chkStartshow.Name = "chkStartshow";
            this.chkStartshow.AutoSize = true;
            this.chkStartshow.Text = "启动时显示投影";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label5, this.cbxJstype, this.label6, this.numTxseconds, this.chkAutoclose});
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "计时器";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(15, 18);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.Text = "计时方式";
            // 
            // cbxJstype
            // 
            this.cbxJstype.Location = new System.Drawing.Point(110, 15);
            this.cbxJstype.Name = "cbxJstype";
            this.cbxJstype.Size = new System.Drawing.Size(120, 20);
            this.cbxJstype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxJstype.Items.AddRange(new object[] { "数字倒计时", "时钟" });
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(15, 48);
            this.label6.Name = "label6";
            this.label6.AutoSize = true;
            this.label6.Text = "提醒秒数";
            // 
            // numTxseconds
            // 
            this.numTxseconds.Location = new System.Drawing.Point(110, 45);
            this.numTxseconds.Name = "numTxseconds";
            this.numTxseconds.Size = new System.Drawing.Size(80, 21);
            this.numTxseconds.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            // 
            // chkAutoclose
            // 
            this.chkAutoclose.Location = new System.Drawing.Point(15, 78);
            this.chkAutoclose.Name = "chkAutoclose";
            this.chkAutoclose.AutoSize = true;
            this.chkAutoclose.Text = "时间到自动关闭";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.chkShowstype, this.chkShowForward, this.label7, this.numFontSize, this.label8, this.txtMaxname, this.label9, this.txtMinname, this.label10, this.txtAvgname, this.label11, this.txtTotalname, this.label12, this.txtLastname});
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "分数窗口";
            // 
            // chkShowstype
            // 
            this.chkShowstype.Location = new System.Drawing.Point(15, 15);
            this.chkShowstype.Name = "chkShowstype";
            this.chkShowstype.AutoSize = true;
            this.chkShowstype.Text = "只用一个窗口";
            // 
            // chkShowForward
            // 
            this.chkShowForward.Location = new System.Drawing.Point(150, 15);
            this.chkShowForward.Name = "chkShowForward";
            this.chkShowForward.AutoSize = true;
            this.chkShowForward.Text = "横向排列";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(15, 48);
            this.label7.Name = "label7";
            this.label7.AutoSize = true;
            this.label7.Text = "字号";
            // 
            // numFontSize
            // 
            this.numFontSize.Location = new System.Drawing.Point(110, 45);
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.Size = new System.Drawing.Size(80, 21);
            this.numFontSize.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(15, 78);
            this.label8.Name = "label8";
            this.label8.AutoSize = true;
            this.label8.Text = "最高分";
            // 
            // txtMaxname
            // 
            this.txtMaxname.Location = new System.Drawing.Point(110, 75);
            this.txtMaxname.Name = "txtMaxname";
            this.txtMaxname.Size = new System.Drawing.Size(150, 21);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(15, 108);
            this.label9.Name = "label9";
            this.label9.AutoSize = true;
            this.label9.Text = "最低分";
            // 
            // txtMinname
            // 
            this.txtMinname.Location = new System.Drawing.Point(110, 105);
            this.txtMinname.Name = "txtMinname";
            this.txtMinname.Size = new System.Drawing.Size(150, 21);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(15, 138);
            this.label10.Name = "label10";
            this.label10.AutoSize = true;
            this.label10.Text = "平均分";
            // 
            // txtAvgname
            // 
            this.txtAvgname.Location = new System.Drawing.Point(110, 135);
            this.txtAvgname.Name = "txtAvgname";
            this.txtAvgname.Size = new System.Drawing.Size(150, 21);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(15, 168);
            this.label11.Name = "label11";
            this.label11.AutoSize = true;
            this.label11.Text = "总分";
            // 
            // txtTotalname
            // 
            this.txtTotalname.Location = new System.Drawing.Point(110, 165);
            this.txtTotalname.Name = "txtTotalname";
            this.txtTotalname.Size = new System.Drawing.Size(150, 21);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(15, 198);
            this.label12.Name = "label12";
            this.label12.AutoSize = true;
            this.label12.Text = "最后得分";
            // 
            // txtLastname
            // 
            this.txtLastname.Location = new System.Drawing.Point(110, 195);
            this.txtLastname.Name = "txtLastname";
            this.txtLastname.Size = new System.Drawing.Size(150, 21);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label13, this.cbxSortkey, this.chkExclude0, this.lstBanjiang, this.label14, this.txtBjName, this.label15, this.numBjBegin, this.numBjEnd, this.btnBjAdd, this.btnBjDel});
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "排行榜";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(15, 18);
            this.label13.Name = "label13";
            this.label13.AutoSize = true;
            this.label13.Text = "排序";
            // 
            // cbxSortkey
            // 
            this.cbxSortkey.Location = new System.Drawing.Point(110, 15);
            this.cbxSortkey.Name = "cbxSortkey";
            this.cbxSortkey.Size = new System.Drawing.Size(120, 20);
            this.cbxSortkey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSortkey.Items.AddRange(new object[] { "按总分", "按编号" });
            // 
            // chkExclude0
            // 
            this.chkExclude0.Location = new System.Drawing.Point(15, 48);
            this.chkExclude0.Name = "chkExclude0";
            this.chkExclude0.AutoSize = true;
            this.chkExclude0.Text = "总分为0的不参与排名";
            // 
            // lstBanjiang
            // 
            this.lstBanjiang.Location = new System.Drawing.Point(15, 78);
            this.lstBanjiang.Name = "lstBanjiang";
            this.lstBanjiang.Size = new System.Drawing.Size(200, 160);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(230, 81);
            this.label14.Name = "label14";
            this.label14.AutoSize = true;
            this.label14.Text = "颁奖";
            // 
            // txtBjName
            // 
            this.txtBjName.Location = new System.Drawing.Point(270, 78);
            this.txtBjName.Name = "txtBjName";
            this.txtBjName.Size = new System.Drawing.Size(120, 21);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(230, 111);
            this.label15.Name = "label15";
            this.label15.AutoSize = true;
            this.label15.Text = "名次";
            // 
            // numBjBegin
            // 
            this.numBjBegin.Location = new System.Drawing.Point(270, 108);
            this.numBjBegin.Name = "numBjBegin";
            this.numBjBegin.Size = new System.Drawing.Size(55, 21);
            this.numBjBegin.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            // 
            // numBjEnd
            // 
            this.numBjEnd.Location = new System.Drawing.Point(335, 108);
            this.numBjEnd.Name = "numBjEnd";
            this.numBjEnd.Size = new System.Drawing.Size(55, 21);
            this.numBjEnd.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            // 
            // btnBjAdd
            // 
            this.btnBjAdd.Location = new System.Drawing.Point(270, 140);
            this.btnBjAdd.Name = "btnBjAdd";
            this.btnBjAdd.Size = new System.Drawing.Size(75, 25);
            this.btnBjAdd.Text = "添加";
            this.btnBjAdd.UseVisualStyleBackColor = true;
            this.btnBjAdd.Click += new System.EventHandler(this.btnBjAdd_Click);
            // 
            // btnBjDel
            // 
            this.btnBjDel.Location = new System.Drawing.Point(270, 170);
            this.btnBjDel.Name = "btnBjDel";
            this.btnBjDel.Size = new System.Drawing.Size(75, 25);
            this.btnBjDel.Text = "删除";
            this.btnBjDel.UseVisualStyleBackColor = true;
            this.btnBjDel.Click += new System.EventHandler(this.btnBjDel_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label16, this.numRemovescore, this.label17, this.cbxScoreCountType, this.label18, this.numCountDot, this.label19, this.numPwDot});
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Text = "分数统计";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(15, 18);
            this.label16.Name = "label16";
            this.label16.AutoSize = true;
            this.label16.Text = "去掉最高最低个数";
            // 
            // numRemovescore
            // 
            this.numRemovescore.Location = new System.Drawing.Point(130, 15);
            this.numRemovescore.Name = "numRemovescore";
            this.numRemovescore.Size = new System.Drawing.Size(80, 21);
            this.numRemovescore.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(15, 48);
            this.label17.Name = "label17";
            this.label17.AutoSize = true;
            this.label17.Text = "统计方式";
            // 
            // cbxScoreCountType
            // 
            this.cbxScoreCountType.Location = new System.Drawing.Point(130, 45);
            this.cbxScoreCountType.Name = "cbxScoreCountType";
            this.cbxScoreCountType.Size = new System.Drawing.Size(120, 20);
            this.cbxScoreCountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxScoreCountType.Items.AddRange(new object[] { "求和", "平均" });
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(15, 78);
            this.label18.Name = "label18";
            this.label18.AutoSize = true;
            this.label18.Text = "总分小数位";
            // 
            // numCountDot
            // 
            this.numCountDot.Location = new System.Drawing.Point(130, 75);
            this.numCountDot.Name = "numCountDot";
            this.numCountDot.Size = new System.Drawing.Size(80, 21);
            this.numCountDot.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(15, 108);
            this.label19.Name = "label19";
            this.label19.AutoSize = true;
            this.label19.Text = "评委分小数位";
            // 
            // numPwDot
            // 
            this.numPwDot.Location = new System.Drawing.Point(130, 105);
            this.numPwDot.Name = "numPwDot";
            this.numPwDot.Size = new System.Drawing.Size(80, 21);
            this.numPwDot.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.chkNetData, this.label20, this.txtNetUrl});
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Text = "网络数据";
            // 
            // chkNetData
            // 
            this.chkNetData.Location = new System.Drawing.Point(15, 15);
            this.chkNetData.Name = "chkNetData";
            this.chkNetData.AutoSize = true;
            this.chkNetData.Text = "上传实时成绩";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(15, 48);
            this.label20.Name = "label20";
            this.label20.AutoSize = true;
            this.label20.Text = "服务器";
            // 
            // txtNetUrl
            // 
            this.txtNetUrl.Location = new System.Drawing.Point(110, 45);
            this.txtNetUrl.Name = "txtNetUrl";
            this.txtNetUrl.Size = new System.Drawing.Size(250, 21);
            // 
            // tabBSXX
            // 
            this.tabBSXX.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblGuiZhe, this.txbGuiZhe, this.btnGuiZhe, this.lblXSJJ, this.txbXSJJ, this.btnXSJJ, this.lblPWJJ, this.txbPWJJ, this.btnPWJJ, this.lblZTbj, this.txbZTbj, this.btnZTbj, this.lblMeiTiGuangGao, this.txbMeiTiGuangGao, this.btnMeiTiGuangGao});
            this.tabBSXX.Name = "tabBSXX";
            this.tabBSXX.Text = "比赛信息";
            // 
            // lblGuiZhe
            // 
            this.lblGuiZhe.Location = new System.Drawing.Point(15, 18);
            this.lblGuiZhe.Name = "lblGuiZhe";
            this.lblGuiZhe.AutoSize = true;
            this.lblGuiZhe.Text = "比赛规则";
            // 
            // txbGuiZhe
            // 
            this.txbGuiZhe.Location = new System.Drawing.Point(110, 15);
            this.txbGuiZhe.Name = "txbGuiZhe";
            this.txbGuiZhe.Size = new System.Drawing.Size(290, 21);
            // 
            // btnGuiZhe
            // 
            this.btnGuiZhe.Location = new System.Drawing.Point(405, 14);
            this.btnGuiZhe.Name = "btnGuiZhe";
            this.btnGuiZhe.Size = new System.Drawing.Size(40, 23);
            this.btnGuiZhe.Tag = "txbGuiZhe";
            this.btnGuiZhe.Text = "...";
            this.btnGuiZhe.UseVisualStyleBackColor = true;
            this.btnGuiZhe.Click += new System.EventHandler(this.btnBSXX_Click);
            // 
            // lblXSJJ
            // 
            this.lblXSJJ.Location = new System.Drawing.Point(15, 48);
            this.lblXSJJ.Name = "lblXSJJ";
            this.lblXSJJ.AutoSize = true;
            this.lblXSJJ.Text = "选手简介";
            // 
            // txbXSJJ
            // 
            this.txbXSJJ.Location = new System.Drawing.Point(110, 45);
            this.txbXSJJ.Name = "txbXSJJ";
            this.txbXSJJ.Size = new System.Drawing.Size(290, 21);
            // 
            // btnXSJJ
            // 
            this.btnXSJJ.Location = new System.Drawing.Point(405, 44);
            this.btnXSJJ.Name = "btnXSJJ";
            this.btnXSJJ.Size = new System.Drawing.Size(40, 23);
            this.btnXSJJ.Tag = "txbXSJJ";
            this.btnXSJJ.Text = "...";
            this.btnXSJJ.UseVisualStyleBackColor = true;
            this.btnXSJJ.Click += new System.EventHandler(this.btnBSXX_Click);
            // 
            // lblPWJJ
            // 
            this.lblPWJJ.Location = new System.Drawing.Point(15, 78);
            this.lblPWJJ.Name = "lblPWJJ";
            this.lblPWJJ.AutoSize = true;
            this.lblPWJJ.Text = "评委简介";
            // 
            // txbPWJJ
            // 
            this.txbPWJJ.Location = new System.Drawing.Point(110, 75);
            this.txbPWJJ.Name = "txbPWJJ";
            this.txbPWJJ.Size = new System.Drawing.Size(290, 21);
            // 
            // btnPWJJ
            // 
            this.btnPWJJ.Location = new System.Drawing.Point(405, 74);
            this.btnPWJJ.Name = "btnPWJJ";
            this.btnPWJJ.Size = new System.Drawing.Size(40, 23);
            this.btnPWJJ.Tag = "txbPWJJ";
            this.btnPWJJ.Text = "...";
            this.btnPWJJ.UseVisualStyleBackColor = true;
            this.btnPWJJ.Click += new System.EventHandler(this.btnBSXX_Click);
            // 
            // lblZTbj
            // 
            this.lblZTbj.Location = new System.Drawing.Point(15, 108);
            this.lblZTbj.Name = "lblZTbj";
            this.lblZTbj.AutoSize = true;
            this.lblZTbj.Text = "主题背景";
            // 
            // txbZTbj
            // 
            this.txbZTbj.Location = new System.Drawing.Point(110, 105);
            this.txbZTbj.Name = "txbZTbj";
            this.txbZTbj.Size = new System.Drawing.Size(290, 21);
            // 
            // btnZTbj
            // 
            this.btnZTbj.Location = new System.Drawing.Point(405, 104);
            this.btnZTbj.Name = "btnZTbj";
            this.btnZTbj.Size = new System.Drawing.Size(40, 23);
            this.btnZTbj.Tag = "txbZTbj";
            this.btnZTbj.Text = "...";
            this.btnZTbj.UseVisualStyleBackColor = true;
            this.btnZTbj.Click += new System.EventHandler(this.btnBSXX_Click);
            // 
            // lblMeiTiGuangGao
            // 
            this.lblMeiTiGuangGao.Location = new System.Drawing.Point(15, 138);
            this.lblMeiTiGuangGao.Name = "lblMeiTiGuangGao";
            this.lblMeiTiGuangGao.AutoSize = true;
            this.lblMeiTiGuangGao.Text = "媒体广告";
            // 
            // txbMeiTiGuangGao
            // 
            this.txbMeiTiGuangGao.Location = new System.Drawing.Point(110, 135);
            this.txbMeiTiGuangGao.Name = "txbMeiTiGuangGao";
            this.txbMeiTiGuangGao.Size = new System.Drawing.Size(290, 21);
            // 
            // btnMeiTiGuangGao
            // 
            this.btnMeiTiGuangGao.Location = new System.Drawing.Point(405, 134);
            this.btnMeiTiGuangGao.Name = "btnMeiTiGuangGao";
            this.btnMeiTiGuangGao.Size = new System.Drawing.Size(40, 23);
            this.btnMeiTiGuangGao.Tag = "txbMeiTiGuangGao";
            this.btnMeiTiGuangGao.Text = "...";
            this.btnMeiTiGuangGao.UseVisualStyleBackColor = true;
            this.btnMeiTiGuangGao.Click += new System.EventHandler(this.btnBSXX_Click);
            // 
            // colTplName
            // 
            this.colTplName.HeaderText = "模板";
            this.colTplName.Name = "colTplName";
            this.colTplName.ReadOnly = true;
            this.colTplName.Width = 140;
            // 
            // colTplFile
            // 
            this.colTplFile.HeaderText = "文件（双击选择）";
            this.colTplFile.Name = "colTplFile";
            this.colTplFile.Width = 250;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(300, 315);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 25);
            this.btnApply.Text = "应用";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(381, 315);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // SetFrm
            // 
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 350);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SetFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SetFrm";
            this.Load += new System.EventHandler(this.SetFrm_Load);
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTpl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTxseconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBjBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBjEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemovescore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCountDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPwDot)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabBSXX;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxDevtype;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numCom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxRate;
        private System.Windows.Forms.CheckBox chkMaddused;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxMadd;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.DataGridView gridTpl;
        private System.Windows.Forms.CheckBox chkStartshow;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbxJstype;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numTxseconds;
        private System.Windows.Forms.CheckBox chkAutoclose;
        private System.Windows.Forms.CheckBox chkShowstype;
        private System.Windows.Forms.CheckBox chkShowForward;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numFontSize;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtMaxname;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtMinname;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtAvgname;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtTotalname;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtLastname;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cbxSortkey;
        private System.Windows.Forms.CheckBox chkExclude0;
        private System.Windows.Forms.ListBox lstBanjiang;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtBjName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown numBjBegin;
        private System.Windows.Forms.NumericUpDown numBjEnd;
        private System.Windows.Forms.Button btnBjAdd;
        private System.Windows.Forms.Button btnBjDel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numRemovescore;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbxScoreCountType;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown numCountDot;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numPwDot;
        private System.Windows.Forms.CheckBox chkNetData;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtNetUrl;
        private System.Windows.Forms.Label lblGuiZhe;
        private System.Windows.Forms.TextBox txbGuiZhe;
        private System.Windows.Forms.Button btnGuiZhe;
        private System.Windows.Forms.Label lblXSJJ;
        private System.Windows.Forms.TextBox txbXSJJ;
        private System.Windows.Forms.Button btnXSJJ;
        private System.Windows.Forms.Label lblPWJJ;
        private System.Windows.Forms.TextBox txbPWJJ;
        private System.Windows.Forms.Button btnPWJJ;
        private System.Windows.Forms.Label lblZTbj;
        private System.Windows.Forms.TextBox txbZTbj;
        private System.Windows.Forms.Button btnZTbj;
        private System.Windows.Forms.Label lblMeiTiGuangGao;
        private System.Windows.Forms.TextBox txbMeiTiGuangGao;
        private System.Windows.Forms.Button btnMeiTiGuangGao;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTplName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTplFile;
    }
}

namespace BRIROVO
{
    partial class Form1
    {
        // 设计器生成的部分：控件字段与 components 在 Form1.cs 中声明，Dispose 在 Form1.Upload.cs 中；
        // 评分显示列表的绘制与选择事件由 InitializeComponent_Pwpf_control 挂接，APP 菜单项由 InitializeComponent_AppSrv 添加。
        // midsrv_buttonSetHj_Click / midsrv_buttonSetDx_Click（Form1.DevicesAndApp.cs）的按钮在 Form1.cs 中没有字段，在此声明。
        private System.Windows.Forms.Button midsrv_buttonSetHj;
        private System.Windows.Forms.Button midsrv_buttonSetDx;
        private System.Windows.Forms.Button btnExportByPw;

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxDuixiang = new System.Windows.Forms.ComboBox();
            this.txbDxName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxHuanjie_list = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxHjmx_list = new System.Windows.Forms.ListBox();
            this.checkboxPfmx = new System.Windows.Forms.CheckBox();
            this.btnBeginOrStopPingfen = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button30 = new System.Windows.Forms.Button();
            this.button25 = new System.Windows.Forms.Button();
            this.btnTimoutKoufen = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.testbtn = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.chekforward = new System.Windows.Forms.CheckBox();
            this.btnStartOrStopJishi = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button44 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.realtimeShowListbox1 = new System.Windows.Forms.ListBox();
            this.fenbuShowListBox1 = new System.Windows.Forms.ListBox();
            this.realtimeShowListbox2 = new System.Windows.Forms.ListBox();
            this.fenbuShowListBox2 = new System.Windows.Forms.ListBox();
            this.btnToRight = new System.Windows.Forms.Button();
            this.btnToLeft = new System.Windows.Forms.Button();
            this.toup = new System.Windows.Forms.Button();
            this.todown = new System.Windows.Forms.Button();
            this.tongbuShow = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.button19 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.button28 = new System.Windows.Forms.Button();
            this.button29 = new System.Windows.Forms.Button();
            this.button21 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.button24 = new System.Windows.Forms.Button();
            this.button23 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.button27 = new System.Windows.Forms.Button();
            this.btnVote = new System.Windows.Forms.Button();
            this.btnPingWeiPingfen = new System.Windows.Forms.Button();
            this.btnPingWeiPingfenDy = new System.Windows.Forms.Button();
            this.btnPfStatus = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.btnShowTouyingOrClose = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.phbBnjiangList = new System.Windows.Forms.ComboBox();
            this.btnBangjiang = new System.Windows.Forms.Button();
            this.btnMaxScore = new System.Windows.Forms.Button();
            this.btnMinScore = new System.Windows.Forms.Button();
            this.btnAverageScore = new System.Windows.Forms.Button();
            this.btnTotleScore = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.btnCloseScoreWnd = new System.Windows.Forms.Button();
            this.button41 = new System.Windows.Forms.Button();
            this.button42 = new System.Windows.Forms.Button();
            this.button43 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnDuixiang = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnHuanjie = new System.Windows.Forms.Button();
            this.btnTempleSet = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.btnExportByPw = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnShowSysLog = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnConnectNetDev = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button31 = new System.Windows.Forms.Button();
            this.button32 = new System.Windows.Forms.Button();
            this.button33 = new System.Windows.Forms.Button();
            this.btnUpProj = new System.Windows.Forms.Button();
            this.LoginSrvBtn = new System.Windows.Forms.Button();
            this.disconnsrv = new System.Windows.Forms.Button();
            this.btnSendCurrentHjpf = new System.Windows.Forms.Button();
            this.button34 = new System.Windows.Forms.Button();
            this.midsrv_buttonSetHj = new System.Windows.Forms.Button();
            this.midsrv_buttonSetDx = new System.Windows.Forms.Button();
            this.btnAppSrv = new MyControls.MyUserControl.ButtonMenu();
            this.m_qdXLog = new OperatorLog.ShowLogCtrl();
            this.mbUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbxDuixiang);
            this.groupBox1.Controls.Add(this.txbDxName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbxHuanjie_list);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbxHjmx_list);
            this.groupBox1.Controls.Add(this.checkboxPfmx);
            this.groupBox1.Controls.Add(this.btnBeginOrStopPingfen);
            this.groupBox1.Controls.Add(this.button18);
            this.groupBox1.Controls.Add(this.button30);
            this.groupBox1.Controls.Add(this.button25);
            this.groupBox1.Controls.Add(this.btnTimoutKoufen);
            this.groupBox1.Controls.Add(this.button11);
            this.groupBox1.Controls.Add(this.button16);
            this.groupBox1.Controls.Add(this.button14);
            this.groupBox1.Controls.Add(this.testbtn);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 396);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "对象与环节";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "对象";
            // 
            // cbxDuixiang
            // 
            this.cbxDuixiang.Location = new System.Drawing.Point(50, 20);
            this.cbxDuixiang.Name = "cbxDuixiang";
            this.cbxDuixiang.Size = new System.Drawing.Size(80, 20);
            this.cbxDuixiang.TabIndex = 1;
            this.cbxDuixiang.FormattingEnabled = true;
            this.cbxDuixiang.SelectedIndexChanged += new System.EventHandler(this.cbxDuixiang_SelectedIndexChanged);
            this.cbxDuixiang.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxDuixiang_KeyDown);
            // 
            // txbDxName
            // 
            this.txbDxName.Location = new System.Drawing.Point(136, 20);
            this.txbDxName.Name = "txbDxName";
            this.txbDxName.Size = new System.Drawing.Size(154, 21);
            this.txbDxName.TabIndex = 2;
            this.txbDxName.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "环节";
            // 
            // cbxHuanjie_list
            // 
            this.cbxHuanjie_list.Location = new System.Drawing.Point(10, 70);
            this.cbxHuanjie_list.Name = "cbxHuanjie_list";
            this.cbxHuanjie_list.Size = new System.Drawing.Size(135, 148);
            this.cbxHuanjie_list.TabIndex = 4;
            this.cbxHuanjie_list.FormattingEnabled = true;
            this.cbxHuanjie_list.ItemHeight = 12;
            this.cbxHuanjie_list.SelectedIndexChanged += new System.EventHandler(this.cbxHuanjie_list_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(155, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "明细";
            // 
            // cbxHjmx_list
            // 
            this.cbxHjmx_list.Location = new System.Drawing.Point(155, 70);
            this.cbxHjmx_list.Name = "cbxHjmx_list";
            this.cbxHjmx_list.Size = new System.Drawing.Size(135, 148);
            this.cbxHjmx_list.TabIndex = 6;
            this.cbxHjmx_list.FormattingEnabled = true;
            this.cbxHjmx_list.ItemHeight = 12;
            this.cbxHjmx_list.SelectedIndexChanged += new System.EventHandler(this.cbxHjmx_list_SelectedIndexChanged);
            // 
            // checkboxPfmx
            // 
            this.checkboxPfmx.AutoSize = true;
            this.checkboxPfmx.Location = new System.Drawing.Point(10, 226);
            this.checkboxPfmx.Name = "checkboxPfmx";
            this.checkboxPfmx.Size = new System.Drawing.Size(120, 16);
            this.checkboxPfmx.TabIndex = 7;
            this.checkboxPfmx.Text = "按明细";
            this.checkboxPfmx.UseVisualStyleBackColor = true;
            // 
            // btnBeginOrStopPingfen
            // 
            this.btnBeginOrStopPingfen.Location = new System.Drawing.Point(10, 252);
            this.btnBeginOrStopPingfen.Name = "btnBeginOrStopPingfen";
            this.btnBeginOrStopPingfen.Size = new System.Drawing.Size(135, 32);
            this.btnBeginOrStopPingfen.TabIndex = 8;
            this.btnBeginOrStopPingfen.Text = "开始评分";
            this.btnBeginOrStopPingfen.UseVisualStyleBackColor = true;
            this.btnBeginOrStopPingfen.Click += new System.EventHandler(this.btnBeginOrStopPingfen_Click);
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(155, 252);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(135, 32);
            this.button18.TabIndex = 9;
            this.button18.Enabled = false;
            this.button18.Text = "停止评分";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // button30
            // 
            this.button30.Location = new System.Drawing.Point(10, 290);
            this.button30.Name = "button30";
            this.button30.Size = new System.Drawing.Size(135, 28);
            this.button30.TabIndex = 10;
            this.button30.Text = "补收";
            this.button30.UseVisualStyleBackColor = true;
            this.button30.Click += new System.EventHandler(this.button30_Click);
            // 
            // button25
            // 
            this.button25.Location = new System.Drawing.Point(155, 290);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(135, 28);
            this.button25.TabIndex = 11;
            this.button25.Text = "清空分数";
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnTimoutKoufen
            // 
            this.btnTimoutKoufen.Location = new System.Drawing.Point(10, 324);
            this.btnTimoutKoufen.Name = "btnTimoutKoufen";
            this.btnTimoutKoufen.Size = new System.Drawing.Size(135, 28);
            this.btnTimoutKoufen.TabIndex = 12;
            this.btnTimoutKoufen.Text = "自动计时评分";
            this.btnTimoutKoufen.UseVisualStyleBackColor = true;
            this.btnTimoutKoufen.Click += new System.EventHandler(this.btnTimoutKoufen_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(155, 324);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(135, 28);
            this.button11.TabIndex = 13;
            this.button11.Text = "测试评分";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(10, 358);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(135, 28);
            this.button16.TabIndex = 14;
            this.button16.Text = "测试窗口";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.button1_Click);
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(155, 358);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(64, 28);
            this.button14.TabIndex = 15;
            this.button14.Text = "button14";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // testbtn
            // 
            this.testbtn.Location = new System.Drawing.Point(226, 358);
            this.testbtn.Name = "testbtn";
            this.testbtn.Size = new System.Drawing.Size(64, 28);
            this.testbtn.TabIndex = 16;
            this.testbtn.Text = "testbtn";
            this.testbtn.UseVisualStyleBackColor = true;
            this.testbtn.Click += new System.EventHandler(this.testbtn_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.textBox1);
            this.groupBox4.Controls.Add(this.chekforward);
            this.groupBox4.Controls.Add(this.btnStartOrStopJishi);
            this.groupBox4.Controls.Add(this.button12);
            this.groupBox4.Controls.Add(this.button13);
            this.groupBox4.Controls.Add(this.button44);
            this.groupBox4.Location = new System.Drawing.Point(8, 410);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(300, 122);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "计时器";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(59, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "时间(秒)";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(80, 22);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 21);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "0";
            // 
            // chekforward
            // 
            this.chekforward.AutoSize = true;
            this.chekforward.Location = new System.Drawing.Point(160, 24);
            this.chekforward.Name = "chekforward";
            this.chekforward.Size = new System.Drawing.Size(60, 16);
            this.chekforward.TabIndex = 2;
            this.chekforward.Text = "正计时";
            this.chekforward.UseVisualStyleBackColor = true;
            this.chekforward.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // btnStartOrStopJishi
            // 
            this.btnStartOrStopJishi.Location = new System.Drawing.Point(10, 52);
            this.btnStartOrStopJishi.Name = "btnStartOrStopJishi";
            this.btnStartOrStopJishi.Size = new System.Drawing.Size(88, 28);
            this.btnStartOrStopJishi.TabIndex = 3;
            this.btnStartOrStopJishi.Text = "计时开始";
            this.btnStartOrStopJishi.UseVisualStyleBackColor = true;
            this.btnStartOrStopJishi.Click += new System.EventHandler(this.btnStartOrStopJishi_Click);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(106, 52);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(88, 28);
            this.button12.TabIndex = 4;
            this.button12.Enabled = false;
            this.button12.Text = "暂停";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(202, 52);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(88, 28);
            this.button13.TabIndex = 5;
            this.button13.Enabled = false;
            this.button13.Text = "复位";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // button44
            // 
            this.button44.Location = new System.Drawing.Point(10, 86);
            this.button44.Name = "button44";
            this.button44.Size = new System.Drawing.Size(88, 28);
            this.button44.TabIndex = 6;
            this.button44.Text = "电脑时钟";
            this.button44.UseVisualStyleBackColor = true;
            this.button44.Click += new System.EventHandler(this.button44_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.label6);
            this.groupBox9.Controls.Add(this.realtimeShowListbox1);
            this.groupBox9.Controls.Add(this.fenbuShowListBox1);
            this.groupBox9.Controls.Add(this.realtimeShowListbox2);
            this.groupBox9.Controls.Add(this.fenbuShowListBox2);
            this.groupBox9.Controls.Add(this.btnToRight);
            this.groupBox9.Controls.Add(this.btnToLeft);
            this.groupBox9.Controls.Add(this.toup);
            this.groupBox9.Controls.Add(this.todown);
            this.groupBox9.Location = new System.Drawing.Point(316, 8);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(330, 394);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "评委评分显示";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "实时显示";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(190, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "分步显示";
            // 
            // realtimeShowListbox1
            // 
            this.realtimeShowListbox1.Location = new System.Drawing.Point(10, 38);
            this.realtimeShowListbox1.Name = "realtimeShowListbox1";
            this.realtimeShowListbox1.Size = new System.Drawing.Size(130, 170);
            this.realtimeShowListbox1.TabIndex = 2;
            this.realtimeShowListbox1.FormattingEnabled = true;
            this.realtimeShowListbox1.IntegralHeight = false;
            this.realtimeShowListbox1.ItemHeight = 32;
            this.realtimeShowListbox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.realtimeShowListbox1_MouseDown);
            // 
            // fenbuShowListBox1
            // 
            this.fenbuShowListBox1.Location = new System.Drawing.Point(190, 38);
            this.fenbuShowListBox1.Name = "fenbuShowListBox1";
            this.fenbuShowListBox1.Size = new System.Drawing.Size(130, 170);
            this.fenbuShowListBox1.TabIndex = 3;
            this.fenbuShowListBox1.FormattingEnabled = true;
            this.fenbuShowListBox1.IntegralHeight = false;
            this.fenbuShowListBox1.ItemHeight = 32;
            this.fenbuShowListBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.realtimeShowListbox1_MouseDown);
            // 
            // realtimeShowListbox2
            // 
            this.realtimeShowListbox2.Location = new System.Drawing.Point(10, 214);
            this.realtimeShowListbox2.Name = "realtimeShowListbox2";
            this.realtimeShowListbox2.Size = new System.Drawing.Size(130, 170);
            this.realtimeShowListbox2.TabIndex = 4;
            this.realtimeShowListbox2.FormattingEnabled = true;
            this.realtimeShowListbox2.IntegralHeight = false;
            this.realtimeShowListbox2.ItemHeight = 32;
            this.realtimeShowListbox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.realtimeShowListbox1_MouseDown);
            // 
            // fenbuShowListBox2
            // 
            this.fenbuShowListBox2.Location = new System.Drawing.Point(190, 214);
            this.fenbuShowListBox2.Name = "fenbuShowListBox2";
            this.fenbuShowListBox2.Size = new System.Drawing.Size(130, 170);
            this.fenbuShowListBox2.TabIndex = 5;
            this.fenbuShowListBox2.FormattingEnabled = true;
            this.fenbuShowListBox2.IntegralHeight = false;
            this.fenbuShowListBox2.ItemHeight = 32;
            this.fenbuShowListBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.realtimeShowListbox1_MouseDown);
            // 
            // btnToRight
            // 
            this.btnToRight.Location = new System.Drawing.Point(146, 80);
            this.btnToRight.Name = "btnToRight";
            this.btnToRight.Size = new System.Drawing.Size(38, 28);
            this.btnToRight.TabIndex = 6;
            this.btnToRight.Enabled = false;
            this.btnToRight.Text = "→";
            this.btnToRight.UseVisualStyleBackColor = true;
            this.btnToRight.Click += new System.EventHandler(this.btnToRight_Click);
            // 
            // btnToLeft
            // 
            this.btnToLeft.Location = new System.Drawing.Point(146, 114);
            this.btnToLeft.Name = "btnToLeft";
            this.btnToLeft.Size = new System.Drawing.Size(38, 28);
            this.btnToLeft.TabIndex = 7;
            this.btnToLeft.Enabled = false;
            this.btnToLeft.Text = "←";
            this.btnToLeft.UseVisualStyleBackColor = true;
            this.btnToLeft.Click += new System.EventHandler(this.btnToLeft_Click);
            // 
            // toup
            // 
            this.toup.Location = new System.Drawing.Point(146, 256);
            this.toup.Name = "toup";
            this.toup.Size = new System.Drawing.Size(38, 28);
            this.toup.TabIndex = 8;
            this.toup.Enabled = false;
            this.toup.Text = "↑";
            this.toup.UseVisualStyleBackColor = true;
            this.toup.Click += new System.EventHandler(this.toup_Click);
            // 
            // todown
            // 
            this.todown.Location = new System.Drawing.Point(146, 290);
            this.todown.Name = "todown";
            this.todown.Size = new System.Drawing.Size(38, 28);
            this.todown.TabIndex = 9;
            this.todown.Enabled = false;
            this.todown.Text = "↓";
            this.todown.UseVisualStyleBackColor = true;
            this.todown.Click += new System.EventHandler(this.todown_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.tongbuShow);
            this.groupBox10.Controls.Add(this.radioButton2);
            this.groupBox10.Controls.Add(this.button19);
            this.groupBox10.Controls.Add(this.button20);
            this.groupBox10.Controls.Add(this.button28);
            this.groupBox10.Controls.Add(this.button29);
            this.groupBox10.Controls.Add(this.button21);
            this.groupBox10.Controls.Add(this.button22);
            this.groupBox10.Controls.Add(this.button24);
            this.groupBox10.Controls.Add(this.button23);
            this.groupBox10.Controls.Add(this.button26);
            this.groupBox10.Controls.Add(this.button27);
            this.groupBox10.Controls.Add(this.btnVote);
            this.groupBox10.Location = new System.Drawing.Point(316, 408);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(330, 172);
            this.groupBox10.TabIndex = 3;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "分数显示";
            // 
            // tongbuShow
            // 
            this.tongbuShow.AutoSize = true;
            this.tongbuShow.Location = new System.Drawing.Point(10, 20);
            this.tongbuShow.Name = "tongbuShow";
            this.tongbuShow.Size = new System.Drawing.Size(90, 16);
            this.tongbuShow.TabIndex = 0;
            this.tongbuShow.Text = "同步显示";
            this.tongbuShow.UseVisualStyleBackColor = true;
            this.tongbuShow.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(110, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(90, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "脱离主界面";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(10, 44);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(75, 28);
            this.button19.TabIndex = 2;
            this.button19.Text = "最高分";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // button20
            // 
            this.button20.Location = new System.Drawing.Point(88, 44);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(75, 28);
            this.button20.TabIndex = 3;
            this.button20.Text = "最低分";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // button28
            // 
            this.button28.Location = new System.Drawing.Point(166, 44);
            this.button28.Name = "button28";
            this.button28.Size = new System.Drawing.Size(75, 28);
            this.button28.TabIndex = 4;
            this.button28.Text = "高分变色";
            this.button28.UseVisualStyleBackColor = true;
            this.button28.Click += new System.EventHandler(this.button28_Click);
            // 
            // button29
            // 
            this.button29.Location = new System.Drawing.Point(244, 44);
            this.button29.Name = "button29";
            this.button29.Size = new System.Drawing.Size(75, 28);
            this.button29.TabIndex = 5;
            this.button29.Text = "低分变色";
            this.button29.UseVisualStyleBackColor = true;
            this.button29.Click += new System.EventHandler(this.button29_Click);
            // 
            // button21
            // 
            this.button21.Location = new System.Drawing.Point(10, 76);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(75, 28);
            this.button21.TabIndex = 6;
            this.button21.Text = "环节分";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // button22
            // 
            this.button22.Location = new System.Drawing.Point(88, 76);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(75, 28);
            this.button22.TabIndex = 7;
            this.button22.Text = "隐藏环节分";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // button24
            // 
            this.button24.Location = new System.Drawing.Point(166, 76);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(75, 28);
            this.button24.TabIndex = 8;
            this.button24.Text = "明细分";
            this.button24.UseVisualStyleBackColor = true;
            this.button24.Click += new System.EventHandler(this.button24_Click);
            // 
            // button23
            // 
            this.button23.Location = new System.Drawing.Point(244, 76);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(75, 28);
            this.button23.TabIndex = 9;
            this.button23.Text = "隐藏明细分";
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Click += new System.EventHandler(this.button23_Click);
            // 
            // button26
            // 
            this.button26.Location = new System.Drawing.Point(10, 108);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(75, 28);
            this.button26.TabIndex = 10;
            this.button26.Text = "最后得分";
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // button27
            // 
            this.button27.Location = new System.Drawing.Point(88, 108);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(75, 28);
            this.button27.TabIndex = 11;
            this.button27.Text = "隐藏全部";
            this.button27.UseVisualStyleBackColor = true;
            this.button27.Click += new System.EventHandler(this.button27_Click);
            // 
            // btnVote
            // 
            this.btnVote.Location = new System.Drawing.Point(166, 108);
            this.btnVote.Name = "btnVote";
            this.btnVote.Size = new System.Drawing.Size(75, 28);
            this.btnVote.TabIndex = 12;
            this.btnVote.Text = "投票数";
            this.btnVote.UseVisualStyleBackColor = true;
            this.btnVote.Click += new System.EventHandler(this.button34_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btnPingWeiPingfen);
            this.groupBox8.Controls.Add(this.btnPingWeiPingfenDy);
            this.groupBox8.Controls.Add(this.btnPfStatus);
            this.groupBox8.Controls.Add(this.button5);
            this.groupBox8.Controls.Add(this.button17);
            this.groupBox8.Controls.Add(this.btnShowTouyingOrClose);
            this.groupBox8.Controls.Add(this.button3);
            this.groupBox8.Controls.Add(this.button8);
            this.groupBox8.Controls.Add(this.phbBnjiangList);
            this.groupBox8.Controls.Add(this.btnBangjiang);
            this.groupBox8.Location = new System.Drawing.Point(654, 8);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(330, 200);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "屏幕";
            this.groupBox8.Enter += new System.EventHandler(this.groupBox8_Enter);
            // 
            // btnPingWeiPingfen
            // 
            this.btnPingWeiPingfen.Location = new System.Drawing.Point(10, 22);
            this.btnPingWeiPingfen.Name = "btnPingWeiPingfen";
            this.btnPingWeiPingfen.Size = new System.Drawing.Size(150, 28);
            this.btnPingWeiPingfen.TabIndex = 0;
            this.btnPingWeiPingfen.Text = "评委评分";
            this.btnPingWeiPingfen.UseVisualStyleBackColor = true;
            this.btnPingWeiPingfen.Click += new System.EventHandler(this.btnPingWeiPingfen_Click);
            // 
            // btnPingWeiPingfenDy
            // 
            this.btnPingWeiPingfenDy.Location = new System.Drawing.Point(170, 22);
            this.btnPingWeiPingfenDy.Name = "btnPingWeiPingfenDy";
            this.btnPingWeiPingfenDy.Size = new System.Drawing.Size(150, 28);
            this.btnPingWeiPingfenDy.TabIndex = 1;
            this.btnPingWeiPingfenDy.Text = "评委评分(滚动)";
            this.btnPingWeiPingfenDy.UseVisualStyleBackColor = true;
            this.btnPingWeiPingfenDy.Click += new System.EventHandler(this.btnPingWeiPingfenDy_Click);
            // 
            // btnPfStatus
            // 
            this.btnPfStatus.Location = new System.Drawing.Point(10, 56);
            this.btnPfStatus.Name = "btnPfStatus";
            this.btnPfStatus.Size = new System.Drawing.Size(150, 28);
            this.btnPfStatus.TabIndex = 2;
            this.btnPfStatus.Text = "评分状态(隐藏)";
            this.btnPfStatus.UseVisualStyleBackColor = true;
            this.btnPfStatus.Click += new System.EventHandler(this.btnPfStatus_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(170, 56);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(150, 28);
            this.button5.TabIndex = 3;
            this.button5.Text = "明细分屏";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(10, 90);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(150, 28);
            this.button17.TabIndex = 4;
            this.button17.Text = "环节分屏";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // btnShowTouyingOrClose
            // 
            this.btnShowTouyingOrClose.Location = new System.Drawing.Point(170, 90);
            this.btnShowTouyingOrClose.Name = "btnShowTouyingOrClose";
            this.btnShowTouyingOrClose.Size = new System.Drawing.Size(150, 28);
            this.btnShowTouyingOrClose.TabIndex = 5;
            this.btnShowTouyingOrClose.Text = "显示投影";
            this.btnShowTouyingOrClose.UseVisualStyleBackColor = true;
            this.btnShowTouyingOrClose.Click += new System.EventHandler(this.btnShowTouyingOrClose_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(10, 124);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(150, 28);
            this.button3.TabIndex = 6;
            this.button3.Text = "排行榜";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(170, 124);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(150, 28);
            this.button8.TabIndex = 7;
            this.button8.Text = "关闭屏幕";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // phbBnjiangList
            // 
            this.phbBnjiangList.Location = new System.Drawing.Point(10, 164);
            this.phbBnjiangList.Name = "phbBnjiangList";
            this.phbBnjiangList.Size = new System.Drawing.Size(150, 20);
            this.phbBnjiangList.TabIndex = 8;
            this.phbBnjiangList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.phbBnjiangList.FormattingEnabled = true;
            // 
            // btnBangjiang
            // 
            this.btnBangjiang.Location = new System.Drawing.Point(170, 158);
            this.btnBangjiang.Name = "btnBangjiang";
            this.btnBangjiang.Size = new System.Drawing.Size(150, 28);
            this.btnBangjiang.TabIndex = 9;
            this.btnBangjiang.Text = "颁奖";
            this.btnBangjiang.UseVisualStyleBackColor = true;
            this.btnBangjiang.Click += new System.EventHandler(this.btnBangjiang_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnMaxScore);
            this.groupBox6.Controls.Add(this.btnMinScore);
            this.groupBox6.Controls.Add(this.btnAverageScore);
            this.groupBox6.Controls.Add(this.btnTotleScore);
            this.groupBox6.Controls.Add(this.button6);
            this.groupBox6.Controls.Add(this.btnCloseScoreWnd);
            this.groupBox6.Location = new System.Drawing.Point(654, 214);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(330, 94);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "分数窗口";
            // 
            // btnMaxScore
            // 
            this.btnMaxScore.Location = new System.Drawing.Point(10, 22);
            this.btnMaxScore.Name = "btnMaxScore";
            this.btnMaxScore.Size = new System.Drawing.Size(100, 28);
            this.btnMaxScore.TabIndex = 0;
            this.btnMaxScore.Text = "最高分";
            this.btnMaxScore.UseVisualStyleBackColor = true;
            this.btnMaxScore.Click += new System.EventHandler(this.btnMaxScore_Click);
            // 
            // btnMinScore
            // 
            this.btnMinScore.Location = new System.Drawing.Point(115, 22);
            this.btnMinScore.Name = "btnMinScore";
            this.btnMinScore.Size = new System.Drawing.Size(100, 28);
            this.btnMinScore.TabIndex = 1;
            this.btnMinScore.Text = "最低分";
            this.btnMinScore.UseVisualStyleBackColor = true;
            this.btnMinScore.Click += new System.EventHandler(this.btnMinScore_Click);
            // 
            // btnAverageScore
            // 
            this.btnAverageScore.Location = new System.Drawing.Point(220, 22);
            this.btnAverageScore.Name = "btnAverageScore";
            this.btnAverageScore.Size = new System.Drawing.Size(100, 28);
            this.btnAverageScore.TabIndex = 2;
            this.btnAverageScore.Text = "平均分";
            this.btnAverageScore.UseVisualStyleBackColor = true;
            this.btnAverageScore.Click += new System.EventHandler(this.btnAverageScore_Click);
            // 
            // btnTotleScore
            // 
            this.btnTotleScore.Location = new System.Drawing.Point(10, 56);
            this.btnTotleScore.Name = "btnTotleScore";
            this.btnTotleScore.Size = new System.Drawing.Size(100, 28);
            this.btnTotleScore.TabIndex = 3;
            this.btnTotleScore.Text = "总分";
            this.btnTotleScore.UseVisualStyleBackColor = true;
            this.btnTotleScore.Click += new System.EventHandler(this.btnTotleScore_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(115, 56);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(100, 28);
            this.button6.TabIndex = 4;
            this.button6.Text = "最后得分";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // btnCloseScoreWnd
            // 
            this.btnCloseScoreWnd.Location = new System.Drawing.Point(220, 56);
            this.btnCloseScoreWnd.Name = "btnCloseScoreWnd";
            this.btnCloseScoreWnd.Size = new System.Drawing.Size(100, 28);
            this.btnCloseScoreWnd.TabIndex = 5;
            this.btnCloseScoreWnd.Text = "关闭分数窗口";
            this.btnCloseScoreWnd.UseVisualStyleBackColor = true;
            this.btnCloseScoreWnd.Click += new System.EventHandler(this.btnCloseScoreWnd_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button41);
            this.groupBox3.Controls.Add(this.button42);
            this.groupBox3.Controls.Add(this.button43);
            this.groupBox3.Controls.Add(this.button9);
            this.groupBox3.Controls.Add(this.button4);
            this.groupBox3.Location = new System.Drawing.Point(654, 314);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(330, 94);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "PPT";
            // 
            // button41
            // 
            this.button41.Location = new System.Drawing.Point(10, 22);
            this.button41.Name = "button41";
            this.button41.Size = new System.Drawing.Size(100, 28);
            this.button41.TabIndex = 0;
            this.button41.Text = "比赛规则";
            this.button41.UseVisualStyleBackColor = true;
            this.button41.Click += new System.EventHandler(this.button41_Click);
            // 
            // button42
            // 
            this.button42.Location = new System.Drawing.Point(115, 22);
            this.button42.Name = "button42";
            this.button42.Size = new System.Drawing.Size(100, 28);
            this.button42.TabIndex = 1;
            this.button42.Text = "选手简介";
            this.button42.UseVisualStyleBackColor = true;
            this.button42.Click += new System.EventHandler(this.button42_Click);
            // 
            // button43
            // 
            this.button43.Location = new System.Drawing.Point(220, 22);
            this.button43.Name = "button43";
            this.button43.Size = new System.Drawing.Size(100, 28);
            this.button43.TabIndex = 2;
            this.button43.Text = "评委简介";
            this.button43.UseVisualStyleBackColor = true;
            this.button43.Click += new System.EventHandler(this.button43_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(10, 56);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(100, 28);
            this.button9.TabIndex = 3;
            this.button9.Text = "媒体广告";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(115, 56);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(100, 28);
            this.button4.TabIndex = 4;
            this.button4.Text = "主题背景";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(992, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "管理 / 设备 / 网络";
            // 
            // btnDuixiang
            // 
            this.btnDuixiang.Location = new System.Drawing.Point(992, 36);
            this.btnDuixiang.Name = "btnDuixiang";
            this.btnDuixiang.Size = new System.Drawing.Size(108, 28);
            this.btnDuixiang.TabIndex = 8;
            this.btnDuixiang.Text = "对象管理";
            this.btnDuixiang.UseVisualStyleBackColor = true;
            this.btnDuixiang.Click += new System.EventHandler(this.btnDuixiang_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(992, 70);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(108, 28);
            this.button2.TabIndex = 9;
            this.button2.Text = "评委管理";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnHuanjie
            // 
            this.btnHuanjie.Location = new System.Drawing.Point(992, 104);
            this.btnHuanjie.Name = "btnHuanjie";
            this.btnHuanjie.Size = new System.Drawing.Size(108, 28);
            this.btnHuanjie.TabIndex = 10;
            this.btnHuanjie.Text = "环节管理";
            this.btnHuanjie.UseVisualStyleBackColor = true;
            this.btnHuanjie.Click += new System.EventHandler(this.btnHuanjie_Click);
            // 
            // btnTempleSet
            // 
            this.btnTempleSet.Location = new System.Drawing.Point(992, 138);
            this.btnTempleSet.Name = "btnTempleSet";
            this.btnTempleSet.Size = new System.Drawing.Size(108, 28);
            this.btnTempleSet.TabIndex = 11;
            this.btnTempleSet.Text = "模板设置";
            this.btnTempleSet.UseVisualStyleBackColor = true;
            this.btnTempleSet.Click += new System.EventHandler(this.btnTempleSet_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(992, 172);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(108, 28);
            this.btnSet.TabIndex = 12;
            this.btnSet.Text = "系统设置";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(992, 206);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(108, 28);
            this.button7.TabIndex = 13;
            this.button7.Text = "得分明细";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // btnExportByPw
            // 
            this.btnExportByPw.Location = new System.Drawing.Point(992, 240);
            this.btnExportByPw.Name = "btnExportByPw";
            this.btnExportByPw.Size = new System.Drawing.Size(108, 28);
            this.btnExportByPw.TabIndex = 32;
            this.btnExportByPw.Text = "按评委导出";
            this.btnExportByPw.UseVisualStyleBackColor = true;
            this.btnExportByPw.Click += new System.EventHandler(this.btnExportByPw_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(992, 274);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(108, 28);
            this.button1.TabIndex = 14;
            this.button1.Text = "明细(API)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btnShowSysLog
            // 
            this.btnShowSysLog.Location = new System.Drawing.Point(992, 308);
            this.btnShowSysLog.Name = "btnShowSysLog";
            this.btnShowSysLog.Size = new System.Drawing.Size(108, 28);
            this.btnShowSysLog.TabIndex = 15;
            this.btnShowSysLog.Text = "系统日志";
            this.btnShowSysLog.UseVisualStyleBackColor = true;
            this.btnShowSysLog.Click += new System.EventHandler(this.btnShowSysLog_Click);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(992, 342);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(108, 28);
            this.button15.TabIndex = 16;
            this.button15.Text = "注册";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(1106, 36);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(108, 28);
            this.btnConnect.TabIndex = 17;
            this.btnConnect.Text = "连接设备";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.button16_Click);
            // 
            // btnConnectNetDev
            // 
            this.btnConnectNetDev.Location = new System.Drawing.Point(1106, 70);
            this.btnConnectNetDev.Name = "btnConnectNetDev";
            this.btnConnectNetDev.Size = new System.Drawing.Size(108, 28);
            this.btnConnectNetDev.TabIndex = 18;
            this.btnConnectNetDev.Tag = "1";
            this.btnConnectNetDev.Text = "连接网关1";
            this.btnConnectNetDev.UseVisualStyleBackColor = true;
            this.btnConnectNetDev.Click += new System.EventHandler(this.btnConnectNetDev_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(1106, 104);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(108, 28);
            this.button10.TabIndex = 19;
            this.button10.Text = "下载数据";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button31
            // 
            this.button31.Location = new System.Drawing.Point(1106, 138);
            this.button31.Name = "button31";
            this.button31.Size = new System.Drawing.Size(108, 28);
            this.button31.TabIndex = 20;
            this.button31.Text = "下载当前评分";
            this.button31.UseVisualStyleBackColor = true;
            this.button31.Click += new System.EventHandler(this.button31_Click);
            // 
            // button32
            // 
            this.button32.Location = new System.Drawing.Point(1106, 172);
            this.button32.Name = "button32";
            this.button32.Size = new System.Drawing.Size(108, 28);
            this.button32.TabIndex = 21;
            this.button32.Text = "下载全部评分";
            this.button32.UseVisualStyleBackColor = true;
            this.button32.Click += new System.EventHandler(this.button32_Click);
            // 
            // button33
            // 
            this.button33.Location = new System.Drawing.Point(1106, 206);
            this.button33.Name = "button33";
            this.button33.Size = new System.Drawing.Size(108, 28);
            this.button33.TabIndex = 22;
            this.button33.Text = "网络日志";
            this.button33.UseVisualStyleBackColor = true;
            this.button33.Click += new System.EventHandler(this.button33_Click);
            // 
            // btnUpProj
            // 
            this.btnUpProj.Location = new System.Drawing.Point(1106, 240);
            this.btnUpProj.Name = "btnUpProj";
            this.btnUpProj.Size = new System.Drawing.Size(108, 28);
            this.btnUpProj.TabIndex = 23;
            this.btnUpProj.Text = "上传项目";
            this.btnUpProj.UseVisualStyleBackColor = true;
            this.btnUpProj.Click += new System.EventHandler(this.btnUpProj_Click);
            // 
            // LoginSrvBtn
            // 
            this.LoginSrvBtn.Location = new System.Drawing.Point(1106, 274);
            this.LoginSrvBtn.Name = "LoginSrvBtn";
            this.LoginSrvBtn.Size = new System.Drawing.Size(108, 28);
            this.LoginSrvBtn.TabIndex = 24;
            this.LoginSrvBtn.Text = "登录服务器";
            this.LoginSrvBtn.UseVisualStyleBackColor = true;
            this.LoginSrvBtn.Click += new System.EventHandler(this.LoginSrvBtn_Click);
            // 
            // disconnsrv
            // 
            this.disconnsrv.Location = new System.Drawing.Point(1106, 308);
            this.disconnsrv.Name = "disconnsrv";
            this.disconnsrv.Size = new System.Drawing.Size(108, 28);
            this.disconnsrv.TabIndex = 25;
            this.disconnsrv.Text = "断开服务器";
            this.disconnsrv.UseVisualStyleBackColor = true;
            this.disconnsrv.Click += new System.EventHandler(this.disconnsrv_Click);
            // 
            // btnSendCurrentHjpf
            // 
            this.btnSendCurrentHjpf.Location = new System.Drawing.Point(1106, 342);
            this.btnSendCurrentHjpf.Name = "btnSendCurrentHjpf";
            this.btnSendCurrentHjpf.Size = new System.Drawing.Size(108, 28);
            this.btnSendCurrentHjpf.TabIndex = 26;
            this.btnSendCurrentHjpf.Text = "发送当前环节";
            this.btnSendCurrentHjpf.UseVisualStyleBackColor = true;
            this.btnSendCurrentHjpf.Click += new System.EventHandler(this.btnSendCurrentHjpf_Click);
            // 
            // button34
            // 
            this.button34.Location = new System.Drawing.Point(1106, 376);
            this.button34.Name = "button34";
            this.button34.Size = new System.Drawing.Size(108, 28);
            this.button34.TabIndex = 27;
            this.button34.Text = "APP评分项目";
            this.button34.UseVisualStyleBackColor = true;
            this.button34.Click += new System.EventHandler(this.button34_Click_2);
            // 
            // midsrv_buttonSetHj
            // 
            this.midsrv_buttonSetHj.Location = new System.Drawing.Point(1106, 410);
            this.midsrv_buttonSetHj.Name = "midsrv_buttonSetHj";
            this.midsrv_buttonSetHj.Size = new System.Drawing.Size(108, 28);
            this.midsrv_buttonSetHj.TabIndex = 28;
            this.midsrv_buttonSetHj.Text = "APP设置环节";
            this.midsrv_buttonSetHj.UseVisualStyleBackColor = true;
            this.midsrv_buttonSetHj.Click += new System.EventHandler(this.midsrv_buttonSetHj_Click);
            // 
            // midsrv_buttonSetDx
            // 
            this.midsrv_buttonSetDx.Location = new System.Drawing.Point(1106, 444);
            this.midsrv_buttonSetDx.Name = "midsrv_buttonSetDx";
            this.midsrv_buttonSetDx.Size = new System.Drawing.Size(108, 28);
            this.midsrv_buttonSetDx.TabIndex = 29;
            this.midsrv_buttonSetDx.Text = "APP设置对象";
            this.midsrv_buttonSetDx.UseVisualStyleBackColor = true;
            this.midsrv_buttonSetDx.Click += new System.EventHandler(this.midsrv_buttonSetDx_Click);
            // 
            // btnAppSrv
            // 
            this.btnAppSrv.Location = new System.Drawing.Point(992, 376);
            this.btnAppSrv.Name = "btnAppSrv";
            this.btnAppSrv.Size = new System.Drawing.Size(108, 28);
            this.btnAppSrv.TabIndex = 30;
            this.btnAppSrv.ButnText = "APP服务器未启动";
            this.btnAppSrv.UseVisualStyleBackColor = true;
            this.btnAppSrv.ButtonMenuClick += new MyControls.MyUserControl.ButtonMenuClickHandler(this.btnAppSrv_ButtonMenuClick);
            // 
            // m_qdXLog
            // 
            this.m_qdXLog.Location = new System.Drawing.Point(8, 590);
            this.m_qdXLog.Name = "m_qdXLog";
            this.m_qdXLog.Size = new System.Drawing.Size(1204, 150);
            this.m_qdXLog.TabIndex = 31;
            // 
            // mbUpdateTimer
            // 
            this.mbUpdateTimer.Interval = 200;
            this.mbUpdateTimer.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1220, 588);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnDuixiang);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnHuanjie);
            this.Controls.Add(this.btnTempleSet);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.btnExportByPw);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnShowSysLog);
            this.Controls.Add(this.button15);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnConnectNetDev);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button31);
            this.Controls.Add(this.button32);
            this.Controls.Add(this.button33);
            this.Controls.Add(this.btnUpProj);
            this.Controls.Add(this.LoginSrvBtn);
            this.Controls.Add(this.disconnsrv);
            this.Controls.Add(this.btnSendCurrentHjpf);
            this.Controls.Add(this.button34);
            this.Controls.Add(this.midsrv_buttonSetHj);
            this.Controls.Add(this.midsrv_buttonSetDx);
            this.Controls.Add(this.btnAppSrv);
            this.Controls.Add(this.m_qdXLog);
            this.Name = "Form1";
            this.Text = "明远专家评分系统";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

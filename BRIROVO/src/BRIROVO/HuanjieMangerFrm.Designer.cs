namespace BRIROVO
{
    partial class HuanjieMangerFrm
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
            this.dbGrid = new System.Windows.Forms.DataGridView();
            this.aid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mingcheng = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.abstracts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.daojishiseconds = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.counttype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbGridmx = new System.Windows.Forms.DataGridView();
            this.mxaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mxhjaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mxid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mxmingcheng = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mxabstracts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.score = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mxweight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mxcounttype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAddHuanjie = new System.Windows.Forms.Button();
            this.btnAddHuanjiemx = new System.Windows.Forms.Button();
            this.btnModifyHuanjie = new System.Windows.Forms.Button();
            this.btnDelHuanjie = new System.Windows.Forms.Button();
            this.btnDelHuanjiemx = new System.Windows.Forms.Button();
            this.btnModifyHuanjemx = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbGridmx)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dbGrid
            // 
            this.dbGrid.AllowUserToAddRows = false;
            this.dbGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.aid,
            this.id,
            this.mingcheng,
            this.abstracts,
            this.daojishiseconds,
            this.weight,
            this.Column1,
            this.Column2,
            this.counttype,
            this.Column3});
            this.dbGrid.Location = new System.Drawing.Point(9, 25);
            this.dbGrid.MultiSelect = false;
            this.dbGrid.Name = "dbGrid";
            this.dbGrid.ReadOnly = true;
            this.dbGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dbGrid.RowHeadersVisible = false;
            this.dbGrid.RowTemplate.Height = 23;
            this.dbGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dbGrid.ShowEditingIcon = false;
            this.dbGrid.Size = new System.Drawing.Size(476, 618);
            this.dbGrid.TabIndex = 3;
            this.dbGrid.SelectionChanged += new System.EventHandler(this.dbGrid_SelectionChanged);
            // 
            // aid
            // 
            this.aid.DataPropertyName = "aid";
            this.aid.HeaderText = "aid";
            this.aid.Name = "aid";
            this.aid.ReadOnly = true;
            this.aid.Visible = false;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "编号";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Width = 30;
            // 
            // mingcheng
            // 
            this.mingcheng.DataPropertyName = "mingcheng";
            this.mingcheng.HeaderText = "名称";
            this.mingcheng.Name = "mingcheng";
            this.mingcheng.ReadOnly = true;
            this.mingcheng.Width = 170;
            // 
            // abstracts
            // 
            this.abstracts.DataPropertyName = "abstracts";
            this.abstracts.HeaderText = "内容";
            this.abstracts.Name = "abstracts";
            this.abstracts.ReadOnly = true;
            this.abstracts.Width = 150;
            // 
            // daojishiseconds
            // 
            this.daojishiseconds.DataPropertyName = "daojishiseconds";
            this.daojishiseconds.HeaderText = "计时(秒)";
            this.daojishiseconds.Name = "daojishiseconds";
            this.daojishiseconds.ReadOnly = true;
            this.daojishiseconds.Width = 35;
            // 
            // weight
            // 
            this.weight.DataPropertyName = "weight";
            this.weight.HeaderText = " 权  重";
            this.weight.Name = "weight";
            this.weight.ReadOnly = true;
            this.weight.Width = 50;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "pwidstart";
            this.Column1.HeaderText = "起始评委ID";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            this.Column1.Width = 35;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "pwidend";
            this.Column2.HeaderText = "结束评委ID";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Visible = false;
            this.Column2.Width = 35;
            // 
            // counttype
            // 
            this.counttype.DataPropertyName = "counttype";
            this.counttype.HeaderText = "计分方式";
            this.counttype.Name = "counttype";
            this.counttype.ReadOnly = true;
            this.counttype.Width = 20;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "yjtype";
            this.Column3.HeaderText = "硬件模式";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 20;
            // 
            // dbGridmx
            // 
            this.dbGridmx.AllowUserToAddRows = false;
            this.dbGridmx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbGridmx.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mxaid,
            this.mxhjaid,
            this.mxid,
            this.mxmingcheng,
            this.mxabstracts,
            this.score,
            this.mxweight,
            this.mxcounttype});
            this.dbGridmx.Location = new System.Drawing.Point(595, 21);
            this.dbGridmx.MultiSelect = false;
            this.dbGridmx.Name = "dbGridmx";
            this.dbGridmx.ReadOnly = true;
            this.dbGridmx.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dbGridmx.RowTemplate.Height = 23;
            this.dbGridmx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dbGridmx.ShowEditingIcon = false;
            this.dbGridmx.Size = new System.Drawing.Size(518, 618);
            this.dbGridmx.TabIndex = 4;
            // 
            // mxaid
            // 
            this.mxaid.DataPropertyName = "aid";
            this.mxaid.HeaderText = "aid";
            this.mxaid.Name = "mxaid";
            this.mxaid.ReadOnly = true;
            this.mxaid.Visible = false;
            // 
            // mxhjaid
            // 
            this.mxhjaid.DataPropertyName = "hjaid";
            this.mxhjaid.HeaderText = "hjaid";
            this.mxhjaid.Name = "mxhjaid";
            this.mxhjaid.ReadOnly = true;
            this.mxhjaid.Visible = false;
            // 
            // mxid
            // 
            this.mxid.DataPropertyName = "id";
            this.mxid.HeaderText = "编号";
            this.mxid.Name = "mxid";
            this.mxid.ReadOnly = true;
            // 
            // mxmingcheng
            // 
            this.mxmingcheng.DataPropertyName = "mingcheng";
            this.mxmingcheng.HeaderText = "名称";
            this.mxmingcheng.Name = "mxmingcheng";
            this.mxmingcheng.ReadOnly = true;
            // 
            // mxabstracts
            // 
            this.mxabstracts.DataPropertyName = "abstracts";
            this.mxabstracts.HeaderText = "内容";
            this.mxabstracts.Name = "mxabstracts";
            this.mxabstracts.ReadOnly = true;
            // 
            // score
            // 
            this.score.DataPropertyName = "score";
            this.score.HeaderText = "分数";
            this.score.Name = "score";
            this.score.ReadOnly = true;
            this.score.Visible = false;
            // 
            // mxweight
            // 
            this.mxweight.DataPropertyName = "weight";
            this.mxweight.HeaderText = "权重";
            this.mxweight.Name = "mxweight";
            this.mxweight.ReadOnly = true;
            // 
            // mxcounttype
            // 
            this.mxcounttype.DataPropertyName = "counttype";
            this.mxcounttype.HeaderText = "计分方式";
            this.mxcounttype.Name = "mxcounttype";
            this.mxcounttype.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "环节";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(597, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "评分明细";
            // 
            // btnAddHuanjie
            // 
            this.btnAddHuanjie.Location = new System.Drawing.Point(9, 42);
            this.btnAddHuanjie.Name = "btnAddHuanjie";
            this.btnAddHuanjie.Size = new System.Drawing.Size(75, 23);
            this.btnAddHuanjie.TabIndex = 7;
            this.btnAddHuanjie.Text = "添加环节";
            this.btnAddHuanjie.UseVisualStyleBackColor = true;
            this.btnAddHuanjie.Click += new System.EventHandler(this.btnAddHuanjie_Click);
            // 
            // btnAddHuanjiemx
            // 
            this.btnAddHuanjiemx.Location = new System.Drawing.Point(6, 214);
            this.btnAddHuanjiemx.Name = "btnAddHuanjiemx";
            this.btnAddHuanjiemx.Size = new System.Drawing.Size(89, 23);
            this.btnAddHuanjiemx.TabIndex = 8;
            this.btnAddHuanjiemx.Text = "添加环节明细";
            this.btnAddHuanjiemx.UseVisualStyleBackColor = true;
            this.btnAddHuanjiemx.Click += new System.EventHandler(this.btnAddHuanjiemx_Click);
            // 
            // btnModifyHuanjie
            // 
            this.btnModifyHuanjie.Location = new System.Drawing.Point(9, 82);
            this.btnModifyHuanjie.Name = "btnModifyHuanjie";
            this.btnModifyHuanjie.Size = new System.Drawing.Size(75, 23);
            this.btnModifyHuanjie.TabIndex = 9;
            this.btnModifyHuanjie.Text = "修改环节";
            this.btnModifyHuanjie.UseVisualStyleBackColor = true;
            this.btnModifyHuanjie.Click += new System.EventHandler(this.btnModifyHuanjie_Click);
            // 
            // btnDelHuanjie
            // 
            this.btnDelHuanjie.Location = new System.Drawing.Point(9, 124);
            this.btnDelHuanjie.Name = "btnDelHuanjie";
            this.btnDelHuanjie.Size = new System.Drawing.Size(75, 23);
            this.btnDelHuanjie.TabIndex = 10;
            this.btnDelHuanjie.Text = "删除环节";
            this.btnDelHuanjie.UseVisualStyleBackColor = true;
            this.btnDelHuanjie.Click += new System.EventHandler(this.btnDelHuanjie_Click);
            // 
            // btnDelHuanjiemx
            // 
            this.btnDelHuanjiemx.Location = new System.Drawing.Point(6, 293);
            this.btnDelHuanjiemx.Name = "btnDelHuanjiemx";
            this.btnDelHuanjiemx.Size = new System.Drawing.Size(89, 23);
            this.btnDelHuanjiemx.TabIndex = 12;
            this.btnDelHuanjiemx.Text = "删除环节明细";
            this.btnDelHuanjiemx.UseVisualStyleBackColor = true;
            this.btnDelHuanjiemx.Click += new System.EventHandler(this.btnDelHuanjiemx_Click);
            // 
            // btnModifyHuanjemx
            // 
            this.btnModifyHuanjemx.Location = new System.Drawing.Point(6, 252);
            this.btnModifyHuanjemx.Name = "btnModifyHuanjemx";
            this.btnModifyHuanjemx.Size = new System.Drawing.Size(89, 23);
            this.btnModifyHuanjemx.TabIndex = 11;
            this.btnModifyHuanjemx.Text = "修改环节明细";
            this.btnModifyHuanjemx.UseVisualStyleBackColor = true;
            this.btnModifyHuanjemx.Click += new System.EventHandler(this.btnModifyHuanjemx_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAddHuanjiemx);
            this.panel1.Controls.Add(this.btnDelHuanjiemx);
            this.panel1.Controls.Add(this.btnAddHuanjie);
            this.panel1.Controls.Add(this.btnModifyHuanjemx);
            this.panel1.Controls.Add(this.btnModifyHuanjie);
            this.panel1.Controls.Add(this.btnDelHuanjie);
            this.panel1.Location = new System.Drawing.Point(488, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(101, 618);
            this.panel1.TabIndex = 13;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(12, 646);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "环节修改后重新启动软件生效";
            // 
            // HuanjieMangerFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1125, 667);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dbGridmx);
            this.Controls.Add(this.dbGrid);
            this.Name = "HuanjieMangerFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HuanjieMangerFrm";
            this.Load += new System.EventHandler(this.HuanjieMangerFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbGridmx)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dbGridmx;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAddHuanjie;
        private System.Windows.Forms.Button btnAddHuanjiemx;
        private System.Windows.Forms.Button btnModifyHuanjie;
        private System.Windows.Forms.Button btnDelHuanjie;
        private System.Windows.Forms.Button btnDelHuanjiemx;
        private System.Windows.Forms.Button btnModifyHuanjemx;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn mxaid;
        private System.Windows.Forms.DataGridViewTextBoxColumn mxhjaid;
        private System.Windows.Forms.DataGridViewTextBoxColumn mxid;
        private System.Windows.Forms.DataGridViewTextBoxColumn mxmingcheng;
        private System.Windows.Forms.DataGridViewTextBoxColumn mxabstracts;
        private System.Windows.Forms.DataGridViewTextBoxColumn score;
        private System.Windows.Forms.DataGridViewTextBoxColumn mxweight;
        private System.Windows.Forms.DataGridViewTextBoxColumn mxcounttype;
        private System.Windows.Forms.DataGridViewTextBoxColumn aid;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn mingcheng;
        private System.Windows.Forms.DataGridViewTextBoxColumn abstracts;
        private System.Windows.Forms.DataGridViewTextBoxColumn daojishiseconds;
        private System.Windows.Forms.DataGridViewTextBoxColumn weight;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn counttype;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
    }
}

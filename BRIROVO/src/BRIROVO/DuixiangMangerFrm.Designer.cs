namespace BRIROVO
{
    partial class DuixiangMangerFrm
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
            this.dbGrid = new System.Windows.Forms.DataGridView();
            this.aid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mingcheng = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.basescore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.picture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.abstracts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.numId = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMingcheng = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numBasescore = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPicture = new System.Windows.Forms.TextBox();
            this.btnPicture = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAbstracts = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBasescore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // dbGrid
            // 
            this.dbGrid.AllowUserToAddRows = false;
            this.dbGrid.AllowUserToDeleteRows = false;
            this.dbGrid.AutoGenerateColumns = false;
            this.dbGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.aid,
            this.id,
            this.mingcheng,
            this.basescore,
            this.picture,
            this.abstracts});
            this.dbGrid.Location = new System.Drawing.Point(12, 12);
            this.dbGrid.MultiSelect = false;
            this.dbGrid.Name = "dbGrid";
            this.dbGrid.ReadOnly = true;
            this.dbGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dbGrid.Size = new System.Drawing.Size(560, 380);
            this.dbGrid.TabIndex = 0;
            this.dbGrid.SelectionChanged += new System.EventHandler(this.dbGrid_SelectionChanged);
            // 
            // aid
            // 
            this.aid.DataPropertyName = "aid";
            this.aid.HeaderText = "aid";
            this.aid.Name = "aid";
            this.aid.Visible = false;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "编号";
            this.id.Name = "id";
            // 
            // mingcheng
            // 
            this.mingcheng.DataPropertyName = "mingcheng";
            this.mingcheng.HeaderText = "名称";
            this.mingcheng.Name = "mingcheng";
            // 
            // basescore
            // 
            this.basescore.DataPropertyName = "basescore";
            this.basescore.HeaderText = "基础分";
            this.basescore.Name = "basescore";
            // 
            // picture
            // 
            this.picture.DataPropertyName = "picture";
            this.picture.HeaderText = "图片";
            this.picture.Name = "picture";
            // 
            // abstracts
            // 
            this.abstracts.DataPropertyName = "abstracts";
            this.abstracts.HeaderText = "简介";
            this.abstracts.Name = "abstracts";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(585, 15);
            this.label1.Name = "label1";
            this.label1.Text = "编号";
            // 
            // numId
            // 
            this.numId.Location = new System.Drawing.Point(635, 12);
            this.numId.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numId.Name = "numId";
            this.numId.Size = new System.Drawing.Size(80, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(585, 42);
            this.label2.Name = "label2";
            this.label2.Text = "名称";
            // 
            // txtMingcheng
            // 
            this.txtMingcheng.Location = new System.Drawing.Point(635, 39);
            this.txtMingcheng.Name = "txtMingcheng";
            this.txtMingcheng.Size = new System.Drawing.Size(180, 21);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(585, 69);
            this.label3.Name = "label3";
            this.label3.Text = "基础分";
            // 
            // numBasescore
            // 
            this.numBasescore.DecimalPlaces = 2;
            this.numBasescore.Location = new System.Drawing.Point(635, 66);
            this.numBasescore.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numBasescore.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.numBasescore.Name = "numBasescore";
            this.numBasescore.Size = new System.Drawing.Size(80, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(585, 96);
            this.label4.Name = "label4";
            this.label4.Text = "图片";
            // 
            // txtPicture
            // 
            this.txtPicture.Location = new System.Drawing.Point(635, 93);
            this.txtPicture.Name = "txtPicture";
            this.txtPicture.ReadOnly = true;
            this.txtPicture.Size = new System.Drawing.Size(120, 21);
            // 
            // btnPicture
            // 
            this.btnPicture.Location = new System.Drawing.Point(761, 92);
            this.btnPicture.Name = "btnPicture";
            this.btnPicture.Size = new System.Drawing.Size(54, 23);
            this.btnPicture.Text = "选择";
            this.btnPicture.UseVisualStyleBackColor = true;
            this.btnPicture.Click += new System.EventHandler(this.btnPicture_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(585, 123);
            this.label5.Name = "label5";
            this.label5.Text = "简介";
            // 
            // txtAbstracts
            // 
            this.txtAbstracts.Location = new System.Drawing.Point(635, 120);
            this.txtAbstracts.Multiline = true;
            this.txtAbstracts.Name = "txtAbstracts";
            this.txtAbstracts.Size = new System.Drawing.Size(180, 60);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(635, 190);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(180, 160);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(585, 365);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 27);
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(663, 365);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 27);
            this.btnModify.Text = "修改";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(741, 365);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 27);
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // DuixiangMangerFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 404);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dbGrid, this.label1, this.numId, this.label2, this.txtMingcheng, this.label3,
            this.numBasescore, this.label4, this.txtPicture, this.btnPicture, this.label5,
            this.txtAbstracts, this.pictureBox1, this.btnAdd, this.btnModify, this.btnDel});
            this.Name = "DuixiangMangerFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DuixiangMangerFrm";
            this.Load += new System.EventHandler(this.DuixiangMangerFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBasescore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dbGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn aid;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn mingcheng;
        private System.Windows.Forms.DataGridViewTextBoxColumn basescore;
        private System.Windows.Forms.DataGridViewTextBoxColumn picture;
        private System.Windows.Forms.DataGridViewTextBoxColumn abstracts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMingcheng;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numBasescore;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPicture;
        private System.Windows.Forms.Button btnPicture;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAbstracts;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnDel;
    }
}

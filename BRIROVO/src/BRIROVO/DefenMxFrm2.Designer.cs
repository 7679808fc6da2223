namespace BRIROVO
{
    partial class DefenMxFrm2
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
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDxExport = new System.Windows.Forms.Button();
            this.lvDfByDx = new System.Windows.Forms.ListView();
            this.cbxPwId = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.btnPwExport = new System.Windows.Forms.Button();
            this.btnPwImport = new System.Windows.Forms.Button();
            this.listView2 = new System.Windows.Forms.ListView();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.comboBox1, this.comboBox2, this.comboBox3, this.btnClear, this.btnDxExport, this.lvDfByDx});
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "按对象";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(6, 8);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(150, 20);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new System.Drawing.Point(162, 8);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(120, 20);
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.Location = new System.Drawing.Point(288, 8);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(120, 20);
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(420, 6);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.Text = "清除分数";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDxExport
            // 
            this.btnDxExport.Location = new System.Drawing.Point(501, 6);
            this.btnDxExport.Name = "btnDxExport";
            this.btnDxExport.Size = new System.Drawing.Size(75, 23);
            this.btnDxExport.Text = "导出";
            this.btnDxExport.UseVisualStyleBackColor = true;
            this.btnDxExport.Click += new System.EventHandler(this.btnDxExport_Click);
            // 
            // lvDfByDx
            // 
            this.lvDfByDx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDfByDx.FullRowSelect = true;
            this.lvDfByDx.GridLines = true;
            this.lvDfByDx.Location = new System.Drawing.Point(6, 36);
            this.lvDfByDx.Name = "lvDfByDx";
            this.lvDfByDx.Size = new System.Drawing.Size(760, 420);
            this.lvDfByDx.View = System.Windows.Forms.View.Details;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.cbxPwId, this.comboBox5, this.comboBox4, this.btnPwExport, this.btnPwImport, this.listView2});
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "按评委";
            // 
            // cbxPwId
            // 
            this.cbxPwId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPwId.Location = new System.Drawing.Point(6, 8);
            this.cbxPwId.Name = "cbxPwId";
            this.cbxPwId.Size = new System.Drawing.Size(150, 20);
            this.cbxPwId.SelectedIndexChanged += new System.EventHandler(this.cbxPwId_SelectedIndexChanged);
            // 
            // comboBox5
            // 
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.Location = new System.Drawing.Point(162, 8);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(120, 20);
            this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.Location = new System.Drawing.Point(288, 8);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(120, 20);
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.cbxPwId_SelectedIndexChanged);
            // 
            // btnPwExport
            // 
            this.btnPwExport.Location = new System.Drawing.Point(420, 6);
            this.btnPwExport.Name = "btnPwExport";
            this.btnPwExport.Size = new System.Drawing.Size(75, 23);
            this.btnPwExport.Text = "导出";
            this.btnPwExport.UseVisualStyleBackColor = true;
            this.btnPwExport.Click += new System.EventHandler(this.btnPwExport_Click);
            // 
            // btnPwImport
            // 
            this.btnPwImport.Location = new System.Drawing.Point(501, 6);
            this.btnPwImport.Name = "btnPwImport";
            this.btnPwImport.Size = new System.Drawing.Size(75, 23);
            this.btnPwImport.Text = "导入";
            this.btnPwImport.UseVisualStyleBackColor = true;
            this.btnPwImport.Click += new System.EventHandler(this.btnPwImport_Click);
            // 
            // listView2
            // 
            this.listView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.Location = new System.Drawing.Point(6, 36);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(760, 420);
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // DefenMxFrm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 490);
            this.Controls.Add(this.tabControl1);
            this.Name = "DefenMxFrm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DefenMxFrm2";
            this.Load += new System.EventHandler(this.DefenMxFrm2_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DefenMxFrm2_FormClosed);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.Windows.Forms.ComboBox comboBox2;
        public System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnDxExport;
        public System.Windows.Forms.ListView lvDfByDx;
        public System.Windows.Forms.ComboBox cbxPwId;
        public System.Windows.Forms.ComboBox comboBox5;
        public System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Button btnPwExport;
        private System.Windows.Forms.Button btnPwImport;
        public System.Windows.Forms.ListView listView2;
    }
}

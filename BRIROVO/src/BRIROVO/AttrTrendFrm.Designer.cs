namespace BRIROVO
{
    partial class AttrTrendFrm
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
            this.baseAttr1 = new Templet.BaseAttr();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numMin = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numMax = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numValue = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnColor = new System.Windows.Forms.Button();
            this.chkNumber = new System.Windows.Forms.CheckBox();
            this.chkPercent = new System.Windows.Forms.CheckBox();
            this.chkTitle = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
            this.SuspendLayout();
            // 
            // baseAttr1
            // 
            this.baseAttr1.Location = new System.Drawing.Point(0, 3);
            this.baseAttr1.Name = "baseAttr1";
            this.baseAttr1.Size = new System.Drawing.Size(442, 257);
            this.baseAttr1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.numMin, this.label2, this.numMax, this.label3, this.numValue,
            this.label4, this.txtTitle, this.btnApply, this.btnColor, this.chkNumber, this.chkPercent, this.chkTitle});
            this.groupBox1.Location = new System.Drawing.Point(6, 260);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(435, 110);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "柱状图";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 22);
            this.label1.Name = "label1";
            this.label1.Text = "最小值";
            // 
            // numMin
            // 
            this.numMin.DecimalPlaces = 2;
            this.numMin.Location = new System.Drawing.Point(58, 19);
            this.numMin.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numMin.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.numMin.Name = "numMin";
            this.numMin.Size = new System.Drawing.Size(70, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(140, 22);
            this.label2.Name = "label2";
            this.label2.Text = "最大值";
            // 
            // numMax
            // 
            this.numMax.DecimalPlaces = 2;
            this.numMax.Location = new System.Drawing.Point(188, 19);
            this.numMax.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numMax.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.numMax.Name = "numMax";
            this.numMax.Size = new System.Drawing.Size(70, 21);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(270, 22);
            this.label3.Name = "label3";
            this.label3.Text = "示例值";
            // 
            // numValue
            // 
            this.numValue.DecimalPlaces = 2;
            this.numValue.Location = new System.Drawing.Point(318, 19);
            this.numValue.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numValue.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.numValue.Name = "numValue";
            this.numValue.Size = new System.Drawing.Size(70, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 51);
            this.label4.Name = "label4";
            this.label4.Text = "标题";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(58, 48);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(200, 21);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(270, 46);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(70, 23);
            this.btnApply.Text = "应用";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(346, 46);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(70, 23);
            this.btnColor.Text = "柱子颜色";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // chkNumber
            // 
            this.chkNumber.AutoSize = true;
            this.chkNumber.Location = new System.Drawing.Point(12, 80);
            this.chkNumber.Name = "chkNumber";
            this.chkNumber.Size = new System.Drawing.Size(72, 16);
            this.chkNumber.Text = "显示数值";
            this.chkNumber.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkPercent
            // 
            this.chkPercent.AutoSize = true;
            this.chkPercent.Location = new System.Drawing.Point(110, 80);
            this.chkPercent.Name = "chkPercent";
            this.chkPercent.Size = new System.Drawing.Size(84, 16);
            this.chkPercent.Text = "显示百分比";
            this.chkPercent.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkTitle
            // 
            this.chkTitle.AutoSize = true;
            this.chkTitle.Location = new System.Drawing.Point(220, 80);
            this.chkTitle.Name = "chkTitle";
            this.chkTitle.Size = new System.Drawing.Size(72, 16);
            this.chkTitle.Text = "显示标题";
            this.chkTitle.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // AttrTrendFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 378);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.baseAttr1);
            this.Name = "AttrTrendFrm";
            this.Text = "AttrTrendFrm";
            this.Load += new System.EventHandler(this.AttrTrendFrm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Templet.BaseAttr baseAttr1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numMin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numMax;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.CheckBox chkNumber;
        private System.Windows.Forms.CheckBox chkPercent;
        private System.Windows.Forms.CheckBox chkTitle;
    }
}

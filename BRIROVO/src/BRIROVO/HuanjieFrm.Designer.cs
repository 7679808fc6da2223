namespace BRIROVO
{
    partial class HuanjieFrm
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
            this.label1 = new System.Windows.Forms.Label();
            this.numId = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMingcheng = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAbstracts = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numWeight = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxCounttype = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numRemove = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numDaojishi = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numPwidstart = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numPwidend = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.cbxYjtype = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDaojishi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPwidstart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPwidend)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "编号";
            // 
            // numId
            // 
            this.numId.Location = new System.Drawing.Point(100, 12);
            this.numId.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numId.Name = "numId";
            this.numId.Size = new System.Drawing.Size(80, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Text = "名称";
            // 
            // txtMingcheng
            // 
            this.txtMingcheng.Location = new System.Drawing.Point(100, 39);
            this.txtMingcheng.Name = "txtMingcheng";
            this.txtMingcheng.Size = new System.Drawing.Size(200, 21);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Text = "内容";
            // 
            // txtAbstracts
            // 
            this.txtAbstracts.Location = new System.Drawing.Point(100, 66);
            this.txtAbstracts.Name = "txtAbstracts";
            this.txtAbstracts.Size = new System.Drawing.Size(200, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 96);
            this.label4.Name = "label4";
            this.label4.Text = "权重";
            // 
            // numWeight
            // 
            this.numWeight.DecimalPlaces = 2;
            this.numWeight.Location = new System.Drawing.Point(100, 93);
            this.numWeight.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numWeight.Name = "numWeight";
            this.numWeight.Size = new System.Drawing.Size(80, 21);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 123);
            this.label5.Name = "label5";
            this.label5.Text = "计分方式";
            // 
            // cbxCounttype
            // 
            this.cbxCounttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCounttype.Items.AddRange(new object[] { "求和", "平均" });
            this.cbxCounttype.Location = new System.Drawing.Point(100, 120);
            this.cbxCounttype.Name = "cbxCounttype";
            this.cbxCounttype.Size = new System.Drawing.Size(80, 20);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 150);
            this.label6.Name = "label6";
            this.label6.Text = "去掉最高最低";
            // 
            // numRemove
            // 
            this.numRemove.Location = new System.Drawing.Point(100, 147);
            this.numRemove.Name = "numRemove";
            this.numRemove.Size = new System.Drawing.Size(80, 21);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 177);
            this.label7.Name = "label7";
            this.label7.Text = "计时(秒)";
            // 
            // numDaojishi
            // 
            this.numDaojishi.Location = new System.Drawing.Point(100, 174);
            this.numDaojishi.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numDaojishi.Minimum = new decimal(new int[] { 99999, 0, 0, -2147483648 });
            this.numDaojishi.Name = "numDaojishi";
            this.numDaojishi.Size = new System.Drawing.Size(80, 21);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 204);
            this.label8.Name = "label8";
            this.label8.Text = "起始评委ID";
            // 
            // numPwidstart
            // 
            this.numPwidstart.Location = new System.Drawing.Point(100, 201);
            this.numPwidstart.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numPwidstart.Name = "numPwidstart";
            this.numPwidstart.Size = new System.Drawing.Size(80, 21);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 231);
            this.label9.Name = "label9";
            this.label9.Text = "结束评委ID";
            // 
            // numPwidend
            // 
            this.numPwidend.Location = new System.Drawing.Point(100, 228);
            this.numPwidend.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numPwidend.Name = "numPwidend";
            this.numPwidend.Size = new System.Drawing.Size(80, 21);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 258);
            this.label10.Name = "label10";
            this.label10.Text = "硬件模式";
            // 
            // cbxYjtype
            // 
            this.cbxYjtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxYjtype.Items.AddRange(new object[] { "0 评分", "1 快速评分" });
            this.cbxYjtype.Location = new System.Drawing.Point(100, 255);
            this.cbxYjtype.Name = "cbxYjtype";
            this.cbxYjtype.Size = new System.Drawing.Size(120, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(144, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // HuanjieFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 327);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.numId, this.label2, this.txtMingcheng, this.label3, this.txtAbstracts,
            this.label4, this.numWeight, this.label5, this.cbxCounttype, this.label6, this.numRemove,
            this.label7, this.numDaojishi, this.label8, this.numPwidstart, this.label9, this.numPwidend,
            this.label10, this.cbxYjtype, this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "HuanjieFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HuanjieFrm";
            ((System.ComponentModel.ISupportInitialize)(this.numId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDaojishi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPwidstart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPwidend)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMingcheng;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAbstracts;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numWeight;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbxCounttype;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numRemove;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numDaojishi;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numPwidstart;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numPwidend;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbxYjtype;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

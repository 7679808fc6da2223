namespace BRIROVO
{
    partial class PingweiFrm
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
            this.numTid = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMingcheng = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxPwclass = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numWeight = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPicture = new System.Windows.Forms.TextBox();
            this.btnPicture = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAbstracts = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeight)).BeginInit();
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
            this.numId.Location = new System.Drawing.Point(80, 12);
            this.numId.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numId.Name = "numId";
            this.numId.Size = new System.Drawing.Size(80, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Text = "硬件编号";
            // 
            // numTid
            // 
            this.numTid.Location = new System.Drawing.Point(80, 39);
            this.numTid.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numTid.Name = "numTid";
            this.numTid.Size = new System.Drawing.Size(80, 21);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Text = "名称";
            // 
            // txtMingcheng
            // 
            this.txtMingcheng.Location = new System.Drawing.Point(80, 66);
            this.txtMingcheng.Name = "txtMingcheng";
            this.txtMingcheng.Size = new System.Drawing.Size(200, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 96);
            this.label4.Name = "label4";
            this.label4.Text = "分类";
            // 
            // cbxPwclass
            // 
            this.cbxPwclass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPwclass.Location = new System.Drawing.Point(80, 93);
            this.cbxPwclass.Name = "cbxPwclass";
            this.cbxPwclass.Size = new System.Drawing.Size(120, 20);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 123);
            this.label5.Name = "label5";
            this.label5.Text = "权重";
            // 
            // numWeight
            // 
            this.numWeight.DecimalPlaces = 2;
            this.numWeight.Location = new System.Drawing.Point(80, 120);
            this.numWeight.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numWeight.Name = "numWeight";
            this.numWeight.Size = new System.Drawing.Size(80, 21);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 150);
            this.label6.Name = "label6";
            this.label6.Text = "图片";
            // 
            // txtPicture
            // 
            this.txtPicture.Location = new System.Drawing.Point(80, 147);
            this.txtPicture.Name = "txtPicture";
            this.txtPicture.ReadOnly = true;
            this.txtPicture.Size = new System.Drawing.Size(140, 21);
            // 
            // btnPicture
            // 
            this.btnPicture.Location = new System.Drawing.Point(226, 146);
            this.btnPicture.Name = "btnPicture";
            this.btnPicture.Size = new System.Drawing.Size(54, 23);
            this.btnPicture.Text = "选择";
            this.btnPicture.UseVisualStyleBackColor = true;
            this.btnPicture.Click += new System.EventHandler(this.btnPicture_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 177);
            this.label7.Name = "label7";
            this.label7.Text = "简介";
            // 
            // txtAbstracts
            // 
            this.txtAbstracts.Location = new System.Drawing.Point(80, 174);
            this.txtAbstracts.Multiline = true;
            this.txtAbstracts.Name = "txtAbstracts";
            this.txtAbstracts.Size = new System.Drawing.Size(200, 60);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(124, 245);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PingweiFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 282);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.numId, this.label2, this.numTid, this.label3, this.txtMingcheng,
            this.label4, this.cbxPwclass, this.label5, this.numWeight, this.label6, this.txtPicture,
            this.btnPicture, this.label7, this.txtAbstracts, this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PingweiFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PingweiFrm";
            this.Load += new System.EventHandler(this.PingweiFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numTid;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMingcheng;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxPwclass;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numWeight;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPicture;
        private System.Windows.Forms.Button btnPicture;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAbstracts;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

namespace BRIROVO.netApp
{
    partial class PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm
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
            this.txtMainTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSubTitle = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtZhuban = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtChengban = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtShijian = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "主标题";
            // 
            // txtMainTitle
            // 
            this.txtMainTitle.Location = new System.Drawing.Point(80, 12);
            this.txtMainTitle.Name = "txtMainTitle";
            this.txtMainTitle.Size = new System.Drawing.Size(300, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "副标题";
            // 
            // txtSubTitle
            // 
            this.txtSubTitle.Location = new System.Drawing.Point(80, 42);
            this.txtSubTitle.Name = "txtSubTitle";
            this.txtSubTitle.Size = new System.Drawing.Size(300, 21);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Text = "主办";
            // 
            // txtZhuban
            // 
            this.txtZhuban.Location = new System.Drawing.Point(80, 72);
            this.txtZhuban.Name = "txtZhuban";
            this.txtZhuban.Size = new System.Drawing.Size(300, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 105);
            this.label4.Name = "label4";
            this.label4.Text = "承办";
            // 
            // txtChengban
            // 
            this.txtChengban.Location = new System.Drawing.Point(80, 102);
            this.txtChengban.Name = "txtChengban";
            this.txtChengban.Size = new System.Drawing.Size(300, 21);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 135);
            this.label5.Name = "label5";
            this.label5.Text = "时间";
            // 
            // txtShijian
            // 
            this.txtShijian.Location = new System.Drawing.Point(80, 132);
            this.txtShijian.Name = "txtShijian";
            this.txtShijian.Size = new System.Drawing.Size(300, 21);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(224, 165);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(305, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm
            // 
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 202);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.txtMainTitle, this.label2, this.txtSubTitle, this.label3, this.txtZhuban,
            this.label4, this.txtChengban, this.label5, this.txtShijian, this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMainTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSubTitle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtZhuban;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtChengban;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtShijian;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

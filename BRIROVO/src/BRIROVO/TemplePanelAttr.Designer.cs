namespace BRIROVO
{
    partial class TemplePanelAttr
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
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnColor = new System.Windows.Forms.Button();
            this.txtImage = new System.Windows.Forms.TextBox();
            this.btnImage = new System.Windows.Forms.Button();
            this.btnClearImage = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "宽";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(40, 12);
            this.numWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(70, 21);
            this.numWidth.Value = new decimal(new int[] { 1024, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 15);
            this.label2.Name = "label2";
            this.label2.Text = "高";
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point(148, 12);
            this.numHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(70, 21);
            this.numHeight.Value = new decimal(new int[] { 768, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 45);
            this.label3.Name = "label3";
            this.label3.Text = "简介";
            // 
            // txtComments
            // 
            this.txtComments.Location = new System.Drawing.Point(40, 42);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(260, 21);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(230, 10);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(70, 23);
            this.btnApply.Text = "应用";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(12, 72);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(70, 23);
            this.btnColor.Text = "背景颜色";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtImage
            // 
            this.txtImage.Location = new System.Drawing.Point(12, 103);
            this.txtImage.Name = "txtImage";
            this.txtImage.ReadOnly = true;
            this.txtImage.Size = new System.Drawing.Size(288, 21);
            // 
            // btnImage
            // 
            this.btnImage.Location = new System.Drawing.Point(88, 72);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(70, 23);
            this.btnImage.Text = "背景图片";
            this.btnImage.UseVisualStyleBackColor = true;
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // btnClearImage
            // 
            this.btnClearImage.Location = new System.Drawing.Point(164, 72);
            this.btnClearImage.Name = "btnClearImage";
            this.btnClearImage.Size = new System.Drawing.Size(70, 23);
            this.btnClearImage.Text = "清除图片";
            this.btnClearImage.UseVisualStyleBackColor = true;
            this.btnClearImage.Click += new System.EventHandler(this.btnClearImage_Click);
            // 
            // TemplePanelAttr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 135);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.numWidth, this.label2, this.numHeight, this.label3, this.txtComments,
            this.btnApply, this.btnColor, this.txtImage, this.btnImage, this.btnClearImage});
            this.Name = "TemplePanelAttr";
            this.Text = "模板属性";
            this.Load += new System.EventHandler(this.TemplePanelAttr_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtComments;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.TextBox txtImage;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.Button btnClearImage;
    }
}

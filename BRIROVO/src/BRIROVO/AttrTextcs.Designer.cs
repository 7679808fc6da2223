namespace BRIROVO
{
    partial class AttrTextcs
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnColor = new System.Windows.Forms.Button();
            this.lblFont = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxAlign = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxLineAlign = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.txtText, this.btnFont, this.btnColor, this.lblFont, this.label1, this.cbxAlign, this.label2, this.cbxLineAlign});
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(435, 270);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "文本";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(12, 20);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(410, 120);
            this.txtText.TabIndex = 0;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(12, 150);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(75, 25);
            this.btnFont.TabIndex = 1;
            this.btnFont.Text = "字体";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(93, 150);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(75, 25);
            this.btnColor.TabIndex = 2;
            this.btnColor.Text = "颜色";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(180, 156);
            this.lblFont.Name = "lblFont";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 192);
            this.label1.Name = "label1";
            this.label1.Text = "水平对齐";
            // 
            // cbxAlign
            // 
            this.cbxAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAlign.Location = new System.Drawing.Point(80, 189);
            this.cbxAlign.Name = "cbxAlign";
            this.cbxAlign.Size = new System.Drawing.Size(80, 20);
            this.cbxAlign.TabIndex = 3;
            this.cbxAlign.SelectedIndexChanged += new System.EventHandler(this.cbxAlign_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 192);
            this.label2.Name = "label2";
            this.label2.Text = "垂直对齐";
            // 
            // cbxLineAlign
            // 
            this.cbxLineAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLineAlign.Location = new System.Drawing.Point(248, 189);
            this.cbxLineAlign.Name = "cbxLineAlign";
            this.cbxLineAlign.Size = new System.Drawing.Size(80, 20);
            this.cbxLineAlign.TabIndex = 4;
            this.cbxLineAlign.SelectedIndexChanged += new System.EventHandler(this.cbxLineAlign_SelectedIndexChanged);
            // 
            // AttrTextcs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "AttrTextcs";
            this.Size = new System.Drawing.Size(446, 282);
            this.Load += new System.EventHandler(this.AttrTextcs_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxAlign;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxLineAlign;
    }
}

namespace BRIROVO
{
    partial class DefenMxFrmHelpertTimeout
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
            this.components = new System.ComponentModel.Container();
            this.lblInfo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxHuanjie = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numLimit = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numKoufen = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numFull = new System.Windows.Forms.NumericUpDown();
            this.lblTime = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.numScore = new System.Windows.Forms.NumericUpDown();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKoufen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScore)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Text = "环节";
            // 
            // cbxHuanjie
            // 
            this.cbxHuanjie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHuanjie.Location = new System.Drawing.Point(110, 37);
            this.cbxHuanjie.Name = "cbxHuanjie";
            this.cbxHuanjie.Size = new System.Drawing.Size(140, 20);
            this.cbxHuanjie.SelectedIndexChanged += new System.EventHandler(this.cbxHuanjie_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 67);
            this.label2.Name = "label2";
            this.label2.Text = "限时(秒)";
            // 
            // numLimit
            // 
            this.numLimit.Location = new System.Drawing.Point(110, 64);
            this.numLimit.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numLimit.Name = "numLimit";
            this.numLimit.Size = new System.Drawing.Size(80, 21);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 94);
            this.label3.Name = "label3";
            this.label3.Text = "每超时1秒扣分";
            // 
            // numKoufen
            // 
            this.numKoufen.DecimalPlaces = 2;
            this.numKoufen.Location = new System.Drawing.Point(110, 91);
            this.numKoufen.Name = "numKoufen";
            this.numKoufen.Size = new System.Drawing.Size(80, 21);
            this.numKoufen.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 121);
            this.label4.Name = "label4";
            this.label4.Text = "满分";
            // 
            // numFull
            // 
            this.numFull.DecimalPlaces = 2;
            this.numFull.Location = new System.Drawing.Point(110, 118);
            this.numFull.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numFull.Name = "numFull";
            this.numFull.Size = new System.Drawing.Size(80, 21);
            this.numFull.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("宋体", 24F);
            this.lblTime.Location = new System.Drawing.Point(200, 64);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(110, 40);
            this.lblTime.Text = "0";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(220, 112);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 27);
            this.btnStart.Text = "开始";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 152);
            this.label5.Name = "label5";
            this.label5.Text = "得分";
            // 
            // numScore
            // 
            this.numScore.DecimalPlaces = 2;
            this.numScore.Location = new System.Drawing.Point(110, 149);
            this.numScore.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numScore.Name = "numScore";
            this.numScore.Size = new System.Drawing.Size(80, 21);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(220, 146);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 27);
            this.btnSubmit.Text = "提交";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DefenMxFrmHelpertTimeout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 185);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblInfo, this.label1, this.cbxHuanjie, this.label2, this.numLimit, this.label3,
            this.numKoufen, this.label4, this.numFull, this.lblTime, this.btnStart, this.label5,
            this.numScore, this.btnSubmit});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DefenMxFrmHelpertTimeout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DefenMxFrmHelpertTimeout";
            this.Load += new System.EventHandler(this.DefenMxFrmHelpertTimeout_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DefenMxFrmHelpertTimeout_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKoufen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxHuanjie;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numLimit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numKoufen;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numFull;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numScore;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Timer timer1;
    }
}

namespace BRIROVO
{
    partial class TouYingFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.tempeltPanel = new Templet.TempeltPanel();
            this.SuspendLayout();
            // 
            // tempeltPanel
            // 
            this.tempeltPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tempeltPanel.Location = new System.Drawing.Point(0, 0);
            this.tempeltPanel.Name = "tempeltPanel";
            this.tempeltPanel.SelectItemEnable = false;
            this.tempeltPanel.Size = new System.Drawing.Size(826, 619);
            this.tempeltPanel.TabIndex = 0;
            // 
            // TouYingFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 619);
            this.Controls.Add(this.tempeltPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TouYingFrm";
            this.ShowInTaskbar = false;
            this.Text = "TouYingFrm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion

        public Templet.TempeltPanel tempeltPanel;
    }
}

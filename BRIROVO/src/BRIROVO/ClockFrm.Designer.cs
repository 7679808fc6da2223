namespace BRIROVO
{
    partial class ClockFrm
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ClockFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 477);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ClockFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ClockFrm";
            this.ResizeBegin += new System.EventHandler(this.ClockFrm_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.ClockFrm_ResizeEnd);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ClockFrm_Paint);
            this.Resize += new System.EventHandler(this.ClockFrm_Resize);
            this.ResumeLayout(false);

        }
    }
}

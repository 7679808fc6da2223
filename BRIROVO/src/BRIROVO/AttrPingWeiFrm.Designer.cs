namespace BRIROVO
{
    partial class AttrPingWeiFrm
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
            this.SuspendLayout();
            // 
            // baseAttr1
            // 
            this.baseAttr1.Location = new System.Drawing.Point(0, 3);
            this.baseAttr1.Name = "baseAttr1";
            this.baseAttr1.Size = new System.Drawing.Size(442, 257);
            this.baseAttr1.TabIndex = 0;
            // 
            // AttrPingWeiFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 265);
            this.Controls.Add(this.baseAttr1);
            this.Name = "AttrPingWeiFrm";
            this.Text = "属性";
            this.Load += new System.EventHandler(this.AttrPingWeiFrm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private Templet.BaseAttr baseAttr1;
    }
}

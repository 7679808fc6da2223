/*
 * Designer-style form holding one TempletAttrList control. The constructor only lays it out and
 * the Load handler does nothing, so no data is passed to the control here.
 */
using System;
using System.Windows.Forms;

namespace BRIROVO
{
    public class TplAttrFrm :Form
    {
        private System.ComponentModel.IContainer components;
        private Templet.TempletAttrList templetAttrList1;

        public TplAttrFrm()
        {
            InitializeComponent();
        }

        private void TplAttrFrm_Load(object sender, EventArgs e)
        {
        }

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
            this.templetAttrList1 = new Templet.TempletAttrList();
            this.SuspendLayout();
            // 
            // templetAttrList1
            // 
            this.templetAttrList1.Location = new System.Drawing.Point(12, 12);
            this.templetAttrList1.Name = "templetAttrList1";
            this.templetAttrList1.Size = new System.Drawing.Size(281, 413);
            this.templetAttrList1.TabIndex = 0;
            // 
            // TplAttrFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 586);
            this.Controls.Add(this.templetAttrList1);
            this.Name = "TplAttrFrm";
            this.Text = "TplAttrFrm";
            this.Load += new System.EventHandler(this.TplAttrFrm_Load);
            this.ResumeLayout(false);
        }
    }
}

/*
 * A topmost, manually positioned attribute window holding a BaseAttr and an AttrTextcs editor.
 * Both are bound at construction to the owning SysTempeltFrm2's tempeltPanel and its selected
 * item. On Load the window hands its handle back to the owner through HattrFrm.
 */
namespace BRIROVO
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Templet;

    public class TextLabeltAttr : Form
    {
        private BaseAttr baseAttr1;
        private AttrTextcs attrTextcs1;
        private IContainer components = null;
        protected SysTempeltFrm2 sysTemFrm2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.baseAttr1 = new BaseAttr();
            this.attrTextcs1 = new AttrTextcs();
            base.SuspendLayout();
            this.baseAttr1.Location = new System.Drawing.Point(9, -1);
            this.baseAttr1.Name = "baseAttr1";
            this.baseAttr1.Size = new System.Drawing.Size(0x1ba, 0x158);
            this.baseAttr1.TabIndex = 0;
            this.attrTextcs1.Location = new System.Drawing.Point(11, 0x157);
            this.attrTextcs1.Name = "attrTextcs1";
            this.attrTextcs1.Size = new System.Drawing.Size(0x1be, 0x11a);
            this.attrTextcs1.TabIndex = 1;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x1cd, 0x26d);
            base.Controls.Add(this.baseAttr1);
            base.Controls.Add(this.attrTextcs1);
            base.Name = "TextLabeltAttr";
            this.Text = "TextLabeltAttr";
            base.Load += new EventHandler(this.TextLabeltAttr_Load);
            base.ResumeLayout(false);
        }

        public TextLabeltAttr(SysTempeltFrm2 sysTemFrm2)
        {
            // Must run before the SetTempeltItem calls, since it creates baseAttr1 and
            // attrTextcs1.
            this.InitializeComponent();
            base.StartPosition = FormStartPosition.Manual;
            base.TopMost = true;
            this.sysTemFrm2 = sysTemFrm2;
            this.baseAttr1.SetTempeltItem(sysTemFrm2.tempeltPanel, sysTemFrm2.selectTempeltItemObj);
            this.attrTextcs1.SetTempeltItem(sysTemFrm2.tempeltPanel, sysTemFrm2.selectTempeltItemObj);
        }

        private void TextLabeltAttr_Load(object sender, EventArgs e)
        {
            this.sysTemFrm2.HattrFrm = base.Handle;
        }
    }
}

// KeySetupPanel.cs
// 带数字键盘的参数设定面板

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MyControls.MyUserControl;

namespace Setup
{
    /// <summary>
    /// 带数字键盘的参数设定面板
    /// </summary>
    public class KeySetupPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Cached settings object. Every read of KeyBoardSetup overwrites its three key colours
        /// from the pickers, so only its other fields keep the values last assigned.
        /// </summary>
        private KeyBoardSetup m_KeyBoardSetup;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Number box behind KeyboardTopOffset; that property reads and writes its Number directly,
        /// so this control is the only store of the offset.
        /// </summary>
        private NumberBox keyboardTopOffset;
        private Label label16;
        /// <summary>
        /// This picker and the other two key pickers are the source the KeyBoardSetup getter copies
        /// colours from on every read.
        /// </summary>
        private ColorBlock DotKeyColor;
        private Label label15;
        private ColorBlock ClearKeyColor;
        private Label label14;
        private ColorBlock NumberKeyColor;
        private Label label13;
        /// <summary>
        /// 带数字键盘的参数设定面板
        /// </summary>
        public KeySetupPanel()
        {
            // Must run before any property is used, because the KeyBoardSetup and
            // KeyboardTopOffset accessors dereference the pickers and number box created here.
            InitializeComponent();
        }
        
        /// <summary>
        /// 键盘设定
        /// </summary>
        public KeyBoardSetup KeyBoardSetup
        {
            get
            {
                if (m_KeyBoardSetup == null)
                {
                    // Created on first read when nothing was assigned, so the getter never returns
                    // null.
                    m_KeyBoardSetup = new Setup.KeyBoardSetup();
                    // SetDefault fills the new object first; its three key colours are then
                    // replaced by the pickers below, so only its other fields keep default values.
                    m_KeyBoardSetup.SetDefault();
                }
                // The returned object always carries the colours currently shown in the panel, not
                // the ones it was assigned with.
                m_KeyBoardSetup.NumberKeycfg.KeyColor = new Tools.Serialize.ColorF(NumberKeyColor.SelectedColor);
                // Each read puts a new ColorF in KeyColor rather than changing the existing one.
                m_KeyBoardSetup.ClearKeycfg.KeyColor = new Tools.Serialize.ColorF(ClearKeyColor.SelectedColor);
                m_KeyBoardSetup.DotKeycfg.KeyColor = new Tools.Serialize.ColorF(DotKeyColor.SelectedColor);
                // The same cached instance comes back on every read, so a caller holding an
                // earlier result sees the picker colours written into it by later reads.
                return m_KeyBoardSetup;
            }
            set
            {
                // Assigning null drops the cache but leaves the pickers showing the previous
                // colours; the next read builds a new object from them.
                m_KeyBoardSetup = value;
                if (m_KeyBoardSetup != null)
                {
                    // Each of the three key configs and its KeyColor is dereferenced, so a
                    // non-null value must have all of them set.
                    NumberKeyColor.SelectedColor = value.NumberKeycfg.KeyColor.GetColor();
                    ClearKeyColor.SelectedColor = value.ClearKeycfg.KeyColor.GetColor();
                    DotKeyColor.SelectedColor = value.DotKeycfg.KeyColor.GetColor();

                }
            }
        }

        /// <summary>
        /// 键盘上边距
        /// </summary>
        public int KeyboardTopOffset
        {
            get
            {
                // The top offset is not copied into KeyBoardSetup; it lives only in the number
                // box.
                return keyboardTopOffset.Number;
            }
            set
            {
                // No range check here; the value goes straight to the number box.
                keyboardTopOffset.Number = value;
            }
        }

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, and base.Dispose runs
            // in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.keyboardTopOffset = new MyControls.MyUserControl.NumberBox();
            this.DotKeyColor = new MyControls.MyUserControl.ColorBlock();
            this.ClearKeyColor = new MyControls.MyUserControl.ColorBlock();
            this.NumberKeyColor = new MyControls.MyUserControl.ColorBlock();
            this.SuspendLayout();
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(5, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(131, 12);
            this.label16.TabIndex = 42;
            this.label16.Text = "键盘设置: 键盘上边距:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(226, 35);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(83, 12);
            this.label15.TabIndex = 40;
            this.label15.Text = "小数点键颜色:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(121, 35);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 12);
            this.label14.TabIndex = 39;
            this.label14.Text = "清除键颜色:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 35);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 12);
            this.label13.TabIndex = 41;
            this.label13.Text = "数字键颜色:";
            // 
            // keyboardTopOffset
            // 
            this.keyboardTopOffset.Float = 0F;
            this.keyboardTopOffset.InitEmpty = false;
            this.keyboardTopOffset.Location = new System.Drawing.Point(138, 0);
            this.keyboardTopOffset.Margin = new System.Windows.Forms.Padding(0);
            this.keyboardTopOffset.Name = "keyboardTopOffset";
            this.keyboardTopOffset.Number = 0;
            this.keyboardTopOffset.Size = new System.Drawing.Size(42, 24);
            this.keyboardTopOffset.TabIndex = 43;
            // 
            // DotKeyColor
            // 
            this.DotKeyColor.BackColor = System.Drawing.SystemColors.Control;
            this.DotKeyColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DotKeyColor.Location = new System.Drawing.Point(311, 31);
            this.DotKeyColor.Name = "DotKeyColor";
            this.DotKeyColor.SelectArgb = -986896;
            this.DotKeyColor.SelectedColor = System.Drawing.SystemColors.Control;
            this.DotKeyColor.Size = new System.Drawing.Size(31, 19);
            this.DotKeyColor.TabIndex = 36;
            // 
            // ClearKeyColor
            // 
            this.ClearKeyColor.BackColor = System.Drawing.SystemColors.Control;
            this.ClearKeyColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ClearKeyColor.Location = new System.Drawing.Point(190, 31);
            this.ClearKeyColor.Name = "ClearKeyColor";
            this.ClearKeyColor.SelectArgb = -986896;
            this.ClearKeyColor.SelectedColor = System.Drawing.SystemColors.Control;
            this.ClearKeyColor.Size = new System.Drawing.Size(31, 19);
            this.ClearKeyColor.TabIndex = 37;
            // 
            // NumberKeyColor
            // 
            this.NumberKeyColor.BackColor = System.Drawing.SystemColors.Control;
            this.NumberKeyColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.NumberKeyColor.Location = new System.Drawing.Point(82, 31);
            this.NumberKeyColor.Name = "NumberKeyColor";
            this.NumberKeyColor.SelectArgb = -986896;
            this.NumberKeyColor.SelectedColor = System.Drawing.SystemColors.Control;
            this.NumberKeyColor.Size = new System.Drawing.Size(31, 19);
            this.NumberKeyColor.TabIndex = 38;
            // 
            // KeySetupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.keyboardTopOffset);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.DotKeyColor);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.ClearKeyColor);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.NumberKeyColor);
            this.Controls.Add(this.label13);
            this.Name = "KeySetupPanel";
            this.Size = new System.Drawing.Size(345, 55);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

/*
 * Edits the properties of one TempeltItem through form controls, writes each accepted change
 * straight into that item, and then asks the owning TempeltPanel to redraw. A caller first passes
 * the panel and item to SetTempeltItem, which also decides which size and position boxes can be
 * edited. The Load handler then copies the item's name, size, position, frame style, flags and
 * background image path into the controls. After that, each control's event handler writes its
 * single value back to the item and calls UpdatePanel; size and position changes also run the
 * item's Layout first.
 */
namespace Templet
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BaseAttr : UserControl
    {
        private IContainer components;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private Button button1;
        private Button button2;
        private Button button5;
        private Button button7;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox grpPosSize;
        private Label label;
        private Label label10;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Name box; it starts disabled, NameidEditEnable switches it, and its text is committed to
        /// the item only when Enter is pressed.
        /// </summary>
        private ComboBox nameid;
        /// <summary>
        /// numericUpDown1 to 4 edit width, height, left and top in that order; each spans -50000 to
        /// 50000 and steps by 5.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private NumericUpDown numericUpDown3;
        private NumericUpDown numericUpDown4;
        /// <summary>
        /// radioButton1 to 4 stand for tmpFrmStyle 0 to 3, but the group box holding them is
        /// hidden.
        /// </summary>
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        /// <summary>
        /// Panel that is redrawn through UpdatePanel after each edit; SetTempeltItem assigns it.
        /// </summary>
        public TempeltPanel tempeltPanel;
        /// <summary>
        /// Read-only display of the background image path, filled by BaseAttr_Load and
        /// button7_Click.
        /// </summary>
        private TextBox textBox7;
        /// <summary>
        /// Item under edit, shared by every handler below; SetTempeltItem assigns it.
        /// </summary>
        public TempeltItem selectTempeltItemObj;

        public BaseAttr()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs when the control is first loaded, so SetTempeltItem must be called before then for
        /// the controls to be filled. Setting each Value raises ValueChanged, but those handlers
        /// find that the item already holds the value and skip Layout and UpdatePanel.
        /// </summary>
        private void BaseAttr_Load(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                nameid.Text = selectTempeltItemObj.nameid;
                this.numericUpDown1.Value = selectTempeltItemObj.width;
                this.numericUpDown2.Value = selectTempeltItemObj.height;
                this.numericUpDown3.Value = selectTempeltItemObj.left;
                this.numericUpDown4.Value = selectTempeltItemObj.top;

                // A tmpFrmStyle outside 0 to 3 leaves all four radio buttons as they were.
                if (selectTempeltItemObj.tmpFrmStyle == 0)
                {
                    this.radioButton1.Checked = true;
                }
                else if (selectTempeltItemObj.tmpFrmStyle == 1)
                {
                    this.radioButton2.Checked = true;
                }
                else if (selectTempeltItemObj.tmpFrmStyle == 2)
                {
                    this.radioButton3.Checked = true;
                }
                else if (selectTempeltItemObj.tmpFrmStyle == 3)
                {
                    this.radioButton4.Checked = true;
                }
                this.checkBox1.Checked = selectTempeltItemObj.bdrawFrm;
                this.checkBox2.Checked = selectTempeltItemObj.bfullbkColor;
                this.textBox7.Text = selectTempeltItemObj.BkImageFile;
            }
        }

        /// <summary>
        /// Lets the user pick the background colour. The dialog always opens on black rather than
        /// on the item's current colour, and Cancel leaves the item unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                ColorDialog dialog = new ColorDialog();
                dialog.AllowFullOpen = true;
                dialog.FullOpen = true;
                dialog.ShowHelp = true;
                dialog.Color = Color.Black;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    selectTempeltItemObj.bkColor = dialog.Color;
                    tempeltPanel.UpdatePanel();
                }
            }
        }

        /// <summary>
        /// Removes the background image by setting the item's path to an empty string, then
        /// redraws.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            selectTempeltItemObj.BkImageFile = "";
            tempeltPanel.UpdatePanel();
        }

        /// <summary>
        /// Picks the frame colour, using the same dialog setup and Cancel behaviour as
        /// button1_Click.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                ColorDialog dialog = new ColorDialog();
                dialog.AllowFullOpen = true;
                dialog.FullOpen = true;
                dialog.ShowHelp = true;
                dialog.Color = Color.Black;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    selectTempeltItemObj.frmColor = dialog.Color;
                    tempeltPanel.UpdatePanel();
                }
            }
        }

        /// <summary>
        /// Picks a .jpg or .bmp file, starting in the sys\syspicture folder under the application's
        /// startup path. The chosen full path goes into textBox7 and then into the item.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = Application.StartupPath + @"\sys\syspicture";
                dialog.Filter = "图片|*.jpg;*.bmp||";
                dialog.RestoreDirectory = false;
                dialog.FilterIndex = 1;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.textBox7.Text = dialog.FileName;
                    selectTempeltItemObj.BkImageFile = this.textBox7.Text;
                    tempeltPanel.UpdatePanel();
                }
            }
        }

        /// <summary>
        /// Switches whether the item's frame is drawn; checkBox2 below does the same for the
        /// background fill flag.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                selectTempeltItemObj.bdrawFrm = this.checkBox1.Checked;
                tempeltPanel.UpdatePanel();
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                selectTempeltItemObj.bfullbkColor = this.checkBox2.Checked;
                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// Wired to nameid's SelectedIndexChanged but empty, so choosing a list entry changes
        /// nothing until Enter is pressed.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the name box at the top, the position and size group below it, the
        /// hidden style group and the frame group both at y 0x83, and the background group last.
        /// Each numeric Minimum sets the decimal sign flag on 0xc350, which gives -50000.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox4 = new GroupBox();
            this.button5 = new Button();
            this.checkBox1 = new CheckBox();
            this.groupBox3 = new GroupBox();
            this.radioButton4 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.grpPosSize = new GroupBox();
            this.numericUpDown4 = new NumericUpDown();
            this.numericUpDown3 = new NumericUpDown();
            this.numericUpDown2 = new NumericUpDown();
            this.numericUpDown1 = new NumericUpDown();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label8 = new Label();
            this.nameid = new ComboBox();
            this.label10 = new Label();
            this.groupBox1 = new GroupBox();
            this.button2 = new Button();
            this.button7 = new Button();
            this.textBox7 = new TextBox();
            this.label = new Label();
            this.button1 = new Button();
            this.checkBox2 = new CheckBox();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpPosSize.SuspendLayout();
            this.numericUpDown4.BeginInit();
            this.numericUpDown3.BeginInit();
            this.numericUpDown2.BeginInit();
            this.numericUpDown1.BeginInit();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox4.Controls.Add(this.button5);
            this.groupBox4.Controls.Add(this.checkBox1);
            this.groupBox4.Location = new Point(3, 0x83);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(0x1b4, 0x3a);
            this.groupBox4.TabIndex = 0x26;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "边框";
            this.button5.Location = new Point(0x94, 0x15);
            this.button5.Name = "button5";
            this.button5.Size = new Size(0x42, 0x17);
            this.button5.TabIndex = 11;
            this.button5.Text = "颜色";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(0x1c, 0x19);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(0x48, 0x10);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "显示边框";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            this.groupBox3.Controls.Add(this.radioButton4);
            this.groupBox3.Controls.Add(this.radioButton3);
            this.groupBox3.Controls.Add(this.radioButton2);
            this.groupBox3.Controls.Add(this.radioButton1);
            this.groupBox3.Location = new Point(4, 0x83);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0x1b4, 0x35);
            this.groupBox3.TabIndex = 0x25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "样式";
            this.groupBox3.Visible = false;
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new Point(210, 0x16);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new Size(0x2f, 0x10);
            this.radioButton4.TabIndex = 3;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "椭圆";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new EventHandler(this.radioButton4_CheckedChanged);
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(0x94, 0x16);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(0x2f, 0x10);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "圆形";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new EventHandler(this.radioButton3_CheckedChanged);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(0x42, 0x16);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(0x47, 0x10);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "圆角矩形";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(4, 0x16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(0x2f, 0x10);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "矩形";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.grpPosSize.Controls.Add(this.numericUpDown4);
            this.grpPosSize.Controls.Add(this.numericUpDown3);
            this.grpPosSize.Controls.Add(this.numericUpDown2);
            this.grpPosSize.Controls.Add(this.numericUpDown1);
            this.grpPosSize.Controls.Add(this.label7);
            this.grpPosSize.Controls.Add(this.label6);
            this.grpPosSize.Controls.Add(this.label5);
            this.grpPosSize.Controls.Add(this.label8);
            this.grpPosSize.Location = new Point(1, 0x34);
            this.grpPosSize.Name = "grpPosSize";
            this.grpPosSize.Size = new Size(0x1b7, 0x49);
            this.grpPosSize.TabIndex = 0x24;
            this.grpPosSize.TabStop = false;
            this.grpPosSize.Text = "位置大小";
            this.numericUpDown4.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown4.InterceptArrowKeys = false;
            this.numericUpDown4.Location = new Point(350, 0x23);
            this.numericUpDown4.Maximum = new decimal(new int[] { 0xc350, 0, 0, 0 });
            this.numericUpDown4.Minimum = new decimal(new int[] { 0xc350, 0, 0, -2147483648 });
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new Size(70, 0x15);
            this.numericUpDown4.TabIndex = 0x12;
            this.numericUpDown4.ValueChanged += new EventHandler(this.numericUpDown4_ValueChanged);
            this.numericUpDown4.KeyDown += new KeyEventHandler(this.numericUpDown4_KeyDown);
            this.numericUpDown3.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown3.InterceptArrowKeys = false;
            this.numericUpDown3.Location = new Point(0xf4, 0x23);
            this.numericUpDown3.Maximum = new decimal(new int[] { 0xc350, 0, 0, 0 });
            this.numericUpDown3.Minimum = new decimal(new int[] { 0xc350, 0, 0, -2147483648 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new Size(70, 0x15);
            this.numericUpDown3.TabIndex = 0x11;
            this.numericUpDown3.ValueChanged += new EventHandler(this.numericUpDown3_ValueChanged);
            this.numericUpDown3.KeyDown += new KeyEventHandler(this.numericUpDown3_KeyDown);
            this.numericUpDown2.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown2.InterceptArrowKeys = false;
            this.numericUpDown2.Location = new Point(0x7a, 0x25);
            this.numericUpDown2.Maximum = new decimal(new int[] { 0xc350, 0, 0, 0 });
            this.numericUpDown2.Minimum = new decimal(new int[] { 0xc350, 0, 0, -2147483648 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new Size(70, 0x15);
            this.numericUpDown2.TabIndex = 0x10;
            this.numericUpDown2.ValueChanged += new EventHandler(this.numericUpDown2_ValueChanged);
            this.numericUpDown2.KeyDown += new KeyEventHandler(this.numericUpDown2_KeyDown);
            this.numericUpDown1.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown1.InterceptArrowKeys = false;
            this.numericUpDown1.Location = new Point(0x16, 0x23);
            this.numericUpDown1.Maximum = new decimal(new int[] { 0xc350, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 0xc350, 0, 0, -2147483648 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(70, 0x15);
            this.numericUpDown1.TabIndex = 8;
            this.numericUpDown1.ValueChanged += new EventHandler(this.numericUpDown1_ValueChanged);
            this.numericUpDown1.KeyDown += new KeyEventHandler(this.numericUpDown1_KeyDown);
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x147, 0x29);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x11, 12);
            this.label7.TabIndex = 5;
            this.label7.Text = "Y:";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0xdd, 0x29);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x11, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "X:";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x63, 0x29);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x17, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "高:";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(2, 0x27);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x17, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "宽:";
            this.nameid.Enabled = false;
            this.nameid.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.nameid.FormattingEnabled = true;
            this.nameid.Location = new Point(0x2a, 12);
            this.nameid.Name = "nameid";
            this.nameid.Size = new Size(0x18e, 24);
            this.nameid.TabIndex = 0x23;
            this.nameid.SelectedIndexChanged += new EventHandler(this.comboBox2_SelectedIndexChanged);
            this.nameid.KeyDown += new KeyEventHandler(this.nameid_KeyDown);
            this.label10.AutoSize = true;
            this.label10.Location = new Point(5, 0x13);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x23, 12);
            this.label10.TabIndex = 0x22;
            this.label10.Text = "名字:";
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button7);
            this.groupBox1.Controls.Add(this.textBox7);
            this.groupBox1.Controls.Add(this.label);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Location = new Point(3, 0xd7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x1b4, 0x54);
            this.groupBox1.TabIndex = 0x27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "背景";
            this.button2.Location = new Point(0x16d, 0x34);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x41, 0x17);
            this.button2.TabIndex = 0x26;
            this.button2.Text = "取消图片";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button7.Location = new Point(0x126, 0x34);
            this.button7.Name = "button7";
            this.button7.Size = new Size(0x41, 0x17);
            this.button7.TabIndex = 0x25;
            this.button7.Text = "选择图片";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new EventHandler(this.button7_Click);
            this.textBox7.BackColor = SystemColors.Window;
            this.textBox7.Location = new Point(0x3e, 0x34);
            this.textBox7.Name = "textBox7";
            this.textBox7.ReadOnly = true;
            this.textBox7.Size = new Size(0xe2, 0x15);
            this.textBox7.TabIndex = 0x24;
            this.label.AutoSize = true;
            this.label.Location = new Point(6, 0x38);
            this.label.Name = "label";
            this.label.Size = new Size(0x35, 12);
            this.label.TabIndex = 0x23;
            this.label.Text = "背景图片";
            this.button1.Location = new Point(0xa4, 0x11);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x42, 0x17);
            this.button1.TabIndex = 11;
            this.button1.Text = "颜色";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new Point(0x2c, 0x15);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(0x48, 0x10);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = "填充背景";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.grpPosSize);
            base.Controls.Add(this.nameid);
            base.Controls.Add(this.label10);
            base.Name = "BaseAttr";
            base.Size = new Size(0x1ba, 0x13f);
            base.Load += new EventHandler(this.BaseAttr_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpPosSize.ResumeLayout(false);
            this.grpPosSize.PerformLayout();
            this.numericUpDown4.EndInit();
            this.numericUpDown3.EndInit();
            this.numericUpDown2.EndInit();
            this.numericUpDown1.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Commits the name only on Enter. TrimEnd drops any trailing carriage returns and line
        /// feeds, so "A1\r\n" is stored as "A1".
        /// </summary>
        private void nameid_KeyDown(object sender, KeyEventArgs e)
        {
            if ((selectTempeltItemObj != null) && (e.KeyCode == Keys.Return))
            {
                selectTempeltItemObj.nameid = nameid.Text.TrimEnd(new char[] { '\r', '\n' });
                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// On Enter, copies the box's width to the item only if it differs, then runs Layout and
        /// redraws. The test compares an int with a decimal, so 120 and 120.0 count as equal and
        /// nothing is redone.
        /// </summary>
        private void numericUpDown1_KeyDown(object sender, KeyEventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (selectTempeltItemObj.width != numericUpDown1.Value)
                    {
                        selectTempeltItemObj.width = (int)numericUpDown1.Value;
                        selectTempeltItemObj.Layout();
                        tempeltPanel.UpdatePanel();
                    }
                }
            }
        }

        /// <summary>
        /// Commits each spin or typed change to width. The inequality test keeps assignments of the
        /// same value, such as those in BaseAttr_Load, from re-running Layout and UpdatePanel.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if ((selectTempeltItemObj != null) && (selectTempeltItemObj.width != numericUpDown1.Value))
            {
                selectTempeltItemObj.width = (int)numericUpDown1.Value;
                selectTempeltItemObj.Layout();
                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// Same as numericUpDown1_KeyDown, but for height.
        /// </summary>
        private void numericUpDown2_KeyDown(object sender, KeyEventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (selectTempeltItemObj.height != numericUpDown2.Value)
                    {
                        selectTempeltItemObj.height = (int)numericUpDown2.Value;
                        selectTempeltItemObj.Layout();
                        tempeltPanel.UpdatePanel();
                    }
                }
            }
        }

        /// <summary>
        /// Same as numericUpDown1_ValueChanged, but for height.
        /// </summary>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            if ((selectTempeltItemObj != null) && (selectTempeltItemObj.height != numericUpDown2.Value))
            {
                selectTempeltItemObj.height = (int)numericUpDown2.Value;
                selectTempeltItemObj.Layout();
                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// Same as numericUpDown1_KeyDown, but for left.
        /// </summary>
        private void numericUpDown3_KeyDown(object sender, KeyEventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (selectTempeltItemObj.left != numericUpDown3.Value)
                    {
                        selectTempeltItemObj.left = (int)numericUpDown3.Value;
                        selectTempeltItemObj.Layout();
                        tempeltPanel.UpdatePanel();
                    }
                }
            }
        }

        /// <summary>
        /// Same as numericUpDown1_ValueChanged, but for left.
        /// </summary>
        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            if ((selectTempeltItemObj != null) && (selectTempeltItemObj.left != numericUpDown3.Value))
            {
                selectTempeltItemObj.left = (int)numericUpDown3.Value;
                selectTempeltItemObj.Layout();
                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// Same as numericUpDown1_KeyDown, but for top.
        /// </summary>
        private void numericUpDown4_KeyDown(object sender, KeyEventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (selectTempeltItemObj.top != numericUpDown4.Value)
                    {
                        selectTempeltItemObj.top = (int)numericUpDown4.Value;
                        selectTempeltItemObj.Layout();
                        tempeltPanel.UpdatePanel();
                    }
                }
            }
        }

        /// <summary>
        /// Same as numericUpDown1_ValueChanged, but for top.
        /// </summary>
        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            if ((selectTempeltItemObj != null) && (selectTempeltItemObj.top != numericUpDown4.Value))
            {
                selectTempeltItemObj.top = (int)numericUpDown4.Value;
                selectTempeltItemObj.Layout();
                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// Stores style 0 and redraws; the next three handlers store 1, 2 and 3 in the same way.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                selectTempeltItemObj.tmpFrmStyle = 0;
                tempeltPanel.UpdatePanel();
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                selectTempeltItemObj.tmpFrmStyle = 1;
                tempeltPanel.UpdatePanel();
            }
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                selectTempeltItemObj.tmpFrmStyle = 2;
                tempeltPanel.UpdatePanel();
            }
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (selectTempeltItemObj != null)
            {
                selectTempeltItemObj.tmpFrmStyle = 3;
                tempeltPanel.UpdatePanel();
            }
        }

        /// <summary>
        /// Stores the panel and item, then sets which size and position boxes are enabled. Under a
        /// tmpTrend parent, a tmpTrendInfo child may change only its height and a tempZhzi child
        /// only its width. Any other child type of tmpTrend keeps the Enabled states left by an
        /// earlier call. Items with no parent, or a parent of another type, get all four boxes.
        /// Parent is read without a check, so the item must not be null.
        /// </summary>
        public void SetTempeltItem(TempeltPanel tmppanel, TempeltItem selectTempeltItemObj)
        {
            tempeltPanel = tmppanel;
            this.selectTempeltItemObj = selectTempeltItemObj;
            if ((selectTempeltItemObj.Parent != null) && (selectTempeltItemObj.Parent.type == TempeltItemType.tmpTrend))
            {
                if (selectTempeltItemObj.type == TempeltItemType.tmpTrendInfo)
                {
                    numericUpDown1.Enabled = false;
                    numericUpDown2.Enabled = true;
                    numericUpDown3.Enabled = false;
                    numericUpDown4.Enabled = false;
                }
                else if (selectTempeltItemObj.type == TempeltItemType.tempZhzi)
                {
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = false;
                    numericUpDown3.Enabled = false;
                    numericUpDown4.Enabled = false;
                }
            }
            else
            {
                numericUpDown1.Enabled = true;
                numericUpDown2.Enabled = true;
                numericUpDown3.Enabled = true;
                numericUpDown4.Enabled = true;
            }
        }

        /// <summary>
        /// Reads or sets whether the name box accepts input.
        /// </summary>
        public bool NameidEditEnable
        {
            get
            {
                return this.nameid.Enabled;
            }
            set
            {
                this.nameid.Enabled = value;
            }
        }
    }
}

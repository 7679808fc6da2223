/*
 * A user control holding a details list view with two sample rows and two columns, plus a hidden
 * combo box. When a row is clicked, the combo is placed over that row's second column as an
 * in-place editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XMLClass;

namespace Templet
{
    public class TempletAttrList : UserControl
    {
        private IContainer components;
        private MyListView myListView1;
        private ComboBox cbListViewCombo;
        private TextBox textBox1;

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
            this.cbListViewCombo = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.myListView1 = new Templet.MyListView();
            this.SuspendLayout();
            // 
            // cbListViewCombo
            // 
            this.cbListViewCombo.FormattingEnabled = true;
            this.cbListViewCombo.Location = new System.Drawing.Point(91, 300);
            this.cbListViewCombo.Name = "cbListViewCombo";
            this.cbListViewCombo.Size = new System.Drawing.Size(121, 20);
            this.cbListViewCombo.TabIndex = 1;
            this.cbListViewCombo.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(91, 326);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(121, 21);
            this.textBox1.TabIndex = 2;
            this.textBox1.Visible = false;
            // 
            // myListView1
            // 
            this.myListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myListView1.Location = new System.Drawing.Point(0, 0);
            this.myListView1.Name = "myListView1";
            this.myListView1.Size = new System.Drawing.Size(236, 413);
            this.myListView1.TabIndex = 0;
            this.myListView1.UseCompatibleStateImageBehavior = false;
            this.myListView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myListView1_MouseDown);
            // 
            // TempletAttrList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.cbListViewCombo);
            this.Controls.Add(this.myListView1);
            this.Name = "TempletAttrList";
            this.Size = new System.Drawing.Size(236, 413);
            this.Load += new System.EventHandler(this.TempletAttrList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        
        #region screen
        public TempletAttrList()
        {
            InitializeComponent();
        }

        private void TempletAttrList_Load(object sender, EventArgs e)
        {
            // The combo's choices match the first-column codes of the rows added below.
            cbListViewCombo.Items.Add("NC");
            cbListViewCombo.Items.Add("WA");

            myListView1.View = System.Windows.Forms.View.Details;
            myListView1.FullRowSelect = true;

            ListViewItem lvitem = new ListViewItem("NC");
            lvitem.SubItems.Add("North Carolina");
            myListView1.Items.Add(lvitem);
            lvitem = new ListViewItem("WA");
            lvitem.SubItems.Add("Washington");
            myListView1.Items.Add(lvitem);

            ColumnHeader chHeader = new ColumnHeader();
            chHeader.Text = "State Abbr.";
            myListView1.Columns.Add(chHeader);

            chHeader = new ColumnHeader();
            chHeader.Text = "State";
            myListView1.Columns.Add(chHeader);

            foreach (ColumnHeader ch in myListView1.Columns)
            {
                // A width of -2 sizes each column to fit its header text in WinForms.
                ch.Width = -2;
            }
        }
        private ListViewItem lvItem;

        private void myListView1_MouseDown(object sender, MouseEventArgs e)
        {
            lvItem = myListView1.GetItemAt(e.X, e.Y);
            if (lvItem != null)
            {
                // The combo is a child of this control, not of the list view, so the cell's corner
                // is converted from list coordinates to screen coordinates and then to this
                // control's coordinates.
                Point point = new Point(myListView1.Columns[0].Width, lvItem.Bounds.Y);
                point = myListView1.PointToScreen(point);
                point = this.PointToClient(point);
                Size size = new Size();
                // Width and height match the second-column cell so the combo covers it; the combo
                // starts with the row's first-column text.
                size.Width = myListView1.Columns[1].Width;
                size.Height = lvItem.Bounds.Height;
                cbListViewCombo.Bounds = new Rectangle(point, size);
                cbListViewCombo.Text = lvItem.Text;
                cbListViewCombo.Visible = true;
                cbListViewCombo.BringToFront();
                cbListViewCombo.Focus();

            }
        }

        #endregion
    }
}

namespace BRIROVO
{
    partial class DefenMxFrm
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
            this.cbxDuixiang = new System.Windows.Forms.ComboBox();
            this.cbxHuanjie = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblTotal = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // cbxDuixiang
            // 
            this.cbxDuixiang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDuixiang.Location = new System.Drawing.Point(12, 12);
            this.cbxDuixiang.Name = "cbxDuixiang";
            this.cbxDuixiang.Size = new System.Drawing.Size(120, 20);
            this.cbxDuixiang.SelectedIndexChanged += new System.EventHandler(this.FillListView);
            // 
            // cbxHuanjie
            // 
            this.cbxHuanjie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHuanjie.Location = new System.Drawing.Point(138, 12);
            this.cbxHuanjie.Name = "cbxHuanjie";
            this.cbxHuanjie.Size = new System.Drawing.Size(120, 20);
            this.cbxHuanjie.SelectedIndexChanged += new System.EventHandler(this.FillListView);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(264, 10);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.FillListView);
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(350, 15);
            this.lblTotal.Name = "lblTotal";
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(12, 40);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(600, 340);
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // DefenMxFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 392);
            this.Controls.Add(this.cbxDuixiang);
            this.Controls.Add(this.cbxHuanjie);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.listView1);
            this.Name = "DefenMxFrm";
            this.Text = "DefenMxFrm";
            this.Load += new System.EventHandler(this.DefenMxFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cbxDuixiang;
        private System.Windows.Forms.ComboBox cbxHuanjie;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.ListView listView1;
    }
}

/*
 * Holds three unrelated helpers. IniFileHelper reads and writes single settings in an ini file
 * under a sys folder, and falls back to the caller's default when the file is absent. IdxFloatList
 * keeps each value with its original position, so that after Sort the largest or smallest values
 * come back with the indexes they came from. ExportByPingwweiFrmi lets the user pick all judges or
 * one, then saves that selection to an .xls: it builds a DefenMxFrm2 that is never shown, drives
 * DefenMxFrm2_pw over it and calls ListViewExportExcel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Drawing;
using RallaVel;
using System.Net.Sockets;
using Templet;
using System.IO;
using MyControls;
using Tools;
using System.Data.OleDb;
using Driver;
using System.Reflection.Emit;

using System.Data.SqlClient;

namespace BRIROVO
{
    /// <summary>
    /// Each method builds the path as base\sys\filename, using the startup folder as base when
    /// inifpath is null or empty. Example: base C:\app and a.ini give C:\app\sys\a.ini.
    /// </summary>
    class IniFileHelper
    {
        public static int GetInter(string inifpath, string filename, string section, string key, int def)
        {
            if (String.IsNullOrEmpty(inifpath))
            {
                inifpath = Application.StartupPath;
            }
            string fileName = string.Format("{0}\\sys\\{1}", inifpath, filename);
            if (!File.Exists(fileName))
            {
                return def;
            }
            IniFiles settingFile = new IniFiles(fileName);
            int ret = settingFile.ReadInteger(section, key, def);

            return ret;
        }
        public static Color GetColor(string inifpath, string filename, string section, string key, Color defaultcolor)
        {
            if (String.IsNullOrEmpty(inifpath))
            {
                inifpath = Application.StartupPath;
            }
            string fileName = string.Format("{0}\\sys\\{1}", inifpath, filename);
            if (!File.Exists(fileName))
            {
                return defaultcolor;
            }
            IniFiles settingFile = new IniFiles(fileName);
            Color ret = settingFile.ReadARGB(section, key, defaultcolor);

            return ret;
        }

        /// <summary>
        /// Writes nothing and returns false when the file is missing; it never creates one.
        /// </summary>
        public static bool SaveColor(string inifpath, string filename, string section, string key, Color color)
        {
            if (String.IsNullOrEmpty(inifpath))
            {
                inifpath = Application.StartupPath;
            }
            string fileName = string.Format("{0}\\sys\\{1}", inifpath, filename);
            if (!File.Exists(fileName))
            {
                return false;
            }
            IniFiles settingFile = new IniFiles(fileName);
            settingFile.WriteARGB(section, key, color);

            return true;

        }

    }


    /// <summary>
    /// GetMax and GetMin read from the ends of the list, so Sort must be called first; without it
    /// they return the last or first entries in input order.
    /// </summary>
    public class IdxFloatList
    {
        List<Item> m_list;
        public IdxFloatList(List<double> fs)
        {
            m_list = new List<Item>();
            for (int i = 0; i < fs.Count; i++)
            {
                Item a = new Item(i, fs[i]);
                m_list.Add(a);
            }
        }

        public void Sort()
        {
            // List.Sort is not stable, so equal values may come out with their original indexes in
            // any order.
            m_list.Sort(CompareValuesAesc);
        }

        /// <summary>
        /// 获取近的最大的count个值的 序号和值 ，降序排列，个数不大于设定的count值
        /// </summary>
        /// <param name="count">个数</param>
        /// <param name="idxs">序号</param>
        /// <param name="values">值</param>
        /// <param name="removezero">是否去掉0值，为true，那么0值不包含在输出序列中</param>
        public void GetMax(int count, out int[] idxs, out double[] values, bool removezero)
        {
            // Example: values 3, 0, 5, 1 sort to 0, 1, 3, 5 with indexes 1, 3, 0, 2. GetMax(3,
            // true) returns values 5, 3, 1 with indexes 2, 0, 3. GetMax(5, true) caps the count at
            // 4, skips the 0 and ends with arrays of length 3.
            int realcount = Math.Min(count, m_list.Count);
            // An empty list or a count of 0 gives null arrays, not empty ones.
            if (realcount == 0)
            {
                idxs = null;
                values = null;
                return;
            }
            idxs = new int[realcount];
            values = new double[realcount];
            int sc = 0;
            // Only values greater than 0 are taken. If fewer than realcount qualify, the arrays are
            // cut to the values taken.
            if (removezero)
            {
                for (int i = m_list.Count - 1; i >= 0; i--)
                {
                    if (m_list[i].m_value > 0)
                    {
                        idxs[sc] = m_list[i].m_idx;
                        values[sc] = m_list[i].m_value;
                        sc++;
                    }
                    if (sc >= realcount)
                    {
                        break;
                    }
                }
                Array.Resize(ref idxs, sc);
                Array.Resize(ref values, sc);
            }
            else
            {
                for (int i = m_list.Count - 1; i >= 0 && sc < realcount; i--, sc++)
                {
                    idxs[sc] = m_list[i].m_idx;
                    values[sc] = m_list[i].m_value;
                }
            }
        }
        /// <summary>
        /// 升序排列，个数不大于设定的count值
        /// </summary>
        /// <param name="idxs"></param>
        /// <param name="values"></param>
        public void GetMin(int count, out int[] idxs, out double[] values, bool removezero)
        {
            // Mirrors GetMax from the low end. With the example 3, 0, 5, 1, GetMin(2, true) skips
            // the 0 and returns values 1, 3 with indexes 3, 0. With removezero, every value of 0
            // or less is skipped and the arrays shrink to what was taken.
            int realcount = Math.Min(count, m_list.Count);
            if (realcount == 0)
            {
                idxs = null;
                values = null;
                return;
            }
            idxs = new int[realcount];
            values = new double[realcount];
            // count is reused as the fill position, since realcount now holds the limit.
            count = 0;
            if (removezero)
            {
                for (int i = 0; i < m_list.Count; i++)
                {
                    if (m_list[i].m_value > 0)
                    {
                        idxs[count] = m_list[i].m_idx;
                        values[count] = m_list[i].m_value;
                        count++;
                    }
                    if (count >= realcount)
                    {
                        break;
                    }
                }
                Array.Resize(ref idxs, count);
                Array.Resize(ref values, count);
            }
            else
            {
                for (int i = 0; i < m_list.Count && i < realcount; i++)
                {
                    idxs[i] = m_list[i].m_idx;
                    values[i] = m_list[i].m_value;
                }
            }
        }
        private static int CompareValuesAesc(Item obj1, Item obj2)
        {
            int rel = 0;
            if (obj1.m_value < obj2.m_value)
            {
                rel = -1;
            }
            else if (obj1.m_value > obj2.m_value)
            {
                rel = 1;
            }
            return rel;
        }
        class Item
        {
            /// <summary>
            /// 序号
            /// </summary>
            public int m_idx;
            /// <summary>
            /// 值
            /// </summary>
            public double m_value;

            public Item(int idx, double value)
            {
                m_idx = idx;
                m_value = value;
            }
        }
    }

    public class ExportByPingwweiFrmi : Form
    {

        private System.ComponentModel.IContainer components;

        private Panel panel1;
        private Button btnDuixiang;
        private System.Windows.Forms.Label label3;
        public ComboBox cbxDuixiang;

        /// <summary>
        /// Source of the judge list, and the Form1 passed to the DefenMxFrm2 built on export.
        /// </summary>
        Form1 form1;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDuixiang = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxDuixiang = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDuixiang);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbxDuixiang);
            this.panel1.Location = new System.Drawing.Point(36, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(448, 36);
            this.panel1.TabIndex = 0;
            // 
            // btnDuixiang
            // 
            this.btnDuixiang.Location = new System.Drawing.Point(318, 6);
            this.btnDuixiang.Name = "btnDuixiang";
            this.btnDuixiang.Size = new System.Drawing.Size(75, 23);
            this.btnDuixiang.TabIndex = 15;
            this.btnDuixiang.Text = "导出";
            this.btnDuixiang.UseVisualStyleBackColor = true;
            this.btnDuixiang.Click += new System.EventHandler(this.btnDuixiang_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "对象";
            // 
            // cbxDuixiang
            // 
            this.cbxDuixiang.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxDuixiang.FormattingEnabled = true;
            this.cbxDuixiang.Location = new System.Drawing.Point(88, 8);
            this.cbxDuixiang.Name = "cbxDuixiang";
            this.cbxDuixiang.Size = new System.Drawing.Size(196, 20);
            this.cbxDuixiang.TabIndex = 13;
            // 
            // ExportByPingwweiFrmi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 65);
            this.Controls.Add(this.panel1);
            this.Name = "ExportByPingwweiFrmi";
            this.Text = "ExportByPingwweiFrmi";
            this.Load += new System.EventHandler(this.ExportByPingwweiFrmi_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public ExportByPingwweiFrmi(Form1 form1)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.form1 = form1;
            this.Text = "按评委导出";
        }

        /// <summary>
        /// ALL is item 0 and the judges follow in PingweiList order, because the click handler
        /// passes this combo's index straight to the judge combo of DefenMxFrm2, which has the same
        /// layout.
        /// </summary>
        private void ExportByPingwweiFrmi_Load(object sender, EventArgs e)
        {
            cbxDuixiang.Items.Add("ALL");
            for (int i = 0; i < form1.PingweiList.Count; i++)
            {
                cbxDuixiang.Items.Add(form1.PingweiList[i].id.ToString());
            }
            cbxDuixiang.SelectedIndex = 0;
        }

        private void btnDuixiang_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel|*.xls";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // 得分明细's 按评委 page, unshown: round "全部" (every item), and the judge at this
                // list's index, whose index 0 also stands for every judge. With no judges that page
                // lists nothing, and neither does the file.
                DefenMxFrm2 dfmx2 = new DefenMxFrm2(form1);
                DefenMxFrm2_pw pw = new DefenMxFrm2_pw(dfmx2);
                pw.Init();
                // Init appends 全部 last, so the last index selects every round;
                // comboBox5_selectchange then rebuilds the item list, which leaves only 全部 there.
                dfmx2.comboBox5.SelectedIndex = dfmx2.comboBox5.Items.Count - 1;
                pw.comboBox5_selectchange();
                // Math.Min keeps the index in range. With no judges it is -1, which clears the
                // selection, so FillListView returns before adding rows.
                dfmx2.cbxPwId.SelectedIndex = Math.Min(cbxDuixiang.SelectedIndex, dfmx2.cbxPwId.Items.Count - 1);
                pw.FillListView();
                DefenMxFrm2_pw.ListViewExportExcel(dialog.FileName, dfmx2, dfmx2.listView2);
                // ListViewExportExcel shows its own success or failure box and releases Excel
                // before the form is disposed.
                dfmx2.Dispose();
            }
        }
    }


}

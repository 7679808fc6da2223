using System;
using System.Windows.Forms;
using DriverQWvs.SerialCom;
using BRIROVO;

namespace JSPr.Lijie
{
    /// <summary>
    /// 一个 QW200 网关的连接参数：网络时为本机服务地址和网关地址，串口时为串口号和波特率。
    /// </summary>
    public class NetDevCfg
    {
        public bool m_IsSrvNet = true;
        public string m_srvip = "127.0.0.1";
        public int m_srvport;
        public string m_gateip = "127.0.0.1";
        public int m_gateport;
        public int m_ComoPort;
        public int m_bandRate;
    }

    /// <summary>
    /// 网关设置。每个网关（devkey）的参数保存在 Sys.inf 的 [QWGATE{devkey}] 中，串口参数在 [XCTQW200]。
    /// </summary>
    public partial class NetDevSetFrm : Form
    {
        public NetDevCfg cfg = new NetDevCfg();
        private int devkey;
        private string section;

        public NetDevSetFrm(int devkey)
        {
            InitializeComponent();
            this.devkey = devkey;
            this.section = "QWGATE" + devkey.ToString();
            this.Text = "网关" + devkey.ToString() + "设置";
        }

        private void NetDevSetFrm_Load(object sender, EventArgs e)
        {
            var ini = Program.sysIni.iniFiles;
            rbNet.Checked = ini.ReadBool(section, "net", true);
            rbCom.Checked = !rbNet.Checked;
            txtSrvip.Text = ini.ReadString(section, "srvip", "127.0.0.1");
            numSrvport.Value = ini.ReadInteger(section, "srvport", 5000 + devkey);
            txtGateip.Text = ini.ReadString(section, "gateip", "127.0.0.1");
            numGateport.Value = ini.ReadInteger(section, "gateport", 6000 + devkey);
            numRate.Value = Program.sysIni.GetCommBandRateQW200();

            int com = Program.sysIni.GetComPortQW200();
            SerialComCollect coms = new SerialComCollect();
            try
            {
                coms.Search();
            }
            catch (Exception)
            {
                // Without the port list the saved port is still offered below.
            }
            cbxCom.DisplayMember = "comname";
            foreach (SerialComItem item in coms)
            {
                item.comname = item.comname.TrimEnd('\0');
                cbxCom.Items.Add(item);
                if (item.port == com)
                    cbxCom.SelectedItem = item;
            }
            if (cbxCom.SelectedIndex < 0 && com > 0)
            {
                SerialComItem saved = new SerialComItem();
                saved.comname = "COM" + com.ToString();
                saved.port = com;
                cbxCom.SelectedIndex = cbxCom.Items.Add(saved);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            cfg.m_IsSrvNet = rbNet.Checked;
            cfg.m_srvip = txtSrvip.Text.Trim();
            cfg.m_srvport = (int)numSrvport.Value;
            cfg.m_gateip = txtGateip.Text.Trim();
            cfg.m_gateport = (int)numGateport.Value;
            cfg.m_bandRate = (int)numRate.Value;
            SerialComItem comitem = cbxCom.SelectedItem as SerialComItem;
            cfg.m_ComoPort = comitem == null ? 0 : comitem.port;

            var ini = Program.sysIni.iniFiles;
            ini.WriteBool(section, "net", cfg.m_IsSrvNet);
            ini.WriteString(section, "srvip", cfg.m_srvip);
            ini.WriteInteger(section, "srvport", cfg.m_srvport);
            ini.WriteString(section, "gateip", cfg.m_gateip);
            ini.WriteInteger(section, "gateport", cfg.m_gateport);
            Program.sysIni.SaveCommsQW200(cfg.m_ComoPort);
            ini.WriteInteger("XCTQW200", "rate", cfg.m_bandRate);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

/*
 * Reads and writes settings in the FileZilla Server XML file under the application's startup
 * folder: the app-side port, the data service port and name, and the directory of the first user
 * permission. Save writes the fields into the file, and Load reads the two ports and the name back
 * into the fields. Both return false when the file is missing, and Load also returns false when a
 * port does not parse. Load also writes appDataSrvDir into the permission's Dir attribute and
 * saves the file.
 */
using XMLClass;
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace BRIROVO.sysSetup {
    public class APPSrvconfig {
        /// <summary>
        /// These defaults hold until Load runs; a failed parse in Load sets the field to 0, as
        /// int.TryParse does.
        /// </summary>
        public int appSrvport = 60000;
        public int appDataSrvPort = 7030;
        private string appDataSrvName = "XC Data Service";
        private string appDataSrvDir = Application.StartupPath + "\\race";
        public bool Save() {
            string sFTPxmlfilename = Application.StartupPath + "\\FileZillaServer\\FileZilla Server.xml";
            if (!File.Exists(sFTPxmlfilename)) {
                return false;
            }
            XMLClass.XMLFile config111 = new XMLClass.XMLFile(sFTPxmlfilename, false, "FileZillaServer", "utf-8");
            System.Xml.XmlNode xmlNode111 = config111.GetNode("FileZillaServer");
            //设置APP端端口
            System.Xml.XmlNode xmlappsrvport = xmlNode111.SelectSingleNode("Appsrv/Appsrvport");
            xmlappsrvport.InnerText = appSrvport.ToString();
            //设置数据端端口
            int iSetDataFTP = 0;
            System.Xml.XmlNodeList xmlItem = xmlNode111.SelectNodes("Settings/Item");
            // The loop stops once two matching items have been written; an item that is absent
            // keeps its old value in the file.
            foreach (System.Xml.XmlNode xmlNode in xmlItem) {
                if (xmlNode.Attributes["name"].InnerXml == "Serverports") {
                    xmlNode.InnerText = appDataSrvPort.ToString();
                    iSetDataFTP++;
                }
                if (xmlNode.Attributes["name"].InnerXml == "Service name") {
                    xmlNode.InnerText = appDataSrvName;
                    iSetDataFTP++;
                }
                if (iSetDataFTP == 2) break;
            }
            //设置数据端路径
            appDataSrvDir = Application.StartupPath + "\\race";
            System.Xml.XmlNode xmlDataNode = xmlNode111.SelectSingleNode("Users/User/Permissions/Permission");
            xmlDataNode.Attributes["Dir"].InnerXml = appDataSrvDir;
            config111.Save();
            return true;
        }
        /// <summary>
        /// Encodes the string as UTF-8 bytes, converts them to GB2312 and decodes them again;
        /// characters that GB2312 lacks come back as the encoding's replacement character. On an
        /// exception it shows the exception text and returns null.
        /// </summary>
        public string UTF8ToGB2312(string str) {
            try {
                Encoding utf8 = Encoding.GetEncoding(65001);
                Encoding gb2312 = Encoding.GetEncoding("gb2312");
                byte[] temp = utf8.GetBytes(str);
                byte[] temp1 = Encoding.Convert(utf8, gb2312, temp);
                string result = gb2312.GetString(temp1);
                return result;
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }


        public bool Load() {
            string sFTPxmlfilename = Application.StartupPath + "\\FileZillaServer\\FileZilla Server.xml";
            if (!File.Exists(sFTPxmlfilename)) {
                return false;
            }
            XMLClass.XMLFile config112 = new XMLClass.XMLFile(sFTPxmlfilename, false, "FileZillaServer", "utf-8");
            System.Xml.XmlNode xmlNode112 = config112.GetNode("FileZillaServer");
            //读取APP端端口
            System.Xml.XmlNode xmlappsrvport = xmlNode112.SelectSingleNode("Appsrv/Appsrvport");
            if (!int.TryParse(xmlappsrvport.InnerText, out appSrvport)) {
                return false;
            }

            //读取数据端端口
            int iSetDataFTP = 0;
            System.Xml.XmlNodeList xmlItem = xmlNode112.SelectNodes("Settings/Item");
            foreach (System.Xml.XmlNode xmlNode in xmlItem) {
                if (xmlNode.Attributes["name"].InnerXml == "Serverports") {
                    if (!int.TryParse(xmlNode.InnerText, out appDataSrvPort)) {
                        return false;
                    }
                    iSetDataFTP++;
                }
                if (xmlNode.Attributes["name"].InnerXml == "Service name") {
                    appDataSrvName = xmlNode.InnerText;
                    iSetDataFTP++;
                }
                if (iSetDataFTP == 2) break;
            }

            //设置数据端路径
            System.Xml.XmlNode xmlDataNode = xmlNode112.SelectSingleNode("Users/User/Permissions/Permission");
            // The Dir value in the file is not read into the field; the field's value is written
            // over it and the file is saved.
            xmlDataNode.Attributes["Dir"].InnerXml = appDataSrvDir;
            config112.Save();
            return true;
        }
    }
}

/*
 * Uploads one project to a server and then sends its media; it also opens the auto-timed scoring
 * dialog and releases the form's components. The upload reads four settings from Program.sysIni,
 * loads the project from the database, wraps it in a proj_list and serializes that to XML. It
 * posts the XML, parses the reply as NetData.Rep, then gathers object and judge media and hands
 * them to MediaUpfrm. Each failed step shows a warning or error box and returns early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Driver;
using OperatorLog;
namespace BRIROVO
{
    public partial class Form1 : Form
    {
        private void btnUpProj_Click(object sender, EventArgs e)
        {
            //上传项目
            string url = Program.sysIni.GetUpProjUrl();
            string pjbianhao = Program.sysIni.GetUpProjpjbianhao();
            string pjname = Program.sysIni.GetUpProjpjname();
            string pjzhubiaoti = Program.sysIni.GetUpProjpjzhubiaoti();

            // Missing settings are collected into one message, so the user sees every empty value
            // at once rather than only the first.
            string err = string.Empty;
            if (string.IsNullOrEmpty(url))
            {
                err += "未找到上传项目地址!\r\n";
            }
            if (string.IsNullOrEmpty(pjbianhao))
            {
                err += "未找到上传项目编号!\r\n";
            }
            if (string.IsNullOrEmpty(pjname))
            {
                err += "未找到上传项目名称!\r\n";
            }
            if (string.IsNullOrEmpty(pjzhubiaoti))
            {
                err += "未找到上传项目主标题!\r\n";
            }

            if (!string.IsNullOrEmpty(err))
            {
                MessageBox.Show(this, err, "信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            NetData.zjProj.proj proj = new NetData.zjProj.proj();
            // Loadfromdb reports failure through its returned text; an empty string means the
            // project loaded.
            err = proj.Loadfromdb(pjbianhao, pjname, pjzhubiaoti);

            if (!string.IsNullOrEmpty(err))
            {
                MessageBox.Show(this, "加载项目失败!\r\n" + err, "信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string xml;
            // The list holds only this project and is disposed once the XML has been written to
            // the out variable.
            using (var list = new NetData.zjProj.proj_list())
            {
                list.Add(proj);

                err = list.ToXmlString(out xml);
            }
            

            if (!string.IsNullOrEmpty(err))
            {
                MessageBox.Show(this, "序列化项目失败!\r\n" + err, "信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            System.Text.StringBuilder content = new System.Text.StringBuilder();
            // The body is form-style text: the XML is appended as-is after "requestType=1&xml=".
            content.AppendFormat("requestType=1&xml=");
            content.Append(xml);

            Tools.Web.WebPox wp = new Tools.Web.WebPox();
            string str = wp.PostWebRequest(url, content.ToString(), "UTF-8");
            if (wp.IsError)
            {
                err = wp.ErrorInfo;
                wp.Dispose();
                MessageBox.Show(err, "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

           Templet.XmlSerialize xs = new Templet.XmlSerialize();
            // A null result means the reply could not be parsed, so the message shows the
            // serializer's error followed by the raw reply.
            var rslt = xs.DeserializeXML<NetData.Rep>(str);
            if (rslt == null)
            {
                err = xs.ErrorInfo + "\r\n解析服务器返回失败!\r\n";
                err += str;
                MessageBox.Show(err, "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only the exact string "True" counts as success; any other value shows the server's
            // msg, and media upload still follows in both cases.
            if (rslt.result == "True")
            {
               MessageBox.Show("上传成功!", "信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("上传成功!\r\n服务器报错:\r\n" + rslt.msg, "信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Both loaders append to the same list, object media first and then judge media.
            System.Collections.Generic.List<MediaUp.MediaInfo> mInfos = new List<MediaUp.MediaInfo>();
            proj.LoadDxMedia(mInfos);
            proj.LoadPwMedia(mInfos);

            if (mInfos.Count > 0)
            {
                // The media dialog posts to the same url used for the project upload.
                MediaUp.MediaUpfrm upfrm = new MediaUp.MediaUpfrm("上传对象、评委头像", mInfos)
                {
                    Url = url,
                    StartPosition = FormStartPosition.CenterParent
                };

                upfrm.ShowDialog(this);
            }
            else
            {
                MessageBox.Show("没有对象或评委头像!", "提示", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// 自动计时评分
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTimoutKoufen_Click(object sender, EventArgs e)
        {
            // Timed scoring needs a selected object; without one the dialog is not opened.
            if (selDuixiang == null)
            {
                MessageBox.Show("请选择对象！");
                return;
            }

            Pingwei pw = FindPingweiByID(1);
            DefenMxFrmHelpertTimeout helper = new DefenMxFrmHelpertTimeout(this, selDuixiang,pw);
            helper.ShowDialog(this);
            

        }

        private void groupBox8_Enter(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, that is, on an explicit Dispose
            // call and not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

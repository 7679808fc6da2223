using System;
using System.Net;
using System.Text;

namespace Tools.Web
{
    /// <summary>
    /// HTTP form POST. A failed request returns an empty string and leaves IsError and ErrorInfo set.
    /// </summary>
    public class WebPox : IDisposable
    {
        private WebClient m_client = new WebClient();

        public bool IsError { get; private set; }
        public string ErrorInfo { get; private set; }

        /// <summary>
        /// body is sent as application/x-www-form-urlencoded in the named encoding, and the reply is
        /// read in it too.
        /// </summary>
        public string PostWebRequest(string url, string body, string encoding)
        {
            IsError = false;
            ErrorInfo = string.Empty;
            try
            {
                m_client.Encoding = Encoding.GetEncoding(encoding);
                m_client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return m_client.UploadString(url, "POST", body);
            }
            catch (Exception ex)
            {
                IsError = true;
                ErrorInfo = ex.Message;
                return string.Empty;
            }
        }

        public void Dispose()
        {
            m_client.Dispose();
        }
    }
}

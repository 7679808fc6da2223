/*
 * Sends one file to m_url as a single multipart request body. The body has three pieces: a
 * requestType form field followed by the file part's headers, then the file's bytes in 5 KB
 * pieces, then the closing boundary. Content-Length is computed up front from the sizes of these
 * three pieces, so the bytes written must match it exactly. After each write the progress delegate
 * receives the bytes sent so far and the total, and returning false stops the upload. On success
 * the server's reply is decoded as UTF-8 into m_webResponseContent.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace MediaUp
{
    /// <summary>
    /// Uploads one local file as a multipart/form-data POST. Set the public fields, call Open, then
    /// Upfile, then always Close. Errors from Open, from the chunk writes and from closing a request
    /// stream left short go into m_ErrorLog; other failures throw to the caller.
    /// </summary>
    public class HttpUpTimuMedia
    {
        /// <summary>
        /// Cleared only by Open; Upfile and Close add lines to it.
        /// </summary>
        string m_ErrorLog = string.Empty;

        /// <summary>
        /// In milliseconds; it applies both to getting the request stream and to waiting for the
        /// response.
        /// </summary>
        private static readonly int webTimeout = 5000;
        private static readonly Encoding webEncoding = Encoding.UTF8;
        /// <summary>
        /// Built once per process from a new GUID in N format (32 hex digits), so every instance
        /// uses the same boundary; that sequence must not appear inside the file's bytes.
        /// </summary>
        private static readonly string boundary = String.Format("----------{0:N}", Guid.NewGuid());
        private static readonly string userAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/535.19 (KHTML, like Gecko) Chrome/18.0.1025.3 Safari/535.19";

        /// <summary>
        /// Called after each write with the bytes sent so far and the total. It must be set before
        /// Upfile runs.
        /// </summary>
        public HttpUpTimuMediaProgressHander HttpUpTimuMediaProgress;

        public string m_url;
        public int m_hjid;
        public int m_chjid;
        public int m_tmid;
        public string m_localmediafilename;
        FileStream m_localmediaStream;

        string m_webResponseContent;
        HttpWebRequest m_webRequest;
        Stream m_webRequestStream;
        HttpWebResponse m_webResponse;
        Stream m_webResponseStream;

        public bool Open()
        {
            m_ErrorLog = string.Empty;
            m_webResponseContent = string.Empty;
            try
            {
                m_localmediaStream = new FileStream(m_localmediafilename, FileMode.Open, FileAccess.Read);
            }
            catch(Exception e)
            {
                m_ErrorLog += e.Message + "\r\n";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Releases resources in reverse order of creation. The response side goes first, then the
        /// request stream, whose close can throw if fewer bytes than Content-Length were written.
        /// Then the request is aborted and the file is closed. Each field is set to null, so a
        /// second Close does nothing.
        /// </summary>
        public void Close()
        {
            if (m_webResponseStream != null)
            {
                m_webResponseStream.Close();
                m_webResponseStream.Dispose();
                m_webResponseStream = null;
            }
            if (m_webResponse != null)
            {
                m_webResponse.Close();
                m_webResponse = null;
            }

            if (m_webRequestStream != null)
            {
                try
                {
                    m_webRequestStream.Close();
                    m_webRequestStream.Dispose();
                }
                catch (Exception e)
                {
                    m_ErrorLog += e.Message + "\r\n";
                }
                m_webRequestStream = null;
            }
            if (m_webRequest != null)
            {
                m_webRequest.Abort();
                m_webRequest = null;
            }

            if (m_localmediaStream != null)
            {
                m_localmediaStream.Close();
                m_localmediaStream.Dispose();
                m_localmediaStream = null;
            }
        }


        public bool Upfile()
        {
            byte[] upbeginbyte = FormatBeginUp(Path.GetFileName(m_localmediafilename));
            byte[] upendbyte = FormatEndUp();

            // Example: a 300-byte prefix, a 10,000-byte file and a 48-byte ending give a
            // Content-Length of 10,348.
            long totalLength = upbeginbyte.Length + m_localmediaStream.Length + upendbyte.Length;
            long curLength = 0;

            // A 5,120-byte buffer; each read sends at most this much before the next progress
            // call.
            byte[] transferBytes = new byte[5 * 1024];

            m_webRequest = WebRequest.Create(m_url) as HttpWebRequest;
            m_webRequest.Method = "POST";
            m_webRequest.Timeout = webTimeout;
            m_webRequest.ContentType = "multipart/form-data; boundary=" + boundary;
            m_webRequest.UserAgent = userAgent;
            m_webRequest.CookieContainer = new CookieContainer();
            m_webRequest.ContentLength = totalLength;
            m_webRequestStream = m_webRequest.GetRequestStream();
            m_webRequestStream.Write(upbeginbyte, 0, upbeginbyte.Length);
            curLength += upbeginbyte.Length;
            // Returning false here stops the upload before any file bytes are sent.
            bool bNext = HttpUpTimuMediaProgress(this, curLength, totalLength);
            if (bNext == false)
            {
                return false;
            }
            try
            {
                int readLength = 0;
                while (bNext)
                {
                    readLength = m_localmediaStream.Read(transferBytes, 0, transferBytes.Length);
                    // A read of 0 bytes means end of file; bNext stays true, so the ending is
                    // written next.
                    if (readLength <= 0)
                    {
                        break;
                    }
                    m_webRequestStream.Write(transferBytes, 0, readLength);
                    curLength += readLength;

                    bNext = HttpUpTimuMediaProgress(this, curLength, totalLength);
                }
            }
            catch (Exception e)
            {
                // A failure while reading or writing a chunk is recorded here instead of being
                // thrown, with a fixed message line before the exception text.
                m_ErrorLog += "发送文件内容（二进制） 异常：\r\n ";
                m_ErrorLog += e.Message;
                m_ErrorLog += "\r\n";
            }
            if (bNext == false)
            {
                return false;
            }
            m_webRequestStream.Write(upendbyte, 0, upendbyte.Length);
            curLength += upendbyte.Length;
            // The return value of this last progress call is ignored, because the body is already
            // complete.
            HttpUpTimuMediaProgress(this, curLength, totalLength);

            // GetResponse waits up to webTimeout for the server; an HTTP error status reaches the
            // caller as a WebException.
            m_webResponse = (HttpWebResponse)m_webRequest.GetResponse();
            m_webResponseStream = m_webResponse.GetResponseStream();

            using (StreamReader reader = new StreamReader(m_webResponseStream, webEncoding))
            {
                m_webResponseContent = reader.ReadToEnd();
                reader.Close();
            }

            return true;
        }

        /// <summary>
        /// Builds the bytes sent before the file: the requestType field and its value, a CRLF, then
        /// the file part's headers ending in a blank line, so the file's bytes follow directly.
        /// </summary>
        private byte[] FormatBeginUp(string remotefilename)
        {
            MemoryStream ms = new MemoryStream();

            string strUpBegin =  String.Format(
                "--" + boundary +
                "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}",
                "requestType", 37);
            byte[] strbyte1 = webEncoding.GetBytes(strUpBegin);
            ms.Write(strbyte1, 0, strbyte1.Length);
            ms.Write(webEncoding.GetBytes("\r\n"), 0, webEncoding.GetByteCount("\r\n"));

            string strUpBegin1 = String.Format(
                "--" + boundary +
                "\r\nContent-Disposition: form-data; name=\"{0}\"; filename=\"{1}\";\r\nContent-Type: application/octet-stream\r\n\r\n",
                "fileselect", remotefilename);

            byte[] strbyte = webEncoding.GetBytes(strUpBegin1);
            ms.Write(strbyte, 0, strbyte.Length);
            ms.Position = 0;
            byte[] buffer = new byte[ms.Length];
            ms.Read(buffer, 0, buffer.Length);
            ms.Close();
            return buffer;
        }

        private byte[] FormatEndUp()
        {
            // The leading CRLF ends the file data, and the trailing -- marks this boundary as the
            // last one.
            string endStr = "\r\n--" + boundary + "--\r\n";

            byte[] endboundarybytes = webEncoding.GetBytes(endStr);
            return endboundarybytes;
        }
    }
}

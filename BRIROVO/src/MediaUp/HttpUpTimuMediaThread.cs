/*
 * Runs a background thread that takes queued media items from a shared manager and uploads each
 * local file to its URL as a multipart/form-data POST. The manager supplies a semaphore, an abort
 * event, an abort flag and TryPopMedia. The thread waits on the two handles, uploads, closes every
 * stream through Cleanup and marks the item Over. Progress, failures and the server's verdict go
 * to the item through SetupUprogress and Setupmsg, so Over means finished, not succeeded.
 * AbortEvent returns a handle only after Start, and that event is set when the loop exits.
 */
using System;
using System.Text;

using System.Net;
using System.IO;
using System.Threading;

namespace MediaUp
{
    public class HttpUpTimuMediaThread
    {
        /// <summary>
        /// Milliseconds; HttpWebRequest applies it to getting the request stream and the response.
        /// </summary>
        static readonly int webTimeout = 5000;
        static readonly Encoding webEncoding = System.Text.Encoding.UTF8;
        /// <summary>
        /// Built once per process from a new GUID in "N" form (32 hex digits) after ten dashes, and
        /// shared by every upload on every thread.
        /// </summary>
        static readonly string boundary = String.Format("----------{0:N}", Guid.NewGuid());
        static readonly string userAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/535.19 (KHTML, like Gecko) Chrome/18.0.1025.3 Safari/535.19";


        int m_thid;
        HttpUpTimuMediaThreadManger m_upmanger_;

        /// <summary>
        /// Reused across this thread's uploads, so the file is sent in chunks of at most 5120
        /// bytes.
        /// </summary>
        byte[] m_ReadMediaBuf;

        Thread m_UpThread;
        AutoResetEvent m_UpThreadAbortEvent;

        MediaInfo m_upmediainfo;


        FileStream    m_localmediaStream;
        HttpWebRequest    m_webRequest;
        Stream      m_webRequestStream;
        HttpWebResponse   m_webResponse;
        Stream      m_webResponseStream;


        public HttpUpTimuMediaThread(int thid, HttpUpTimuMediaThreadManger upmanger_)
        {
            m_thid = thid;
            m_upmanger_ = upmanger_;
            m_ReadMediaBuf = new byte[5120];
        }

        public void Start()
        {
            m_UpThreadAbortEvent = new AutoResetEvent(false);
            m_UpThread = new Thread(this.UpThread);
            m_UpThread.IsBackground = true;
            m_UpThread.Start();
        }

        /// <summary>
        /// Closes the exit event and drops the thread reference without waiting for the thread,
        /// then releases any streams left from an upload.
        /// </summary>
        public void Dispose()
        {
            if (m_UpThreadAbortEvent != null)
            {
                m_UpThreadAbortEvent.Close();
                m_UpThreadAbortEvent = null;
            }
            if (m_UpThread != null)
            {
                m_UpThread.DisableComObjectEagerCleanup();
                m_UpThread = null;
            }
            this.Cleanup();
        }

        public AutoResetEvent AbortEvent
        {
            get
            {
                return m_UpThreadAbortEvent;
            }
        }

        public MediaInfo UpMeidiaInfo
        {
            get
            {
                return m_upmediainfo;
            }
        }

        private void UpThread()
        {
            // WaitAny returns the signaled handle's index, 0 for the semaphore and 1 for abort.
            // When both are set it returns the lowest index, so a pending item is taken first and
            // the IsAbortflag check ends the loop afterwards.
            WaitHandle[] waitHandles = new WaitHandle[]{m_upmanger_.MediaupSemaphore, m_upmanger_.AbortEvent};
            while (!m_upmanger_.IsAbortflag)
            {
                int ret = WaitHandle.WaitAny(waitHandles);
                if (ret == 0)
                {
                    m_upmanger_.TryPopMedia(out m_upmediainfo);
                    // A null pop is skipped and the thread goes back to waiting.
                    if (m_upmediainfo != null)
                    {
                        this.Upfile();
                        this.Cleanup();
                        // The item is detached before its status changes, so UpMeidiaInfo already
                        // reads null when Over is reported.
                        var tmpmpimfo = m_upmediainfo;
                        m_upmediainfo = null;
                        tmpmpimfo.SetupStatus(UpMediaStatus.Over);
                        if (tmpmpimfo.CancelUp)
                        {
                            tmpmpimfo.Setupmsg("用户取消上传");
                        }
                    }
                }
                else if (ret == 1) // ThreadAbort
                {
                    break;
                }
            }
            // Signals anyone waiting on AbortEvent that this thread has left its loop.
            if (m_UpThreadAbortEvent != null)
            {
                m_UpThreadAbortEvent.Set();
            }
        }

        /// <summary>
        /// Each stage that fails writes its own message and returns early; UpThread still runs
        /// Cleanup and sets Over afterwards.
        /// </summary>
        private void Upfile()
        {

            try
            {
                m_localmediaStream = new FileStream(m_upmediainfo.m_localmediafilename, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                m_upmediainfo.Setupmsg("打开上传文件异常："+e.Message);
                return;
            }


            byte[] bufbegin = FormatBeginUp(Path.GetFileName(m_upmediainfo.m_localmediafilename));
            byte[] bufend = FormatEndUp();
            // ContentLength must equal exactly the bytes written: head part, whole file, closing
            // boundary. For example, a 300-byte head, a 10,000-byte file and a 50-byte tail give
            // 10,350, and progress after the head is 300×100/10,350 ≈ 2.9 percent.
            long totallen = bufbegin.Length + m_localmediaStream.Length + bufend.Length;

           
            float upedsize = 0;
            try
            {
                m_webRequest = WebRequest.Create(m_upmediainfo.m_url) as HttpWebRequest;
                m_webRequest.Method = "POST";
                m_webRequest.Timeout = webTimeout;
                m_webRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                m_webRequest.UserAgent = userAgent;
                m_webRequest.CookieContainer = new CookieContainer();
                m_webRequest.ContentLength = totallen;

                m_webRequestStream = m_webRequest.GetRequestStream();
         
            }
            catch (Exception e)
            {
                m_upmediainfo.Setupmsg("连接服务器异常：" + e.Message);
                return;
            }
            try
            {
                m_webRequestStream.Write(bufbegin, 0, bufbegin.Length);
                upedsize += bufbegin.Length;
                this.m_upmediainfo.SetupUprogress(upedsize * 100 / totallen);
                // Cancel is checked once after the head and then before every chunk; a cancelled
                // upload stops without the closing boundary.
                if (this.m_upmediainfo.CancelUp)
                {
                    m_upmediainfo.Setupmsg("用户取消上传");
                    return;
                }
            }
            catch (Exception e)
            {
                m_upmediainfo.Setupmsg("发送报文头头异常：" + e.Message);
                return;
            }

            try
            {
                // Also stops when the manager's abort flag is set; a read of 0 bytes means end of
                // file.
                while (!this.m_upmediainfo.CancelUp && !m_upmanger_.IsAbortflag)
                {
                    int numRead = m_localmediaStream.Read(m_ReadMediaBuf, 0, m_ReadMediaBuf.Length);
                    if (numRead <= 0)
                        break;

                    m_webRequestStream.Write(m_ReadMediaBuf, 0, numRead);
                    upedsize += numRead;
                    this.m_upmediainfo.SetupUprogress(upedsize * 100 / totallen);
                }
                if (this.m_upmediainfo.CancelUp)
                {
                    m_upmediainfo.Setupmsg("用户取消上传");
                    return;
                }
            }
            catch (Exception e)
            {
                m_upmediainfo.Setupmsg("上传文件异常：" + e.Message);
                return;
            }
            try
            {
                m_webRequestStream.Write(bufend, 0, bufend.Length);
                upedsize += bufend.Length;
                this.m_upmediainfo.SetupUprogress(upedsize * 100 / totallen);
            }
            catch (Exception e)
            {
                m_upmediainfo.Setupmsg("发送结尾报文异常：" + e.Message);
                return;
            }
            
            StreamReader sr = null;
            try
            {
                try
                {
                    // The body is read whole as UTF-8 and deserialized as an XML Rep. A null
                    // result shows the raw body, only result exactly "True" counts as success, and
                    // any other result shows the server's msg.
                    m_webResponse = (HttpWebResponse)m_webRequest.GetResponse();
                    m_webResponseStream = m_webResponse.GetResponseStream();
                    sr = new System.IO.StreamReader(m_webResponseStream, webEncoding);
                    string str = sr.ReadToEnd();

                  
                    Tools.Serialize.XmlSerialize xl = new Tools.Serialize.XmlSerialize();

                    BRIROVO.NetData.Rep repobj =  xl.DeserializeXML<BRIROVO.NetData.Rep>(str); 
                    if (repobj == null)
                    {
                        m_upmediainfo.Setupmsg(str);
                    }
                    else if (repobj.result == "True")
                    {
                        m_upmediainfo.Setupmsg("成功");
                    }
                    else
                    {
                        m_upmediainfo.Setupmsg(repobj.msg);
                    }
                }
                catch (Exception e)
                {
                    m_upmediainfo.Setupmsg("接收服务器返回异常：" + e.Message);
                    return;
                }
            }
            finally
            {
                // Only the reader is closed here; the response and its stream are released by
                // Cleanup.
                if (sr != null)
                {
                    sr.Close();
                }
            }

        }

        /// <summary>
        /// Builds what precedes the file bytes: a "requestType" field with value 2, then the
        /// "fileselect" header with the local file name and octet-stream type. It ends in a blank
        /// line so the file bytes follow directly.
        /// </summary>
        private byte[] FormatBeginUp(string remotefilename)
        {

            MemoryStream tempStream = new System.IO.MemoryStream();
            string rettype_str = string.Format("--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}", "requestType", 2);
            byte[] tmpBuf = webEncoding.GetBytes(rettype_str);
            tempStream.Write(tmpBuf, 0, tmpBuf.Length);
            tempStream.Write(webEncoding.GetBytes("\r\n"), 0, webEncoding.GetByteCount("\r\n"));
            string upload_str = string.Format("--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"; filename=\"{1}\";\r\nContent-Type: application/octet-stream\r\n\r\n", "fileselect", remotefilename);
            byte[] boundarybytes = webEncoding.GetBytes(upload_str);
            tempStream.Write(boundarybytes, 0, boundarybytes.Length);
            // Rewinds so the whole stream can be read back into one array.
            tempStream.Position = 0;
            byte[] temp = new byte[tempStream.Length];
            tempStream.Read(temp, 0, temp.Length);
            tempStream.Close();
            return temp;
        }
        /// <summary>
        /// The leading CRLF ends the file data, and the "--" after the boundary marks the last
        /// part.
        /// </summary>
        private byte[] FormatEndUp()
        {
            string endstr = "\r\n--" + boundary + "--\r\n";
            return webEncoding.GetBytes(endstr);
        }

        /// <summary>
        /// Releases in reverse order of creation: response stream, response, request stream,
        /// request (aborted), then the local file. Each close has its own try, so one failure does
        /// not skip the rest, and a field is reset to null after a successful close, so a later
        /// call finds it already released.
        /// </summary>
        private  void Cleanup()
        {

            if (m_webResponseStream != null)
            {
                try
                {
                    m_webResponseStream.Close();
                    m_webResponseStream = null;
                }
                catch (Exception) { }
            }
            if (m_webResponse != null)
            {
                try
                {
                    m_webResponse.Close();
                    m_webResponse = null;
                }
                catch (Exception) { }
            }
            if (m_webRequestStream != null)
            {
                try
                {
                    m_webRequestStream.Close();
                    m_webRequestStream = null;
                }
                catch (Exception) { }
            }
            if (m_webRequest != null)
            {
                try
                {
                    m_webRequest.Abort();
                    m_webRequest = null;
                }
                catch (Exception) { }
            }
            if (m_localmediaStream != null)
            {
                try
                {
                    m_localmediaStream.Close();
                    m_localmediaStream = null;
                }
                catch (Exception) { }
            }

        }
    }
}

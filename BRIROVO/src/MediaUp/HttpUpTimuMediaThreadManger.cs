using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace MediaUp
{
    /// <summary>
    /// 上传线程池：每压入一个媒体释放一次信号量，工作线程取出后上传
    /// </summary>
    public class HttpUpTimuMediaThreadManger
    {
        private ConcurrentQueue<MediaInfo> m_medias = new ConcurrentQueue<MediaInfo>();
        private Semaphore m_semaphore = new Semaphore(0, int.MaxValue);
        private ManualResetEvent m_abortEvent = new ManualResetEvent(false);
        private List<HttpUpTimuMediaThread> m_threads = new List<HttpUpTimuMediaThread>();

        public HttpUpTimuMediaThreadManger(int threadcount)
        {
            for (int i = 0; i < threadcount; i++)
            {
                HttpUpTimuMediaThread th = new HttpUpTimuMediaThread(i, this);
                th.Start();
                m_threads.Add(th);
            }
        }

        public WaitHandle MediaupSemaphore { get { return m_semaphore; } }
        public WaitHandle AbortEvent { get { return m_abortEvent; } }
        public bool IsAbortflag { get; private set; }

        public void PushMedia(MediaInfo media)
        {
            media.CancelUp = false;
            media.SetupStatus(UpMediaStatus.Wait);
            m_medias.Enqueue(media);
            m_semaphore.Release();
        }

        public bool TryPopMedia(out MediaInfo media)
        {
            if (!m_medias.TryDequeue(out media))
                return false;
            media.SetupStatus(UpMediaStatus.Uping);
            return true;
        }

        /// <summary>
        /// 停止所有线程，等每个线程退出(正在上传的最多等到超时)
        /// </summary>
        public void Abort()
        {
            IsAbortflag = true;
            m_abortEvent.Set();
            foreach (HttpUpTimuMediaThread th in m_threads)
            {
                th.AbortEvent.WaitOne(10000);
                th.Dispose();
            }
            m_threads.Clear();
        }
    }
}

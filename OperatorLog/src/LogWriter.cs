/*
 * XLog appends timestamped lines to one file and can mirror them in a ShowLogFrm. Create must
 * succeed before WriteLog is called, because WriteLog uses the writer without checking it. Create
 * opens the file for appending and, if asked, builds a hidden, topmost viewer that loads the
 * file's current text. Each WriteLog counts the line it writes. NotifyShow then takes that count,
 * resets it and hands it to the viewer, which reads that many new lines. LogWriter is an empty
 * class with only a constructor.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace OperatorLog
{
  public  class LogWriter
    {
   
        public LogWriter()
        {
        }
    }
  public class XLog
  {
      object m_lockobj = new object();
      private FileStream m_filestream = null;
      private StreamWriter m_streamWrite = null;
      /// <summary>
      /// Counts the lines written since the last NotifyShow. It is read and changed only under
      /// m_lockobj.
      /// </summary>
      private int m_newLineCount = 0;

      private ShowLogFrm m_showfrm = null;
      private Form m_parentfrm = null;
      
      public bool Create(string filename, bool bshowfrm, Form parentfrm)
      {
          try
          {
              m_parentfrm = parentfrm;
              // FileShare.ReadWrite lets the viewer's own read stream open the same file while
              // this stream appends to it.
              m_filestream = File.Open(filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
              m_streamWrite = new StreamWriter(m_filestream);
              if (bshowfrm)
              {
                  m_showfrm = new ShowLogFrm();
                  m_showfrm.Visible = false;
                  m_showfrm.TopMost = true;
                  // The viewer reads from the file path itself, not from this writer. The result
                  // of Init is not checked.
                  m_showfrm.Init(filename);
              }
              return true;
          }
          catch (System.Exception)
          {
              // Any exception returns false. Fields that were already assigned before the failure
              // keep their values.
              return false;
          }
      }

      public void Close()
      {
          if (null != m_streamWrite)
          {
              m_streamWrite.Close();
              m_streamWrite = null;
          }
          if (null != m_filestream)
          {
              m_filestream.Close();
              m_filestream = null;
          }
          if (null != m_showfrm)
          {
              m_showfrm.Close();
              m_showfrm = null;
          }
      }

      public void WriteLog(bool bshow, string str)
      {
          DateTime now = DateTime.Now;
          string log = now.ToString("[yyyy-MM-dd HH:mm:ss]") + str;
          lock (m_lockobj)
          {
              m_streamWrite.WriteLine(log);
              // The flush runs after every line so that the viewer's reader can see the text
              // before it is notified.
              m_streamWrite.Flush();
              ++m_newLineCount;
          }
          if (bshow)
          {
              this.NotifyShow();
          }
      }

      public void NotifyShow()
      {
          if (null == m_showfrm)
          {
              return;
          }
          int rows;
          lock (m_lockobj)
          {
              // The count is read and reset under one lock, so a line written by another thread
              // during this call goes into the next batch.
              rows = m_newLineCount;
              m_newLineCount = 0;
          }
          m_showfrm.NotifyLog(rows);
      }

      public void ShowFrm(Form owner)
      {
          if (null != m_showfrm)
          {
              m_showfrm.Show(owner);
              m_showfrm.Activate();
          }
      }

      public void HideFrm()
      {
          if (null != m_showfrm)
          {
              m_showfrm.Hide();
          }
      }
  }
}

/*
 * Converts objects to and from XML text with XmlSerializer, either in memory or through a file.
 * Failures are caught rather than thrown: the exception text goes to ErrorInfo, and the method
 * returns default, an empty string or false. The file methods wrap the string methods:
 * DeserializeXMLFile reads the text and passes it to DeserializeXML, and SerializeXMLFile writes
 * what SerializeXML returns.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;


namespace Templet
{
    public class XmlSerialize
    {
        private string m_lasetrror = string.Empty;

        public string ErrorInfo
        {
            get { return m_lasetrror; }
        }
        
        #region screen
        /// <summary> 
        /// XML字符串反序列化
        /// </summary> 
        /// <param name="xmlObj">XML字符</param> 
        /// <returns>泛型对象</returns> 
        public T DeserializeXML<T>(string xmlObj)
        {

            m_lasetrror = string.Empty;
            StringReader stringReader = null;
            XmlSerializer xmlSerializer = null;
            try
            {
                stringReader = new StringReader(xmlObj);
                XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
                //获取类成员及类成员属性
                xmlSerializer = new XmlSerializer(typeof(T));
                return (T)xmlSerializer.Deserialize(stringReader);
            }
            catch (Exception ex)
            {
                // XmlSerializer wraps many errors in an InvalidOperationException whose inner
                // exception holds the detail, so both messages are kept, separated by a line
                // break.
                m_lasetrror = ex.Message + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : string.Empty);
                return default(T);
            }
            finally
            {
                if (stringReader != null)
                {
                    stringReader.Close();
                }
            }
        }

        public string SerializeXML<T>(T obj, string xmlencoding)
        {
            m_lasetrror = string.Empty;
            MemoryStream mstream = null;
            XmlWriter xmlWriter = null;
            XmlSerializer xmlSerializer = null;
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                // Encoding.GetEncoding throws for an unknown name, and the catch reports it.
                settings.Encoding = Encoding.GetEncoding(xmlencoding);
                settings.Indent = true;
                mstream = new MemoryStream();
                xmlWriter = XmlWriter.Create(mstream, settings);
                XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the serializer adding its
                // default xsi and xsd declarations to the root element.
                xsn.Add(string.Empty, string.Empty);
                //获取类成员及类成员属性
                xmlSerializer = new XmlSerializer(typeof(T));
                xmlSerializer.Serialize(xmlWriter, obj, xsn);

                // Bytes before the first '<', such as a byte order mark the writer emits, are
                // dropped before decoding, so the string starts at the XML declaration.
                byte[] byarr = mstream.ToArray();
                int beignindex = 0;
                for (int i = 0; i < byarr.Length; i++)
                {
                    if (byarr[i] == '<')
                    {
                        beignindex = i;
                        break;
                    }
                }
                string xmlStr = settings.Encoding.GetString(byarr, beignindex, byarr.Length - beignindex);
                return xmlStr;
            }
            catch (Exception ex)
            {
                m_lasetrror = ex.Message + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : string.Empty);
                return string.Empty;
            }
            finally
            {
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
                if (mstream != null)
                {
                    mstream.Close();
                }
            }

        }


        public T DeserializeXMLFile<T>(string xmlencoding, string xmlfile)
        {
            m_lasetrror = string.Empty;

            FileStream fileStream = null;
            StreamReader streamReader = null;
            try
            {
                // ReadWrite sharing lets the file be read while another process has it open for
                // writing.
                fileStream = File.Open(xmlfile, System.IO.FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                if (fileStream == null)
                {
                    return default(T);
                }
                streamReader = new StreamReader(fileStream, Encoding.GetEncoding(xmlencoding));
                StringBuilder stringBuilder = new StringBuilder(1024 * 5);
                try
                {
                    // ReadLine strips line breaks, so each line is put back with one.
                    // A read error leaves whatever was read so far, and that partial text is still
                    // deserialized.
                    string str = streamReader.ReadLine();
                    while (str != null)
                    {
                        stringBuilder.AppendLine(str);
                        str = streamReader.ReadLine();
                    }
                }
                catch (Exception)
                {
                }
                // DeserializeXML clears and sets ErrorInfo itself when the text does not
                // deserialize.
                return this.DeserializeXML<T>(stringBuilder.ToString());
            }
            catch (Exception ex)
            {
                m_lasetrror = ex.Message ;
                return default(T);
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        public bool SerializeXMLFile<T>(T obj, string xmlencoding, string xmlfile)
        {
            string str = this.SerializeXML<T>(obj, xmlencoding);
            // Returns before ErrorInfo is cleared, so a failed serialization keeps SerializeXML's
            // message.
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            m_lasetrror = string.Empty;

            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            try
            {
                // FileMode.Create replaces any existing content of the file.
                fileStream = File.Open(xmlfile, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                if (fileStream == null)
                {
                    return false;
                }
                // The text is written in the encoding its declaration names; UTF-8 without a byte
                // order mark, as SerializeXML's text begins at '<'.
                Encoding encoding = Encoding.GetEncoding(xmlencoding);
                streamWriter = new StreamWriter(fileStream, encoding is UTF8Encoding ? new UTF8Encoding(false) : encoding);
                streamWriter.Write(str);
                return true;
            }
            catch (Exception ex)
            {
                m_lasetrror = ex.Message;
                return false;
            }
            finally
            {
                if (streamWriter != null)
                {
                    // Closing the writer flushes the text to the stream before the stream itself
                    // is closed.
                    streamWriter.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }
        #endregion
    }
}

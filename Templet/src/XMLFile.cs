using System.Xml;

namespace XMLClass
{
    /// <summary>
    /// An XML file kept in memory: made new with its root element, or loaded; saved back to the
    /// same path.
    /// </summary>
    public class XMLFile
    {
        private XmlDocument doc = new XmlDocument();
        private string path;

        /// <summary>
        /// create makes a new document holding only the root element; otherwise the file is loaded.
        /// A file that cannot be read leaves the document empty, so GetNode returns null.
        /// </summary>
        public XMLFile(string path, bool create, string root, string encoding)
        {
            this.path = path;
            if (create)
            {
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", encoding, null));
                doc.AppendChild(doc.CreateElement(root));
                return;
            }
            try
            {
                doc.Load(path);
            }
            catch (System.Exception)
            {
                doc = new XmlDocument();
            }
        }

        /// <summary>
        /// The node at this path from the document, e.g. the root element by its name.
        /// </summary>
        public XmlNode GetNode(string name)
        {
            return doc.SelectSingleNode(name);
        }

        /// <summary>
        /// Appends a new element to parent and returns it.
        /// </summary>
        public XmlNode InsertNode(XmlNode parent, string name)
        {
            return parent.AppendChild(doc.CreateElement(name));
        }

        public void Save()
        {
            doc.Save(path);
        }

        public void Close()
        {
            doc = null;
        }
    }
}

using System.Text;
using System.Xml;
using TOSCAContinuousIntegration.TOSCACISharedLib.Contracts;

namespace TOSCAContinuousIntegration.TOSCACISharedLib
{
    /// <summary>
    /// Writes result documents to the result file: UTF-8 without byte order mark, indented, so that CI servers and people
    /// can read them.
    /// </summary>
    public class CiXmlWriter : IXmlWriter
    {
        public void Write(XmlDocument document, string filePath)
        {
            // UTF8Encoding(false) leaves out the byte order mark. XmlWriter.Create overwrites an
            // existing file.
            using (var writer = XmlWriter.Create(filePath, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
            {
                document.Save(writer);
            }
        }
    }
}

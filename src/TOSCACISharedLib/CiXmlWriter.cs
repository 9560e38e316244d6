using System.Xml;
using TOSCAContinuousIntegration.TOSCACISharedLib.Contracts;
using TOSCAContinuousIntegration.TOSCACISharedLib.Improved;

namespace TOSCAContinuousIntegration.TOSCACISharedLib
{
    /// <summary>
    /// Writes result documents to the result file.
    /// </summary>
    public class CiXmlWriter : IXmlWriter
    {
        public void Write(XmlDocument document, string filePath)
        {
            using (var writer = XmlWriter.Create(filePath, ResultXmlWriterSettings.Create()))
            {
                document.Save(writer);
            }
        }
    }
}

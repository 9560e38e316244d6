using System.Xml;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Contracts
{
    /// <summary>
    /// Writes an xml document to a file.
    /// </summary>
    public interface IXmlWriter
    {
        void Write(XmlDocument document, string filePath);
    }
}

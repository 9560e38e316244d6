using System.Xml;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Utils
{
    /// <summary>
    /// Hands a result document on to where the user wants it.
    /// </summary>
    public interface IXmlResultHandler
    {
        void HandleResult(XmlDocument result);

        /// <summary>
        /// The file the result is written to; empty when there is none.
        /// </summary>
        string ResultFilePath { get; }
    }
}

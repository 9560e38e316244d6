using System.Xml;
using TOSCAContinuousIntegration.TOSCACISharedLib.Extensions;

namespace TOSCAContinuousIntegration.TOSCACIExecution
{
    public static class CITestExecutionController
    {
        /// <summary>
        /// Reads a test configuration file's content into a document whose element and attribute names are lower case.
        /// </summary>
        public static XmlDocument GetTestConfigurationDocument(string content)
        {
            var document = new XmlDocument();
            document.LoadXml(content);
            return document.NormalizeCase();
        }
    }
}

/*
 * Helpers around configurations and results: checking whether a folder is writable, casting a
 * configuration to a derived type, and serializing the junit result into an XmlDocument.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using TOSCAContinuousIntegration.TOSCACIExecution.TestConfiguration;
using TOSCAContinuousIntegration.TOSCACIExecution.TestResult.JUnit;

namespace TOSCAContinuousIntegration.TOSCACIExecution.Utils
{
    public static class Util
    {
        /// <summary>
        /// Tells whether a file can be created in the folder.
        /// </summary>
        public static bool HasWriteAccessToFolder(string folderPath)
        {
            // A random file name keeps the probe from clashing with an existing file.
            var probe = Path.Combine(folderPath, Path.GetRandomFileName());
            try
            {
                // Only IOException and UnauthorizedAccessException count as no access; any other
                // exception reaches the caller.
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static T ConvertTestConfiguration<T>(AbstractCITestConfigurationRootNode configuration)
            where T : AbstractCITestConfigurationRootNode
        {
            // Gives null instead of throwing when the configuration is not a T.
            return configuration as T;
        }

        public static XmlDocument CreateXmlFromTypedTestResult(JUnitRootNode jUnitRootNode)
        {
            var document = new XmlDocument();
            // A writer on the navigator writes straight into the document, with no round trip
            // through text.
            using (var writer = document.CreateNavigator().AppendChild())
            {
                var noNamespaces = new XmlSerializerNamespaces();
                // Mapping the empty prefix to no namespace keeps the serializer from adding xsi
                // and xsd declarations to the root.
                noNamespaces.Add(string.Empty, string.Empty);
                new XmlSerializer(typeof(JUnitRootNode)).Serialize(writer, jUnitRootNode, noNamespaces);
            }

            return document;
        }
    }
}

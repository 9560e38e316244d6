/*
 * XML lookup and string helpers used by the client.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;

namespace TOSCAContinuousIntegration.TOSCACIClient.Utils
{
    public static class Util
    {
        internal static bool InternalTryGetXMLNodeContent(this XPathDocument docNav, string xPath, out string value)
        {
            // Only the first match is used, and its Value is the concatenated text of that node.
            var node = docNav.CreateNavigator().SelectSingleNode(xPath);
            if (node != null)
            {
                value = node.Value;
                Logger.Info(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, "Target node with path >" + xPath + "<  found! value = " + value);
                return true;
            }

            // On a miss the out value is the empty string, never null, and the lookup is logged at
            // Info level like a hit.
            value = string.Empty;
            Logger.Info(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, "Target node with path >" + xPath + "< not found!");

            return false;
        }

        /// <summary>
        /// Saves the document to a memory stream and reads it back as an XPathDocument. The rewind
        /// to position 0 is needed, or the read would start at the end of the stream. The path is
        /// evaluated from the root node, so "testResult/executionState" requires testResult to be
        /// the document element.
        /// </summary>
        public static bool TryGetXMLNodeContent(this XmlDocument document, string xPath, out string value)
        {
            var nodeStream = new MemoryStream();
            document.Save(nodeStream);
            nodeStream.Position = 0;

            return InternalTryGetXMLNodeContent(new XPathDocument(nodeStream), xPath, out value);
        }

        /// <summary>
        /// Removes every CRLF pair, tab and double quote, then at most one leading and one trailing
        /// backslash. For example, "C:\dir\" with its quotes becomes C:\dir. A lone \r or \n is
        /// kept.
        /// </summary>
        public static string Clean(this string value)
        {
            string[] invalidValues = { "\r\n", "\t", "\"" };
            foreach (var v in invalidValues)
            {
                value = value.Replace(v, string.Empty);
            }

            if (value.StartsWith("\\"))
            {
                value = value.Substring(1);
            }
            if (value.EndsWith("\\"))
            {
                value = value.Substring(0, value.Length - 1);
            }
            return value;
        }

        /// <summary>
        /// Checks whether the configured resultType is applicable for the setting ReportIntermediateResults
        /// </summary>
        /// <param name="resultType">The result type.</param>
        public static void CheckResultTypeForReportIntermediateResults(string resultType)
        {
            // The comparison ignores case, so "JUnit" is accepted. While ReportIntermediateResults
            // is off, any result type passes.
            if (Settings.Default.ReportIntermediateResults && resultType.ToLower() != "junit")
            {
                throw new System.ArgumentException(
                    "Only result type 'junit' is supported when configuration 'ReportIntermediateResults' is active. To use other result types than 'junit', please deactivate 'ReportIntermediateResults' in the ToscaCIClient.exe.config file.");
            }
        }
    }
}
